/*
 * Links a source object to a target object for rights and derives an access level from the source.
 * GetAccessLevel asks the source for its own level or accessibility for the given user, company
 * and period. GetAccessible wraps that call to translate between accessibility values and list
 * access levels. UserAccessible decides whether the dependency counts when access is checked for a
 * user.
 */
using System;
using Framework;
using Framework.Data;

namespace Framework.Project.Info.Security
{
	public class CRightDependencyInfo
	{
		protected CRightObjectType FSourceObjectType = CRightObjectType.Role;
		protected CNamedObject FSourceObject = null;
		protected CRightObjectType FTargetObjectType = CRightObjectType.Role;
		protected CNamedObject FTargetObject = null;
		/// <summary>
		/// False by default, so checks made for user access return the caller's default until this
		/// is set.
		/// </summary>
		protected bool FUserAccessible = false;

		public CRightDependencyInfo() { }

		public CRightObjectType SourceObjectType
		{
			get { return FSourceObjectType; }
			set { FSourceObjectType = value; }
		}

		public CNamedObject SourceObject
		{
			get { return FSourceObject; }
			set { FSourceObject = value; }
		}

		public CRightObjectType TargetObjectType
		{
			get { return FTargetObjectType; }
			set { FTargetObjectType = value; }
		}

		public CNamedObject TargetObject
		{
			get { return FTargetObject; }
			set { FTargetObject = value; }
		}

		public bool UserAccessible
		{
			get { return FUserAccessible; }
			set { FUserAccessible = value; }
		}

		/// <summary>
		/// Parts, part tables and data objects supply their own list access level. Forms, part
		/// commands, part manager commands, commands and reports that report Accessible give
		/// ViewAddEditDelete, and otherwise None. A role gives full access only when the user's
		/// roles contain it.
		/// </summary>
		public CListAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, CListAccessLevel DefaultAccessLevel, bool ForUserAccess)
		{
			// The type tests run in order and the first match decides, so a source derived from an
			// earlier class takes that branch. A null source matches none of them and gets the
			// default.
			if (ForUserAccess && !UserAccessible)
				return DefaultAccessLevel;
			else if (SourceObject is CPartInfo)
				return (SourceObject as CPartInfo).GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
			else if (SourceObject is CPartTableInfo)
				return (SourceObject as CPartTableInfo).GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
			else if (SourceObject is CPartFormInfo)
				return ((SourceObject as CPartFormInfo).GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else if (SourceObject is CPartCommandInfo)
				return ((SourceObject as CPartCommandInfo).GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else if (SourceObject is CPartManagerCommandInfo)
				return ((SourceObject as CPartManagerCommandInfo).GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else if (SourceObject is CDataObjectInfo)
				return (SourceObject as CDataObjectInfo).GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
			else if (SourceObject is CRoleInfo)
				return (UserInfo.Roles.Contains(SourceObject as CRoleInfo)) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else if (SourceObject is CCommandInfo)
				return ((SourceObject as CCommandInfo).GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else if (SourceObject is CReportInfo)
				return ((SourceObject as CReportInfo).GetAccessible(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess) == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None;
			else
				return DefaultAccessLevel;
		}

		/// <summary>
		/// Maps the default to full access or none, then maps back. Any level below
		/// ViewAddEditDelete, partial ones included, gives InAccessible.
		/// </summary>
		public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, CObjectAccessible DefaultAccessible, bool ForUserAccess)
		{
			// For example, with DefaultAccessible set to Accessible, ForUserAccess true and
			// UserAccessible false, the default becomes ViewAddEditDelete, comes straight back and
			// gives Accessible.
			return (GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, (DefaultAccessible == CObjectAccessible.Accessible) ? CListAccessLevel.ViewAddEditDelete : CListAccessLevel.None, ForUserAccess) == CListAccessLevel.ViewAddEditDelete) ? CObjectAccessible.Accessible : CObjectAccessible.InAccessible;
		}
	}
}
