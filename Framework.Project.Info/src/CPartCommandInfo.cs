/*
 * Describes a command defined on a part and works out the access level a user has to it. The
 * command takes its project from its part, and it can carry its own table that overrides the
 * form's table. GetAccessible refines the result in three passes: group-wide command access, then
 * part rights, then rights for this exact command. Each pass runs only if the pass before it met
 * at least one rule. If the last pass that ran met no rule, the result is passed on to the
 * project's right dependencies.
 */
namespace Framework.Project.Info
{
	/// <summary>
	/// Klasa opisująca informacje o klasie Command
	/// </summary>
	public class CPartCommandInfo : CBaseCommandInfo
	{
		#region Constructors
		public CPartCommandInfo()
			: base()
		{ }
		#endregion Constructors

		#region Properties

		#region ProjectInfo
		public override CProjectInfo ProjectInfo
		{
			// The value comes from PartInfo, so PartInfo must be set before this is read. The
			// setter ignores what it is given.
			get
			{
				return PartInfo.ProjectInfo;
			}
			set
			{ }
		}
		#endregion ProjectInfo

		#region PartInfo
		protected CPartInfo FPartInfo = null;
		public CPartInfo PartInfo
		{
			get
			{
				return FPartInfo;
			}
			set
			{
				FPartInfo = value;
			}
		}
		#endregion PartInfo

		#region PartTableInfo
		protected CPartTableInfo FPartTableInfo = null;
		public CPartTableInfo PartTableInfo
		{
			get
			{
				return FPartTableInfo;
			}
			set
			{
				FPartTableInfo = value;
			}
		}
		#endregion PartTableInfo

		#region CommandType
		/// <summary>
		/// By default a new command is of the PartAndRecordList type and requires a record.
		/// </summary>
		protected CPartCommandType FCommandType = CPartCommandType.PartAndRecordList;
		public CPartCommandType CommandType
		{
			get
			{
				return FCommandType;
			}
			set
			{
				FCommandType = value;
			}
		}
		#endregion CommandType

		#region RequiresRecord
		protected bool FRequiresRecord = true;
		public bool RequiresRecord
		{
			get
			{
				return FRequiresRecord;
			}
			set
			{
				FRequiresRecord = value;
			}
		}
		#endregion RequiresRecord

		#endregion Properties

		#region Public Procedures
		/// <summary>
		/// Get complete string represention of a command (where it is defined)
		/// </summary>
		public override string InternalToString()
		{
			// With a part set, the name is joined to the part's own full string. Without one, the
			// base representation is used.
			if (PartInfo != null)
				return CProjectInfoHelper.JoinObjectNames(PartInfo.InternalToString(), Name);
			else
				return base.InternalToString();
		}
		/// <summary>
		/// Gets PartTableInfo for the command checking the override in PartTableInfo, then using FormInfo.PartTableInfo
		/// </summary>
		public CPartTableInfo GetPartTableInfo(CPartFormInfo FormInfo)
		{
			// The command's own table wins. FormInfo is only read when PartTableInfo is null, so
			// it must be non-null in that case.
			return PartTableInfo != null ?
				PartTableInfo :
				FormInfo.PartTableInfo;
		}
		#endregion Public Procedures

		#region Public Methods
		/// <summary>
		/// Procedura zwracająca poziom dostępu do komendy Command dla użytkownika
		/// UserInfo dla firmy CompanyInfo w okresie PeriodInfo
		/// </summary>
		public CObjectAccessible GetAccessible(Framework.Project.Info.Security.CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
		{

			// Ustawienie domyślnego poziomu dostępu
			CObjectAccessible ResultAccessibleImmediate = UserInfo.DefaultObjectAccessible;
			// RuleOccured records whether the current pass met any rule. IsPreferredRule, once set
			// by a preferred group, stays set for the rest of that pass.
			bool RuleOccured = false;
			bool IsPreferredRule = false;
			foreach (Framework.Project.Info.Security.CUserGroupRightInfo UserGroup in UserInfo.Groups)
			{
				// CompareAccessible decides whether the candidate replaces the current result. It
				// weighs the user's authority priority, the preferred flags and whether an earlier
				// rule exists.
				if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, UserGroup.GroupInfo.PartCommandsAccessible, ResultAccessibleImmediate, UserGroup.Preferred, IsPreferredRule, RuleOccured))
				{
					ResultAccessibleImmediate = UserGroup.GroupInfo.PartCommandsAccessible;
					if (UserGroup.Preferred)
						IsPreferredRule = UserGroup.Preferred;
				}
				// Every group counts as a rule here, so with at least one group the part pass
				// always runs.
				RuleOccured = true;
			}
			if (RuleOccured)
			{
				// Flags reset for the next pass, while the result carries over as its starting
				// value.
				RuleOccured = false;
				IsPreferredRule = false;
				foreach (Framework.Project.Info.Security.CUserGroupRightInfo UserGroup in UserInfo.Groups)
				{
					foreach (Framework.Project.Info.Security.CPartRightInfo p in UserGroup.GroupInfo.PartRights)
					{
						// The match compares references, so only rights holding this same PartInfo
						// object count.
						if (p.PartInfo == PartInfo)
						{
							if (p.IsSuitable(CompanyInfo, PeriodInfo))
							{
								if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, p.CommandsAccessible, ResultAccessibleImmediate, UserGroup.Preferred, IsPreferredRule, RuleOccured))
								{
									ResultAccessibleImmediate = p.CommandsAccessible;
									if (UserGroup.Preferred)
										IsPreferredRule = UserGroup.Preferred;
								}
								RuleOccured = true;
							}
						}
					}
				}
			}
			if (RuleOccured)
			{
				RuleOccured = false;
				IsPreferredRule = false;
				foreach (Framework.Project.Info.Security.CUserGroupRightInfo UserGroup in UserInfo.Groups)
				{
					foreach (Framework.Project.Info.Security.CPartRightInfo p in UserGroup.GroupInfo.PartRights)
					{
						if (p.PartInfo == PartInfo)
						{
							if (p.IsSuitable(CompanyInfo, PeriodInfo))
							{
								// Only command rights pointing at this very instance apply.
								foreach (Framework.Project.Info.Security.CPartCommandRightInfo c in p.CommandRights)
									if (c.CommandInfo == this)
									{
										if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, c.Accessible, ResultAccessibleImmediate, UserGroup.Preferred, IsPreferredRule, RuleOccured))
										{
											ResultAccessibleImmediate = c.Accessible;
											if (UserGroup.Preferred)
												IsPreferredRule = UserGroup.Preferred;
										}
										RuleOccured = true;
									}
							}
						}
					}
				}
			}
			// Example: a suitable part right exists but no command right matches, so RuleOccured
			// ends false and the dependencies receive the part-level result.
			if (!RuleOccured)
				ResultAccessibleImmediate = ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo, ResultAccessibleImmediate, ForUserAccess, ref RuleOccured);
			return ResultAccessibleImmediate;
		}
		#endregion Public Methods
	}
}
