/*
 * Adds lookup by name and by unique name, generation of unused names, and sorting by name to a
 * numbered object list. Lookups are linear scans that return the first match or the default value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CNamedObjectList<T> : CNumberedObjectList<T> where T : INamedObject, INumberedObject
    {
        public CNamedObjectList()
            : base()
        {
        }

        public CNamedObjectList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public CNamedObjectList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CNamedObjectList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// Returns the first item whose Name matches through CUtils.InvariantCompare, or default
        /// when none does.
        /// </summary>
        public T this[string Name]
        {
            get
            {
                foreach(T Item in this)
                    if(CUtils.InvariantCompare(Item.Name, Name))
                        return Item;

                return default(T);
            }
        }

        public T GetByUniqueName(string UniqueName)
        {
            foreach(T Item in this)
                if(CUtils.InvariantCompare(Item.GetUniqueName(), UniqueName))
                    return Item;

            return default(T);
        }

        public virtual string[] GetNames()
        {
            List<string> Names = new List<string>();
            foreach(T Item in this)
                Names.Add(Item.Name);

            return Names.ToArray();
        }

        /// <summary>
        /// Appends "_" and a growing number until the name is unused. Example with "Group": without
        /// StartWithNumber it tries "Group", then "Group_1", "Group_2"; with it the first try is
        /// "Group_1".
        /// </summary>
        public string GetNewName(string DefaultName, bool StartWithNumber)
        {
            int Number = (StartWithNumber ? 1 : 0);
            string Result = DefaultName + (StartWithNumber ? "_" + Number : "");
            while(this[Result] != null)
                Result = DefaultName + "_" + ++Number;

            return Result;
        }

        public string GetNewName(string DefaultName)
        {
            return GetNewName(DefaultName, false);
        }

        public void SortByName()
        {
            Sort(CompareByName);
        }

        /// <summary>
        /// Null items sort before all others and two nulls compare equal; names are compared with
        /// string.Compare, which is culture-sensitive.
        /// </summary>
        private int CompareByName(T Value1, T Value2)
        {
            if(Value1 == null)
            {
                if(Value2 == null)
                    return 0;
                else
                    return -1;
            }

            if(Value2 == null)
                return 1;

            return string.Compare(Value1.Name, Value2.Name);
        }
    }
}
