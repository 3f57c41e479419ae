/*
 * Holds default-value entries in a named-object list and finds the entry for a given field; the
 * constructors only pass load callbacks to the base list.
 */
using System;

using Framework.Utils;

namespace Framework.Project.Info
{
	public class CDefaultValueInfoList : CNamedObjectList<CDefaultValueInfo>
	{
		#region Конструкторы
		public CDefaultValueInfoList()
			: base()
		{
		}

		public CDefaultValueInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CDefaultValueInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}
		#endregion Конструкторы

		public CDefaultValueInfo GetByField(CFieldInfo FieldInfo)
		{
            // Returns the first entry whose FieldInfo compares equal to the argument, or null when
            // none does.
            foreach (CDefaultValueInfo vItem in this)
                if (vItem.FieldInfo == FieldInfo)
                    return vItem;

            return null;
		}
	}
}
