/*
 * Describes one button of a part form: its look, shortcut, the command or object it runs, its
 * enabled and visible expressions, and who may use it. GetScript turns each non-empty expression
 * into a named script method, and FormInfo with its ProjectInfo must be set before it runs.
 * GetAccessible narrows the user's access in four levels: group defaults, part rights, form
 * rights, then this button's own rights. It falls back to the project's RightDependencies when a
 * level matches nothing. GetFields gives the fields of PartTableInfo, so that table must be set
 * before field-based work.
 */
using System;
using System.Windows.Forms;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    /// <summary>
    /// A button on a part form: what it runs or opens, its enabled and visible script expressions,
    /// and which users may see and use it.
    /// </summary>
    public class CPartFormButtonInfo : CExplanationedObject, IFieldRelatedObject
    {
        /// <summary>
        /// These suffixes are added to ExpressionMethodNamePrefix to name the generated methods,
        /// for example "CPartFormButtonInfo_Main_Save_EnabledExpression" for button "Save" on form
        /// "Main".
        /// </summary>
        public const string
            EnabledExpressionName = "EnabledExpression",
            VisibleExpressionName = "VisibleExpression";

        /// <summary>
        /// Owning form; the script names, InternalToString and every level of GetAccessible read
        /// it.
        /// </summary>
        protected CPartFormInfo
            FFormInfo = null;
        protected CPartFormButtonType
            FButtonType = CPartFormButtonType.Button;
        protected CButtonDisplayType
            FDisplayType = CButtonDisplayType.CaptionGlyph;
        protected CImageInfo
            FImageInfo = null;
        protected Keys
            FShortcut = Keys.None;
        /// <summary>
        /// Table whose fields GetFields returns.
        /// </summary>
        protected CPartTableInfo
            FPartTableInfo = null;
        protected CPartFormStandardCommandType
            FCommandType = CPartFormStandardCommandType.None;
        protected CPartFormButtonObjectType
            FObjectType = CPartFormButtonObjectType.None;
        /// <summary>
        /// Object the button runs or opens; RequiresRecord looks at it only when it is a
        /// CPartCommandInfo.
        /// </summary>
        protected CNumberedObject
            FObjectInfo = null;
        protected bool
            FNewRecord = false;
        /// <summary>
        /// Both expressions start as CExpressionInfo.Empty instead of null, so the Has checks and
        /// GetScript read them without a null test.
        /// </summary>
        protected CExpressionInfo
            FEnabledExpression = CExpressionInfo.Empty;
        protected CExpressionInfo
            FVisibleExpression = CExpressionInfo.Empty;
        protected bool
            FRequiresConfirmation = false;
        protected bool
            FRequiresAuthentication = false;
        protected bool
            FValidate = false;

        public CPartFormButtonInfo()
            : base()
        {
        }

        public CPartFormInfo FormInfo
        {
            get { return FFormInfo; }
            set
            {
                FFormInfo = value;
            }
        }

        public CPartFormButtonType ButtonType
        {
            get { return FButtonType; }
            set { FButtonType = value; }
        }

        public CButtonDisplayType DisplayType
        {
            get { return FDisplayType; }
            set { FDisplayType = value; }
        }

        public CImageInfo ImageInfo
        {
            get { return FImageInfo; }
            set { FImageInfo = value; }
        }

        public Keys Shortcut
        {
            get { return FShortcut; }
            set { FShortcut = value; }
        }

        public CPartTableInfo PartTableInfo
        {
            get { return FPartTableInfo; }
            set { FPartTableInfo = value; }
        }

        public CPartFormStandardCommandType CommandType
        {
            get { return FCommandType; }
            set { FCommandType = value; }
        }
        
        public CPartFormButtonObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        public CNumberedObject ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        public bool NewRecord
        {
            get { return FNewRecord; }
            set { FNewRecord = value; }
        }

        public CExpressionInfo EnabledExpression
        {
            get { return FEnabledExpression; }
            set { FEnabledExpression = value; }
        }

        /// <summary>
        /// Drives GetScript: the enabled method is emitted only when this is true.
        /// </summary>
        public bool HasEnabledExpression
        {
            get { return CExpressionInfo.HasExpression(EnabledExpression); }
        }

        public CExpressionInfo VisibleExpression
        {
            get { return FVisibleExpression; }
            set { FVisibleExpression = value; }
        }

        public bool HasVisibleExpression
        {
            get { return CExpressionInfo.HasExpression(VisibleExpression); }
        }

        public bool RequiresConfirmation
        {
            get { return FRequiresConfirmation; }
            set { FRequiresConfirmation = value; }
        }

        public bool RequiresAuthentication
        {
            get { return FRequiresAuthentication; }
            set { FRequiresAuthentication = value; }
        }

        public bool Validate
        {
            get { return FValidate; }
            set { FValidate = value; }
        }

        /// <summary>
        /// A null ObjectInfo, or any object that is not a CPartCommandInfo, gives false; otherwise
        /// the command's own RequiresRecord is returned.
        /// </summary>
        public bool RequiresRecord
        {
            get { return ((ObjectInfo is CPartCommandInfo) ? (ObjectInfo as CPartCommandInfo).RequiresRecord : false); }
        }

        /// <summary>
        /// Reads FormInfo.Name with no null check, so a button without a form cannot produce method
        /// names.
        /// </summary>
        public string ExpressionMethodNamePrefix
        {
            // Example: a button "Save" on form "Main" gives the prefix
            // "CPartFormButtonInfo_Main_Save_", after CorrectMethodName adjusts it. This is unique
            // per form and button name, so generated methods do not clash. FormInfo must be set.
            get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + FormInfo.Name + "_" + Name + "_"); }
        }

        public string EnabledExpressionMethodName
        {
            get { return ExpressionMethodNamePrefix + EnabledExpressionName; }
        }

        public string VisibleExpressionMethodName
        {
            get { return ExpressionMethodNamePrefix + VisibleExpressionName; }
        }

        /// <summary>
        /// Script type and method name differ per expression, so the enabled and visible methods
        /// stay separate even when both exist.
        /// </summary>
        public string GetScript()
        {
            string ReturnValue = "";
            // Each expression becomes its own method, named after the prefix above, and is emitted
            // only when it has content; with neither expression the result is an empty string.
            if (HasEnabledExpression) ReturnValue += FormInfo.ProjectInfo.GetMethodScript(EnabledExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.PartFormButtonEnabledExpression, EnabledExpression.Expression)) + Environment.NewLine;
            if (HasVisibleExpression) ReturnValue += FormInfo.ProjectInfo.GetMethodScript(VisibleExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.PartFormButtonVisibleExpression, VisibleExpression.Expression)) + Environment.NewLine;
            return ReturnValue;
        }

        public CFieldInfoList GetFields()
        {
            // Fails when PartTableInfo has not been set.
            return PartTableInfo.Fields;
        }

        public override string InternalToString()
        {
            // With a form, the form's name is joined ahead of the button's own, so buttons with
            // the same name on different forms stay distinguishable; without one, only the base
            // text is returned.
            return ((FormInfo != null) ? CProjectInfoHelper.JoinObjectNames(FormInfo.InternalToString(), base.InternalToString()) : base.InternalToString());
        }
        /// <summary>
        /// Works from broad to narrow: user default, then group button defaults, part rights, form
        /// rights, and finally rights on this button. Each later level runs only if the level
        /// before it assigned something.
        /// </summary>
        public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
        {
            // With no groups at all the default value is kept, and no further level runs.
            CObjectAccessible ReturnValue = UserInfo.DefaultObjectAccessible;
            bool Assigned = false;
            // Becomes true once a preferred group's value is taken, and stays true for the rest of
            // the level even if later groups are not preferred.
            bool Preferred = false;
            // Level one: each group's default for form buttons competes with the user default.
            foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
            {
                // Assigned is false for the first group and true afterwards; both flags go to
                // CompareAccessible together with the authority priority.
                if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, UserGroupRightInfo.GroupInfo.PartFormButtonsAccessible, ReturnValue, UserGroupRightInfo.Preferred, Preferred, Assigned))
                {
                    ReturnValue = UserGroupRightInfo.GroupInfo.PartFormButtonsAccessible;
                    if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                }
                // Reset at the start of each level; CompareAccessible decides between competing
                // values using authority priority and the Preferred flags.
                Assigned = true;
            }
            // Level two runs only if level one saw at least one group.
            if (Assigned)
            {
                // Both flags restart so this level's first match is compared as a first match
                // again.
                Assigned = false;
                Preferred = false;
                // Only part rights for this form's part that fit the given company and period
                // count.
                foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups) foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
                        if ((PartRightInfo.PartInfo == FormInfo.PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
                        {
                            // The flag passed is the group's Preferred value, not the part
                            // right's, so one group's preference covers every right it holds.
                            if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, PartRightInfo.FormButtonsAccessible, ReturnValue, UserGroupRightInfo.Preferred, Preferred, Assigned))
                            {
                                ReturnValue = PartRightInfo.FormButtonsAccessible;
                                if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                            }
                            Assigned = true;
                        }
            }
            // Level three runs only if level two matched at least one suitable part right.
            if (Assigned)
            {
                Assigned = false;
                Preferred = false;
                // Same part and company/period filter as level two, then narrowed to form rights
                // whose form is this button's form.
                foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups) foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
                        if ((PartRightInfo.PartInfo == FormInfo.PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)) foreach (CPartFormRightInfo FormRightInfo in PartRightInfo.FormRights)
                                if (FormRightInfo.FormInfo == FormInfo)
                                {
                                    if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, FormRightInfo.ButtonsAccessible, ReturnValue, UserGroupRightInfo.Preferred, Preferred, Assigned))
                                    {
                                        ReturnValue = FormRightInfo.ButtonsAccessible;
                                        if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                                    }
                                    // Set only inside a matching form right, so a part right with
                                    // no entry for this form leaves level four skipped.
                                    Assigned = true;
                                }
            }
            // Level four runs only if level three matched a form right.
            if (Assigned)
            {
                Assigned = false;
                Preferred = false;
                // Rights are matched to this exact button object by ==, after the same part,
                // company/period and form checks as before.
                foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups) foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
                        if ((PartRightInfo.PartInfo == FormInfo.PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)) foreach (CPartFormRightInfo FormRightInfo in PartRightInfo.FormRights)
                                if (FormRightInfo.FormInfo == FormInfo) foreach (CPartFormButtonRightInfo ButtonRightInfo in FormRightInfo.ButtonRights)
                                        if (ButtonRightInfo.ButtonInfo == this)
                                        {
                                            // Example: groups A and B both carry a right for this
                                            // button; A's value is taken first, then B's competes
                                            // with Preferred set only if A was preferred.
                                            if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, ButtonRightInfo.Accessible, ReturnValue, UserGroupRightInfo.Preferred, Preferred, Assigned))
                                            {
                                                ReturnValue = ButtonRightInfo.Accessible;
                                                if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                                            }
                                            // Left true here means every level matched, and
                                            // RightDependencies is then skipped.
                                            Assigned = true;
                                        }
            }
            // When no level produced a value, the rights dependencies decide, starting from the
            // value reached so far.
            if (!Assigned) ReturnValue = FormInfo.ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo, ReturnValue, ForUserAccess, ref Assigned);
            // Is the user default when there are no groups and RightDependencies assigns nothing;
            // otherwise it is the value reached by the deepest level that matched, or whatever
            // RightDependencies returns from it.
            return ReturnValue;
        }
    }
}
