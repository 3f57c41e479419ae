/*
 * Describes a view that is built on another data object, holding its selection, top, grouping and
 * filter settings and loading its fields and object relations through the project loader.
 * LoadFields builds the field list and checks each non-visual field against the derived object by
 * name, text size and data type. LoadObjectRelations can start from a copy of the derived object's
 * relations, prunes those that do not fit the view, then appends the view's own relations with
 * their numbers shifted past the derived object's highest number. The item, field relation and
 * field selection loaders look relations up with the same shift, so all four loaders depend on one
 * numbering scheme. Unique index fields are filled from the base class or inherited from the
 * derived object.
 */
using System;
using System.Data;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CManagedViewInfo : CBaseViewInfo
    {
        protected CProjectInfo FDerivedProjectInfo = null;
        /// <summary>
        /// DerivedObjectType is not used in loading; it appears only in the validation messages of
        /// LoadFields.
        /// </summary>
        protected CDataObjectType FDerivedObjectType = CDataObjectType.Table;
        protected int FDerivedObjectNo = 0;
        /// <summary>
        /// The loaders dereference this whenever they process a row, and LoadFields does so only
        /// for non-visual fields. It must be set even when UseDerivedObjectRelations is false,
        /// because its highest relation number offsets the view's own relation numbers.
        /// </summary>
        protected CDataObjectInfo FDerivedObjectInfo = null;
        /// <summary>
        /// When true, LoadObjectRelations starts from a copy of the derived object's relations, and
        /// the later relation loaders add to their lists instead of clearing them first.
        /// </summary>
        protected Boolean FUseDerivedObjectRelations = false;
        /// <summary>
        /// Any value other than All stops unique index fields from being inherited from the derived
        /// object.
        /// </summary>
        protected CRecordSelectionType FSelectionType = CRecordSelectionType.All;
        protected CRecordTopSelectionType FTopSelectionType = CRecordTopSelectionType.None;
        protected CGroupSummaryType FGroupSummaryType = CGroupSummaryType.None;
        protected String FFilterText = "";
        protected CConditionInfo FFilter = null;
        protected String FGroupFilterText = "";
        protected CConditionInfo FGroupFilter = null;
        /// <summary>
        /// Null until UniqueIndexFields is first read; it is then created with
        /// LoadUniqueIndexFields as its load handler.
        /// </summary>
        protected CFieldInfoList FUniqueIndexFields = null;

        #region Constructors

        public CManagedViewInfo()
            : base()
        {
            // Both conditions are bound to the view's own field list, which LoadFields fills
            // later, not to the derived object's fields.
            this.Filter = new CConditionInfo(this.Fields);
            this.GroupFilter = new CConditionInfo(this.Fields);
        }

        public CManagedViewInfo(CProjectInfo ProjectInfo)
            : this()
        {
            // this() runs first, so both filters exist before ProjectInfo is set; the loaders read
            // the project number from ProjectInfo.
            this.ProjectInfo = ProjectInfo;
        }

        #endregion

        #region Properties

        public override CDataObjectInfo DatabaseObject
        {
            get
            {
                // When a derived object is set, the view reports that object's database object;
                // otherwise the base class decides.
                if (this.DerivedObjectInfo != null)
                    return this.DerivedObjectInfo.DatabaseObject;
                else
                    return base.DatabaseObject;
            }
        }

        public CProjectInfo DerivedProjectInfo
        {
            get { return FDerivedProjectInfo; }
            set { FDerivedProjectInfo = value; }
        }

        public CDataObjectType DerivedObjectType
        {
            get { return FDerivedObjectType; }
            set { FDerivedObjectType = value; }
        }

        public int DerivedObjectNo
        {
            get { return FDerivedObjectNo; }
            set { FDerivedObjectNo = value; }
        }

        public CDataObjectInfo DerivedObjectInfo
        {
            get { return FDerivedObjectInfo; }
            set { FDerivedObjectInfo = value; }
        }

        public Boolean UseDerivedObjectRelations
        {
            get { return FUseDerivedObjectRelations; }
            set { FUseDerivedObjectRelations = value; }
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

        /// <summary>
        /// Exposes TopSelectionType to base-class code through the virtual accessor.
        /// </summary>
        public override CRecordTopSelectionType GetTopSelectionType()
        {
            return TopSelectionType;
        }

        public CGroupSummaryType GroupSummaryType
        {
            get { return FGroupSummaryType; }
            set { FGroupSummaryType = value; }
        }

        public String FilterText
        {
            get { return FFilterText; }
            set { FFilterText = value; }
        }

        public CConditionInfo Filter
        {
            get { return FFilter; }
            set { FFilter = value; }
        }

        public String GroupFilterText
        {
            get { return FGroupFilterText; }
            set { FGroupFilterText = value; }
        }

        public CConditionInfo GroupFilter
        {
            get { return FGroupFilter; }
            set { FGroupFilter = value; }
        }

         public override CFieldInfoList UniqueIndexFields
        {
            get
            {
                // The list is created once, with LoadUniqueIndexFields passed as its load handler;
                // the list itself decides when to call that handler.
                if (FUniqueIndexFields == null)
                    FUniqueIndexFields = new CFieldInfoList(LoadUniqueIndexFields);
                return FUniqueIndexFields;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the caption prefix and marks this view as a managed view for both reporting and
        /// filtering; the base Initialize is not called.
        /// </summary>
        public override void Initialize()
        {
            this.CaptionPrefix = "Yönetilmiş Görünüm";
            this.FReportableObjectType = CReportableObjectType.ManagedView;
            this.FFilterableObjectType = CFilterableObjectType.ManagedView;
        }

        /// <summary>
        /// Has the event handler signature so it can be attached as a load handler; it rebuilds
        /// Fields from the loader rows for this project number and view number.
        /// </summary>
        protected override void LoadFields(Object Sender, EventArgs e)
        {
            // Without a loader nothing is cleared or loaded, so any existing fields stay as they
            // are.
            if (Loader == null) return;
            try
            {
                // Clearing first means a reload never adds the same fields twice.
                ClearFields();
                using (DataTable VtableValues = Loader.LoadManagedViewFields(this.ProjectInfo.No, this.No))
                {
                    // A view with no field rows is rejected with an error that identifies the
                    // view.
                    if (VtableValues.DefaultView.Count == 0)
                        throw (new CProjectException("Yönetilmiş görünüme ait en az bir alan olmalı !" + Environment.NewLine +
                                                     this.GetIdentifierMessage()));

                    foreach (DataRowView VrowView in VtableValues.DefaultView)
                    {
                        CFieldInfo VfieldInfo = new CFieldInfo();
                        VfieldInfo.Owner = this;
                        VfieldInfo.LoadFromRow(VrowView);
                        VfieldInfo.Visual = (bool)VrowView["Visual"];
                        // Only non-visual fields must match a field of the same name in the
                        // derived object; visual fields skip all three checks.
                        if (!VfieldInfo.Visual)
                        {
                            // The field is looked up by name in the derived object; a missing name
                            // throws with the field and derived object named in the message.
                            CFieldInfo VderivedObjectFieldInfo = this.DerivedObjectInfo[VfieldInfo.Name];
                            if (VderivedObjectFieldInfo == null)
                                throw (new CProjectException("Yönetilmiş görünüme ait alan türetildiği nesnede bulunamadı !" + Environment.NewLine +
                                                             this.GetIdentifierMessage() + Environment.NewLine +
                                                             "FieldName = " + VfieldInfo.Name + Environment.NewLine +
                                                             "DerivedObjectType = " + this.DerivedObjectType + Environment.NewLine +
                                                             "DerivedObjectName = " + this.DerivedObjectInfo.Name));

                            // Only when both fields are text must their sizes be equal. For
                            // example, a view field of size 50 over a derived field of size 40
                            // throws. Any other pair goes straight to the type check.
                            if (VfieldInfo.IsText && VderivedObjectFieldInfo.IsText && VfieldInfo.DataSize != VderivedObjectFieldInfo.DataSize)
                                throw (new CProjectException("Yönetilmiş görünüme ait alan türetildiği nesnedeki alan ile aynı uzunluğa sahip değil !" + Environment.NewLine +
                                                             this.GetIdentifierMessage() + Environment.NewLine +
                                                             "FieldName = " + VfieldInfo.Name + Environment.NewLine +
                                                             "DataSize = " + VfieldInfo.DataSize + Environment.NewLine +
                                                             "DerivedObjectType = " + this.DerivedObjectType + Environment.NewLine +
                                                             "DerivedObjectName = " + this.DerivedObjectInfo.Name + Environment.NewLine +
                                                             "DerivedObjectFieldDataSize = " + VderivedObjectFieldInfo.DataSize));

                            // Finally, the data types must be similar as judged by IsSimilar.
                            if (!VfieldInfo.IsSimilar(VderivedObjectFieldInfo))
                                throw (new CProjectException("Yönetilmiş görünüme ait alan türetildiği nesnedeki alan ile benzer veri tipine sahip değil !" + Environment.NewLine +
                                                             this.GetIdentifierMessage() + Environment.NewLine +
                                                             "FieldName = " + VfieldInfo.Name + Environment.NewLine +
                                                             "DataType = " + VfieldInfo.DataType + Environment.NewLine +
                                                             "DerivedObjectType = " + this.DerivedObjectType + Environment.NewLine +
                                                             "DerivedObjectName = " + this.DerivedObjectInfo.Name + Environment.NewLine +
                                                             "DerivedObjectFieldDataType = " + VderivedObjectFieldInfo.DataType));
                        }

                        VfieldInfo.Selected = (bool)VrowView["Selected"];
                        VfieldInfo.Grouped = (bool)VrowView["Grouped"];
                        // AggregateFunction is read as a byte. Only values other than None create
                        // aggregate info, which is paired with AggregateFieldNo.
                        if ((byte)VrowView["AggregateFunction"] != (byte)CAggregateFunction.None)
                            VfieldInfo.AggregateInfo = new CFieldAggregateInfo((CAggregateFunction)((byte)VrowView["AggregateFunction"]), (int)VrowView["AggregateFieldNo"]);

                        this.Fields.Add(VfieldInfo);
                    }

                    // PrepareFields runs once, after every row has been added.
                    PrepareFields();
                }
            }
            catch (Exception e1)
            {
                // On any failure the partly built list is discarded before the exception is
                // rethrown, so callers never see a half-loaded field set.
                ClearFields();
                throw e1;
            }
        }

        /// <summary>
        /// Rebuilds ObjectRelations in two steps: first the pruned copy of the derived object's
        /// relations, when that is enabled, then the view's own relations.
        /// </summary>
        protected override void LoadObjectRelations(Object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearObjectRelations();

                if (UseDerivedObjectRelations)
                {
                    // The derived relations are copied with this view passed to Copy.
                    // SetObjectRelations then runs over the whole list before the pruning pass
                    // inspects RelationedFieldInfo and TargetFieldInfo.
                    this.ObjectRelations.AddRange(DerivedObjectInfo.ObjectRelations.Copy(this));
                    this.ObjectRelations.SetObjectRelations();

                    // The loop walks backwards so that RemoveAt(i) does not shift relations that
                    // have not been visited yet.
                    for (int i = this.ObjectRelations.Count - 1; i >= 0; i--)
                    {
                        // Setting Vvalid to true marks relation i for removal.
                        Boolean Vvalid = false;
                        foreach (CObjectRelationItemInfo VobjectRelationItemInfo in this.ObjectRelations[i].Items)
                        {
                            foreach (CObjectRelationItemFieldRelationInfo objectRelationItemFieldRelationInfo in VobjectRelationItemInfo.FieldRelations)
                            {
                                // A field relation with no RelationedFieldInfo marks the relation
                                // for removal. This break leaves only the field relation loop; the
                                // check below then leaves the item loop.
                                if (objectRelationItemFieldRelationInfo.RelationedFieldInfo == null)
                                {
                                    Vvalid = true;
                                    break;
                                }
                            }

                            if (Vvalid)
                            {
                                break;
                            }

                            // Field selections with no target are dropped, again walking backwards
                            // so the indices stay valid.
                            for (int j = VobjectRelationItemInfo.FieldSelections.Count - 1; j >= 0; j--)
                                if (VobjectRelationItemInfo.FieldSelections[j].TargetFieldInfo == null)
                                    VobjectRelationItemInfo.FieldSelections.RemoveAt(j);

                            // An item left with no selections also marks its whole relation for
                            // removal. For example, a relation with two items is removed when its
                            // second item keeps zero selections, even if the first item still has
                            // selections.
                            if (VobjectRelationItemInfo.FieldSelections.Count == 0)
                            {
                                Vvalid = true;
                                break;
                            }
                        }

                        if (Vvalid)
                            this.ObjectRelations.RemoveAt(i);
                    }
                }

                // Tracks the first own relation so that the later ones can be wired to its item
                // loader.
                CObjectRelationInfo VfirstObjectRelationInfo = null;
                using (DataTable VtableValues = Loader.LoadManagedViewObjectRelations(this.ProjectInfo.No, this.No))
                {
                    foreach (DataRowView VrowView in VtableValues.DefaultView)
                    {
                        CObjectRelationInfo VobjectRelationInfo = new CObjectRelationInfo(this.ObjectRelations);
                        VobjectRelationInfo.LoadFromRow(VrowView);
                        // Own relation numbers are shifted past the derived object's highest
                        // number so they cannot clash with copied relations. For example, a
                        // derived maximum of 5 and a stored No of 1 gives 6. The three relation
                        // loaders below apply the same shift when they look relations up.
                        VobjectRelationInfo.No += DerivedObjectInfo.ObjectRelations.GetMaxNumber();
                        this.ObjectRelations.Add(VobjectRelationInfo);

                        // Only the first relation gets LoadObjectRelationItems as its loader, and
                        // that method reads item rows for every relation of the view at once. The
                        // other relations are given the first list's CallOnLoadItems as their
                        // owner call.
                        if (VfirstObjectRelationInfo == null)
                        {
                            VfirstObjectRelationInfo = VobjectRelationInfo;
                            VobjectRelationInfo.Items.OnLoadItems = LoadObjectRelationItems;
                        }
                        else
                            VobjectRelationInfo.Items.OwnerCallOnLoadItems = VfirstObjectRelationInfo.Items.CallOnLoadItems;
                    }
                }

            }
            catch (Exception e1)
            {
                // On failure, ClearObjectRelations runs before the exception is rethrown.
                ClearObjectRelations();
                throw e1;
            }
        }

        /// <summary>
        /// Reads the item rows for all of the view's relations and attaches each row to its
        /// relation, found by the shifted relation number.
        /// </summary>
        protected override void LoadObjectRelationItems(Object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                // Clearing is skipped when derived relations are in use, so existing items are
                // kept and the loaded ones are added to them.
                if (UseDerivedObjectRelations == false)
                    ClearObjectRelationItems();

                CObjectRelationItemInfo VfirstObjectRelationItemInfo = null;
                using (DataTable VtableValues = Loader.LoadManagedViewObjectRelationItems(this.ProjectInfo.No, this.No))
                {
                    foreach (DataRowView VrowView in VtableValues.DefaultView)
                    {
                        // Uses the same GetMaxNumber offset as LoadObjectRelations; a row whose
                        // relation cannot be found throws.
                        CObjectRelationInfo VobjectRelationInfo = this.ObjectRelations.GetByNo(DerivedObjectInfo.ObjectRelations.GetMaxNumber() + (int)VrowView["ObjectRelationNo"]);

                        if (VobjectRelationInfo == null)
                            throw (new CProjectException("Yönetilmiş görünüm nesne bağlantısı parçasına ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                                           this.GetIdentifierMessage() + Environment.NewLine +
                                                           "ObjectRelationNo = " + VrowView["ObjectRelationNo"]));

                        CObjectRelationItemInfo VobjectRelationItemInfo = new CObjectRelationItemInfo(VobjectRelationInfo);
                        VobjectRelationItemInfo.LoadFromRow(VrowView);
                        VobjectRelationInfo.Items.Add(VobjectRelationItemInfo);

                        // As with relations, only the first item loads the field relations and
                        // field selections for all items. Later items are wired to the first
                        // item's CallOnLoadItems.
                        if (VfirstObjectRelationItemInfo == null)
                        {
                            VfirstObjectRelationItemInfo = VobjectRelationItemInfo;

                            VobjectRelationItemInfo.FieldRelations.OnLoadItems = LoadObjectRelationItemFieldRelations;
                            VobjectRelationItemInfo.FieldSelections.OnLoadItems = LoadObjectRelationItemFieldSelections;
                        }
                        else
                        {
                            VobjectRelationItemInfo.FieldRelations.OwnerCallOnLoadItems = VfirstObjectRelationItemInfo.FieldRelations.CallOnLoadItems;

                            VobjectRelationItemInfo.FieldSelections.OwnerCallOnLoadItems = VfirstObjectRelationItemInfo.FieldSelections.CallOnLoadItems;
                        }
                    }
                }

                // ControlObjectRelations runs only after every item row has been attached.
                ControlObjectRelations();

            }
            catch (Exception e1)
            {
                // Any failure clears the item lists before the exception is rethrown.
                ClearObjectRelationItems();
                throw e1;
            }
        }

        /// <summary>
        /// Adds the field relation rows. Each row's relation is found by its shifted number, and
        /// its item by the item's own number within that relation.
        /// </summary>
        protected override void LoadObjectRelationItemFieldRelations(Object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                if (UseDerivedObjectRelations == false)
                    ClearObjectRelationItemFieldRelations();

                using (DataTable VtableValues = Loader.LoadManagedViewObjectRelationItemFieldRelations(this.ProjectInfo.No, this.No))
                {
                    foreach (DataRowView VrowView in VtableValues.DefaultView)
                    {
                        CObjectRelationInfo VobjectRelationInfo = this.ObjectRelations.GetByNo(DerivedObjectInfo.ObjectRelations.GetMaxNumber() + (int)VrowView["ObjectRelationNo"]);
                        if (VobjectRelationInfo == null)
                            throw (new CProjectException("Yönetilmiş görünüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                                           this.GetIdentifierMessage() + Environment.NewLine +
                                                           "ObjectRelationNo = " + VrowView["ObjectRelationNo"]));

                        // Item numbers are not shifted; only relation numbers carry the offset.
                        CObjectRelationItemInfo VobjectRelationItemInfo = VobjectRelationInfo.Items.GetByNo((int)VrowView["ObjectRelationItemNo"]);
                        if (VobjectRelationItemInfo == null)
                            throw (new CProjectException("Yönetilmiş görünüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine +
                                                           this.GetIdentifierMessage() + Environment.NewLine +
                                                           "ObjectRelation = " + VobjectRelationInfo + Environment.NewLine +
                                                           "ObjectRelationItemNo = " + VrowView["ObjectRelationItemNo"]));

                        CObjectRelationItemFieldRelationInfo VobjectRelationItemFieldRelationInfo = new CObjectRelationItemFieldRelationInfo(VobjectRelationItemInfo);
                        VobjectRelationItemFieldRelationInfo.LoadFromRow(VrowView);
                        VobjectRelationItemInfo.FieldRelations.Add(VobjectRelationItemFieldRelationInfo);
                    }
                }

                // The check runs once, after all rows have been added.
                ControlObjectRelationItemFieldRelations();

            }
            catch (Exception e1)
            {
                ClearObjectRelationItemFieldRelations();
                throw e1;
            }
        }

        /// <summary>
        /// Mirrors LoadObjectRelationItemFieldRelations for field selections, with the same offset
        /// on the relation number and none on the item number.
        /// </summary>
        protected override void LoadObjectRelationItemFieldSelections(Object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                if (UseDerivedObjectRelations == false)
                    ClearObjectRelationItemFieldSelections();

                using (DataTable VtableValues = Loader.LoadManagedViewObjectRelationItemFieldSelections(this.ProjectInfo.No, this.No))
                {
                    foreach (DataRowView VrowView in VtableValues.DefaultView)
                    {
                        CObjectRelationInfo VobjectRelationInfo = this.ObjectRelations.GetByNo(DerivedObjectInfo.ObjectRelations.GetMaxNumber() + (int)VrowView["ObjectRelationNo"]);
                        if (VobjectRelationInfo == null)
                            throw (new CProjectException("Yönetilmiş görünüm nesne bağlantı parçası alan seçimine ait nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                                           this.GetIdentifierMessage() + Environment.NewLine +
                                                           "ObjectRelationNo = " + VrowView["ObjectRelationNo"]));

                        CObjectRelationItemInfo VobjectRelationItemInfo = VobjectRelationInfo.Items.GetByNo((int)VrowView["ObjectRelationItemNo"]);
                        if (VobjectRelationItemInfo == null)
                            throw (new CProjectException("Yönetilmiş görünüm nesne bağlantı parçası alan seçimine ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine +
                                                           this.GetIdentifierMessage() + Environment.NewLine +
                                                           "ObjectRelation = " + VobjectRelationInfo + Environment.NewLine +
                                                           "ObjectRelationItemNo = " + VrowView["ObjectRelationItemNo"]));

                        CObjectRelationItemFieldSelectionInfo VobjectRelationItemFieldSelectionInfo = new CObjectRelationItemFieldSelectionInfo(VobjectRelationItemInfo);
                        VobjectRelationItemFieldSelectionInfo.LoadFromRow(VrowView);
                        VobjectRelationItemInfo.FieldSelections.Add(VobjectRelationItemFieldSelectionInfo);
                    }
                }

                ControlObjectRelationItemFieldSelections();
            }
            catch (Exception e1)
            {
                ClearObjectRelationItemFieldSelections();
                throw e1;
            }
        }

        /// <summary>
        /// Load handler for the unique index list created in the UniqueIndexFields getter.
        /// </summary>
        protected void LoadUniqueIndexFields(Object Sender, EventArgs e)
        {
            try
            {
                ClearUniqueIndexFields();

                // The derived object's keys are considered only when the base class reports none
                // and a derived object exists. Otherwise the base keys are copied, which gives an
                // empty list when the base has none and there is no derived object.
                if ((base.UniqueIndexFields.Count == 0) && (this.DerivedObjectInfo != null))
                {
                    // Derived keys are taken over only when the view has no aggregate fields, no
                    // grouped fields and selects all records; in any other case the list stays
                    // empty.
                    if ((AggregateFields.Count == 0) && (GroupedFields.Count == 0) && (SelectionType == CRecordSelectionType.All))
                        foreach (CFieldInfo fieldInfo in DerivedObjectInfo.UniqueIndexFields)
                        {
                            // Each derived key field is mapped by name to this view's field and
                            // throws if missing. UniqueIndexFields below is this override's own
                            // list, not base.UniqueIndexFields.
                            CFieldInfo VfieldInfo = this.Fields[fieldInfo.Name];
                            if (VfieldInfo == null)
                                throw new CProjectException("Yönetilmiş görünümün türetilmiş nesnesindeki benzersiz indeks alanı görünüm alanları içinde bulunamadı !" + Environment.NewLine +
                                                            this.GetIdentifierMessage() + Environment.NewLine +
                                                            "FieldName = " + fieldInfo.Name);
                            UniqueIndexFields.Add(VfieldInfo);
                        }
                }
                else
                    UniqueIndexFields.AddRange(base.UniqueIndexFields);
            }
            catch (Exception e1)
            {
                // A failure leaves the list empty.
                ClearUniqueIndexFields();
                throw e1;
            }
        }

        public override void Clear()
        {
            // Unique index fields are cleared before the base state.
            ClearUniqueIndexFields();
            base.Clear();
        }

        public virtual void ClearUniqueIndexFields()
        {
            // The list exists only after UniqueIndexFields has been read once, hence the null
            // check.
            if (FUniqueIndexFields != null)
                FUniqueIndexFields.Clear();
        }

        #endregion
    }
}
