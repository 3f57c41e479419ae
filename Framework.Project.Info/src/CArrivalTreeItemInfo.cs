/*
 * Describes one item of an arrival tree: how it is displayed, its shortcut and grouping, the data
 * object and object it points to, its parent, and optional enabled and visible expressions.
 * LoadFromRow fills the settings from a data row. It stores only the parent's number, while
 * HasChild compares against the ParentItemInfo reference, so that reference has to be assigned
 * separately. GetScript turns each non-empty expression into a method script whose name is built
 * from the item's type, tree name and item name, so TreeInfo and its ProjectInfo must be set
 * first. The generic subclass narrows TreeInfo and ParentItemInfo to typed versions and adds an
 * ObjectType value.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
    public abstract class CArrivalTreeItemInfo : CExplanationedObject, IFieldRelatedObject
    {
        /// <summary>
        /// Raw byte read straight from the row; no enum is applied to it here.
        /// </summary>
        protected Byte FPartOpenType = 0;

        protected CArrivalTreeInfo FTreeInfo = null;

        protected CArrivalTreeItemDisplayType FDisplayType = CArrivalTreeItemDisplayType.Standard;
        protected Boolean FStandardImage = true;
        protected CImageInfo FImageInfo = null;
        protected Keys FShortcut = Keys.None;
        protected Boolean FBeginGroup = false;
        protected Boolean FCustomizable = true;
        protected Boolean FExpanded = false;
        protected CDataObjectInfo FDataObjectInfo = null;
        /// <summary>
        /// RequiresRecord reads this only when it is a CPartCommandInfo.
        /// </summary>
        protected CNumberedObject FObjectInfo = null;
        protected Boolean FNewRecord = false;
        /// <summary>
        /// Filled from the "ParentItemNo" column; ParentItemInfo is not resolved from it in this
        /// class.
        /// </summary>
        protected Int32 FParentItemNo = 0;
        protected CArrivalTreeItemInfo FParentItemInfo = null;

        /// <summary>
        /// Both expressions start as the shared CExpressionInfo.Empty, whose setters throw, so
        /// assign a new instance instead of editing Expression in place.
        /// </summary>
        protected CExpressionInfo FEnabledExpression = CExpressionInfo.Empty;
        protected CExpressionInfo FVisibleExpression = CExpressionInfo.Empty;
        protected Boolean FRequiresConfirmation = false;
        protected Boolean FRequiresAuthentication = false;
        protected Boolean FValidate = false;

        protected String FSeoLink = "";

        public CArrivalTreeItemInfo()
            : base()
        {
        }
        /// <summary>
        /// Delegates to the parameterless constructor, then only attaches the tree; every other
        /// setting keeps its field default.
        /// </summary>
        public CArrivalTreeItemInfo(CArrivalTreeInfo TreeInfo)
            : this()
        {
            this.TreeInfo = TreeInfo;
        }

        public CArrivalTreeInfo TreeInfo
        {
            get { return FTreeInfo; }
            set { FTreeInfo = value; }
        }

        public CArrivalTreeItemDisplayType DisplayType
        {
            get { return FDisplayType; }
            set { FDisplayType = value; }
        }
        public Boolean StandardImage
        {
            get { return FStandardImage; }
            set { FStandardImage = value; }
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
        public Boolean BeginGroup
        {
            get { return FBeginGroup; }
            set { FBeginGroup = value; }
        }
        public Boolean Customizable
        {
            get { return FCustomizable; }
            set { FCustomizable = value; }
        }
        public Boolean Expanded
        {
            get { return FExpanded; }
            set { FExpanded = value; }
        }
        public CDataObjectInfo DataObjectInfo
        {
            get { return FDataObjectInfo; }
            set { FDataObjectInfo = value; }
        }
        public CNumberedObject ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }
        public Byte PartOpenType
        {
            get { return FPartOpenType; }
            set { FPartOpenType = value; }
        }
        public Int32 ParentItemNo
        {
            get { return FParentItemNo; }
            set { FParentItemNo = value; }
        }
        public CArrivalTreeItemInfo ParentItemInfo
        {
            get { return FParentItemInfo; }
            set { FParentItemInfo = value; }
        }
        
        public CExpressionInfo EnabledExpression
        {
            get { return FEnabledExpression; }
            set { FEnabledExpression = value; }
        }
        /// <summary>
        /// False for Empty and for null, because both checks need non-empty Expression text.
        /// </summary>
        public Boolean HasEnabledExpression
        {
            get { return CExpressionInfo.HasExpression(EnabledExpression); }
        }
        public CExpressionInfo VisibleExpression
        {
            get { return FVisibleExpression; }
            set { FVisibleExpression = value; }
        }
        public Boolean HasVisibleExpression
        {
            get { return CExpressionInfo.HasExpression(VisibleExpression); }
        }
        public Boolean RequiresConfirmation
        {
            get { return FRequiresConfirmation; }
            set { FRequiresConfirmation = value; }
        }
        public Boolean RequiresAuthentication
        {
            get { return FRequiresAuthentication; }
            set { FRequiresAuthentication = value; }
        }
        public Boolean Validate
        {
            get { return FValidate; }
            set { FValidate = value; }
        }

        /// <summary>
        /// False for any ObjectInfo that is null or not a CPartCommandInfo.
        /// </summary>
        public Boolean RequiresRecord
        {
            get { return ObjectInfo is CPartCommandInfo ? (ObjectInfo as CPartCommandInfo).RequiresRecord : false; }
        }

        public String SeoLink
        {
            get { return FSeoLink; }
            set { FSeoLink = value; }
        }

        /// <summary>
        /// For example, runtime type "CMenuItemInfo", tree "Main" and item "Save" give
        /// "CMenuItemInfo_Main_Save_" before CorrectMethodName adjusts it; a null TreeInfo throws
        /// NullReferenceException.
        /// </summary>
        public String ExpressionMethodNamePrefix
        {
            get { return CScriptHelper.CorrectMethodName(this.GetType().Name + "_" + TreeInfo.Name + "_" + Name + "_"); }
        }

        /// <summary>
        /// Prefix plus the constant "EnabledExpression", so each item in each tree gets its own
        /// method name.
        /// </summary>
        public String EnabledExpressionMethodName
        {
            get { return ExpressionMethodNamePrefix + EnabledExpressionName; }
        }

        public String VisibleExpressionMethodName
        {
            get { return ExpressionMethodNamePrefix + VisibleExpressionName; }
        }

        public const String EnabledExpressionName = "EnabledExpression";
        public const String VisibleExpressionName = "VisibleExpression";

        /// <summary>
        /// Each present expression is converted with its own script type, then wrapped by
        /// GetMethodScript under its method name and followed by a newline; with neither expression
        /// the result is an empty string.
        /// </summary>
        public String GetScript()
        {
            String Result = "";
            if (HasEnabledExpression) Result += TreeInfo.ProjectInfo.GetMethodScript(EnabledExpressionMethodName, CScriptHelper.ConvertScript(TreeInfo.ProjectInfo, this, CScriptType.ArrivalTreeItemEnabledExpression, this.EnabledExpression.Expression)) + Environment.NewLine;
            if (HasVisibleExpression) Result += TreeInfo.ProjectInfo.GetMethodScript(VisibleExpressionMethodName, CScriptHelper.ConvertScript(TreeInfo.ProjectInfo, this, CScriptType.ArrivalTreeItemVisibleExpression, this.VisibleExpression.Expression)) + Environment.NewLine;
            return Result;
        }

        /// <summary>
        /// Without a data object a fresh empty list is returned, so filling it changes nothing on
        /// this item.
        /// </summary>
        public CFieldInfoList GetFields()
        {
            return DataObjectInfo != null ? DataObjectInfo.Fields : new CFieldInfoList();
        }

        /// <summary>
        /// Linear scan over every item in the tree, comparing each ParentItemInfo with this item;
        /// items linked only by ParentItemNo are not counted.
        /// </summary>
        public Boolean HasChild()
        {
            foreach (CArrivalTreeItemInfo x in TreeInfo.ItemArray)
                if (x.ParentItemInfo == this) return true;
            return false;
        }

        /// <summary>
        /// The base fields load first, then each column is unboxed directly, so a column whose
        /// stored type differs from the cast, or a DBNull, throws InvalidCastException.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            base.LoadFromRow(RowView);
            No = (Int32)RowView["ItemNo"];
            Name = (String)RowView["ItemName"];
            CulturalCaptions.Value = (String)RowView["Caption"];
            CulturalExplanations.Value = (String)RowView["Explanation"];
            // The column holds a Byte, which must be unboxed as Byte before converting to the
            // enum; unboxing straight to the enum would throw.
            DisplayType = (CArrivalTreeItemDisplayType)(Byte)RowView["DisplayType"];
            StandardImage = (Boolean)RowView["StandardImage"];
            // Shortcut is stored as Int32 and reinterpreted as Keys flags.
            Shortcut = (Keys)(Int32)RowView["Shortcut"];
            BeginGroup = (Boolean)RowView["BeginGroup"];
            Customizable = (Boolean)RowView["Customizable"];
            Expanded = (Boolean)RowView["Expanded"];
            PartOpenType = (Byte)RowView["PartOpenType"];
            ParentItemNo = (Int32)RowView["ParentItemNo"];
        }
    }

    /// <summary>
    /// Typed variant whose tree and parent accessors return the generic types, plus an ObjectType
    /// value of that type.
    /// </summary>
    public class CArrivalTreeItemInfo<TObjectType> : CArrivalTreeItemInfo
    {
        protected TObjectType FObjectType;

        public CArrivalTreeItemInfo() : base() { }

        /// <summary>
        /// The tree is stored through the base property, so both base and typed accessors see the
        /// same object.
        /// </summary>
        public CArrivalTreeItemInfo(CArrivalTreeInfo<TObjectType> TreeInfo) : base(TreeInfo as CArrivalTreeInfo) { }

        /// <summary>
        /// Hides the base property; `as` returns null when the stored tree is not a
        /// CArrivalTreeInfo&lt;TObjectType&gt;, and callers holding a base reference get the
        /// untyped property.
        /// </summary>
        public new CArrivalTreeInfo<TObjectType> TreeInfo
        {
            get { return base.TreeInfo as CArrivalTreeInfo<TObjectType>; }
            set { base.TreeInfo = value; }
        }
        public TObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }
        /// <summary>
        /// Like TreeInfo, null when the stored parent is not of the same generic type.
        /// </summary>
        public new CArrivalTreeItemInfo<TObjectType> ParentItemInfo
        {
            get { return base.ParentItemInfo as CArrivalTreeItemInfo<TObjectType>; }
            set { base.ParentItemInfo = value; }
        }
    }
}
