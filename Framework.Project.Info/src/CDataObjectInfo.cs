/*
 * Holds the metadata of one data object in a project (a table, view, procedure or similar type)
 * together with its fields, field groups, ordering, grid grouping, object relations, reports and
 * access rights. Most collections are created lazily on first property access and given a load
 * callback. The field loader reads rows from the OnLoadFields handler and builds CFieldInfo
 * objects. PrepareFields then sorts each field into flag-based sub-lists and enforces consistency
 * rules, throwing CProjectException with GetIdentifierMessage text. Load forces every collection
 * to load in a fixed order, the Control* methods validate object relations, and the Clear* methods
 * empty the cached state. GetAccessLevel and GetRightFilter merge a user's group rights into an
 * access level and a row filter for this object.
 */
#region Using Directives
using System;
using System.Data;
using Framework.Utils;
using Framework.Project.Info.Security;
#endregion

namespace Framework.Project.Info
{
    #region CDataObjectInfo
    /// <summary>
    /// Abstract base for every data object kind checked in this class (CTableInfo, CViewInfo,
    /// CProcedureInfo, CManagedViewInfo, CUnManagedViewInfo, CUnitedViewInfo, CPartManagerInfo,
    /// CPartTableInfo). Several methods branch on the runtime type with is-tests instead of virtual
    /// overrides. The main field list is the source of truth, and the flag lists hold the same
    /// CFieldInfo instances, so any change to Fields must keep those lists in step through
    /// AddField/RemoveField or PrepareFields.
    /// </summary>
    public abstract class CDataObjectInfo
        : CReNameableObject,
        IProjectContainer,
        IFilterPartInfoContainer,
        IAccessibleObject,
        IFieldRelatedObject,
        ILoadableObject
    {
        #region Fields
        protected string CaptionPrefix = "";
        /// <summary>
        /// Load handlers are invoked as handler(ProjectInfo.No, No) and must return a DataTable of
        /// rows. When a handler is null, the matching Load* method returns at once and leaves its
        /// list as it is.
        /// </summary>
        protected CLoadObjectEventHandler FOnLoadFields = null;
        protected CLoadObjectEventHandler FOnLoadOrderedFields = null;
        protected CLoadObjectEventHandler FOnLoadFieldGroups = null;
        protected CLoadObjectEventHandler FOnLoadGridGroupedFields = null;

        /// <summary>
        /// Both object types start as Table and are exposed only through read-only properties, so
        /// only code inside the class hierarchy can change them. ReportableObjectType is passed to
        /// the report container when that container is first created.
        /// </summary>
        protected CReportableObjectType FReportableObjectType = CReportableObjectType.Table;
        protected CFilterableObjectType FFilterableObjectType = CFilterableObjectType.Table;
        protected CProjectInfo FProjectInfo = null;
        protected CGroupInfo FGroupInfo = null;
        protected CClassInfo FClientClassInfo = null;
        protected CClassInfo FServerClassInfo = null;
        /// <summary>
        /// A value of 0 means no key field number is set. The KeyFieldInfo getter then returns
        /// FKeyFieldInfo unchanged, so a key field assigned directly through the setter still
        /// counts.
        /// </summary>
        protected int FKeyFieldNo = 0;
        /// <summary>
        /// Caches the resolved key field. Once this is non-null, changing KeyFieldNo alone does not
        /// re-resolve it; Clear resets both the number and the cache.
        /// </summary>
        protected CFieldInfo FKeyFieldInfo = null;

        /// <summary>
        /// Parent key number and its cached field, handled like the key pair. Having both a key
        /// field and a parent key field makes IsTree true.
        /// </summary>
        protected int FParentKeyFieldNo = 0;
        protected CFieldInfo FParentKeyFieldInfo = null;

        /// <summary>
        /// 0 means this object has no own selection amount, and GetSelectionAmount falls back to
        /// the project-wide value.
        /// </summary>
        protected int FSelectionAmount = 0;
        protected bool FAccessible = false;

        /// <summary>
        /// The primary collections stay null until their property is first read. Each property then
        /// builds the list with the matching protected Load* method as its load callback.
        /// </summary>
        protected CFieldInfoList FFields = null;
        protected COrderedFieldInfoList FOrderedFields = null;
        protected CGroupInfoList FFieldGroups = null;
        protected CGroupedFieldInfoList FGridGroupedFields = null;
        protected CObjectRelationInfoList FObjectRelations = null;
        protected bool FOptimizeSql = true;
        protected int FCachingDuration = 0;

        /// <summary>
        /// Kept as object and exposed through the FormInfo property with an "as" cast. If the field
        /// holds any other type, that property returns null instead of throwing.
        /// </summary>
        protected object FFormInfo = null;
        protected CGridInfo FGridInfo = null;


        /// <summary>
        /// 0 means no filter part. The FilterPartInfo getter resolves a non-zero number once and
        /// caches the result in FFilterPartInfo.
        /// </summary>
        protected int FFilterPartNo = 0;
        protected CPartInfo FFilterPartInfo = null;

        protected bool FSkipFilterPart = false;

        /// <summary>
        /// Flag-based views over Fields that share the same CFieldInfo instances.
        /// AddToPropertyFields fills them, RemoveFromPropertyFields and ClearPropertyFields empty
        /// them, and each one is created lazily by its property.
        /// </summary>
        protected CFieldInfoList FAutoIncrementFields = null;
        protected CFieldInfoList FVirtualAutoIncrementFields = null;
        protected CFieldInfoList FUniqueFields = null;
        protected CFieldInfoList FVisualFields = null;
        protected CFieldInfoList FPhysicalFields = null;
        protected CFieldInfoList FSelectedFields = null;
        protected CFieldInfoList FGroupedFields = null;
        protected CFieldInfoList FAggregateFields = null;
        protected CFieldInfoList FIdentityFields = null;
        protected CFieldInfoList FLimitedFields = null;
        protected CFieldInfoList FSaveableAsDefaultFields = null;
        protected CFieldInfoList FCollectedChangeableFields = null;
        protected CFieldInfoList FReadOnlyFields = null;
        protected CFieldInfoList FVisibleFields = null;
        protected CFieldInfoList FHiddenFields = null;
        protected CFieldInfoList FRequiredFields = null;
        protected CFieldInfoList FWarnRequiredFields = null;
        protected CFieldInfoList FRegularExpressionFields = null;
        protected CFieldInfoList FRecordListFields = null;
        protected CFieldInfoList FFindFields = null;
        protected CFieldInfoList FFilterFields = null;
        protected CFieldInfoList FExpressionFields = null;
        protected CFieldInfoList FSqlExpressionFields = null;

        protected CFieldInfoList FLimitedExpressionFields = null;
        protected CFieldInfoList FRequiredExpressionFields = null;
        /// <summary>
        /// Created on first access to Reports, using this object and its ReportableObjectType.
        /// </summary>
        protected CDataObjectReportContainer FReports = null;
        #endregion

        #region Construction & Destruction
        /// <summary>
        /// Initialize is a virtual call made before the rest of this constructor body and before
        /// any derived constructor body runs. An override therefore sees the field initializers of
        /// this class, but ClientClassInfo, ServerClassInfo, FormInfo and GridInfo are still null,
        /// and ProjectInfo is not yet set.
        /// </summary>
        public CDataObjectInfo()
        {
            Initialize();
            FClientClassInfo = new CClassInfo();
            FServerClassInfo = new CClassInfo();
            // The form info receives this object as its owner and is stored in the object-typed
            // FFormInfo field.
            FFormInfo = new CFormInfo<CRecordListFormBarManagerItems>(this);
            FGridInfo = new CGridInfo();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Initialize and the helper objects are
        /// set up before ProjectInfo is assigned.
        /// </summary>
        public CDataObjectInfo(CProjectInfo ProjectInfo)
            : this()
        {
            this.ProjectInfo = ProjectInfo;
        }
        #endregion


        #region Properties
        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set { FProjectInfo = value; }
        }
        /// <summary>
        /// Returns null instead of throwing when the object has not yet been attached to a project.
        /// </summary>
        public CProjectLoaderBase Loader
        {
            get
            {
                if (ProjectInfo != null) return ProjectInfo.Loader;
                else return null;
            }
        }
        /// <summary>
        /// Returns this object itself. It is virtual, so a derived type can point to a different
        /// object.
        /// </summary>
        public virtual CDataObjectInfo DatabaseObject
        {
            get { return this; }
        }

        #region Fields
        /// <summary>
        /// Both indexers forward to Fields, so reading through them creates and possibly loads the
        /// field list. The name indexer is read-only, and its result for an unknown name depends on
        /// CFieldInfoList.
        /// </summary>
        public CFieldInfo this[int Index]
        {
            get { return Fields[Index]; }
            set { Fields[Index] = value; }
        }
        public CFieldInfo this[string FieldName]
        {
            get { return Fields[FieldName]; }
        }

        #endregion


        public CGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo = value; }
        }
        public CClassInfo ClientClassInfo
        {
            get { return FClientClassInfo; }
        }
        public CClassInfo ServerClassInfo
        {
            get { return FServerClassInfo; }
        }
        /// <summary>
        /// False in the base class, so a missing key field only throws in KeyFieldInfo when a
        /// derived type overrides this to return true.
        /// </summary>
        public virtual bool KeyFieldRequired
        {
            get { return false; }
        }
        public virtual int KeyFieldNo
        {
            get { return FKeyFieldNo; }
            set { FKeyFieldNo = value; }
        }
        /// <summary>
        /// Lazily resolves the key field from KeyFieldNo through Fields.GetByNo, which may trigger
        /// field loading.
        /// </summary>
        public virtual CFieldInfo KeyFieldInfo
        {
            get
            {
                // The lookup runs only while nothing is cached, so a successful lookup happens at
                // most once. A lookup that returns null is retried on the next read.
                if ((KeyFieldNo != 0) && (FKeyFieldInfo == null))
                    FKeyFieldInfo = Fields.GetByNo(KeyFieldNo);

                // When a key is required, both a zero KeyFieldNo and a number not found in Fields
                // end here with an exception. The message names the object and the number that was
                // tried.
                if ((KeyFieldRequired) && (FKeyFieldInfo == null))
                    throw new CProjectException("Veri nesnesine ait anahtar alan bulunamadı !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "KeyFieldNo = " + KeyFieldNo);

                return FKeyFieldInfo;
            }
            set { FKeyFieldInfo = value; }
        }

        public virtual int ParentKeyFieldNo
        {
            get { return FParentKeyFieldNo; }
            set { FParentKeyFieldNo = value; }
        }
        /// <summary>
        /// Unlike KeyFieldInfo, a non-zero ParentKeyFieldNo that cannot be resolved always throws,
        /// whether or not a key is required. A zero number returns whatever was assigned directly,
        /// possibly null.
        /// </summary>
        public virtual CFieldInfo ParentKeyFieldInfo
        {
            get
            {
                if ((ParentKeyFieldNo != 0) && (FParentKeyFieldInfo == null))
                {
                    FParentKeyFieldInfo = Fields.GetByNo(ParentKeyFieldNo);
                    if (FParentKeyFieldInfo == null)
                        throw new CProjectException("Veri nesnesine ait üst anahtar alan bulunamadı !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "ParentKeyFieldNo = " + ParentKeyFieldNo);
                }
                return FParentKeyFieldInfo;
            }
            set { FParentKeyFieldInfo = value; }
        }

        /// <summary>
        /// Derives the top-selection type from the effective selection amount. For example, with
        /// SelectionAmount 0 and a project amount of 50, GetSelectionAmount returns 50, so the cast
        /// receives 1. With both amounts 0, the cast receives 0.
        /// </summary>
        public virtual CRecordTopSelectionType GetTopSelectionType()
        {
            return (CRecordTopSelectionType)(GetSelectionAmount() != 0 ? 1 : 0);
        }
        /// <summary>
        /// The object's own value wins when it is non-zero. Otherwise ProjectInfo must be set,
        /// because its SelectionAmount is read without a null check.
        /// </summary>
        public virtual int GetSelectionAmount()
        {
            if (SelectionAmount != 0) return SelectionAmount;
            else return ProjectInfo.SelectionAmount;
        }
        public int SelectionAmount
        {
            get { return FSelectionAmount; }
            set { FSelectionAmount = value; }
        }
        public virtual bool Accessible
        {
            get { return FAccessible; }
            set { FAccessible = value; }
        }
        /// <summary>
        /// Reads both getters, so it can throw in the same cases they do, for example a
        /// ParentKeyFieldNo that matches no field.
        /// </summary>
        public bool IsTree
        {
            get { return (KeyFieldInfo != null && ParentKeyFieldInfo != null); }
        }

        /// <summary>
        /// Created on first access with LoadFields as its load callback. Many other members read
        /// Fields, so the first use of almost any field-related member goes through here.
        /// </summary>
        public CFieldInfoList Fields
        {
            get
            {
                if (FFields == null)
                    FFields = new CFieldInfoList(LoadFields);
                return FFields;
            }
        }
        public COrderedFieldInfoList OrderedFields
        {
            get 
            {
                if (FOrderedFields == null)
                    FOrderedFields = new COrderedFieldInfoList(LoadOrderedFields);
                return FOrderedFields; 
            }
        }
        public CGroupInfoList FieldGroups
        {
            get
            {
                if (FFieldGroups == null)
                    FFieldGroups = new CGroupInfoList(LoadFieldGroups);
                return FFieldGroups;
            }
        }
        public CGroupedFieldInfoList GridGroupedFields
        {
            get
            {
                if (FGridGroupedFields == null)
                    FGridGroupedFields = new CGroupedFieldInfoList(LoadGridGroupedFields);
                return FGridGroupedFields;
            }
        }
        /// <summary>
        /// Unlike the other lists, the relation list also receives this object. LoadObjectRelations
        /// is empty in the base class, so relations are only loaded when a derived type overrides
        /// it.
        /// </summary>
        public CObjectRelationInfoList ObjectRelations
        {
            get 
            {
                if (FObjectRelations == null)
                    FObjectRelations = new CObjectRelationInfoList(this, LoadObjectRelations);
                return FObjectRelations; 
            }
        }

        public bool OptimizeSql
        {
            get { return FOptimizeSql; }
            set { FOptimizeSql = value; }
        }
        public virtual int CachingDuration
        {
            get { return FCachingDuration; }
            set { FCachingDuration = value; }
        }

        /// <summary>
        /// Virtual, so a derived type can expose a different form info. It returns null if
        /// FFormInfo holds another type.
        /// </summary>
        public virtual CFormInfo<CRecordListFormBarManagerItems> FormInfo
        {
            get { return (FFormInfo as CFormInfo<CRecordListFormBarManagerItems>); }
        }
        public virtual CGridInfo GridInfo
        {
            get { return FGridInfo; }
        }

        public int FilterPartNo
        {
            get { return FFilterPartNo; }
            set { FFilterPartNo = value; }
        }
        /// <summary>
        /// Resolves a non-zero FilterPartNo through CProjectInfoHelper.GetFilterPartInfo, passing
        /// this object's identifier message along. The result is cached until Clear or the setter
        /// resets it.
        /// </summary>
        public CPartInfo FilterPartInfo
        {
            get
            {
                if ((FilterPartNo != 0) && (FFilterPartInfo == null))
                    FFilterPartInfo = CProjectInfoHelper.GetFilterPartInfo(ProjectInfo, FilterPartNo, GetIdentifierMessage());

                return FFilterPartInfo;
            }
            set { FFilterPartInfo = value; }
        }
        public bool SkipFilterPart
        {
            get { return FSkipFilterPart; }
            set { FSkipFilterPart = value; }
        }

        public CLoadObjectEventHandler OnLoadFields
        {
            get { return FOnLoadFields; }
            set { FOnLoadFields = value; }
        }
        public CLoadObjectEventHandler OnLoadOrderedFields
        {
            get { return FOnLoadOrderedFields; }
            set { FOnLoadOrderedFields = value; }
        }
        public CLoadObjectEventHandler OnLoadFieldGroups
        {
            get { return FOnLoadFieldGroups; }
            set { FOnLoadFieldGroups = value; }
        }
        public CLoadObjectEventHandler OnLoadGridGroupedFields
        {
            get { return FOnLoadGridGroupedFields; }
            set { FOnLoadGridGroupedFields = value; }
        }

        #region Property Fields
        public CReportableObjectType ReportableObjectType
        {
            get { return FReportableObjectType; }
        }
        public CFilterableObjectType FilterableObjectType
        {
            get { return FFilterableObjectType; }
        }

        /// <summary>
        /// Each flag list below is created with Fields.CallOnLoadItems as its load handler instead
        /// of a loader of its own. Loading such a list therefore goes through the main field list's
        /// loading, which fills the flag lists via PrepareFields.
        /// </summary>
        public CFieldInfoList AutoIncrementFields
        {
            get
            {
                if (FAutoIncrementFields == null)
                    FAutoIncrementFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FAutoIncrementFields;
            }
        }
        public CFieldInfoList VirtualAutoIncrementFields
        {
            get
            {
                if (FVirtualAutoIncrementFields == null)
                    FVirtualAutoIncrementFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FVirtualAutoIncrementFields;
            }
        }
        public CFieldInfoList UniqueFields
        {
            get
            {
                if (FUniqueFields == null)
                    FUniqueFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FUniqueFields;
            }
        }
        public CFieldInfoList VisualFields
        {
            get
            {
                if (FVisualFields == null)
                    FVisualFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FVisualFields;
            }
        }
        public CFieldInfoList PhysicalFields
        {
            get
            {
                if (FPhysicalFields == null)
                    FPhysicalFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FPhysicalFields;
            }
        }
        public CFieldInfoList SelectedFields
        {
            get
            {
                if (FSelectedFields == null)
                    FSelectedFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FSelectedFields;
            }
        }
        public CFieldInfoList GroupedFields
        {
            get
            {
                if (FGroupedFields == null)
                    FGroupedFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FGroupedFields;
            }
        }
        public CFieldInfoList AggregateFields
        {
            get
            {
                if (FAggregateFields == null)
                    FAggregateFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FAggregateFields;
            }
        }
        public CFieldInfoList IdentityFields
        {
            get
            {
                if (FIdentityFields == null)
                    FIdentityFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FIdentityFields;
            }
        }
        public CFieldInfoList LimitedFields
        {
            get
            {
                if (FLimitedFields == null)
                    FLimitedFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FLimitedFields;
            }
        }
        public CFieldInfoList SaveableAsDefaultFields
        {
            get
            {
                if (FSaveableAsDefaultFields == null)
                    FSaveableAsDefaultFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FSaveableAsDefaultFields;
            }
        }
        public CFieldInfoList CollectedChangeableFields
        {
            get
            {
                if (FCollectedChangeableFields == null)
                    FCollectedChangeableFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FCollectedChangeableFields;
            }
        }
        public CFieldInfoList ReadOnlyFields
        {
            get
            {
                if (FReadOnlyFields == null)
                    FReadOnlyFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FReadOnlyFields;
            }
        }
        public CFieldInfoList VisibleFields
        {
            get
            {
                if (FVisibleFields == null)
                    FVisibleFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FVisibleFields;
            }
        }
        public CFieldInfoList HiddenFields
        {
            get
            {
                if (FHiddenFields == null)
                    FHiddenFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FHiddenFields;
            }
        }
        public CFieldInfoList RequiredFields
        {
            get
            {
                if (FRequiredFields == null)
                    FRequiredFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FRequiredFields;
            }
        }
        public CFieldInfoList WarnRequiredFields
        {
            get
            {
                if (FWarnRequiredFields == null)
                    FWarnRequiredFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FWarnRequiredFields;
            }
        }
        public CFieldInfoList RegularExpressionFields
        {
            get
            {
                if (FRegularExpressionFields == null)
                    FRegularExpressionFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FRegularExpressionFields;
            }
        }
        /// <summary>
        /// This is the only flag list with its own loader. LoadRecordListFields first loads the
        /// main fields and then adds every field that ordering, unique indexes or grid grouping
        /// depend on.
        /// </summary>
        public CFieldInfoList RecordListFields
        {
            get
            {
                if (FRecordListFields == null)
                    FRecordListFields = new CFieldInfoList(LoadRecordListFields);
                return FRecordListFields;
            }
        }
        public CFieldInfoList FindFields
        {
            get
            {
                if (FFindFields == null)
                    FFindFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FFindFields;
            }
        }
        public CFieldInfoList FilterFields
        {
            get
            {
                if (FFilterFields == null)
                    FFilterFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FFilterFields;
            }
        }
        public CFieldInfoList ExpressionFields
        {
            get
            {
                if (FExpressionFields == null)
                    FExpressionFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FExpressionFields;
            }
        }
        public CFieldInfoList SqlExpressionFields
        {
            get
            {
                if (FSqlExpressionFields == null)
                    FSqlExpressionFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FSqlExpressionFields;
            }
        }
        public CFieldInfoList LimitedExpressionFields
        {
            get
            {
                if (FLimitedExpressionFields == null)
                    FLimitedExpressionFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FLimitedExpressionFields;
            }
        }
        public CFieldInfoList RequiredExpressionFields
        {
            get
            {
                if (FRequiredExpressionFields == null)
                    FRequiredExpressionFields = new CFieldInfoList(Fields.CallOnLoadItems);
                return FRequiredExpressionFields;
            }
        }
        /// <summary>
        /// Defaults to UniqueFields. It is virtual, so a derived type can supply another list, and
        /// both Load and LoadRecordListFields use whatever list it returns.
        /// </summary>
        public virtual CFieldInfoList UniqueIndexFields
        {
            get { return UniqueFields; }
        }
        #endregion

        /// <summary>
        /// Virtual and lazily created. Clear empties the container only when it already exists.
        /// </summary>
        public virtual CDataObjectReportContainer Reports
        {
            get
            {
                if (FReports == null)
                    FReports = new CDataObjectReportContainer(this, ReportableObjectType);
                return FReports;
            }
        }

        /// <summary>
        /// Combines project name, runtime type name and object name. For example, a CTableInfo
        /// named Orders in project Sales gives "Sales.CTableInfo.Orders". ProjectInfo must be set.
        /// </summary>
        public string KeyName
        {
            get { return ProjectInfo.Name + "." + GetType().Name + "." + Name; }
        }
        #endregion



        #region Methods

        /// <summary>
        /// Empty hook that runs at the very start of construction, before the helper objects and
        /// ProjectInfo exist.
        /// </summary>
        public virtual void Initialize()
        {
        }
        public CFieldInfo GetByNo(int FieldNo)
        {
            return Fields.GetByNo(FieldNo);
        }

        #region Fields
        /// <summary>
        /// Sets the owner before anything else, then registers the field in the flag lists and
        /// finally in Fields. The field's flags are read at this moment, so later flag changes are
        /// not reflected until PrepareFields runs again.
        /// </summary>
        public CFieldInfo AddField(CFieldInfo value)
        {
            value.Owner = this;
            AddToPropertyFields(value);
            Fields.Add(value);
            return value;
        }
        /// <summary>
        /// Removes the field from Fields first and then from every flag list.
        /// </summary>
        public void RemoveField(CFieldInfo value)
        {
            Fields.Remove(value);
            RemoveFromPropertyFields(value);
        }

        /// <summary>
        /// Sorts one field into the flag lists based on its current properties. Some pairs are
        /// complementary: every field goes into exactly one of VisualFields or PhysicalFields, and
        /// exactly one of VisibleFields or HiddenFields. Calling this twice for the same field
        /// without clearing in between may list it twice, so PrepareFields clears first.
        /// </summary>
        public void AddToPropertyFields(CFieldInfo value)
        {
            if (value.AutoIncrement)
                AutoIncrementFields.Add(value);
            // A virtual auto-increment field is listed only when it is also marked Physical. A
            // non-physical field with that flag is left out.
            if ((value.Physical) && (value.VirtualAutoIncrement))
                VirtualAutoIncrementFields.Add(value);
            if (value.Unique)
                UniqueFields.Add(value);
            if (value.Visual)
                VisualFields.Add(value);
            if (!value.Visual)
                PhysicalFields.Add(value);
            if (value.Selected)
                SelectedFields.Add(value);
            if (value.Grouped)
                GroupedFields.Add(value);
            if (value.AggregateInfo != null)
                AggregateFields.Add(value);
            if (value.Identity)
                IdentityFields.Add(value);
            if (value.Limited)
                LimitedFields.Add(value);
            if (value.SaveableAsDefault)
                SaveableAsDefaultFields.Add(value);
            if (value.CollectedChangeable)
                CollectedChangeableFields.Add(value);
            if (value.ReadOnly)
                ReadOnlyFields.Add(value);
            if (value.Visible)
                VisibleFields.Add(value);
            if (!value.Visible)
                HiddenFields.Add(value);
            // Required and WarnRequired are separate values of Required, so a field lands in at
            // most one of these two lists.
            if (value.Required == CRequirementType.Required)
                RequiredFields.Add(value);
            if (value.Required == CRequirementType.WarnRequired)
                WarnRequiredFields.Add(value);
            if (value.RegularExpressionInfo != null)
                RegularExpressionFields.Add(value);
            if (value.RecordList)
                RecordListFields.Add(value);
            if (value.Find)
                FindFields.Add(value);
            if (value.Filter)
                FilterFields.Add(value);
            if (value.HasExpression)
                ExpressionFields.Add(value);
            if (value.HasSqlExpression)
                SqlExpressionFields.Add(value);
            if (value.HasLimitedExpression)
                LimitedExpressionFields.Add(value);
            if (value.HasRequiredExpression)
                RequiredExpressionFields.Add(value);
        }
        /// <summary>
        /// Removes the field from every flag list without checking its flags. This drops it even if
        /// its flags changed after it was added.
        /// </summary>
        public void RemoveFromPropertyFields(CFieldInfo value)
        {
            AutoIncrementFields.Remove(value);
            VirtualAutoIncrementFields.Remove(value);
            UniqueFields.Remove(value);
            VisualFields.Remove(value);
            PhysicalFields.Remove(value);
            SelectedFields.Remove(value);
            GroupedFields.Remove(value);
            AggregateFields.Remove(value);
            IdentityFields.Remove(value);
            LimitedFields.Remove(value);
            SaveableAsDefaultFields.Remove(value);
            CollectedChangeableFields.Remove(value);
            ReadOnlyFields.Remove(value);
            VisibleFields.Remove(value);
            HiddenFields.Remove(value);
            RequiredFields.Remove(value);
            WarnRequiredFields.Remove(value);
            RegularExpressionFields.Remove(value);
            RecordListFields.Remove(value);
            FindFields.Remove(value);
            FilterFields.Remove(value);
            ExpressionFields.Remove(value);
            SqlExpressionFields.Remove(value);
            LimitedExpressionFields.Remove(value);
            RequiredExpressionFields.Remove(value);
        }
        #endregion


        /// <summary>
        /// Number of entries in the main field list; reading it goes through the lazy Fields
        /// property.
        /// </summary>
        public int Count
        {
            get { return Fields.Count; }
        }



        /// <summary>
        /// True for CTableInfo, CViewInfo and CProcedureInfo, including any types derived from
        /// them; every other kind is not physical.
        /// </summary>
        public bool IsPhysical()
        {
            return (this is CTableInfo) ||
                (this is CViewInfo) ||
                (this is CProcedureInfo);
        }
        /// <summary>
        /// Follows the derivation chain until it reaches a physical object or an object with no
        /// derived object. For example, a managed view derived from an unmanaged view that is
        /// itself derived from a table yields true at the third step.
        /// </summary>
        public bool IsPhysicalOrDerivedObjectPhysical()
        {
            bool result = IsPhysical();
            if (!result)
            {
                CDataObjectInfo DerivedObjectInfo = GetDerivedObjectInfo();
                if (DerivedObjectInfo != null)
                    result = DerivedObjectInfo.IsPhysicalOrDerivedObjectPhysical();
            }
            return result;
        }
        /// <summary>
        /// Only managed views, unmanaged views and part managers carry a derived object. For every
        /// other type this returns null, which ends the recursion above.
        /// </summary>
        public CDataObjectInfo GetDerivedObjectInfo()
        {
            if (this is CManagedViewInfo)
                return (this as CManagedViewInfo).DerivedObjectInfo;
            else if (this is CUnManagedViewInfo)
                return (this as CUnManagedViewInfo).DerivedObjectInfo;
            else if (this is CPartManagerInfo)
                return (this as CPartManagerInfo).DerivedObjectInfo;
            else
                return null;
        }

        /// <summary>
        /// Normalises a key value to the key field's system type. Null becomes the field's empty
        /// value. Otherwise Convert.ChangeType converts it, so the string "42" becomes the Int32 42
        /// for an integer key, while "abc" raises FormatException and an out-of-range number raises
        /// OverflowException. KeyFieldInfo must resolve to a field.
        /// </summary>
        public object GetCorrectedKeyValue(object KeyValue)
        {
            if (KeyValue == null) return KeyFieldInfo.GetEmptyValue();
            else return Convert.ChangeType(KeyValue, KeyFieldInfo.SystemType);
        }
        /// <summary>
        /// Returns the declared filter condition for the four types that have one and null for
        /// every other type.
        /// </summary>
        public CConditionInfo GetFilter()
        {
            if (this is CManagedViewInfo) return (this as CManagedViewInfo).Filter;
            else if (this is CUnitedViewInfo) return (this as CUnitedViewInfo).Filter;
            else if (this is CPartManagerInfo) return (this as CPartManagerInfo).Filter;
            else if (this is CPartTableInfo) return (this as CPartTableInfo).Filter;
            else return null;
        }
        /// <summary>
        /// Builds the multi-line identification text appended to the exception messages in this
        /// class: the project's own identifier message, then the runtime type name and the object
        /// name. ProjectInfo must be set.
        /// </summary>
        public virtual string GetIdentifierMessage()
        {
            return ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                "ObjectType = " + GetType().Name + Environment.NewLine +
                "ObjectName = " + Name;
        }

        #region Load & Prepare
        /// <summary>
        /// Forces every lazy collection to load in a fixed order, starting with Fields, because the
        /// other lists either resolve entries against Fields or rely on its loader.
        /// </summary>
        public virtual void Load()
        {
            Fields.Load();
            RecordListFields.Load();
            UniqueIndexFields.Load();
            OrderedFields.Load();
            FieldGroups.Load();
            GridGroupedFields.Load();
            ObjectRelations.Load();
            Reports.Load();
            PreviousNames.Load();
            // Each field loads its own details only after all object-level lists are in place.
            foreach (CFieldInfo FieldInfo in Fields)
                FieldInfo.Load();
            // Evaluating the argument runs the KeyFieldInfo getter. The key field is therefore
            // resolved and cached here, and a missing required key throws during Load instead of
            // on a later access.
            CProjectInfoHelper.DoNothing(KeyFieldInfo);
        }
        /// <summary>
        /// Load callback for Fields. It rebuilds the list from the rows returned by OnLoadFields
        /// and then validates and indexes them through PrepareFields.
        /// </summary>
        protected virtual void LoadFields(object Sender, EventArgs e)
        {
            if (OnLoadFields == null) return;
            try
            {
                // Clears everything that refers to the old field objects (flag lists, ordered
                // fields, relation field relations and selections) along with Fields itself, so no
                // list keeps stale CFieldInfo instances.
                ClearFields();
                // The returned table is disposed when the block ends, after the fields have been
                // built from its rows.
                using (DataTable Table = OnLoadFields(ProjectInfo.No, No))
                {
                    CFieldInfo FieldInfo;
                    // Rows are read through the table's DefaultView, so any sort or row filter set
                    // on that view decides which rows become fields and in what order.
                    foreach (DataRowView View in Table.DefaultView)
                    {
                        FieldInfo = new CFieldInfo();
                        FieldInfo.Owner = this;
                        FieldInfo.LoadFromRow(View);
                        Fields.Add(FieldInfo);
                    }

                    // Runs only after every row has been added, so aggregate references in
                    // PrepareFields can point to fields that appear later in the table.
                    PrepareFields();
                }
            }
            catch (Exception Ex)
            {
                // Any failure, including a PrepareFields rule violation, leaves the field list
                // empty instead of half-built before the exception is rethrown.
                ClearFields();
                throw Ex;
            }
        }
        /// <summary>
        /// Rebuilds all flag lists from Fields and checks each field against a fixed set of
        /// consistency rules. It throws CProjectException at the first violation, with the object
        /// identifier and field name in the message. Fields checked before the failing one are
        /// already in the flag lists at that point.
        /// </summary>
        public virtual void PrepareFields()
        {
            // Clearing first keeps repeated calls from listing a field twice.
            ClearPropertyFields();
            foreach (CFieldInfo FieldInfo in Fields)
            {
                AddToPropertyFields(FieldInfo);
                // The per-field rules: a field with an SQL expression must be visual; limited and
                // auto-increment fields must be numeric; an auto-increment field must be read-only
                // and cannot also be virtual auto-increment; a non-updatable field must be
                // read-only; and a field that is not selected cannot be visible.
                if ((!FieldInfo.Visual) && (FieldInfo.HasSqlExpression))
                    throw new CProjectException("Sql ifadesi kullanılan alan görsel olmalıdır !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((FieldInfo.Limited) && (!FieldInfo.IsNumeric))
                    throw new CProjectException("Sınırlandırılmış alan nümerik tipte olmalıdır !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((FieldInfo.AutoIncrement) && (!FieldInfo.IsNumeric))
                    throw new CProjectException("Otomatik artan alan nümerik tipte olmalıdır !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((FieldInfo.AutoIncrement) && (!FieldInfo.ReadOnly))
                    throw new CProjectException("Otomatik artan alan sadece okunabilir olmalıdır !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((FieldInfo.AutoIncrement) && (FieldInfo.VirtualAutoIncrement))
                    throw new CProjectException("Bir alan hem otomatik artan hem de sanal otomatik artan alan olamaz !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((!FieldInfo.Updatable) && (!FieldInfo.ReadOnly))
                    throw new CProjectException("Güncellenemez alan sadece okunabilir olmalıdır !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);
                if ((!FieldInfo.Selected) && (FieldInfo.Visible))
                    throw new CProjectException("Seçilmemiş alan görünür olamaz !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + FieldInfo.Name);

                // Aggregate fields must be visual and must not be grouped.
                if (FieldInfo.AggregateInfo != null)
                {
                    if (!FieldInfo.Visual)
                        throw new CProjectException("Toplam alanı görsel olmalıdır !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "FieldName = " + FieldInfo.Name);
                    if (FieldInfo.Grouped)
                        throw new CProjectException("Toplam alanı gruplanamaz !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "FieldName = " + FieldInfo.Name);
                    // When the aggregate needs a source field, FieldNo is resolved against Fields
                    // and stored on the aggregate info. The source must exist, must differ from
                    // the aggregate field itself, and must not be an aggregate.
                    if (FieldInfo.AggregateInfo.FieldRequired)
                    {
                        FieldInfo.AggregateInfo.FieldInfo = GetByNo(FieldInfo.AggregateInfo.FieldNo);
                        if (FieldInfo.AggregateInfo.FieldInfo == null)
                            throw new CProjectException("Toplam alanı bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "FieldName = " + FieldInfo.Name + Environment.NewLine +
                                "AggregateFieldNo = " + FieldInfo.AggregateInfo.FieldNo);
                        if (FieldInfo == FieldInfo.AggregateInfo.FieldInfo)
                            throw new CProjectException("Alan ile toplam alanı aynı olamaz !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "FieldName = " + FieldInfo.Name);
                        if (FieldInfo.AggregateInfo.FieldInfo.AggregateInfo != null)
                            throw new CProjectException("Toplam alanı tekrar toplam alanı olarak kullanılamaz !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "FieldName = " + FieldInfo.Name);
                    }
                }


                // Runs for each field only after that field has passed all of its checks.
                FieldInfo.PrepareExpressionMethods();
            }


            // Checked after the loop, once every field has been sorted; two or more auto-increment
            // fields in one object throw.
            if (AutoIncrementFields.Count > 1)
                throw new CProjectException("Bir tabloda en fazla bir tane otomatik artan sayı olabilir !" + Environment.NewLine +
                    GetIdentifierMessage());

            // When any aggregate exists, every selected field must be an aggregate, have an SQL
            // expression, or be grouped. For example, with grouped field A, aggregate B and plain
            // selected field C, the check throws on C.
            if (AggregateFields.Count > 0)
                foreach (CFieldInfo FieldInfo in SelectedFields)
                    if ((FieldInfo.AggregateInfo == null) &&
                        (!FieldInfo.HasSqlExpression) &&
                        (!FieldInfo.Grouped))
                        throw new CProjectException("Toplam alanı bulunan görünümdeki, seçilen alan gruplanmamış !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "FieldName = " + FieldInfo.Name);
        }

        /// <summary>
        /// Load callback for RecordListFields. It first runs the main field loading, which fills
        /// the list with every field already marked RecordList. It then marks and adds the fields
        /// other features rely on.
        /// </summary>
        protected void LoadRecordListFields(object Sender, EventArgs e)
        {
            Fields.CallOnLoadItems();
            // Every ordered field, unique index field, grid-grouped field and grid display field
            // is forced into the record list. This changes the field's own RecordList flag, not
            // just the list. Fields already flagged are skipped, because AddToPropertyFields has
            // already listed them.
            foreach (COrderedFieldInfo OrderedFieldInfo in OrderedFields)
                if (!OrderedFieldInfo.FieldInfo.RecordList)
                {
                    OrderedFieldInfo.FieldInfo.RecordList = true;
                    RecordListFields.AddIfNotContains(OrderedFieldInfo.FieldInfo);
                }
            foreach (CFieldInfo FieldInfo in UniqueIndexFields)
                if (!FieldInfo.RecordList)
                {
                    FieldInfo.RecordList = true;
                    RecordListFields.AddIfNotContains(FieldInfo);
                }
            foreach (CFieldInfo FieldInfo in GridGroupedFields.Fields)
                if (!FieldInfo.RecordList)
                {
                    FieldInfo.RecordList = true;
                    RecordListFields.AddIfNotContains(FieldInfo);
                }
            foreach (CFieldInfo FieldInfo in GridGroupedFields.DisplayFields)
                if (!FieldInfo.RecordList)
                {
                    FieldInfo.RecordList = true;
                    RecordListFields.AddIfNotContains(FieldInfo);
                }
        }
        /// <summary>
        /// Load callback for OrderedFields; like LoadFields, it clears the list first and empties
        /// it again on any failure.
        /// </summary>
        protected virtual void LoadOrderedFields(object Sender, EventArgs e)
        {
            if (OnLoadOrderedFields == null) return;
            try
            {
                ClearOrderedFields();
                using (DataTable Table = OnLoadOrderedFields(ProjectInfo.No, No))
                {
                    COrderedFieldInfo OrderedFieldInfo;
                    foreach (DataRowView View in Table.DefaultView)
                    {
                        // Each ordered entry receives Fields so its row can be tied to a field of
                        // this object, which reads Fields and may load it.
                        OrderedFieldInfo = new COrderedFieldInfo(Fields);
                        OrderedFieldInfo.LoadFromRow(View);
                        OrderedFields.Add(OrderedFieldInfo);
                    }
                }
            }
            catch (Exception Ex)
            {
                ClearOrderedFields();
                throw Ex;
            }
        }
        /// <summary>
        /// Load callback for FieldGroups. Rows become CGroupInfo objects owned by this object, and
        /// the whole set is then passed to CProjectInfoHelper.PrepareGroups.
        /// </summary>
        protected virtual void LoadFieldGroups(object Sender, EventArgs e)
        {
            if (OnLoadFieldGroups == null) return;
            try
            {
                ClearFieldGroups();
                using (DataTable Table = OnLoadFieldGroups(ProjectInfo.No, No))
                {
                    CGroupInfo GroupInfo;
                    foreach (DataRowView View in Table.DefaultView)
                    {
                        GroupInfo = new CGroupInfo(this);
                        // The group is given the list it belongs to before loading its row.
                        GroupInfo.Groups = FieldGroups;
                        GroupInfo.LoadFromRowWithImage(View);
                        FieldGroups.Add(GroupInfo);
                    }
                }
                // Called once after all rows are added, with the runtime type and object name, and
                // still inside the try, so a failure here also empties the groups.
                CProjectInfoHelper.PrepareGroups(FieldGroups, GetType(), Name);
            }
            catch (Exception Ex)
            {
                ClearFieldGroups();
                throw Ex;
            }
        }
        /// <summary>
        /// Load callback for GridGroupedFields, following the same clear, load rows,
        /// clear-on-failure pattern as the other loaders.
        /// </summary>
        protected virtual void LoadGridGroupedFields(object Sender, EventArgs e)
        {
            if (OnLoadGridGroupedFields == null) return;
            try
            {
                ClearGridGroupedFields();
                using (DataTable Table = OnLoadGridGroupedFields(ProjectInfo.No, No))
                {
                    CGroupedFieldInfo GroupedFieldInfo;
                    foreach (DataRowView View in Table.DefaultView)
                    {
                        GroupedFieldInfo = new CGroupedFieldInfo(Fields);
                        GroupedFieldInfo.LoadFromRow(View);
                        GridGroupedFields.Add(GroupedFieldInfo);
                    }
                }
            }
            catch (Exception Ex)
            {
                ClearGridGroupedFields();
                throw Ex;
            }
        }


        /// <summary>
        /// Empty hooks in the base class; the relation lists stay empty unless a derived type
        /// overrides them.
        /// </summary>
        protected virtual void LoadObjectRelations(object Sender, EventArgs e)
        {
        }
        protected virtual void LoadObjectRelationItems(object Sender, EventArgs e)
        {
        }
        /// <summary>
        /// Virtual, so a derived type can reword the message thrown for a relation with no items.
        /// </summary>
        public virtual string GetControlObjectRelationItemsErrorMessage(CObjectRelationInfo RelationInfo)
        {
            return "Nesne bağlantısı içerisinde en az bir bölüm nesne bağlantı parçası olmalı !" + Environment.NewLine +
            GetIdentifierMessage() + Environment.NewLine +
            "ObjectRelation = " + RelationInfo;
        }
        /// <summary>
        /// Checks each object relation: it must have at least one item, items of a table need a
        /// relationed field excluded from the selection filter, no item may duplicate another, and
        /// multi-item relations need conditions on every item.
        /// </summary>
        internal virtual void ControlObjectRelations()
        {
            foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
            {
                if (ObjectRelationInfo.Items.Count == 0)
                    throw new CProjectException(GetControlObjectRelationItemsErrorMessage(ObjectRelationInfo));
                // hcsc starts true and is ANDed with HasCondition && HasSqlCondition for each
                // item. It stays true only if every item has both; a single item without one of
                // them makes it false.
                bool hcsc = true;
                foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
                {
                    // Applies only when this object is a table. Every relation item must have at
                    // least one relationed field that is not used in the selection filter.
                    if ((this is CTableInfo) && (ObjectRelationItemInfo.NotUseForSelectionFilterRelationedFields.Count == 0))
                        throw new CProjectException("Nesne bağlantısı parçasının seçimde kullanacağı seçim filtresinde kullanılmayacak alan bağlantısı bulunamadı, en az bir alan bağlantısının seçim filtresinde kullanılmaması gerekiyor veya alan seçimlerinde en az bir alanın alan bağlantısı olarak kullanılması gerekiyor !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "ObjectRelation = " + ObjectRelationItemInfo.ObjectRelationInfo + Environment.NewLine +
                            "ObjectRelationItem = " + ObjectRelationItemInfo);

                    hcsc &= ObjectRelationItemInfo.HasCondition && ObjectRelationItemInfo.HasSqlCondition;
                    // Compares the item with every other item in every relation, so the cost grows
                    // with the square of the total item count. Two items count as duplicates when
                    // the related and selection objects, the condition, both filters (compared
                    // invariantly), the selection method and the relationed-field lists all match.
                    // The relationed-field lists are matched by Contains and by count. Items in
                    // different relations match only if both relations have exactly one item.
                    foreach (CObjectRelationInfo ObjectRelationInfo2 in ObjectRelations)
                        foreach (CObjectRelationItemInfo ObjectRelationItemInfo2 in ObjectRelationInfo2.Items)
                            if ((ObjectRelationItemInfo != ObjectRelationItemInfo2) &&
                                (ObjectRelationItemInfo.RelationObjectInfo == ObjectRelationItemInfo2.RelationObjectInfo) &&
                                (ObjectRelationItemInfo.SelectionObjectInfo == ObjectRelationItemInfo2.SelectionObjectInfo) &&
                                CExpressionInfo.IsEqual(ObjectRelationItemInfo.Condition, ObjectRelationItemInfo2.Condition) &&
                                CUtils.InvariantCompare(ObjectRelationItemInfo.RelationFilter, ObjectRelationItemInfo2.RelationFilter) &&
                                CUtils.InvariantCompare(ObjectRelationItemInfo.SelectionFilter, ObjectRelationItemInfo2.SelectionFilter) &&
                                (ObjectRelationItemInfo.SelectionMethod == ObjectRelationItemInfo2.SelectionMethod) &&
                                (((ObjectRelationInfo == ObjectRelationInfo2) && (ObjectRelationInfo.Items.Count > 0)) ||
                                ((ObjectRelationInfo != ObjectRelationInfo2) && (ObjectRelationInfo.Items.Count == 1) && (ObjectRelationInfo2.Items.Count == 1))) &&
                                ObjectRelationItemInfo.FieldRelations.RelationedFields.Contains(ObjectRelationItemInfo2.FieldRelations.RelationedFields) &&
                                ((ObjectRelationItemInfo.FieldRelations.RelationedFields.Count == ObjectRelationItemInfo2.FieldRelations.RelationedFields.Count)))
                                throw new CProjectException("Nesne bağlantısı parçasının aynısından gereksiz yere bir tane daha oluşturulmuş !" + Environment.NewLine +
                                    GetIdentifierMessage() + Environment.NewLine +
                                    "ObjectRelation = " + ObjectRelationItemInfo.ObjectRelationInfo + Environment.NewLine +
                                    "ObjectRelationItem = " + ObjectRelationItemInfo + Environment.NewLine +
                                    "ObjectRelation2 = " + ObjectRelationItemInfo2.ObjectRelationInfo + Environment.NewLine +
                                    "ObjectRelationItem2 = " + ObjectRelationItemInfo2);
                }
                // For example, a relation with two items where the second lacks an SQL condition
                // leaves hcsc false, so this check throws. A single-item relation passes whatever
                // hcsc is.
                if ((ObjectRelationInfo.Items.Count > 1) && (!hcsc))
                    throw new CProjectException("Birden fazla nesne bağlantı parçası içeren nesne bağlantılarındaki nesne bağlantı parçalarının koşul ve sql koşulu alanları tüm bağlantı parçalarında boş geçilemez !" + Environment.NewLine +
                        GetIdentifierMessage() + Environment.NewLine +
                        "ObjectRelation = " + ObjectRelationInfo);
            }
        }


        protected virtual void LoadObjectRelationItemFieldRelations(object Sender, EventArgs e)
        {
        }
        /// <summary>
        /// Virtual, so a derived type can change the message thrown for an item with no field
        /// relations.
        /// </summary>
        public virtual string GetControlObjectRelationItemFieldRelationsErrorMessage(CObjectRelationItemInfo RelationItemInfo)
        {
            return "Nesne bağlantı parçası içerisinde en az bir nesne bağlantı parçası bağlantı alanı olmalı !" + Environment.NewLine +
            GetIdentifierMessage() + Environment.NewLine +
            "ObjectRelation = " + RelationItemInfo.ObjectRelationInfo + Environment.NewLine +
            "ObjectRelationItem = " + RelationItemInfo;
        }
        /// <summary>
        /// Checks each relation item's field relations and field selections against the fields and
        /// indexes of the objects involved. It throws at the first violation.
        /// </summary>
        internal void ControlObjectRelationItemFieldRelations()
        {
            foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
            {
                foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
                {
                    if (ObjectRelationItemInfo.FieldRelations.Count == 0)
                        throw new CProjectException(GetControlObjectRelationItemFieldRelationsErrorMessage(ObjectRelationItemInfo));

                    // A field used as a relationed field may not also be the target of a field
                    // selection in the same item.
                    if (ObjectRelationItemInfo.FieldRelations.RelationedFields.ContainsAny(ObjectRelationItemInfo.FieldSelections.TargetFields))
                        throw new CProjectException("Nesne bağlantı parçası alan bağlantısı bağlantılı alanı, alan seçimi hedef alanları içerisinde olamaz !" + Environment.NewLine +
                            GetIdentifierMessage() + Environment.NewLine +
                            "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                            "ObjectRelationItem = " + ObjectRelationItemInfo);

                    // These index checks apply only between two tables and only when the item has
                    // no relation filter.
                    if ((ObjectRelationItemInfo.Owner is CTableInfo) &&
                        (ObjectRelationItemInfo.RelationObjectInfo is CTableInfo) &&
                        (String.IsNullOrEmpty(ObjectRelationItemInfo.RelationFilter)))
                    {
                        CTableInfo RelationTableInfo = (ObjectRelationItemInfo.RelationObjectInfo as CTableInfo);
                        // The physical relation fields must cover all fields of one of the related
                        // table's unique indexes, so each related row is found by a unique key.
                        if (!RelationTableInfo.Indexes.AreFieldsPhysicalUniqueIndexFields(ObjectRelationItemInfo.FieldRelations.RelationFields.PhysicalFields, true))
                            throw new CProjectException("Nesne bağlantı parçası alan bağlantıları, bağlantı kurulan tablonun eşsiz indekslerinden birinin indeks alanlarının tümünü içermiyor !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + ObjectRelationItemInfo);
                        // Runs only when some, but not all, field relations are excluded from the
                        // selection filter. For example, with 3 field relations and 1 excluded,
                        // the 2 remaining must lead an index of the related table. With 0 or 3
                        // excluded, the check is skipped.
                        if ((ObjectRelationItemInfo.NotUseForSelectionFilterRelationedFields.Count > 0) &&
                            (ObjectRelationItemInfo.NotUseForSelectionFilterRelationedFields.Count != ObjectRelationItemInfo.FieldRelations.Count) &&
                            !RelationTableInfo.Indexes.AreIndexFirstFields(ObjectRelationItemInfo.UseForSelectionFilterRelationFields))
                            throw new CProjectException("Nesne bağlantı parçası alan bağlantılarında 'Seçim Filtresi Olarak Kullan' seçeneği işaretli olan bağlantılardaki bağlantı alanları, bağlantı kurulan tablonun indekslerinden en az birinde, indeks alanlarında ilk sırada yer almalı, eğer alanlar indeks içinde kullanılmışsa indeks alanlarının sırası değiştirilmeli !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + ObjectRelationItemInfo);
                    }

                    // When the related object is not physical, each relation field must be marked
                    // Selected there.
                    if (!ObjectRelationItemInfo.RelationObjectInfo.IsPhysical())
                        foreach (CFieldInfo FieldInfo in ObjectRelationItemInfo.FieldRelations.RelationFields)
                            if (!FieldInfo.Selected)
                                throw new CProjectException("Nesne bağlantı parçası alan bağlantısı bağlantı alanı bağlantı kurulan nesnede seçilmiş olarak işaretlenmeli !" + Environment.NewLine +
                                    GetIdentifierMessage() + Environment.NewLine +
                                    "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                    "ObjectRelationItem = " + ObjectRelationItemInfo + Environment.NewLine +
                                    "RelationFieldName = " + FieldInfo.Name);

                    // A selection target may not have an SQL expression, and a visual target may
                    // not have an expression.
                    foreach (CObjectRelationItemFieldSelectionInfo FieldSelectionInfo in ObjectRelationItemInfo.FieldSelections)
                    {
                        if (FieldSelectionInfo.TargetFieldInfo.HasSqlExpression)
                            throw new CProjectException("Nesne bağlantı parçası alan seçimindeki hedef alan sql ifadesi içeremez !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + ObjectRelationItemInfo + Environment.NewLine +
                                "TargetFieldName = " + FieldSelectionInfo.TargetFieldInfo.Name);

                        if (FieldSelectionInfo.TargetFieldInfo.Visual && FieldSelectionInfo.TargetFieldInfo.HasExpression)
                            throw new CProjectException("Nesne bağlantı parçası alan seçimindeki hedef görsel alan ifade içeremez !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + ObjectRelationItemInfo + Environment.NewLine +
                                "TargetFieldName = " + FieldSelectionInfo.TargetFieldInfo.Name);
                    }
                }
            }
        }
        protected virtual void LoadObjectRelationItemFieldSelections(object Sender, EventArgs e)
        {
        }
        /// <summary>
        /// Checks each field selection of each relation item for source and target fields that
        /// cannot be filled correctly. Messages use the identifier of the selection's owner instead
        /// of this object.
        /// </summary>
        internal void ControlObjectRelationItemFieldSelections()
        {
            foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
                foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
                    foreach (CObjectRelationItemFieldSelectionInfo FieldSelectionInfo in ObjectRelationItemInfo.FieldSelections)
                    {
                        // A visual source field on a table without an SQL expression must have a
                        // source object relation.
                        if ((FieldSelectionInfo.SourceFieldInfo.Owner is CTableInfo) &&
                            (FieldSelectionInfo.SourceFieldInfo.Visual) &&
                            (!FieldSelectionInfo.SourceFieldInfo.HasSqlExpression) &&
                            (FieldSelectionInfo.SourceFieldInfo.SourceObjectRelation == null))
                            throw new CProjectException("Nesne bağlantısı parçası alan seçimine ait görsel kaynak alana ait kaynak nesne bağlantısı bulunamadı !" + Environment.NewLine +
                                (!FieldSelectionInfo.SourceFieldInfo.HasSqlExpression ? "Alanın Sql İfadesi belirtilerek bu durum düzeltilebilir !" + Environment.NewLine : "") +
                                FieldSelectionInfo.Owner.GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + FieldSelectionInfo.ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + FieldSelectionInfo.ObjectInfo + Environment.NewLine +
                                "SourceFieldName = " + FieldSelectionInfo.SourceFieldInfo.Name + Environment.NewLine +
                                "TargetFieldName = " + FieldSelectionInfo.TargetFieldInfo.Name);

                        // A visual target that is not used as a selection filter may have neither
                        // a default value nor a default value expression.
                        if ((FieldSelectionInfo.TargetFieldInfo.Visual) &&
                            (!FieldSelectionInfo.UseAsSelectionFilter) &&
                            ((FieldSelectionInfo.TargetFieldInfo.DefaultValue != null) || (FieldSelectionInfo.TargetFieldInfo.HasDefaultValueExpression)))
                            throw new CProjectException("Nesne bağlantısı parçası alan seçimine ait görsel hedef alanın öndeğeri yada öndeğer ifadesi olamaz !" + Environment.NewLine +
                                FieldSelectionInfo.Owner.GetIdentifierMessage() + Environment.NewLine +
                                "ObjectRelation = " + FieldSelectionInfo.ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                                "ObjectRelationItem = " + FieldSelectionInfo.ObjectInfo + Environment.NewLine +
                                "SourceFieldName = " + FieldSelectionInfo.SourceFieldInfo.Name + Environment.NewLine +
                                "TargetFieldName = " + FieldSelectionInfo.TargetFieldInfo.Name);
                    }
        }


        /// <summary>
        /// Resets key, parent key and filter part settings and empties the loaded collections and
        /// reports. SelectionAmount, CachingDuration, form info and grid info keep their values.
        /// </summary>
        public virtual void Clear()
        {
            KeyFieldNo = 0;
            KeyFieldInfo = null;
            ParentKeyFieldNo = 0;
            ParentKeyFieldInfo = null;

            FilterPartNo = 0;
            FilterPartInfo = null;
            SkipFilterPart = false;

            // Relations are cleared first, and that step also clears every field object while
            // Fields still holds them; ClearFields then empties the field list itself.
            ClearObjectRelations();
            ClearFieldGroups();
            ClearGridGroupedFields();
            ClearFields();
            if (FReports != null)
                FReports.Clear();
        }

        /// <summary>
        /// Works on the backing fields, so lists that were never created stay null and are not
        /// built just to be emptied.
        /// </summary>
        public void ClearPropertyFields()
        {
            if (FAutoIncrementFields != null)
                FAutoIncrementFields.Clear();
            if (FVirtualAutoIncrementFields != null)
                FVirtualAutoIncrementFields.Clear();
            if (FUniqueFields != null)
                FUniqueFields.Clear();
            if (FVisualFields != null)
                FVisualFields.Clear();
            if (FPhysicalFields != null)
                FPhysicalFields.Clear();
            if (FSelectedFields != null)
                FSelectedFields.Clear();
            if (FGroupedFields != null)
                FGroupedFields.Clear();
            if (FAggregateFields != null)
                FAggregateFields.Clear();
            if (FIdentityFields != null)
                FIdentityFields.Clear();
            if (FLimitedFields != null)
                FLimitedFields.Clear();
            if (FSaveableAsDefaultFields != null)
                FSaveableAsDefaultFields.Clear();
            if (FCollectedChangeableFields != null)
                FCollectedChangeableFields.Clear();
            if (FReadOnlyFields != null)
                FReadOnlyFields.Clear();
            if (FVisibleFields != null)
                FVisibleFields.Clear();
            if (FHiddenFields != null)
                FHiddenFields.Clear();
            if (FRequiredFields != null)
                FRequiredFields.Clear();
            if (FWarnRequiredFields != null)
                FWarnRequiredFields.Clear();
            if (FRegularExpressionFields != null)
                FRegularExpressionFields.Clear();
            if (FRecordListFields != null)
                FRecordListFields.Clear();
            if (FFindFields != null)
                FFindFields.Clear();
            if (FFilterFields != null)
                FFilterFields.Clear();
            if (FExpressionFields != null)
                FExpressionFields.Clear();
            if (FSqlExpressionFields != null)
                FSqlExpressionFields.Clear();
            if (FLimitedExpressionFields != null)
                FLimitedExpressionFields.Clear();
            if (FRequiredExpressionFields != null)
                FRequiredExpressionFields.Clear();
        }
        /// <summary>
        /// Empties everything that holds references to field objects before the field list itself:
        /// flag lists, ordered fields, and the field relations and selections of relation items.
        /// </summary>
        public virtual void ClearFields()
        {
            ClearPropertyFields();
            ClearOrderedFields();
            ClearObjectRelationItemFieldRelations();
            ClearObjectRelationItemFieldSelections();
            if (FFields != null)
                FFields.Clear();
        }
        /// <summary>
        /// Calls Clear on each existing field object through the backing list, without first
        /// creating Fields.
        /// </summary>
        public void ClearFieldObjects()
        {
            if (FFields != null)
                foreach (CFieldInfo FieldInfo in FFields.List)
                    FieldInfo.Clear();
        }
        public virtual void ClearOrderedFields()
        {
            if (FOrderedFields != null)
                FOrderedFields.Clear();
        }
        public virtual void ClearFieldGroups()
        {
            if (FFieldGroups != null)
                FFieldGroups.Clear();
        }
        public virtual void ClearGridGroupedFields()
        {
            if (FGridGroupedFields != null)
                FGridGroupedFields.Clear();
        }
        /// <summary>
        /// Clears field objects and relation items before emptying the relation list.
        /// </summary>
        public virtual void ClearObjectRelations()
        {
            ClearFieldObjects();
            ClearObjectRelationItems();
            if (FObjectRelations != null)
                FObjectRelations.Clear();
        }
        /// <summary>
        /// Empties the field relations and selections of every item and then calls Clear on each
        /// relation, leaving the relations in the list.
        /// </summary>
        public virtual void ClearObjectRelationItems()
        {
            ClearObjectRelationItemFieldRelations();
            ClearObjectRelationItemFieldSelections();
            if (FObjectRelations != null)
                foreach (CObjectRelationInfo ObjectRelationInfo in FObjectRelations.List)
                    ObjectRelationInfo.Clear();
        }
        /// <summary>
        /// Both helpers reach items through the List members and do nothing when the relation list
        /// has never been created.
        /// </summary>
        public virtual void ClearObjectRelationItemFieldRelations()
        {
            if (FObjectRelations != null)
                foreach (CObjectRelationInfo ObjectRelationInfo in FObjectRelations.List)
                    foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items.List)
                        ObjectRelationItemInfo.FieldRelations.Clear();
        }
        public virtual void ClearObjectRelationItemFieldSelections()
        {
            if (FObjectRelations != null)
                foreach (CObjectRelationInfo ObjectRelationInfo in FObjectRelations.List)
                    foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items.List)
                        ObjectRelationItemInfo.FieldSelections.Clear();
        }
        #endregion


        public CFieldInfoList GetFields()
        {
            return Fields;
        }

        /// <summary>
        /// Picks the group's rights list and type-level access level that match this object's
        /// runtime type. For any other type, Rights stays null and AccessLevel stays Default, and
        /// the callers treat that group as having no rights for this object.
        /// </summary>
        public void GetRightsAndAccessLevel(CUserGroupInfo GroupInfo,
            ref CDataObjectRightInfoList Rights, ref CListAccessLevel AccessLevel)
        {
            Rights = null;
            AccessLevel = CListAccessLevel.Default;

            // The first matching is-test wins, so for a type derived from one of these, the branch
            // order decides which rights list is used.
            if (this is CTableInfo)
            {
                Rights = GroupInfo.TableRights;
                AccessLevel = GroupInfo.TablesAccessLevel;
            }
            else if (this is CViewInfo)
            {
                Rights = GroupInfo.ViewRights;
                AccessLevel = GroupInfo.ViewsAccessLevel;
            }
            else if (this is CManagedViewInfo)
            {
                Rights = GroupInfo.ManagedViewRights;
                AccessLevel = GroupInfo.ManagedViewsAccessLevel;
            }
            else if (this is CUnManagedViewInfo)
            {
                Rights = GroupInfo.UnManagedViewRights;
                AccessLevel = GroupInfo.UnManagedViewsAccessLevel;
            }
            else if (this is CUnitedViewInfo)
            {
                Rights = GroupInfo.UnitedViewRights;
                AccessLevel = GroupInfo.UnitedViewsAccessLevel;
            }
            else if (this is CProcedureInfo)
            {
                Rights = GroupInfo.ProcedureRights;
                AccessLevel = GroupInfo.ProceduresAccessLevel;
            }
        }
        /// <summary>
        /// Works out the user's access level in two passes over the user's groups, merging
        /// candidates with CProjectInfoHelper.CompareAccessLevel. The result starts at the user's
        /// default.
        /// </summary>
        public virtual CListAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo,
            CPeriodInfo PeriodInfo, bool ForUserAccess)
        {
            CListAccessLevel result = UserInfo.DefaultListAccessLevel;
            bool Found = false;
            bool Preferred = false;
            // Pass one weighs each group's type-level access level. Found turns true as soon as
            // any group has a rights list for this object's type. Preferred, once true, stays true
            // for the rest of the pass.
            foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
            {
                CDataObjectRightInfoList Rights = null;
                CListAccessLevel AccessLevel = CListAccessLevel.Default;
                GetRightsAndAccessLevel(GroupRightInfo.GroupInfo, ref Rights, ref AccessLevel);
                if (Rights != null)
                {
                    if (CProjectInfoHelper.CompareAccessLevel(
                        UserInfo.AuthorityPriority, AccessLevel, result, GroupRightInfo.Preferred, Preferred, Found))
                    {
                        result = AccessLevel;
                        if (GroupRightInfo.Preferred)
                            Preferred = GroupRightInfo.Preferred;
                    }
                    Found = true;
                }
            }
            // Pass two runs only if a type-level list existed. It resets Found and Preferred and,
            // starting from pass one's result, weighs rights entries that point to this object and
            // suit the given company and period.
            if (Found)
            {
                Found = false;
                Preferred = false;
                foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
                {
                    CDataObjectRightInfoList Rights = null;
                    CListAccessLevel AccessLevel = CListAccessLevel.Default;
                    GetRightsAndAccessLevel(GroupRightInfo.GroupInfo, ref Rights, ref AccessLevel);
                    if (Rights != null)
                        foreach (CDataObjectRightInfo RightInfo in Rights)
                            if ((RightInfo.ObjectInfo == this) &&
                                RightInfo.IsSuitable(CompanyInfo, PeriodInfo))
                            {
                                if (CProjectInfoHelper.CompareAccessLevel(
                                    UserInfo.AuthorityPriority, RightInfo.AccessLevel, result, GroupRightInfo.Preferred, Preferred, Found))
                                {
                                    result = RightInfo.AccessLevel;
                                    if (GroupRightInfo.Preferred)
                                        Preferred = GroupRightInfo.Preferred;
                                }
                                Found = true;
                            }
                }
            }
            // If no group had a rights list, or no object-level right matched, the project's right
            // dependencies decide the level, starting from the current result.
            if (!Found)
                result = ProjectInfo.RightDependencies.GetAccessLevel(this,
                    UserInfo, CompanyInfo, PeriodInfo, result, ForUserAccess, ref Found);
            return result;
        }
        /// <summary>
        /// Builds the row filter that limits which records of this object the user may see. It
        /// joins the usable filters of matching rights and, when the user may see only their own
        /// records, adds a condition on the row-add-user field. Returns null when nothing applies.
        /// </summary>
        public CConditionInfo GetRightFilter(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo)
        {
            CConditionInfo result = null;
            CDefaultYesNo OnlyOwnCreatedObjectsAccessible = UserInfo.DefaultOnlyOwnCreatedObjectsAccessible;
            bool Found = false;
            bool Preferred = false;
            foreach (CUserGroupRightInfo GroupRightInfo in UserInfo.Groups)
            {
                System.Collections.IList Rights = null;
                CDefaultYesNo GroupOnlyOwnCreatedObjectsAccessible = CDefaultYesNo.Default;

                // Part tables and part managers are tested before CTableInfo and use the part
                // rights lists. Otherwise this chain is ordered like GetRightsAndAccessLevel.
                if (this is CPartTableInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.PartRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.PartOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CPartManagerInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.PartManagerRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.PartManagerOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CTableInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.TableRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.TableOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CViewInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.ViewRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.ViewOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CManagedViewInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.ManagedViewRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.ManagedViewOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CUnManagedViewInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.UnManagedViewRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.UnManagedViewOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CUnitedViewInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.UnitedViewRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.UnitedViewOnlyOwnCreatedRecordsAccessible;
                }
                else if (this is CProcedureInfo)
                {
                    Rights = GroupRightInfo.GroupInfo.ProcedureRights;
                    GroupOnlyOwnCreatedObjectsAccessible = GroupRightInfo.GroupInfo.ProcedureOnlyOwnCreatedRecordsAccessible;
                }

                if (Rights != null)
                {
                    // The group's type-level own-records setting is weighed only until the first
                    // matching right has been found; after that, only rights entries can change
                    // it.
                    if ((!Found) && CProjectInfoHelper.CompareAccessible(
                        UserInfo.AuthorityPriority, GroupOnlyOwnCreatedObjectsAccessible, OnlyOwnCreatedObjectsAccessible, GroupRightInfo.Preferred, Preferred, true))
                    {
                        OnlyOwnCreatedObjectsAccessible = GroupOnlyOwnCreatedObjectsAccessible;
                        if (GroupRightInfo.Preferred)
                            Preferred = GroupRightInfo.Preferred;
                    }
                    foreach (object RightItem in Rights)
                    {
                        // Items of other types give null here and fail both is-tests below, so
                        // they are skipped.
                        CCompanyPeriodRightInfo RightInfo = RightItem as CCompanyPeriodRightInfo;
                        // An entry matches when it is a data-object right for this object, or a
                        // part right whose part has this object as its main table, and it must
                        // also suit the company and period.
                        if ((((RightInfo is CDataObjectRightInfo) && ((RightInfo as CDataObjectRightInfo).ObjectInfo == this)) ||
                            ((RightInfo is CPartRightInfo) && ((RightInfo as CPartRightInfo).PartInfo.MainTableInfo == this))) &&
                            RightInfo.IsSuitable(CompanyInfo, PeriodInfo))
                        {
                            if ((RightInfo is CDataObjectRightInfo) && CProjectInfoHelper.CompareAccessible(
                                UserInfo.AuthorityPriority, (RightInfo as CDataObjectRightInfo).OnlyOwnCreatedRecordsAccessible, OnlyOwnCreatedObjectsAccessible, GroupRightInfo.Preferred, Preferred, true))
                            {
                                OnlyOwnCreatedObjectsAccessible = (RightInfo as CDataObjectRightInfo).OnlyOwnCreatedRecordsAccessible;
                                if (GroupRightInfo.Preferred)
                                    Preferred = GroupRightInfo.Preferred;
                            }
                            else if ((RightInfo is CPartRightInfo) && CProjectInfoHelper.CompareAccessible(
                                UserInfo.AuthorityPriority, (RightInfo as CPartRightInfo).OnlyOwnCreatedRecordsAccessible, OnlyOwnCreatedObjectsAccessible, GroupRightInfo.Preferred, Preferred, true))
                            {
                                OnlyOwnCreatedObjectsAccessible = (RightInfo as CPartRightInfo).OnlyOwnCreatedRecordsAccessible;
                                if (GroupRightInfo.Preferred)
                                    Preferred = GroupRightInfo.Preferred;
                            }
                            // Takes the entry's filter only when it exists and reports itself
                            // usable; otherwise Filter is null and the entry adds no condition.
                            CConditionInfo Filter =
                                ((RightInfo is CDataObjectRightInfo) && ((RightInfo as CDataObjectRightInfo).Filter != null) && ((RightInfo as CDataObjectRightInfo).Filter.IsUsable()) ?
                                (RightInfo as CDataObjectRightInfo).Filter :
                                ((RightInfo is CPartRightInfo) && ((RightInfo as CPartRightInfo).Filter != null) && ((RightInfo as CPartRightInfo).Filter.IsUsable()) ?
                                (RightInfo as CPartRightInfo).Filter : null));
                            // The first filter is copied, so later Join calls change the copy
                            // instead of the condition stored on the right.
                            if (Filter != null)
                                if (result == null)
                                    result = Filter.Copy();
                                else
                                    result.Join(Filter);
                            Found = true;
                        }
                    }
                }
            }
            // The own-records restriction needs a field named like
            // CProjectInfoHelper.RowAddUserNoField. If the object has no such field, no
            // own-records condition is added, even when the setting is Yes.
            if (OnlyOwnCreatedObjectsAccessible == CDefaultYesNo.Yes)
                if (Fields[CProjectInfoHelper.RowAddUserNoField.Name] != null)
                {
                    // The condition is built on this object's fields and compares the row-add-user
                    // field with the user's No; it is then joined with any filter collected from
                    // the rights.
                    CConditionInfo Filter = new CConditionInfo(Fields,
                        new CConditionItemInfo(Fields[CProjectInfoHelper.RowAddUserNoField.Name], UserInfo.No));
                    if (result == null)
                        result = Filter;
                    else
                        result.Join(Filter);
                }
            return result;
        }
        #endregion
    }
    #endregion
}
