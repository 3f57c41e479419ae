/*
 * A named list of SQL command descriptions whose Load first runs the base list's Load and then
 * calls Load on each command in the list. Its four constructors pass straight through to the base
 * list: empty, from a collection, or with an EventHandler or a CNoParamDelegate for loading items.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;
using Framework.Data.Sql;

namespace Framework.Project.Info
{
    public class CSqlCommandInfoList : CNamedObjectList<CSqlCommandInfo>
    {
        public CSqlCommandInfoList()
        {
        }

        public CSqlCommandInfoList(IEnumerable<CSqlCommandInfo> collection) : base(collection)
        {
        }

        public CSqlCommandInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }

        public CSqlCommandInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems)
        {
        }

        public override void Load()
        {
            base.Load();
            foreach (CSqlCommandInfo LSqlCommandInfo in this)
                LSqlCommandInfo.Load();
        }
    }
}
