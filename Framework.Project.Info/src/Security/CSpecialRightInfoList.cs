/*
 * Holds special rights of every type and offers five filtered views: user, group, company, period
 * and part. Each view is a named list built on first access with a load handler. The handler
 * refills the view from this list through LoadRights, keeping only items of the view's type.
 * GetRights picks a view by type, clears the given parameter info and hands it to each right in
 * that view.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
	public class CSpecialRightInfoList : CNamedObjectList<CSpecialRightInfo>
	{
		public CSpecialRightInfoList() : base() { }

		public CSpecialRightInfoList(EventHandler OnLoadItems) : base(OnLoadItems)
		{
		}

		public CSpecialRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		protected CNamedObjectList<CSpecialRightInfo> FUserRights = null;
		public CNamedObjectList<CSpecialRightInfo> UserRights
		{
			get
			{
				// Built only once and then cached; the handler fills it with User-type rights from
				// the outer list. The other four views follow the same pattern.
				if (FUserRights == null)
					FUserRights = new CNamedObjectList<CSpecialRightInfo>(LoadUserRights);
				return FUserRights;
			}
		}

		protected CNamedObjectList<CSpecialRightInfo> FGroupRights = null;
		public CNamedObjectList<CSpecialRightInfo> GroupRights
		{
			get
			{
				if (FGroupRights == null)
					FGroupRights = new CNamedObjectList<CSpecialRightInfo>(LoadGroupRights);
				return FGroupRights;
			}
		}

		protected CNamedObjectList<CSpecialRightInfo> FCompanyRights = null;
		public CNamedObjectList<CSpecialRightInfo> CompanyRights
		{
			get
			{
				if (FCompanyRights == null)
					FCompanyRights = new CNamedObjectList<CSpecialRightInfo>(LoadCompanyRights);
				return FCompanyRights;
			}
		}

		protected CNamedObjectList<CSpecialRightInfo> FPeriodRights = null;
		public CNamedObjectList<CSpecialRightInfo> PeriodRights
		{
			get
			{
				if (FPeriodRights == null)
					FPeriodRights = new CNamedObjectList<CSpecialRightInfo>(LoadPeriodRights);
				return FPeriodRights;
			}
		}

		protected CNamedObjectList<CSpecialRightInfo> FPartRights = null;
		public CNamedObjectList<CSpecialRightInfo> PartRights
		{
			get
			{
				if (FPartRights == null)
					FPartRights = new CNamedObjectList<CSpecialRightInfo>(LoadPartRights);
				return FPartRights;
			}
		}


		protected void LoadUserRights(object sender, EventArgs e)
		{
			LoadRights(CSpecialRightType.User, UserRights);
		}

		protected void LoadGroupRights(object sender, EventArgs e)
		{
			LoadRights(CSpecialRightType.Group, GroupRights);
		}

		protected void LoadCompanyRights(object sender, EventArgs e)
		{
			LoadRights(CSpecialRightType.Company, CompanyRights);
		}

		protected void LoadPeriodRights(object sender, EventArgs e)
		{
			LoadRights(CSpecialRightType.Period, PeriodRights);
		}

		protected void LoadPartRights(object sender, EventArgs e)
		{
			LoadRights(CSpecialRightType.Part, PartRights);
		}

		/// <summary>
		/// Clears the target first, then adds each matching item in this list's order. The same
		/// item objects are added, not copies.
		/// </summary>
		public void LoadRights(CSpecialRightType RightType, CNamedObjectList<CSpecialRightInfo> Rights)
		{
			Rights.Clear();
			foreach (CSpecialRightInfo SpecialRightInfo in this)
				if (SpecialRightInfo.RightType == RightType)
					Rights.Add(SpecialRightInfo);
		}

		/// <summary>
		/// Example: for items of types User, Group and User, GetRights(User, p) clears p and then
		/// calls Copy(p) on the two User items in order.
		/// </summary>
		public void GetRights(CSpecialRightType RightType, CParameterInfo ParameterInfo)
		{
			CNamedObjectList<CSpecialRightInfo> Rights = null;
			switch (RightType)
			{
				case CSpecialRightType.User:
					Rights = UserRights;
					break;
				case CSpecialRightType.Group:
					Rights = GroupRights;
					break;
				case CSpecialRightType.Company:
					Rights = CompanyRights;
					break;
				case CSpecialRightType.Period:
					Rights = PeriodRights;
					break;
				// Any type other than the four named cases falls here, so it maps to PartRights
				// along with Part itself.
				default:
					Rights = PartRights;
					break;
			}
			// Clearing first means ParameterInfo reflects only the rights of the requested type.
			ParameterInfo.Clear();
			foreach (CSpecialRightInfo SpecialRightInfo in Rights)
				SpecialRightInfo.Copy(ParameterInfo);
		}
	}
}
