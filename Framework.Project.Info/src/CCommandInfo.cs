/*
 * Describes a command that belongs to a project and module, and works out a user's access to it in
 * up to three passes. First, the group-wide command access of each of the user's groups is folded
 * together. Next, per-command rights found in those groups that suit the company and period
 * replace that result. The project's right dependencies are asked only when the user has no groups
 * or no matching per-command right was found.
 */
using Framework.Utils;

using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
	public class CCommandInfo : CBaseCommandInfo, IAccessibleObject
	{

		#region Private Variable

		protected CProjectInfo FProjectInfo = null;
		protected CModuleInfo FModuleInfo = null;
		protected bool FAccessible = false;

		#endregion

		#region Constructor & Destructor

		public CCommandInfo()
			: base()
		{
		}

		public CCommandInfo(CProjectInfo ProjectInfo)
			: this()
		{
			this.ProjectInfo = ProjectInfo;
		}

		#endregion

		#region Property

		public override CProjectInfo ProjectInfo
		{
			get
			{
				return FProjectInfo;
			}
			set
			{
				FProjectInfo = value;
			}
		}

		public CModuleInfo ModuleInfo
		{
			get
			{
				return FModuleInfo;
			}
			set
			{
				FModuleInfo = value;
			}
		}

		public bool Accessible
		{
			get
			{
				return FAccessible;
			}
			set
			{
				FAccessible = value;
			}
		}

		#endregion

		#region Public Method

		#region IAccessibleObject Members

		public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
		{
			// Starts from the user's default access. A candidate replaces it only when
			// CompareAccessible, given the authority priority and the preferred flags, says so.
			CObjectAccessible Result = UserInfo.DefaultObjectAccessible;
			bool Checked = false;
			bool PreferredOption = false;
			// check in groups
			foreach (CUserGroupRightInfo i in UserInfo.Groups)
			{
				if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, i.GroupInfo.CommandsAccessible, Result, i.Preferred, PreferredOption, Checked))
				{
					Result = i.GroupInfo.CommandsAccessible;
					if (i.Preferred)
						PreferredOption = i.Preferred;
				}
				// Checked tells CompareAccessible whether an earlier value was already compared.
				// Once any group has been seen, it also enables the per-command pass.
				Checked = true;
			}
			// single rights
			if (Checked)
			{
				// Both flags are reset so the per-command pass compares on its own, while Result
				// keeps the group outcome as its baseline. If no right for this command matches,
				// Checked stays false and the dependencies are consulted.
				Checked = false;
				PreferredOption = false;
				foreach (CUserGroupRightInfo j in UserInfo.Groups)
					foreach (CCommandRightInfo i in j.GroupInfo.CommandRights)
						if (i.ObjectInfo == this && i.IsSuitable(CompanyInfo, PeriodInfo))
						{
							if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, i.Accessible, Result, j.Preferred, PreferredOption, Checked))
							{
								Result = i.Accessible;
								if (j.Preferred)
									PreferredOption = j.Preferred;
							}
							Checked = true;
						}
			} // single rights

			// Checked is passed by ref, so the dependency lookup can change it; the lookup also
			// receives the current Result as its starting point.
			if (!Checked)
				Result = ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo, Result, ForUserAccess, ref Checked);

			return Result;
		}

		#endregion
		#endregion

	}

}
