/*
 * Keeps a named list of arrival tree infos for one object type. Its Load override first runs the
 * base list's load and then asks every contained item to load itself, so item-level loading always
 * follows the list's own.
 */
using System;
using System.Collections.Generic;
using Framework.Data;
using Framework.Globalization;
using Framework.Serialization;
using Framework.Utils;
using System.Collections;

namespace Framework.Project.Info
{
    public class CArrivalTreeInfoList<TObjectType> : CNamedObjectList<CArrivalTreeInfo<TObjectType>>
    {
        public CArrivalTreeInfoList() : base()
        {
        }

        public CArrivalTreeInfoList(IEnumerable<CArrivalTreeInfo<TObjectType>> collection)
            : base(collection)
        {
        }

        public CArrivalTreeInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }


        public CArrivalTreeInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems)
        {
        }

        public override void Load()
        {
            base.Load();
            // The loop walks the list as it stands after base.Load, so it reaches whatever items
            // that call left in place.
            foreach (CArrivalTreeInfo<TObjectType> iArrivalTreeInfo in this)
                iArrivalTreeInfo.Load();
        }
    }
}
