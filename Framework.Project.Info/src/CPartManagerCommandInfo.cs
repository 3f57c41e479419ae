/*
 * Describes a command that belongs to a part manager and decides how accessible it is to a given
 * user. ProjectInfo is always read through the owning manager, and the setter discards any value.
 * GetAccessible narrows the answer in up to three passes over the user's groups: first the
 * group-wide part manager command setting, then that group's rights for this manager, then its
 * rights for this exact command. Each pass runs only if the previous one found a match. If any
 * stage finds nothing, the project's right dependencies get the last word.
 */
using System;
using Framework.Project.Info.Security;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CPartManagerCommandInfo : CBaseCommandInfo
    {
        public CPartManagerCommandInfo()
        {
        }

        /// <summary>
        /// Reading this throws a NullReferenceException if ManagerInfo has not been set.
        /// </summary>
        public override CProjectInfo ProjectInfo
        {
            get { return ManagerInfo.ProjectInfo; }
            set { }
        }

        public CPartManagerInfo ManagerInfo
        {
            get { return FManagerInfo; }
            set { FManagerInfo = value; }
        }

        public bool RequiresRecord
        {
            get { return FRequiresRecord; }
            set { FRequiresRecord = value; }
        }

        /// <summary>
        /// When a manager is set, the result is the manager's name joined with this command's name;
        /// otherwise the base text is used.
        /// </summary>
        public override string InternalToString()
        {
            if (ManagerInfo != null)
                return CProjectInfoHelper.JoinObjectNames(ManagerInfo.InternalToString(), Name);
            else
                return base.InternalToString();
        }

        public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
        {
            // The user's default accessibility is the starting result, and it is kept if no group
            // rule replaces it.
            CObjectAccessible Result = UserInfo.DefaultObjectAccessible;
            Boolean FindCommandGroupAccessible = false;
            Boolean Preferred = false;
            foreach (CUserGroupRightInfo iUserGroupRightInfo in UserInfo.Groups)
            {
                // CompareAccessible decides whether the candidate replaces the current result. It
                // is given the user's authority priority, both preferred flags and whether a match
                // has already been found. Once a preferred group wins, Preferred stays true for
                // the rest of the pass.
                if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, iUserGroupRightInfo.GroupInfo.PartManagerCommandsAccessible, Result, iUserGroupRightInfo.Preferred, Preferred, FindCommandGroupAccessible))
                {
                    Result = iUserGroupRightInfo.GroupInfo.PartManagerCommandsAccessible;
                    if (iUserGroupRightInfo.Preferred)
                        Preferred = iUserGroupRightInfo.Preferred;
                }
                // This is set for every group, so the manager pass runs whenever the user belongs
                // to at least one group.
                FindCommandGroupAccessible = true;
            }
            if (FindCommandGroupAccessible)
            {
                // Both flags are reset so the manager pass starts fresh, while Result carries over
                // the group-wide answer as the value to beat.
                FindCommandGroupAccessible = false;
                Preferred = false;
                foreach (CUserGroupRightInfo iUserGroupRightInfo in UserInfo.Groups)
                    foreach (CPartManagerRightInfo iPartManagerRight in iUserGroupRightInfo.GroupInfo.PartManagerRights)
                        if ((object)iPartManagerRight.ManagerInfo == (object)ManagerInfo && iPartManagerRight.IsSuitable(CompanyInfo, PeriodInfo))
                        {
                            if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, iPartManagerRight.CommandsAccessible, Result, iUserGroupRightInfo.Preferred, Preferred, FindCommandGroupAccessible))
                            {
                                Result = iPartManagerRight.CommandsAccessible;
                                if (iUserGroupRightInfo.Preferred)
                                    Preferred = iUserGroupRightInfo.Preferred;
                            }
                            FindCommandGroupAccessible = true;
                        }
            }
            if (FindCommandGroupAccessible)
            {
                // This pass runs only if the manager pass matched. It looks at command rights
                // under those same manager rights and picks the ones tied to this exact command
                // instance.
                FindCommandGroupAccessible = false;
                Preferred = false;
                foreach (CUserGroupRightInfo iUserGroupRightInfo in UserInfo.Groups)
                    foreach (CPartManagerRightInfo iPartManagerRight in iUserGroupRightInfo.GroupInfo.PartManagerRights)
                        if ((object)iPartManagerRight.ManagerInfo == (object)ManagerInfo && iPartManagerRight.IsSuitable(CompanyInfo, PeriodInfo))
                            foreach (CPartManagerCommandRightInfo iPartManagerCommandRight in iPartManagerRight.CommandRights)
                                if ((object)iPartManagerCommandRight.CommandInfo == (object)this)
                                {
                                    if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, iPartManagerCommandRight.Accessible, Result, iUserGroupRightInfo.Preferred, Preferred, FindCommandGroupAccessible))
                                    {
                                        Result = iPartManagerCommandRight.Accessible;
                                        if (iUserGroupRightInfo.Preferred)
                                            Preferred = iUserGroupRightInfo.Preferred;
                                    }
                                    FindCommandGroupAccessible = true;
                                }
            }
            // The fallback runs if the user has no groups, no suitable manager right, or no right
            // for this command. It receives the current Result and may update the match flag
            // through ref.
            if (!FindCommandGroupAccessible)
                Result = ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo, Result, ForUserAccess, ref FindCommandGroupAccessible);
            return Result;
        }

        protected CPartManagerInfo FManagerInfo = null;
        /// <summary>
        /// A new command requires a record unless it is told otherwise.
        /// </summary>
        protected Boolean FRequiresRecord = true;
    }
}
