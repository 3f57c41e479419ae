/*
 * Auto-loading list of group rights. Loading the list also loads each entry's group, and the list
 * can be searched by group number or turned into an array of group numbers.
 */
using System;
using System.Collections.Generic;

using Framework.Utils;
using Framework.Globalization;
using Framework.Data;

namespace Framework.Project.Info.Security
{
	public class CUserGroupRightInfoList : CAutoLoadList<CUserGroupRightInfo>
	{
		#region Конструкторы
		public CUserGroupRightInfoList()
			: base()
		{
		}

		public CUserGroupRightInfoList(IEnumerable<CUserGroupRightInfo> collection)
			: base(collection)
		{
		}

		public CUserGroupRightInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CUserGroupRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}
		#endregion Конструкторы

		/// <summary>
		/// The base load runs first, so the entries exist before each group's Load is called.
		/// </summary>
		public override void Load()
		{
			base.Load();
			foreach (CUserGroupRightInfo vGroupRightInfo in this)
				vGroupRightInfo.GroupInfo.Load();
		}

		/// <summary>
		/// Returns the first entry with that group number, or null.
		/// </summary>
		public CUserGroupRightInfo GetByGroupNo(int GroupNo)
		{
			foreach (CUserGroupRightInfo vGroupRightInfo in this)
				if (vGroupRightInfo.GroupInfo.No == GroupNo)
					return vGroupRightInfo;

			return null;
		}

		/// <summary>
		/// The array follows list order; an empty list gives an empty array.
		/// </summary>
		public int[] GetGroupNumbers()
		{
			int[] vResult = new int[Count];

			for (int i = 0; i < vResult.Length; i++)
				vResult[i] = this[i].GroupInfo.No;

			return vResult;
		}
	}
}
