/*
 * Describes one item of an object relation: the object the owner links to, how the join and the
 * selection behave, an optional process part table, and popup sizing. LoadFromRow fills these
 * settings from a data row and resolves each referenced object by project and number, throwing
 * CProjectException when one is missing or inconsistent. Derived lists are created lazily and
 * handed a loading callback that builds them from the two user-defined lists, FieldRelations and
 * FieldSelections. Load asks every list to load in a fixed order, because later callbacks read
 * lists filled by earlier ones. Copy duplicates the settings and the two base lists, and Clear
 * empties whichever lists already exist.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Framework.Utils;
using Framework.Data;
using Framework.Serialization;

namespace Framework.Project.Info
{
    /// <summary>
    /// Exposes the owner's fields through GetFields and reads its stored settings through
    /// LoadFromRow; the owner is reached through the parent relation rather than held directly.
    /// </summary>
    public class CObjectRelationItemInfo : CExplanationedObject, IFieldRelatedObject, ILoadableObject
    {
        /// <summary>
        /// Column name LoadFromRow uses to read the condition expression text from the row.
        /// </summary>
        public const string ConditionName = "Condition";

        #region Alanlar (Nesne ilişkilendirme Tanımıyla Birebir)

        /// <summary>
        /// Parent relation; Owner, Index, IsPartObjectRelationItem and ConditionMethodName all
        /// dereference it, so it must be set before any of them is read.
        /// </summary>
        protected CObjectRelationInfo FObjectRelationInfo = null;

        protected int FObjectRelationItemNo = 0;

        /// <summary>
        /// Starts as CExpressionInfo.Empty, so HasCondition is false and GetScript returns an empty
        /// string until LoadFromRow assigns a condition for a table owner.
        /// </summary>
        protected CExpressionInfo FCondition = CExpressionInfo.Empty;
        /// <summary>
        /// Empty by default, which makes HasSqlCondition false.
        /// </summary>
        protected string FSqlCondition = "";

        /// <summary>
        /// These relation settings are read from the row for every owner type, unlike the selection
        /// settings below.
        /// </summary>
        protected CRelationObjectType FRelationObjectType = CRelationObjectType.Table;
        protected CDataObjectInfo FRelationObjectInfo = null;
        protected CRelationType FRelationType = CRelationType.LeftOuter;
        protected CRelationControlType FRelationControlType = CRelationControlType.NoControl;
        protected string FRelationFilter = "";

        /// <summary>
        /// LoadFromRow assigns the selection settings only when the owner is a CTableInfo; for
        /// other owners they keep these defaults.
        /// </summary>
        protected CSelectionObjectType FSelectionObjectType = CSelectionObjectType.Table;
        protected CDataObjectInfo FSelectionObjectInfo = null;
        protected string FSelectionFilter = "";
        protected CRelationSelectionMethod FSelectionMethod = CRelationSelectionMethod.List;
        protected bool FSelectOnlyRequiredFields = true;
        protected bool FUniqueSelection = false;
        protected bool FSkipFilterPart = false;
        protected CFirstValueSelectionType FFirstValueSelectionType = CFirstValueSelectionType.None;

        /// <summary>
        /// Also assigned only for table owners; a caching duration of zero is the default.
        /// </summary>
        protected bool FDeleteRowIfRelationedRowDeleted = false;
        protected bool FSetDefaultValueIfSourceObjectRelationFieldChanged = false;
        protected int FCachingDuration = 0;

        /// <summary>
        /// Both stay null unless the row has a nonzero ProcessPartNo; LoadIntelligentFieldRelations
        /// builds process part relations only when both are set.
        /// </summary>
        protected CPartInfo FProcessPartInfo = null;
        protected CPartTableInfo FProcessPartTableInfo = null;

        #endregion

        #region Alanlar (Nesne İlişkilendirme Tanımıyla Alakasız)

        /// <summary>
        /// Popup dimensions come from width and height column pairs and remain the default Size of
        /// zero by zero until a table owner's row is loaded.
        /// </summary>
        protected Size FPopupSize;
        protected Size FPopupMaximumSize;
        protected Size FPopupMinimumSize;
        protected CDefaultYesNo FPopupSaveSize = CDefaultYesNo.Default;

        /// <summary>
        /// The two user-defined lists; every derived list below is rebuilt from them, and Copy
        /// duplicates only these two.
        /// </summary>
        protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FFieldRelations = null;
        protected CObjectRelationItemFieldSelectionInfoList FFieldSelections = null;

        /// <summary>
        /// Filled by LoadIntelligentFieldRelations with the FieldRelations entries remapped by
        /// field name onto the selection object.
        /// </summary>
        protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FSelectionObjectFieldRelations = null;
        /// <summary>
        /// This list and the process part list below get
        /// SelectionObjectFieldRelations.CallOnLoadItems as their load callback instead of a method
        /// of this class, tying them to the list whose callback, LoadIntelligentFieldRelations,
        /// fills all three together.
        /// </summary>
        protected CObjectRelationItemFieldSelectionInfoList FSelectionObjectFieldSelections = null;
        protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FProcessPartFieldRelations = null;

        /// <summary>
        /// Partitions of FieldRelations by each relation's UseForSelectionFilter flag, plus the
        /// fields the selection object must supply; each is filled by its own Load callback.
        /// </summary>
        protected CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FNotUseForSelectionFilterFieldRelations = null;
        protected CFieldInfoList FNotUseForSelectionFilterRelationedFields = null;
        protected CFieldInfoList FUseForSelectionFilterRelationedFields = null;
        protected CFieldInfoList FUseForSelectionFilterRelationFields = null;
        protected CFieldInfoList FRequiredFields = null;

        #endregion

        #region Oluşturucular

        /// <summary>
        /// Leaves ObjectRelationInfo null, so it must be assigned before Owner-dependent members or
        /// LoadFromRow are used.
        /// </summary>
        public CObjectRelationItemInfo()
            : base()
        {
        }

        public CObjectRelationItemInfo(CObjectRelationInfo ObjectRelationInfo)
            : this()
        {
            this.ObjectRelationInfo = ObjectRelationInfo;
        }

        #endregion

        #region Özellikler

        /// <summary>
        /// Delegates to the parent relation; reading it while ObjectRelationInfo is null fails with
        /// a null reference.
        /// </summary>
        public CDataObjectInfo Owner
        {
            get { return ObjectRelationInfo.Owner; }
        }

        public CObjectRelationInfo ObjectRelationInfo
        {
            get { return FObjectRelationInfo; }
            set
            {
                FObjectRelationInfo = value;
            }
        }

        public CExpressionInfo Condition
        {
            get { return FCondition; }
            set
            {
                FCondition = value;
            }
        }

        public bool HasCondition
        {
            // Delegates the emptiness test to CExpressionInfo.HasExpression, so the Empty default
            // counts as no condition.
            get { return CExpressionInfo.HasExpression(Condition); }
        }

        public string SqlCondition
        {
            get { return FSqlCondition; }
            set
            {
                FSqlCondition = value;
            }
        }

        public bool HasSqlCondition
        {
            // Both null and an empty string count as no SQL condition.
            get { return !String.IsNullOrEmpty(SqlCondition); }
        }

        public CRelationObjectType RelationObjectType
        {
            get { return FRelationObjectType; }
            set
            {
                FRelationObjectType = value;
            }
        }

        public CDataObjectInfo RelationObjectInfo
        {
            get { return FRelationObjectInfo; }
            set
            {
                FRelationObjectInfo = value;
            }
        }

        public CRelationType RelationType
        {
            get { return FRelationType; }
            set { FRelationType = value; }
        }

        public CRelationControlType RelationControlType
        {
            get { return FRelationControlType; }
            set { FRelationControlType = value; }
        }

        public string RelationFilter
        {
            get { return FRelationFilter; }
            set
            {
                FRelationFilter = value;
            }
        }

        public CSelectionObjectType SelectionObjectType
        {
            get { return FSelectionObjectType; }
            set
            {
                FSelectionObjectType = value;
            }
        }

        public CDataObjectInfo SelectionObjectInfo
        {
            get { return FSelectionObjectInfo; }
            set
            {
                FSelectionObjectInfo = value;
            }
        }

        public string SelectionFilter
        {
            get { return FSelectionFilter; }
            set
            {
                FSelectionFilter = value;
            }
        }

        public CRelationSelectionMethod SelectionMethod
        {
            get { return FSelectionMethod; }
            set
            {
                FSelectionMethod = value;
            }
        }

        public bool IsSimpleSelectionMethod
        {
            // Classification is delegated to CProjectInfoHelper using the current SelectionMethod.
            get { return CProjectInfoHelper.IsSimpleSelectionMethod(SelectionMethod); }
        }

        public bool SelectOnlyRequiredFields
        {
            get { return FSelectOnlyRequiredFields; }
            set
            {
                FSelectOnlyRequiredFields = value;
            }
        }

        public bool UniqueSelection
        {
            get { return FUniqueSelection; }
            set { FUniqueSelection = value; }
        }

        public bool SkipFilterPart
        {
            get { return FSkipFilterPart; }
            set
            {
                FSkipFilterPart = value;
            }
        }

        public CFirstValueSelectionType FirstValueSelectionType
        {
            get { return FFirstValueSelectionType; }
            set
            {
                FFirstValueSelectionType = value;
            }
        }

        public bool DeleteRowIfRelationedRowDeleted
        {
            get { return FDeleteRowIfRelationedRowDeleted; }
            set { FDeleteRowIfRelationedRowDeleted = value; }
        }

        public bool SetDefaultValueIfSourceObjectRelationFieldChanged
        {
            get { return FSetDefaultValueIfSourceObjectRelationFieldChanged; }
            set
            {
                FSetDefaultValueIfSourceObjectRelationFieldChanged = value;
            }
        }

        /// <summary>
        /// Virtual so a derived class can override the duration; LoadFromRow reads it from the
        /// CachingDuration column for table owners.
        /// </summary>
        public virtual int CachingDuration
        {
            get { return FCachingDuration; }
            set { FCachingDuration = value; }
        }

        public CPartInfo ProcessPartInfo
        {
            get { return FProcessPartInfo; }
            set
            {
                FProcessPartInfo = value;
            }
        }

        public CPartTableInfo ProcessPartTableInfo
        {
            get { return FProcessPartTableInfo; }
            set
            {
                FProcessPartTableInfo = value;
            }
        }

        public Size PopupSize
        {
            get { return FPopupSize; }
            set { FPopupSize = value; }
        }

        public Size PopupMaximumSize
        {
            get { return FPopupMaximumSize; }
            set { FPopupMaximumSize = value; }
        }

        public Size PopupMinimumSize
        {
            get { return FPopupMinimumSize; }
            set { FPopupMinimumSize = value; }
        }

        public CDefaultYesNo PopupSaveSize
        {
            get { return FPopupSaveSize; }
            set { FPopupSaveSize = value; }
        }

        /// <summary>
        /// Created on first read with no loading callback, so the getter never returns null; the
        /// Clear methods test the backing field instead so they do not create lists just to empty
        /// them.
        /// </summary>
        public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> FieldRelations
        {
            get
            {
                if (FFieldRelations == null)
                    FFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>();
                return FFieldRelations;
            }
        }

        public CObjectRelationItemFieldSelectionInfoList FieldSelections
        {
            get
            {
                if (FFieldSelections == null)
                    FFieldSelections = new CObjectRelationItemFieldSelectionInfoList();
                return FFieldSelections;
            }
        }

        /// <summary>
        /// Registers LoadIntelligentFieldRelations as the callback that fills this list from
        /// FieldRelations and FieldSelections.
        /// </summary>
        public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> SelectionObjectFieldRelations
        {
            get
            {
                if (FSelectionObjectFieldRelations == null)
                    FSelectionObjectFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>(LoadIntelligentFieldRelations);
                return FSelectionObjectFieldRelations;
            }
        }

        public CObjectRelationItemFieldSelectionInfoList SelectionObjectFieldSelections
        {
            // Reading this property also creates SelectionObjectFieldRelations, since its callback
            // is taken from that list.
            get
            {
                if (FSelectionObjectFieldSelections == null)
                    FSelectionObjectFieldSelections = new CObjectRelationItemFieldSelectionInfoList(SelectionObjectFieldRelations.CallOnLoadItems);
                return FSelectionObjectFieldSelections;
            }
        }

        /// <summary>
        /// Shares the selection-object list's callback, so its entries come from the same rebuild
        /// that maps FieldRelations onto the process part table.
        /// </summary>
        public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> ProcessPartFieldRelations
        {
            get
            {
                if (FProcessPartFieldRelations == null)
                    FProcessPartFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>(SelectionObjectFieldRelations.CallOnLoadItems);
                return FProcessPartFieldRelations;
            }
        }

        public CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> NotUseForSelectionFilterFieldRelations
        {
            // Filled by LoadNotUseForSelectionFilterFieldRelations with the FieldRelations entries
            // whose UseForSelectionFilter is false.
            get
            {
                if (FNotUseForSelectionFilterFieldRelations == null)
                    FNotUseForSelectionFilterFieldRelations = new CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo>(LoadNotUseForSelectionFilterFieldRelations);
                return FNotUseForSelectionFilterFieldRelations;
            }
        }

        public CFieldInfoList NotUseForSelectionFilterRelationedFields
        {
            // Filled from NotUseForSelectionFilterFieldRelations, so that list must be loaded
            // first for this one to be complete.
            get
            {
                if (FNotUseForSelectionFilterRelationedFields == null)
                    FNotUseForSelectionFilterRelationedFields = new CFieldInfoList(LoadNotUseForSelectionFilterRelationedFields);
                return FNotUseForSelectionFilterRelationedFields;
            }
        }

        public CFieldInfoList UseForSelectionFilterRelationedFields
        {
            get
            {
                if (FUseForSelectionFilterRelationedFields == null)
                    FUseForSelectionFilterRelationedFields = new CFieldInfoList(LoadUseForSelectionFilterRelationedFields);
                return FUseForSelectionFilterRelationedFields;
            }
        }

        public CFieldInfoList UseForSelectionFilterRelationFields
        {
            get
            {
                if (FUseForSelectionFilterRelationFields == null)
                    FUseForSelectionFilterRelationFields = new CFieldInfoList(LoadUseForSelectionFilterRelationFields);
                return FUseForSelectionFilterRelationFields;
            }
        }

        /// <summary>
        /// The subset of the selection object's fields that a selection has to fetch; built by
        /// LoadRequiredFields and returned by GetSelectionObjectFields when
        /// SelectOnlyRequiredFields is set.
        /// </summary>
        public CFieldInfoList RequiredFields
        {
            get
            {
                if (FRequiredFields == null)
                    FRequiredFields = new CFieldInfoList(LoadRequiredFields);
                return FRequiredFields;
            }
        }

        #endregion

        #region Temel özellikler

        /// <summary>
        /// Position of this item inside the parent relation's Items list, found by a search each
        /// time it is read.
        /// </summary>
        public int Index
        {
            get { return ObjectRelationInfo.Items.IndexOf(this); }
        }

        /// <summary>
        /// Joins the project name, the owner's runtime type name and the owner name with dots; for
        /// project P and a CTableInfo owner named Orders it gives P.CTableInfo.Orders, so all items
        /// of the same owner share one key.
        /// </summary>
        public string KeyName
        {
            get { return String.Join(".", Owner.ProjectInfo.Name, Owner.GetType().Name, Owner.Name); }
        }

        public bool IsPartObjectRelationItem
        {
            get { return ObjectRelationInfo.IsPartObjectRelation; }
        }

        /// <summary>
        /// For owner Orders, relation No 2 and item No 3 the raw name is
        /// CObjectRelationItemInfo_Orders_2_3_Condition before CScriptHelper corrects it;
        /// LoadFromRow passes the same name to the condition expression, so No must be set before
        /// it is built.
        /// </summary>
        public string ConditionMethodName
        {
            get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + Owner.Name + "_" + ObjectRelationInfo.No + "_" + No + "_Condition"); }
        }

        /// <summary>
        /// Returns an empty string without a condition; otherwise converts the condition expression
        /// for this item and wraps it in a method named ConditionMethodName, ending with a newline
        /// so concatenated scripts stay on separate lines.
        /// </summary>
        public string GetScript()
        {
            if (HasCondition)
                return Owner.ProjectInfo.GetMethodScript(ConditionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.ObjectRelationItemCondition, Condition.Expression)) + Environment.NewLine;
            else
                return "";
        }

        /// <summary>
        /// The owner's full field list, not only the fields used by this relation.
        /// </summary>
        public CFieldInfoList GetFields()
        {
            return Owner.Fields;
        }

        /// <summary>
        /// With SelectOnlyRequiredFields the computed RequiredFields subset is returned; otherwise
        /// all record list fields of the selection object, which therefore must be set for that
        /// branch.
        /// </summary>
        public CFieldInfoList GetSelectionObjectFields()
        {
            // Notes: Aşağıdaki propertyler ile ilgili değişiklik yapılırsa, buradaki kodlar da düzeltilmeli

            //   SelectionFilter
            //   SelectOnlyRequiredFields

            if (SelectOnlyRequiredFields)
                return RequiredFields;
            else
                return SelectionObjectInfo.RecordListFields;
        }

        /// <summary>
        /// Shows owner -&gt; relation object when a relation object is known, and falls back to the
        /// base text otherwise.
        /// </summary>
        public override string InternalToString()
        {
            if (RelationObjectInfo != null)
                return String.Join(" -> ", Owner.InternalToString(), RelationObjectInfo.InternalToString());
            else
                return base.InternalToString();
        }

        #endregion

        #region Yüklemeler

        /// <summary>
        /// FieldRelations and FieldSelections come first because every later callback reads them;
        /// NotUseForSelectionFilterRelationedFields follows the relation list it reads, and
        /// RequiredFields comes last since it uses the selection-object relation fields and
        /// selection source fields.
        /// </summary>
        public void Load()
        {
            // Notes: Önemli : Load işlemindeki sıra oldukça önemlidir. Lütfen bu sırayı bozmayın

            FieldRelations.Load();
            FieldSelections.Load();

            SelectionObjectFieldRelations.Load();
            SelectionObjectFieldSelections.Load();
            ProcessPartFieldRelations.Load();

            NotUseForSelectionFilterFieldRelations.Load();
            NotUseForSelectionFilterRelationedFields.Load();
            UseForSelectionFilterRelationedFields.Load();
            UseForSelectionFilterRelationFields.Load();
            RequiredFields.Load();
        }

        /// <summary>
        /// For each user relation the owner-side field is kept and the target field is looked up by
        /// name on the selection object and on the process part table; for Orders.CustomerId linked
        /// to Customers.Id with selection object CustomerView, the new entry is CustomerId linked
        /// to CustomerView.Id. Field selections are then remapped the same way.
        /// </summary>
        protected void LoadIntelligentFieldRelations(object Sender, EventArgs e)
        {
            CObjectRelationItemFieldRelationInfo SelectionObjectFieldRelation;
            CObjectRelationItemFieldRelationInfo ProcessPartFieldRelation;
            CFieldInfo SelectionObjectField;
            CObjectRelationItemFieldSelectionInfo SelectionObjectFieldSelection;

            // All three outputs are emptied first so repeated loads do not add duplicate entries.
            ClearSelectionObjectFieldRelations();
            ClearSelectionObjectFieldSelections();
            ClearProcessPartFieldRelations();

            foreach (CObjectRelationItemFieldRelationInfo Item in FieldRelations)
            {
                // Without a selection object no selection-object relations are produced, and the
                // process part branch below still runs.
                if (SelectionObjectInfo != null)
                {
                    SelectionObjectFieldRelation = new CObjectRelationItemFieldRelationInfo(this);
                    SelectionObjectFieldRelation.RelationedFieldInfo = Item.RelationedFieldInfo;
                    // The lookup is by name only; a null result means the selection object has no
                    // field with that name and stops loading with an exception.
                    SelectionObjectFieldRelation.RelationFieldInfo = SelectionObjectInfo.Fields[Item.RelationFieldInfo.Name];
                    if (SelectionObjectFieldRelation.RelationFieldInfo == null)
                        throw new CProjectException("Nesne bağlantı parçası seçim nesnesine ait bağlantı alanı bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectReleation = " + ObjectRelationInfo + Environment.NewLine + "ObjectReleationItem = " + this + Environment.NewLine + "SelectionObjectType = " + SelectionObjectInfo.GetType().Name + Environment.NewLine + "SelectionObjectName = " + SelectionObjectInfo.Name + Environment.NewLine + "FieldName = " + Item.RelationFieldInfo.Name);
                    // The matched field must be usable in record lists, otherwise loading stops
                    // with an exception.
                    if (!SelectionObjectFieldRelation.RelationFieldInfo.RecordList)
                        throw new CProjectException("Nesne bağlantı parçası seçim nesnesine ait bağlantı alanı, 'Kayıt Listelerinde Kullan' özelliğine sahip olmalı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectReleation = " + ObjectRelationInfo + Environment.NewLine + "ObjectReleationItem = " + this + Environment.NewLine + "SelectionObjectType = " + SelectionObjectInfo.GetType().Name + Environment.NewLine + "SelectionObjectName = " + SelectionObjectInfo.Name + Environment.NewLine + "FieldName = " + SelectionObjectFieldRelation.RelationFieldInfo.Name);
                    SelectionObjectFieldRelations.Add(SelectionObjectFieldRelation);
                }

                // Process part relations are built only when both the part and its table are set,
                // which LoadFromRow does together.
                if (ProcessPartInfo != null && ProcessPartTableInfo != null)
                {
                    // When the relation object is a table, the process part table must wrap that
                    // same table instance, compared by reference.
                    if (RelationObjectInfo is CTableInfo && ProcessPartTableInfo.TableInfo != RelationObjectInfo)
                        throw new CProjectException("Nesne bağlantı parçası işlem bölümü tablosu ile bağlantı nesnesi aynı olmalı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectReleation = " + ObjectRelationInfo + Environment.NewLine + "ObjectReleationItem = " + this + Environment.NewLine + "ProcessPartName = " + ProcessPartInfo.Name + Environment.NewLine + "ProcessPartTableName = " + ProcessPartTableInfo.Name);

                    ProcessPartFieldRelation = new CObjectRelationItemFieldRelationInfo(this);
                    ProcessPartFieldRelation.RelationedFieldInfo = Item.RelationedFieldInfo;
                    ProcessPartFieldRelation.RelationFieldInfo = ProcessPartTableInfo.Fields[Item.RelationFieldInfo.Name];
                    if (ProcessPartFieldRelation.RelationFieldInfo == null)
                        throw new CProjectException("Nesne bağlantı parçası işlem bölümü tablosuna ait bağlantı alanı bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectReleation = " + ObjectRelationInfo + Environment.NewLine + "ObjectReleationItem = " + this + Environment.NewLine + "ProcessPartName = " + ProcessPartInfo.Name + Environment.NewLine + "ProcessPartTableName = " + ProcessPartTableInfo.Name + Environment.NewLine + "FieldName = " + Item.RelationFieldInfo.Name);
                    ProcessPartFieldRelations.Add(ProcessPartFieldRelation);
                }
            }

            // Unlike relations, selections whose source field name is absent on the selection
            // object are skipped without an error.
            if (SelectionObjectInfo != null)
            {
                foreach (CObjectRelationItemFieldSelectionInfo Item in FieldSelections)
                {
                    SelectionObjectField = SelectionObjectInfo.Fields[Item.SourceFieldInfo.Name];
                    if (SelectionObjectField != null)
                    {
                        SelectionObjectFieldSelection = new CObjectRelationItemFieldSelectionInfo(this);
                        SelectionObjectFieldSelection.TargetFieldInfo = Item.TargetFieldInfo;
                        SelectionObjectFieldSelection.SourceFieldInfo = SelectionObjectField;
                        SelectionObjectFieldSelections.Add(SelectionObjectFieldSelection);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the same relation instances as FieldRelations, not copies, for each relation not
        /// used in the selection filter.
        /// </summary>
        protected void LoadNotUseForSelectionFilterFieldRelations(object Sender, EventArgs e)
        {
            ClearNotUseForSelectionFilterFieldRelations();

            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in FieldRelations)
                if (!FieldRelation.UseForSelectionFilter)
                    NotUseForSelectionFilterFieldRelations.Add(FieldRelation);
        }

        /// <summary>
        /// Several relations may point at the same owner field; AddIfNotContains keeps it once.
        /// </summary>
        protected void LoadNotUseForSelectionFilterRelationedFields(object Sender, EventArgs e)
        {
            ClearNotUseForSelectionFilterRelationedFields();

            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in NotUseForSelectionFilterFieldRelations)
                NotUseForSelectionFilterRelationedFields.AddIfNotContains(FieldRelation.RelationedFieldInfo);
        }

        /// <summary>
        /// Plain Add is used here, so a field shared by several filter relations appears once per
        /// relation.
        /// </summary>
        protected void LoadUseForSelectionFilterRelationedFields(object Sender, EventArgs e)
        {
            ClearUseForSelectionFilterRelationedFields();

            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in FieldRelations)
                if (FieldRelation.UseForSelectionFilter)
                    UseForSelectionFilterRelationedFields.Add(FieldRelation.RelationedFieldInfo);
        }

        /// <summary>
        /// Collects the target-side fields of the filter relations, in the same order as
        /// FieldRelations.
        /// </summary>
        protected void LoadUseForSelectionFilterRelationFields(object Sender, EventArgs e)
        {
            ClearUseForSelectionFilterRelationFields();

            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in FieldRelations)
                if (FieldRelation.UseForSelectionFilter)
                    UseForSelectionFilterRelationFields.Add(FieldRelation.RelationFieldInfo);
        }

        /// <summary>
        /// Gathers every field the selection object needs into a filter set, then keeps only those
        /// selection object fields in the set, so the result follows the selection object's own
        /// field order. With fields Id, Code, Name, Note, Date, key Id, relation field Code and
        /// ordering by Date, RequiredFields becomes Id, Code, Date.
        /// </summary>
        protected void LoadRequiredFields(object Sender, EventArgs e)
        {
            CFieldInfoList FilterList;

            ClearRequiredFields();

            if (SelectionObjectInfo != null)
            {
                // Temporary set; AddIfNotContains and AddRangeIfNotContains keep each field once
                // however many sources name it.
                FilterList = new CFieldInfoList();

                if (SelectionObjectInfo.KeyFieldInfo != null)
                    FilterList.AddIfNotContains(SelectionObjectInfo.KeyFieldInfo);

                if (SelectionObjectInfo.ParentKeyFieldInfo != null)
                    FilterList.AddIfNotContains(SelectionObjectInfo.ParentKeyFieldInfo);

                // Relation fields come from SelectionObjectFieldRelations, which must already be
                // loaded for this to be complete.
                FilterList.AddRangeIfNotContains(SelectionObjectFieldRelations.RelationFields);
                //Not : Bu satırdaki kontrol, #202 da ki hatayı önlemek içindir. Teoride, bu kontrol gerekmemeli, özellikle alan tanımları yapıldığı sırada bazı kontroller yetersiz kaldığındandır. Şimdilik böyle bıraktım.
                FilterList.AddRangeIfNotContains((SelectionObjectInfo.UniqueIndexFields.Fields as IEnumerable<CFieldInfo>).ToList());
                // Grid grouping fields and their display fields are needed so grouped lists can be
                // shown.
                FilterList.AddRangeIfNotContains(SelectionObjectInfo.GridGroupedFields.Fields);
                FilterList.AddRangeIfNotContains(SelectionObjectInfo.GridGroupedFields.DisplayFields);
                // Source fields of the remapped selections are needed to copy values into the
                // owner's target fields.
                FilterList.AddRangeIfNotContains(SelectionObjectFieldSelections.SourceFields);
                FilterList.AddRangeIfNotContains(SelectionObjectInfo.OrderedFields.Fields);

                // Writes through the backing field, which the RequiredFields getter assigns when
                // it registers this method as its callback.
                FRequiredFields.AddRange(SelectionObjectInfo.Fields);

                // Walks backwards so RemoveAt does not shift the indices still to be visited.
                for (int i = FRequiredFields.Count - 1; i >= 0; i--)
                    if (!FilterList.Contains(FRequiredFields[i]))
                        FRequiredFields.RemoveAt(i);

                // Any kept field that is visual and has an expression but no SQL expression stops
                // loading with an exception.
                foreach (CFieldInfo Item in FRequiredFields)
                    if (Item.VisualAndHasExpressionAndNotHasSqlExpression)
                        throw new CProjectException("İfade içinde kullanılan alanlar kontrol edilecek.");

            }
        }

        #endregion

        #region Temizlemeler

        /// <summary>
        /// Empties every list that has been created; lists never read stay null and are not created
        /// here.
        /// </summary>
        public void Clear()
        {
            ClearFieldRelations();
            ClearFieldSelections();

            ClearSelectionObjectFieldRelations();
            ClearSelectionObjectFieldSelections();
            ClearProcessPartFieldRelations();

            ClearNotUseForSelectionFilterFieldRelations();
            ClearNotUseForSelectionFilterRelationedFields();
            ClearUseForSelectionFilterRelationedFields();
            ClearUseForSelectionFilterRelationFields();
            ClearRequiredFields();
        }

        public void ClearFieldRelations()
        {
            // The null test avoids creating the list through its lazy getter just to empty it.
            if (FFieldRelations != null)
                FFieldRelations.Clear();
        }

        public void ClearFieldSelections()
        {
            if (FFieldSelections != null)
                FFieldSelections.Clear();
        }

        public void ClearSelectionObjectFieldRelations()
        {
            if (FSelectionObjectFieldRelations != null)
                FSelectionObjectFieldRelations.Clear();
        }

        public void ClearSelectionObjectFieldSelections()
        {
            if (FSelectionObjectFieldSelections != null)
                FSelectionObjectFieldSelections.Clear();
        }

        public void ClearProcessPartFieldRelations()
        {
            if (FProcessPartFieldRelations != null)
                FProcessPartFieldRelations.Clear();
        }

        public void ClearNotUseForSelectionFilterFieldRelations()
        {
            if (FNotUseForSelectionFilterFieldRelations != null)
                FNotUseForSelectionFilterFieldRelations.Clear();
        }

        public void ClearNotUseForSelectionFilterRelationedFields()
        {
            if (FNotUseForSelectionFilterRelationedFields != null)
                FNotUseForSelectionFilterRelationedFields.Clear();
        }

        public void ClearUseForSelectionFilterRelationedFields()
        {
            if (FUseForSelectionFilterRelationedFields != null)
                FUseForSelectionFilterRelationedFields.Clear();
        }

        public void ClearUseForSelectionFilterRelationFields()
        {
            if (FUseForSelectionFilterRelationFields != null)
                FUseForSelectionFilterRelationFields.Clear();
        }

        public void ClearRequiredFields()
        {
            if (FRequiredFields != null)
                FRequiredFields.Clear();
        }

        #endregion

        #region Kopyalama

        /// <summary>
        /// Creates an item under the given relation and copies each setting; referenced infos such
        /// as RelationObjectInfo, SelectionObjectInfo and the process part are assigned as the same
        /// references, and only the condition is passed through
        /// CExpressionInfo.CopyIfNotNullOrEmpty.
        /// </summary>
        public CObjectRelationItemInfo Copy(CObjectRelationInfo ObjectRelationInfo)
        {
            CObjectRelationItemInfo Result;

            Result = new CObjectRelationItemInfo(ObjectRelationInfo);
            Result.No = No;
            Result.CulturalExplanations.Value = CulturalExplanations.Value;
            Result.Condition = CExpressionInfo.CopyIfNotNullOrEmpty(Condition, null);
            Result.SqlCondition = SqlCondition;
            Result.RelationObjectType = RelationObjectType;
            Result.RelationObjectInfo = RelationObjectInfo;
            Result.RelationType = RelationType;
            Result.RelationControlType = RelationControlType;
            Result.RelationFilter = RelationFilter;
            Result.SelectionObjectType = SelectionObjectType;
            Result.SelectionObjectInfo = SelectionObjectInfo;
            Result.SelectionFilter = SelectionFilter;
            Result.SelectionMethod = SelectionMethod;
            Result.SelectOnlyRequiredFields = SelectOnlyRequiredFields;
            Result.UniqueSelection = UniqueSelection;
            Result.SkipFilterPart = SkipFilterPart;
            Result.FirstValueSelectionType = FirstValueSelectionType;
            Result.DeleteRowIfRelationedRowDeleted = DeleteRowIfRelationedRowDeleted;
            Result.SetDefaultValueIfSourceObjectRelationFieldChanged = SetDefaultValueIfSourceObjectRelationFieldChanged;
            Result.CachingDuration = CachingDuration;
            Result.ProcessPartInfo = ProcessPartInfo;
            Result.ProcessPartTableInfo = ProcessPartTableInfo;
            Result.PopupSize = PopupSize;
            Result.PopupMaximumSize = PopupMaximumSize;
            Result.PopupMinimumSize = PopupMinimumSize;
            Result.PopupSaveSize = PopupSaveSize;

            // The copy's base lists are flagged as loaded and filled with per-item copies whose
            // owner is Result; the derived lists are not copied and are built from these on the
            // copy.
            Result.FieldRelations.Loaded = true;
            foreach (CObjectRelationItemFieldRelationInfo Item in FieldRelations)
                Result.FieldRelations.Add(Item.Copy(Result));

            Result.FieldSelections.Loaded = true;
            foreach (CObjectRelationItemFieldSelectionInfo Item in FieldSelections)
                Result.FieldSelections.Add(Item.Copy(Result));

            return Result;
        }

        #endregion

        #region Görsel bilgiler

        /// <summary>
        /// Returns true at the first selection whose target field is visual, and false for an empty
        /// selection list.
        /// </summary>
        public bool HasVisualTargetField()
        {
            foreach (CObjectRelationItemFieldSelectionInfo FieldSelection in FieldSelections)
                if (FieldSelection.TargetFieldInfo.Visual)
                    return true;
            return false;
        }

        #endregion

        #region Kaynak ve hedef alan bilgileri

        /// <summary>
        /// Looks for the target first among relation owner-side fields and then among selection
        /// targets, reading the partner from the parallel list at the same index, so a relation
        /// match wins over a selection match; returns null when neither has it.
        /// </summary>
        public CFieldInfo GetSourceField(CFieldInfo TargetField)
        {
            int i;

            i = FieldRelations.RelationedFields.IndexOf(TargetField);
            if (i != -1)
                return FieldRelations.RelationFields[i];

            i = FieldSelections.TargetFields.IndexOf(TargetField);
            if (i != -1)
                return FieldSelections.SourceFields[i];

            return null;
        }

        /// <summary>
        /// Mirror of GetSourceField: relation fields are searched before selection source fields,
        /// and null means no mapping.
        /// </summary>
        public CFieldInfo GetTargetField(CFieldInfo SourceField)
        {
            int i;

            i = FieldRelations.RelationFields.IndexOf(SourceField);
            if (i != -1)
                return FieldRelations.RelationedFields[i];

            i = FieldSelections.SourceFields.IndexOf(SourceField);
            if (i != -1)
                return FieldSelections.TargetFields[i];

            return null;
        }

        #endregion

        #region ILoadableObject Members

        /// <summary>
        /// Each column is unboxed directly, so a DBNull value raises InvalidCastException; Owner
        /// must be reachable because project lookup and error messages use it.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            CProjectInfo RelationProjectInfo;

            base.LoadFromRow(RowView);

            No = (int)RowView["ObjectRelationItemNo"];

            CulturalExplanations.Value = (string)RowView["Explanation"];

            SqlCondition = (string)RowView["SqlCondition"];

            RelationProjectInfo = null;
            // The owner's own project is used when the numbers match; otherwise the relation
            // project is looked up among the owner project's Projects.
            if (Owner.ProjectInfo.No == (int)RowView["RelationProjectNo"])
                RelationProjectInfo = Owner.ProjectInfo;
            else
                RelationProjectInfo = Owner.ProjectInfo.Projects.GetByNo((int)RowView["RelationProjectNo"]);
            if (RelationProjectInfo == null)
                throw new CProjectException("Nesne bağlantısının kurulacağı proje bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "RelationProjectNo = " + RowView["RelationProjectNo"]);

            // The type is stored as a byte and cast to the enum; it then selects which kind of
            // object GetObjectInfo searches by number.
            RelationObjectType = (CRelationObjectType)(byte)RowView["RelationObjectType"];
            RelationObjectInfo = RelationProjectInfo.GetObjectInfo(RelationObjectType, (int)RowView["RelationObjectNo"]);
            if (RelationObjectInfo == null)
                throw new CProjectException("Nesne bağlantısının kurulacağı nesne bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "RelationObjectType = " + RelationObjectType + Environment.NewLine + "RelationObjectNo = " + RowView["RelationObjectNo"]);

            RelationFilter = (string)RowView["RelationFilter"];
            RelationType = (CRelationType)(byte)RowView["RelationType"];

            // Condition, selection, process part and popup settings are only read for table
            // owners; other owners keep the field defaults.
            if (Owner is CTableInfo)
            {
                // Relies on No being read above, since ConditionMethodName includes it.
                Condition = CExpressionInfo.GetExpressionInfo(Owner as CTableInfo, (string)RowView[ConditionName], ConditionMethodName);
                RelationControlType = (CRelationControlType)(byte)RowView["RelationControlType"];
                SelectionObjectType = (CSelectionObjectType)(byte)RowView["SelectionObjectType"];
                SelectionObjectInfo = RelationProjectInfo.GetObjectInfo(SelectionObjectType, (int)RowView["SelectionObjectNo"]);
                if (SelectionObjectInfo == null)
                    throw new CProjectException("Nesne bağlantısının seçimde kullanacağı nesne bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "SelectionObjectType = " + SelectionObjectType + Environment.NewLine + "SelectionObjectNo = " + RowView["SelectionObjectNo"]);
                // When both the relation and selection objects are tables, the selection must be
                // either the relation table itself or a part table wrapping it; a part table over
                // another table, or a different table, is rejected.
                if ((RelationObjectInfo is CTableInfo) && (SelectionObjectInfo is CTableInfo) && (((SelectionObjectInfo is CPartTableInfo) && ((SelectionObjectInfo as CPartTableInfo).TableInfo != RelationObjectInfo)) || (!(SelectionObjectInfo is CPartTableInfo) && (SelectionObjectInfo != RelationObjectInfo))))
                    throw new CProjectException("Nesne bağlantısının kurulacağı nesne ve seçim nesnesi tablo ise, ikisin de aynı tablo olması gerekiyor !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "RelationObjectType = " + RelationObjectType + Environment.NewLine + "RelationObjectName = " + RelationObjectInfo.Name + Environment.NewLine + "SelectionObjectType = " + SelectionObjectType + Environment.NewLine + "SelectionObjectNo = " + SelectionObjectInfo.Name);
                SelectionFilter = (string)RowView["SelectionFilter"];
                SelectionMethod = (CRelationSelectionMethod)(byte)RowView["SelectionMethod"];
                SelectOnlyRequiredFields = (bool)RowView["SelectOnlyRequiredFields"];
                UniqueSelection = (bool)RowView["UniqueSelection"];
                SkipFilterPart = (bool)RowView["SkipFilterPart"];
                FirstValueSelectionType = (CFirstValueSelectionType)(byte)RowView["FirstValueSelectionType"];
                DeleteRowIfRelationedRowDeleted = (bool)RowView["DeleteRowIfRelationedRowDeleted"];
                SetDefaultValueIfSourceObjectRelationFieldChanged = (bool)RowView["SetDefaultValueIfSourceObjectRelationFieldChanged"];
                CachingDuration = (int)RowView["CachingDuration"];

                // A ProcessPartNo of zero means no process part, leaving both process part fields
                // unchanged.
                if ((int)RowView["ProcessPartNo"] != 0)
                {
                    ProcessPartInfo = RelationProjectInfo.Parts.GetByNo((int)RowView["ProcessPartNo"]);
                    if (ProcessPartInfo == null)
                        throw new CProjectException("Nesne bağlantısının kullanacağı işlem bölümü bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "ProcessPartNo = " + RowView["ProcessPartNo"]);
                    // A part that is found but not ready is rejected before its table is looked
                    // up.
                    if (!ProcessPartInfo.IsReady)
                        throw new CProjectException("Nesne bağlantısının kullanacağı işlem bölümü hazır değil !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "ProcessPartNo = " + RowView["ProcessPartNo"]);
                    // The part table number is resolved within the chosen part's Tables, not the
                    // project.
                    ProcessPartTableInfo = ProcessPartInfo.Tables.GetByNo((int)RowView["ProcessPartTableNo"]);
                    if (ProcessPartTableInfo == null)
                        throw new CProjectException("Nesne bağlantısının kullanacağı işlem bölüm tablosu hazır değil !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + this + Environment.NewLine + "ProcessPartName = " + ProcessPartInfo.Name + Environment.NewLine + "ProcessPartTableNo = " + RowView["ProcessPartTableNo"]);
                }

                // Each size is built from its width and height column pair.
                PopupSize = new Size((int)RowView["PopupWidth"], (int)RowView["PopupHeight"]);
                PopupMaximumSize = new Size((int)RowView["PopupMaximumWidth"], (int)RowView["PopupMaximumHeight"]);
                PopupMinimumSize = new Size((int)RowView["PopupMinimumWidth"], (int)RowView["PopupMinimumHeight"]);
                PopupSaveSize = (CDefaultYesNo)(byte)RowView["PopupSaveSize"];
            }

        }

        #endregion
    }
}
