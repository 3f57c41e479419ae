/*
 * A numbered list of part views that can also be searched by the name or number of each entry's
 * view. Load loads the list and then the field relations of every entry.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CPartViewInfoList : CNumberedObjectList<CPartViewInfo>
	{
		public CPartViewInfoList() { }

		public CPartViewInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CPartViewInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		public CPartViewInfo this[string ViewName]
		{
			get
			{
				foreach (CPartViewInfo PartViewInfo in this)
				{
					// Returns the first entry whose view name matches under
					// CUtils.InvariantCompare, or null; every entry must have a ViewInfo.
					if (CUtils.InvariantCompare(PartViewInfo.ViewInfo.Name, ViewName))
						return PartViewInfo;
				}
				return null;
			}
		}

		public CPartViewInfo GetByViewNo(int ViewNo)
		{
			foreach (CPartViewInfo PartViewInfo in this)
			{
				if (PartViewInfo.ViewInfo.No == ViewNo)
					return PartViewInfo;
			}
			return null;
		}

		public override void Load()
		{
			base.Load();
			foreach (CPartViewInfo PartViewInfo in this)
				PartViewInfo.FieldRelations.Load();
		}
	}
}
