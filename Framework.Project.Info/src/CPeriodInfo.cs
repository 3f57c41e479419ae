/*
 * Describes a period that belongs to a company, with number, name, start and end dates and an
 * explanation; it is loaded from a data row or reset with Clear. GetAccessible works out how far a
 * user may access the period by refining one value in three passes. The passes cover group-wide
 * period rights, then rights for the owning company, then rights for this exact period. Each pass
 * runs only when the one before it matched something.
 */
using Framework.Project.Info.Security;
using System;

namespace Framework.Project.Info
{
    public class CPeriodInfo : CExplanationedObject
    {
        protected CCompanyInfo FCompanyInfo = null;
        /// <summary>
        /// Both dates start at DateTime.MinValue, and Clear restores that value, so MinValue is the
        /// empty state of the dates here.
        /// </summary>
        protected DateTime FStartDate = DateTime.MinValue;
        protected DateTime FEndDate = DateTime.MinValue;

        public CPeriodInfo(CCompanyInfo CompanyInfo)
        {
            this.CompanyInfo = CompanyInfo;
        }

        public CCompanyInfo CompanyInfo
        {
            get { return FCompanyInfo; }
            set { FCompanyInfo = value; }
        }

        public DateTime StartDate
        {
            get { return FStartDate; }
            set { FStartDate = value; }
        }

        public DateTime EndDate
        {
            get { return FEndDate; }
            set { FEndDate = value; }
        }

        /// <summary>
        /// Reads the PeriodNo, PeriodName, StartDate, EndDate and Explanation columns with direct
        /// casts after the base load. A DBNull or a value of another type in any of them throws
        /// InvalidCastException.
        /// </summary>
        public override void LoadFromRow(System.Data.DataRowView RowView)
        {
            base.LoadFromRow(RowView);

            No = (int)RowView["PeriodNo"];
            Name = (string)RowView["PeriodName"];
            StartDate = (DateTime)RowView["StartDate"];
            EndDate = (DateTime)RowView["EndDate"];
            CulturalExplanations.Value = (string)RowView["Explanation"];
        }

        public void Clear()
        {
            No = 0;
            Name = "";
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            CulturalExplanations.Value = "";
        }

        public CObjectAccessible GetAccessible(CUserInfo UserInfo)
        {
            // A user who cannot access the owning company gets InAccessible at once, whatever the
            // group or period rights say.
            if (CompanyInfo.GetAccessible(UserInfo) == CObjectAccessible.InAccessible)
                return CObjectAccessible.InAccessible;

            // The user's default is the starting value that the passes below may replace. A user
            // with no groups gets it back unchanged.
            CObjectAccessible Accessible = UserInfo.DefaultObjectAccessible;

            bool Found = false;
            bool PreferredFound = false;

            foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
            {
                // CProjectInfoHelper.CompareAccessible decides whether a candidate replaces the
                // current value. It weighs the user's authority priority, whether the group is
                // preferred, whether a preferred group has already won, and whether an earlier
                // candidate was seen in this pass.
                if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, GroupRightInfo.GroupInfo.PeriodsAccessible, Accessible, GroupRightInfo.Preferred, PreferredFound, Found))
                {
                    Accessible = GroupRightInfo.GroupInfo.PeriodsAccessible;
                    if (GroupRightInfo.Preferred)
                        PreferredFound = GroupRightInfo.Preferred;
                }

                Found = true;
            }

            if (Found)
            {
                // Found and PreferredFound are reset at the start of each pass while Accessible
                // carries over, so a later pass refines the previous result. Company rights are
                // matched by No, not by reference.
                Found = false;
                PreferredFound = false;

                foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
                {
                    foreach (CCompanyRightInfo CompanyRightInfo in GroupRightInfo.GroupInfo.CompanyRights)
                    {
                        if (CompanyRightInfo.CompanyInfo != null && CompanyRightInfo.CompanyInfo.No == CompanyInfo.No)
                        {
                            if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, CompanyRightInfo.PeriodsAccessible, Accessible, GroupRightInfo.Preferred, PreferredFound, Found))
                            {
                                Accessible = CompanyRightInfo.PeriodsAccessible;
                                if (GroupRightInfo.Preferred)
                                    PreferredFound = GroupRightInfo.Preferred;
                            }

                            Found = true;
                        }
                    }
                }
            }

            // Runs only if the company pass found a matching company right. If none matched, the
            // group-level result is returned as it is.
            if (Found)
            {
                Found = false;
                PreferredFound = false;

                foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
                {
                    foreach (CCompanyRightInfo CompanyRightInfo in GroupRightInfo.GroupInfo.CompanyRights)
                    {
                        if (CompanyRightInfo.CompanyInfo != null && CompanyRightInfo.CompanyInfo.No == CompanyInfo.No)
                        {
                            foreach (CPeriodRightInfo PeriodRightInfo in CompanyRightInfo.PeriodRights)
                            {
                                if (PeriodRightInfo.PeriodInfo != null && PeriodRightInfo.PeriodInfo.No == No)
                                {
                                    if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, PeriodRightInfo.Accessible, Accessible, GroupRightInfo.Preferred, PreferredFound, Found))
                                    {
                                        Accessible = PeriodRightInfo.Accessible;
                                        if (GroupRightInfo.Preferred)
                                            PreferredFound = GroupRightInfo.Preferred;
                                    }

                                    Found = true;
                                }
                            }
                        }
                    }
                }
            }

            return Accessible;
        }
    }
}
