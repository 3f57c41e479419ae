/*
 * Settings for one view shown inside a part table: the view type and source data object, record
 * selection limits, a filter given both as text and as a condition, the grid layout, and field
 * relations between the view and its source. The condition and grid are created in the
 * constructor, while the field relation list is created on first access.
 */
namespace Framework.Project.Info
{
    public class CPartViewInfo : CExplanationedObject
    {
        protected CPartTableInfo FPartTableInfo = null;
        protected CViewType FViewType = CViewType.View;
        protected CDataObjectInfo FViewInfo = null;
        protected CRecordSelectionType FSelectionType = CRecordSelectionType.All;
        protected CRecordTopSelectionType FTopSelectionType = CRecordTopSelectionType.None;
        protected int FSelectionAmount = 0;
        protected string FFilterText = "";
        protected CConditionInfo FFilter = null;
        protected CGridInfo FGridInfo = null;
        protected CFieldRelationInfoList<CPartViewInfo, CPartViewFieldRelationInfo> FFieldRelations = null;

        public CPartViewInfo() : base()
        {
            Filter = new CConditionInfo();
            // GridInfo has no setter, so callers configure this instance instead of replacing it.
            FGridInfo = new CGridInfo();
        }

        public CPartViewInfo(CPartTableInfo PartTableInfo) : this() { this.PartTableInfo = PartTableInfo; }

        /// <summary>
        /// Reading FieldRelations here creates the list, and the given handler is then hooked up as
        /// its loader.
        /// </summary>
        public CPartViewInfo(CPartTableInfo PartTableInfo, System.EventHandler OnLoadItems) : this(PartTableInfo) { FieldRelations.OnLoadItems = OnLoadItems; }

        public CPartTableInfo PartTableInfo
        {
            get { return FPartTableInfo; }
            set { FPartTableInfo = value; }
        }

        public CViewType ViewType
        {
            get { return FViewType; }
            set { FViewType = value; }
        }

        public CDataObjectInfo ViewInfo
        {
            get { return FViewInfo; }
            set { FViewInfo = value; }
        }

        public CRecordSelectionType SelectionType
        {
            get { return FSelectionType; }
            set { FSelectionType = value; }
        }

        public CRecordTopSelectionType TopSelectionType
        {
            get { return FTopSelectionType; }
            set { FTopSelectionType = value; }
        }

        public int SelectionAmount
        {
            get { return FSelectionAmount; }
            set { FSelectionAmount = value; }
        }

        public string FilterText
        {
            get { return FFilterText; }
            set { FFilterText = value; }
        }

        public CConditionInfo Filter
        {
            get { return FFilter; }
            set { FFilter = value; }
        }

        public CGridInfo GridInfo { get { return FGridInfo; } }

        public CFieldRelationInfoList<CPartViewInfo, CPartViewFieldRelationInfo> FieldRelations
        {
            get
            {
                // The list is created lazily on first read, so this getter does not return null.
                if (FFieldRelations == null) FFieldRelations = new CFieldRelationInfoList<CPartViewInfo, CPartViewFieldRelationInfo>();
                return FFieldRelations;
            }
        }

        public override string InternalToString()
        {
            // When a part table is set, its name is joined in front of this object's name to give
            // a qualified name; otherwise the base name is used alone.
            if (PartTableInfo != null) return CProjectInfoHelper.JoinObjectNames(PartTableInfo.InternalToString(), base.InternalToString());
            else return base.InternalToString();
        }
    }
}
