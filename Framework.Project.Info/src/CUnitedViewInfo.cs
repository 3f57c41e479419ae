/*
 * Describes a united view built from several other views. It keeps its own fields, row selection
 * and group filters, and a lazily created list of member views. Each member view carries a union
 * type, an optional identity value and its own filter. Load handlers read rows from Loader, which
 * is keyed by the project number and this view's number. Object relations load in stages:
 * relations first, then their items, then the field relations and field selections of those items.
 * At each stage the first entry gets the real load handler and later entries forward to it. If any
 * stage fails, it clears its own list and rethrows, so no half-filled list is left behind.
 */
using System;
using System.Data;
using System.Globalization;
using Framework.Globalization;
using Framework.Data;
using Framework.Utils;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    public class CUnitedViewInfo : CBaseViewInfo
    {
        /// <summary>
        /// Number of the identity field. This class only stores it; nothing here reads it.
        /// </summary>
        protected int
            FIdentityFieldNo = 0;
        /// <summary>
        /// When set, member view identity values are converted to this field's system type during
        /// LoadUnitedViews. While it is null, every stored identity value is skipped.
        /// </summary>
        protected CFieldInfo
            FIdentityField = null;
        protected CRecordSelectionType
            FSelectionType = CRecordSelectionType.All;
        protected CRecordTopSelectionType
            FTopSelectionType = CRecordTopSelectionType.None;
        protected CGroupSummaryType
            FGroupSummaryType = CGroupSummaryType.None;
        protected string
            FFilterText = null;
        protected CConditionInfo
            FFilter = null;
        protected string
            FGroupFilterText = null;
        protected CConditionInfo
            FGroupFilter = null;
        protected CUnitedViewViewInfoList
            FUnitedViews = null;

        public CUnitedViewInfo()
            : base()
        {
            // Both condition objects are built over this view's Fields, so filter expressions
            // refer to the united view's own fields.
            Filter = new CConditionInfo(Fields);
            GroupFilter = new CConditionInfo(Fields);
        }

        public CUnitedViewInfo(CProjectInfo ProjectInfo)
            : this()
        {
            this.ProjectInfo = ProjectInfo;
        }

        public int IdentityFieldNo
        {
            get { return FIdentityFieldNo; }
            set { FIdentityFieldNo = value; }
        }

        public CFieldInfo IdentityField
        {
            get { return FIdentityField; }
            set { FIdentityField = value; }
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

        public override CRecordTopSelectionType GetTopSelectionType()
        {
            return TopSelectionType;
        }

        public CGroupSummaryType GroupSummaryType
        {
            get { return FGroupSummaryType; }
            set { FGroupSummaryType = value; }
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

        public string GroupFilterText
        {
            get { return FGroupFilterText; }
            set { FGroupFilterText = value; }
        }

        public CConditionInfo GroupFilter
        {
            get { return FGroupFilter; }
            set { FGroupFilter = value; }
        }

        public CUnitedViewViewInfoList UnitedViews
        {
            get
            {
                // Created on first access with LoadUnitedViews as its load handler. Code inside
                // that handler that reads this property gets back the same list.
                if (FUnitedViews == null) FUnitedViews = new CUnitedViewViewInfoList(new EventHandler(LoadUnitedViews));
                return FUnitedViews;
            }
        }
        
        public override void Initialize()
        {
            // Marks this object as a united view for both reporting and filtering.
            CaptionPrefix = "Birleştirilmiş Görünüm";
            FReportableObjectType = CReportableObjectType.UnitedView;
            FFilterableObjectType = CFilterableObjectType.UnitedView;
        }

        public override void Load()
        {
            // The member views load after the base load. LoadUnitedViews reads IdentityField, so
            // that field must already be set when it runs.
            base.Load();

            UnitedViews.Load();
        }

        protected override void LoadFields(object Sender, EventArgs e)
        {
            // Without a Loader nothing is cleared or read, so existing fields stay in place.
            if (Loader == null) return;

            try
            {
                ClearFields();

                using (DataTable Table = Loader.LoadUnitedViewFields(ProjectInfo.No, No))
                {
                    // A united view must have at least one field; an empty result is reported with
                    // this view's identifier.
                    if (Table.DefaultView.Count == 0) throw new CProjectException("Birleştirilmiş görünüme ait en az bir alan olmalı !" + Environment.NewLine + GetIdentifierMessage());

                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CFieldInfo FieldInfo = new CFieldInfo();
                        FieldInfo.Owner = this;
                        FieldInfo.LoadFromRow(RowView);
                        // Beyond the common columns read by LoadFromRow, each field carries its
                        // visibility, selection and grouping flags from its own row.
                        FieldInfo.Visual = (bool)RowView["Visual"];
                        FieldInfo.Selected = (bool)RowView["Selected"];
                        FieldInfo.Grouped = (bool)RowView["Grouped"];
                        // An AggregateFunction byte of 0 means the field has no aggregate. Any
                        // other value is widened to int and cast to the enum. For example, byte 2
                        // with AggregateFieldNo 5 gives an aggregate of function 2 over field
                        // number 5.
                        if ((byte)RowView["AggregateFunction"] != 0) FieldInfo.AggregateInfo = new CFieldAggregateInfo((CAggregateFunction)(int)(byte)RowView["AggregateFunction"], (int)RowView["AggregateFieldNo"]);
                        Fields.Add(FieldInfo);
                    }

                    // Runs once, after every row has been added, so it sees the complete field
                    // list.
                    PrepareFields();
                }
            }
            catch (Exception ex)
            {
                // Drops any fields added before the failure, so callers never see a partial list.
                ClearFields();
                throw ex;
            }
        }

        /// <summary>
        /// Fills UnitedViews with one entry per stored member view. Each entry is resolved to an
        /// already loaded project object through its view type and number.
        /// </summary>
        protected void LoadUnitedViews(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearUnitedViews();

                using (DataTable Table = Loader.LoadUnitedViewViews(ProjectInfo.No, No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CUnitedViewViewInfo UnitedViewInfo = new CUnitedViewViewInfo();
                        // Each entry points back to the owning list.
                        UnitedViewInfo.UnitedViews = UnitedViews;
                        UnitedViewInfo.UnitedViewType = (CViewType)(byte)RowView["UnitedViewType"];
                        // The member view must already exist in the project. If it does not,
                        // loading stops and the type and number are reported.
                        UnitedViewInfo.UnitedView = ProjectInfo.GetObjectInfo(UnitedViewInfo.UnitedViewType, (int)RowView["UnitedViewNo"]);
                        if (UnitedViewInfo.UnitedView == null) throw new CProjectException(
                                "Birleştirilmiş görünüme ait görünüm bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "UnitedViewType = " + UnitedViewInfo.UnitedViewType + Environment.NewLine +
                                "UnitedViewNo = " + RowView["UnitedViewNo"]);
                        UnitedViewInfo.UnionType = (CUnionType)(byte)RowView["UnionType"];
                        // Conversion uses the invariant culture, so a stored value such as "1.5"
                        // converts the same way on any machine locale. For example, with an int
                        // identity field, "42" becomes the boxed integer 42. Entries with an empty
                        // value keep no identity value.
                        if ((IdentityField != null) && (!String.IsNullOrEmpty((string)RowView["IdentityValue"]))) UnitedViewInfo.IdentityValue = Convert.ChangeType(RowView["IdentityValue"], IdentityField.SystemType, CultureInfo.InvariantCulture);
                        // The filter is bound to the member view's fields before parsing, so the
                        // filter text is read against that view's columns, not the united view's.
                        UnitedViewInfo.Filter.Fields = UnitedViewInfo.UnitedView.Fields;
                        Exception ex = null;
                        // A filter that fails to parse aborts the whole load. The parser's
                        // exception is passed on as the inner exception, together with both views'
                        // identifiers and the raw filter text.
                        if (!UnitedViewInfo.Filter.TryParse((string)RowView["Filter"], ref ex)) throw new CProjectException(
                                "Birleştirilmiş görünüm görünüm filtresi parse edilemedi !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                UnitedViewInfo.UnitedView.GetIdentifierMessage() + Environment.NewLine +
                                RowView["Filter"],
                                ex);
                        UnitedViews.Add(UnitedViewInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Empties the member list on failure, so entries already added do not survive.
                ClearUnitedViews();
                throw ex;
            }
        }

        protected override void LoadObjectRelations(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearObjectRelations();

                // Holds the first relation read. Later relations forward their item loading to it.
                CObjectRelationInfo ObjectRelationInfo = null;

                using (DataTable Table = Loader.LoadUnitedViewObjectRelations(ProjectInfo.No, No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        // Every relation is built with the relations collection as its owner.
                        CObjectRelationInfo FromObjectRelationInfo = new CObjectRelationInfo(ObjectRelations);
                        FromObjectRelationInfo.LoadFromRow(RowView);
                        ObjectRelations.Add(FromObjectRelationInfo);

                        // Only the first relation gets the real item loader,
                        // LoadObjectRelationItems. The others forward to the first relation's
                        // CallOnLoadItems. For example, with rows R1, R2 and R3, asking for R3's
                        // items goes through R1's item list, and the loader reads the items of all
                        // three relations in one query.
                        if (ObjectRelationInfo == null)
                        {
                            ObjectRelationInfo = FromObjectRelationInfo;
                            FromObjectRelationInfo.Items.OnLoadItems = new EventHandler(LoadObjectRelationItems);
                        }
                        else FromObjectRelationInfo.Items.OwnerCallOnLoadItems = new CNoParamDelegate(ObjectRelationInfo.Items.CallOnLoadItems);
                    }
                }
            }
            catch (Exception ex)
            {
                ClearObjectRelations();
                throw ex;
            }
        }

        protected override void LoadObjectRelationItems(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearObjectRelationItems();

                // Plays the same role one level down: the first item gets the real field relation
                // and field selection loaders.
                CObjectRelationItemInfo ObjectRelationItemInfo = null;

                using (DataTable Table = Loader.LoadUnitedViewObjectRelationItems(ProjectInfo.No, No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        // Item rows name their parent through ObjectRelationNo. A number with no
                        // loaded relation stops the load.
                        CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)RowView["ObjectRelationNo"]);
                        if (ObjectRelationInfo == null) throw new CProjectException(
                                "Birleştirilmiş görünüm nesne bağlantısı parçasına ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelationNo = " + RowView["ObjectRelationNo"]);

                        CObjectRelationItemInfo FromObjectRelationItemInfo = new CObjectRelationItemInfo(ObjectRelationInfo);
                        FromObjectRelationItemInfo.LoadFromRow(RowView);
                        ObjectRelationInfo.Items.Add(FromObjectRelationItemInfo);
                        
                        if (ObjectRelationItemInfo == null)
                        {
                            ObjectRelationItemInfo = FromObjectRelationItemInfo;
                            // The first item gets both loaders. Each of them reads the field
                            // relations or field selections of every item in this view at once.
                            FromObjectRelationItemInfo.FieldRelations.OnLoadItems = new EventHandler(LoadObjectRelationItemFieldRelations);
                            FromObjectRelationItemInfo.FieldSelections.OnLoadItems = new EventHandler(LoadObjectRelationItemFieldSelections);
                        }
                        else
                        {
                            // Later items forward to the first item's lists, so requesting from
                            // any item runs the same shared loader.
                            FromObjectRelationItemInfo.FieldRelations.OwnerCallOnLoadItems = new CNoParamDelegate(ObjectRelationItemInfo.FieldRelations.CallOnLoadItems);
                            FromObjectRelationItemInfo.FieldSelections.OwnerCallOnLoadItems = new CNoParamDelegate(ObjectRelationItemInfo.FieldSelections.CallOnLoadItems);
                        }
                    }
                }

                // Runs only after every item row has been attached to its relation.
                ControlObjectRelations();
            }
            catch (Exception ex)
            {
                // Clears the items on failure. The relations themselves stay loaded.
                ClearObjectRelationItems();
                throw ex;
            }
        }

        protected override void LoadObjectRelationItemFieldRelations(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearObjectRelationItemFieldRelations();

                using (DataTable Table = Loader.LoadUnitedViewObjectRelationItemFieldRelations(ProjectInfo.No, No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        // Each row is routed by relation number and then by item number within
                        // that relation. Either lookup failing stops the load with the numbers
                        // involved.
                        CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)RowView["ObjectRelationNo"]);
                        if (ObjectRelationInfo == null) throw new CProjectException(
                                "Birleştirilmiş görünüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelationNo = " + RowView["ObjectRelationNo"]);

                        CObjectRelationItemInfo ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)RowView["ObjectRelationItemNo"]);
                        if (ObjectRelationItemInfo == null) throw new CProjectException(
                                "Birleştirilmiş görünüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItemNo = " + RowView["ObjectRelationItemNo"]);

                        CObjectRelationItemFieldRelationInfo FromObjectRelationItemFieldRelationInfo = new CObjectRelationItemFieldRelationInfo(ObjectRelationItemInfo);
                        FromObjectRelationItemFieldRelationInfo.LoadFromRow(RowView);
                        ObjectRelationItemInfo.FieldRelations.Add(FromObjectRelationItemFieldRelationInfo);
                    }
                }

                // Runs over the field relations of all items only after the whole table has been
                // distributed.
                ControlObjectRelationItemFieldRelations();
            }
            catch (Exception ex)
            {
                ClearObjectRelationItemFieldRelations();
                throw ex;
            }
        }

        protected override void LoadObjectRelationItemFieldSelections(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearObjectRelationItemFieldSelections();

                using (DataTable Table = Loader.LoadUnitedViewObjectRelationItemFieldSelections(ProjectInfo.No, No))
                {
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        // Routing works the same way as for field relations: first the relation
                        // number, then the item number within that relation.
                        CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)RowView["ObjectRelationNo"]);
                        if (ObjectRelationInfo == null) throw new CProjectException(
                                "Birleştirilmiş görünüm nesne bağlantı parçası alan seçimine ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelationNo = " + RowView["ObjectRelationNo"]);

                        CObjectRelationItemInfo ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)RowView["ObjectRelationItemNo"]);
                        if (ObjectRelationItemInfo == null) throw new CProjectException(
                                "Birleştirilmiş görünüm nesne bağlantı parçası alan seçimine ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItemNo = " + RowView["ObjectRelationItemNo"]);

                        CObjectRelationItemFieldSelectionInfo FromObjectRelationItemFieldSelectionInfo = new CObjectRelationItemFieldSelectionInfo(ObjectRelationItemInfo);
                        FromObjectRelationItemFieldSelectionInfo.LoadFromRow(RowView);
                        ObjectRelationItemInfo.FieldSelections.Add(FromObjectRelationItemFieldSelectionInfo);
                    }
                }

                // Runs only after every field selection row has been attached to its item.
                ControlObjectRelationItemFieldSelections();
            }
            catch (Exception ex)
            {
                ClearObjectRelationItemFieldSelections();
                throw ex;
            }
        }

        public override void Clear()
        {
            // The member list is emptied before the base state is cleared.
            ClearUnitedViews();

            base.Clear();
        }

        public void ClearUnitedViews()
        {
            // Reads the backing field instead of the property, so clearing never creates the list
            // or registers its loader.
            if (FUnitedViews != null) FUnitedViews.Clear();
        }
    }
}
