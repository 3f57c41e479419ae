/*
 * A list of data objects that can be searched by name, by object description, by table or by ID.
 * Each indexer scans the list from the start and returns the first match, or null when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;
using Framework.Project.Info;
using System.Data;

namespace Framework.Project.Common
{
    public class CDataObjectList<TDataObject> : List<TDataObject> where TDataObject: CDataObjectBase
    {
        /// <summary>
        /// Names are compared through CUtils.InvariantCompare; if two objects share a name, the one
        /// added earlier wins.
        /// </summary>
        public new TDataObject this[string ObjectName]
        {
            get
            {
                foreach (TDataObject DataObject in this)
                    if (CUtils.InvariantCompare(DataObject.ObjectName, ObjectName))
                        return DataObject;
                return null;
            }
        }

        public TDataObject this[CDataObjectInfo ObjectInfo]
        {
            get
            {
                foreach (TDataObject DataObject in this)
                    if (DataObject.ObjectInfo == ObjectInfo)
                        return DataObject;
                return null;
            }
        }

        /// <summary>
        /// DataTable does not overload ==, so only the exact table instance matches; a different
        /// table with the same name is not found.
        /// </summary>
        public TDataObject this[DataTable Table]
        {
            get
            {
                foreach (TDataObject DataObject in this)
                    if (DataObject.Table == Table)
                        return DataObject;
                return null;
            }
        }

        public TDataObject this[Guid ID]
        {
            get
            {
                foreach (TDataObject DataObject in this)
                    if (DataObject.ID == ID)
                        return DataObject;
                return null;
            }
        }
    }
}
