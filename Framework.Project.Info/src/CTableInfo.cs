/*
 * Holds the metadata of one database table in a project: its fields, indexes, foreign keys,
 * triggers, record updates, parent-table links, expressions, and the names of dropped or renamed
 * objects. Most collections are created on first access and given a loader method. Each loader
 * reads rows through Loader for this project and table number, checks them with a Control method,
 * and on any failure clears the list again before rethrowing. When one query returns rows for many
 * child objects, only the first child gets the loader and the others share its load call. Load
 * forces every list at once, and the Clear methods empty dependent lists before the lists they
 * rely on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Diagnostics;
using Framework.Utils;

namespace Framework.Project.Info
{
	/// <summary>
	/// Table-level metadata object. The base class supplies Fields, ObjectRelations, Loader and the
	/// key-field logic. This class adds the table-only collections and the checks that tie them to
	/// indexes and to the parent table.
	/// </summary>
	public class CTableInfo : CCompileableDataObjectInfo, IDatabaseObject, IParentObjectOwner<CTableInfo, CParentTableFieldRelationInfo>
	{
		// Private
		protected CDatabaseInfo FDatabaseInfo = null;
		protected string FDefaultRecords = "";
		/// <summary>
		/// Plain numbers stored next to ParentTableInfo. No code in this class turns them into
		/// ParentTableInfo, so whoever builds the object must set both.
		/// </summary>
		protected int FParentProjectNo = 0;
		protected int FParentTableNo = 0;
		/// <summary>
		/// Declared as object and read back through ChildTables with an as-cast. The property
		/// therefore returns null if anything other than a CNamedObjectList&lt;CTableInfo&gt; is
		/// ever stored here.
		/// </summary>
		protected object FChildTables = null;
		protected CTableInfo FParentTableInfo = null;
		protected int FCompanyFieldNo = 0;
		protected CFieldInfo FCompanyField = null;
		protected int FPeriodFieldNo = 0;
		protected CFieldInfo FPeriodField = null;
		/// <summary>
		/// Zero means the table has no choose relation, and the ChooseObjectRelationInfo getter
		/// then skips the lookup and returns null.
		/// </summary>
		protected int FChooseObjectRelationNo = 0; // Framework.Project.Info.CObjectRelationInfo.No
		protected CObjectRelationInfo FChooseObjectRelationInfo = null;
		protected int FChooseConstantFieldNo = 0;
		protected CFieldInfo FChooseConstantField = null;
		protected bool FVisual = false;
		/// <summary>
		/// The first field, index, foreign key or trigger of the table. Its PreviousNames list owns
		/// the LoadPreviousTableObjectNames loader, and every other table object borrows that
		/// loader.
		/// </summary>
		protected CReNameableObject FFirstTableObject = null;
		protected CIndexInfoList FIndexes = null;
		protected CDefaultValueInfoList FDefaultValues = null;
		protected CForeignKeyInfoList FForeignKeys = null;
		/// <summary>
		/// Foreign keys of other tables in the project that point at this table. They are collected
		/// by scanning each of those tables' own ForeignKeys.
		/// </summary>
		protected CForeignKeyInfoList FDependentForeignKeys = null;
		protected CTriggerInfoList FTriggers = null;
		protected CRecordUpdateInfoList FRecordUpdates = null;
		protected CParentTableFieldRelationInfoList FParentTableFieldRelations = null;
		/// <summary>
		/// Top and bottom lists are filled together by a single
		/// LoadTopAndBottomLevelParentTableFieldRelations pass. They stay index-aligned: entry i of
		/// the top list is the far end of the chain that starts at entry i of the bottom list.
		/// </summary>
		protected CParentTableFieldRelationInfoList FTopLevelParentTableFieldRelations = null;
		protected CParentTableFieldRelationInfoList FBottomLevelParentTableFieldRelations = null;
		protected CAutoLoadList<CTableExpressionInfo> FExpressions = null;
		/// <summary>
		/// The four dropped-name lists come from one query. DroppedFields owns the loader, and the
		/// other three are built with DroppedFields.CallOnLoadItems.
		/// </summary>
		protected CAutoLoadList<string> FDroppedFields = null;
		protected CAutoLoadList<string> FDroppedIndexes = null;
		protected CAutoLoadList<string> FDroppedForeignKeys = null;
		protected CAutoLoadList<string> FDroppedTriggers = null;
		protected CAutoLoadList<object> FDependencies = null;
		protected CFieldInfoList FDependentFields = null;
		protected CAutoLoadList<CPartInfo> FUsedParts = null;
		protected COrderedFieldInfoList FNavigationOrderedFields = null;

		/// <summary>
		/// The child-table list is created here and not lazily, so ChildTables can be used on any
		/// instance without a loader.
		/// </summary>
		public CTableInfo() : base()
		{
			FChildTables = new CNamedObjectList<CTableInfo>();
		}

		/// <summary>
		/// Gives each passed field this table as Owner before AddField, so the field already
		/// belongs to the table when it is added. Passing a null array is allowed and leaves the
		/// table with no fields.
		/// </summary>
		public CTableInfo(CProjectInfo ProjectInfo, CDatabaseInfo DatabaseInfo, string Name, string Caption, params CFieldInfo[] Fields)
			: this()
		{
			this.ProjectInfo = ProjectInfo;
			this.DatabaseInfo = DatabaseInfo;
			this.Name = Name;
			CulturalCaptions.Value = Caption;
			
			if (Fields != null)
			{
				foreach (CFieldInfo Field in Fields)
				{
					Field.Owner = this;
					AddField(Field);
				}
			}
		}

		/// <summary>
		/// Chains to the main constructor with an empty name, an empty caption and an empty field
		/// array. The caller fills these in later, or a loader does.
		/// </summary>
		public CTableInfo(CProjectInfo ProjectInfo, CDatabaseInfo DatabaseInfo) 
			: this(ProjectInfo, DatabaseInfo, "", "", new CFieldInfo[0])  { }

		public CTableInfo(CProjectInfo ProjectInfo) 
			: this(ProjectInfo, null) { }

		// Public

		// Props
		public CDatabaseInfo DatabaseInfo
		{
			get { return FDatabaseInfo; }
			set { FDatabaseInfo = value; }
		}

		public string DefaultRecords
		{
			get { return FDefaultRecords; }
			set { FDefaultRecords = value; }
		}

		public int ParentProjectNo
		{
			get { return FParentProjectNo; }
			set { FParentProjectNo = value; }
		}

		public int ParentTableNo
		{
			get { return FParentTableNo; }
			set { FParentTableNo = value; }
		}
		
		public CTableInfo ParentTableInfo
		{ 
			get { return FParentTableInfo; }
			set { FParentTableInfo = value; }
		}

		/// <summary>
		/// Exposes the parent through the generic parent-owner interface, so shared code can walk
		/// parent chains without knowing it deals with tables.
		/// </summary>
		public IParentObjectOwner<CTableInfo, CParentTableFieldRelationInfo> ParentObject { get { return ParentTableInfo; } }

		public CNamedObjectList<CTableInfo> ChildTables
		{
			// Returns null if FChildTables holds any type other than the list made in the default
			// constructor.
			get { return FChildTables as CNamedObjectList<CTableInfo>; }
		}

		public int CompanyFieldNo
		{
			get { return FCompanyFieldNo; }
			set { FCompanyFieldNo = value; }
		}

		public CFieldInfo CompanyField
		{
			get { return FCompanyField; }
			set { FCompanyField = value; }
		}

		public int PeriodFieldNo
		{
			get { return FPeriodFieldNo; }
			set { FPeriodFieldNo = value; }
		}

		public CFieldInfo PeriodField
		{
			get { return FPeriodField; }
			set { FPeriodField = value; }
		}

		public int ChooseObjectRelationNo
		{
			get { return FChooseObjectRelationNo; }
			set 
			{
				FChooseObjectRelationNo = value;
			}
		}

		/// <summary>
		/// Resolved on first read and cached. Clear resets both the number and the cache so the
		/// lookup runs again. The check below demands that the first relation item shows at least
		/// one relationed field or target field in the record list editor. Example: if both
		/// VisibleRecordListEditorFields counts are 0, the getter throws and leaves
		/// FChooseObjectRelationInfo set. The message reads ChooseObjectRelationInfo again, and
		/// that second read returns the cached object because the field is no longer null.
		/// </summary>
		public CObjectRelationInfo ChooseObjectRelationInfo
		{
			get 
			{
				if (ChooseObjectRelationNo != 0 && FChooseObjectRelationInfo == null)
				{
					FChooseObjectRelationInfo = ObjectRelations.GetByNo(ChooseObjectRelationNo);
					// Debug.Assert only runs in debug builds. In a release build an unknown number
					// reaches the Items access as a null reference.
					Debug.Assert(FChooseObjectRelationInfo != null);
					Debug.Assert(FChooseObjectRelationInfo.Items.Count != 0);
					if (FChooseObjectRelationInfo.Items[0].FieldRelations.RelationedFields.VisibleRecordListEditorFields.Count == 0 && 
						FChooseObjectRelationInfo.Items[0].FieldSelections.TargetFields.VisibleRecordListEditorFields.Count == 0)
					{
						throw new CProjectException("Tablo seçim nesne bağlantısı bağlantılı alanlarından yada hedef alanlarından en az biri kayıt listesinde görüntülenebilir olmalıdır !"
							+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ChooseObjectRelation = " + ChooseObjectRelationInfo);
					}
				}
				return FChooseObjectRelationInfo; 
			}
		}

		public int ChooseConstantFieldNo
		{
			get { return FChooseConstantFieldNo; }
			set { FChooseConstantFieldNo = value; }
		}

		public CFieldInfo ChooseConstantField
		{
			get 
			{
				// Same lazy pattern as the choose relation. The number is looked up in Fields
				// once, and the asserts expect a field that carries ConstantInfo.
				if (ChooseConstantFieldNo != 0 && FChooseConstantField == null)
				{
					FChooseConstantField = Fields.GetByNo(ChooseConstantFieldNo);
					Debug.Assert(FChooseConstantField != null);
					Debug.Assert(FChooseConstantField.ConstantInfo != null);
				}
				return FChooseConstantField;
			}
		}

		public bool Visual
		{
			get { return FVisual; }
			set { FVisual = value; }
		}

		public CIndexInfoList Indexes
		{
			get 
			{ 
				if (FIndexes == null)
				{
					// The list gets this table and LoadIndexes, so the first access to its
					// contents runs one query for every index of the table.
					FIndexes = new CIndexInfoList(this, LoadIndexes); 
				}
				return FIndexes; 
			}
		}

		public CDefaultValueInfoList DefaultValues
		{
			get 
			{ 
				// Default values are filled inside LoadFields from the DatabaseDefaultValue
				// column. That is why this list borrows Fields.CallOnLoadItems as its loader and
				// has no query of its own.
				if (FDefaultValues == null)
				{
					FDefaultValues = new CDefaultValueInfoList();
					FDefaultValues.OwnerCallOnLoadItems = Fields.CallOnLoadItems;
				}
				return FDefaultValues; 
			}
		}

		public CForeignKeyInfoList ForeignKeys
		{
			get 
			{ 
				// Foreign keys are not read from the loader. LoadForeignKeys derives them from
				// parent-table relations and object relations.
				if (FForeignKeys == null)
				{
					FForeignKeys = new CForeignKeyInfoList(LoadForeignKeys); 
				}
				return FForeignKeys; 
			}
		}

		public CForeignKeyInfoList DependentForeignKeys
		{
			get 
			{ 
				if (FDependentForeignKeys == null)
				{
					// Filled by scanning the project's other tables. Reading it forces every
					// project table's ForeignKeys to load.
					FDependentForeignKeys = new CForeignKeyInfoList(LoadDependentForeignKeys); 
				}
				return FDependentForeignKeys; 
			}
		}

		public CTriggerInfoList Triggers
		{
			get 
			{ 
				if (FTriggers == null)
				{
					FTriggers = new CTriggerInfoList(this, LoadTriggers); 
				}
				return FTriggers; 
			}
		}

		public CRecordUpdateInfoList RecordUpdates
		{
			get 
			{ 
				if (FRecordUpdates == null)
				{
					FRecordUpdates = new CRecordUpdateInfoList(this, LoadRecordUpdates); 
				}
				return FRecordUpdates; 
			}
		}

		public CParentTableFieldRelationInfoList ParentTableFieldRelations
		{
			get 
			{ 
				if (FParentTableFieldRelations == null)
				{
					FParentTableFieldRelations = new CParentTableFieldRelationInfoList(this, LoadParentTableFieldRelations); 
				}
				return FParentTableFieldRelations; 
			}
		}

		public CParentObjectFieldRelationInfoList<CTableInfo, CParentTableFieldRelationInfo> ParentObjectFieldRelations { get { return ParentTableFieldRelations; } }

		public CParentTableFieldRelationInfoList TopLevelParentTableFieldRelations
		{
			get 
			{ 
				if (FTopLevelParentTableFieldRelations == null)
				{
					// Only the top list owns the loader. The bottom list borrows it below, so
					// reading either one fills both.
					FTopLevelParentTableFieldRelations = new CParentTableFieldRelationInfoList(this, LoadTopAndBottomLevelParentTableFieldRelations); 
				}
				return FTopLevelParentTableFieldRelations; 
			}
		}

		public CParentObjectFieldRelationInfoList<CTableInfo, CParentTableFieldRelationInfo> TopLevelParentObjectFieldRelations { get { return TopLevelParentTableFieldRelations; } }

		public CParentTableFieldRelationInfoList BottomLevelParentTableFieldRelations
		{
			get 
			{ 
				if (FBottomLevelParentTableFieldRelations == null)
				{
					FBottomLevelParentTableFieldRelations = new CParentTableFieldRelationInfoList(this, TopLevelParentTableFieldRelations.CallOnLoadItems); 
				}
				return FBottomLevelParentTableFieldRelations; 
			}
		}

		public CParentObjectFieldRelationInfoList<CTableInfo, CParentTableFieldRelationInfo> BottomLevelParentObjectFieldRelations { get { return BottomLevelParentTableFieldRelations; } }

		public CAutoLoadList<CTableExpressionInfo> Expressions
		{
			get 
			{ 
				if (FExpressions == null)
				{
					// Expressions come from their own table-expression query and are later part of
					// GetScript.
					FExpressions = new CAutoLoadList<CTableExpressionInfo>(LoadExpressions); 
				}
				return FExpressions; 
			}
		}

		public CAutoLoadList<string> DroppedFields
		{
			get
			{
				if (FDroppedFields == null)
				{
					FDroppedFields = new CAutoLoadList<string>(LoadDroppedObjects);
				}
				return FDroppedFields;
			}
		}

		public CAutoLoadList<string> DroppedIndexes
		{
			get
			{
				if (FDroppedIndexes == null)
				{
					// DroppedIndexes, DroppedForeignKeys and DroppedTriggers all borrow
					// DroppedFields' loader, because LoadDroppedObjects sorts one result set into
					// all four lists by object type.
					FDroppedIndexes = new CAutoLoadList<string>(DroppedFields.CallOnLoadItems);
				}
				return FDroppedIndexes;
			}
		}

		public CAutoLoadList<string> DroppedForeignKeys
		{
			get
			{
				if (FDroppedForeignKeys == null)
				{
					FDroppedForeignKeys = new CAutoLoadList<string>(DroppedFields.CallOnLoadItems);
				}
				return FDroppedForeignKeys;
			}
		}

		public CAutoLoadList<string> DroppedTriggers
		{
			get
			{
				if (FDroppedTriggers == null)
				{
					FDroppedTriggers = new CAutoLoadList<string>(DroppedFields.CallOnLoadItems);
				}
				return FDroppedTriggers;
			}
		}

		public CAutoLoadList<object> Dependencies
		{
			get 
			{ 
				if (FDependencies == null)
				{
					// Dependencies is a heterogeneous list. It holds CObjectRelationItemInfo
					// entries and whole CParentTableFieldRelationInfoList objects, as added by the
					// two Load…Dependencies helpers.
					FDependencies = new CAutoLoadList<object>(LoadDependencies); 
				}
				return FDependencies; 
			}
		}

		public CFieldInfoList DependentFields
		{
			get 
			{ 
				if (FDependentFields == null)
				{
					FDependentFields = new CFieldInfoList(LoadDependentFields); 
				}
				return FDependentFields; 
			}
		}

		public CAutoLoadList<CPartInfo> UsedParts
		{
			get 
			{ 
				if (FUsedParts == null)
				{
					FUsedParts = new CAutoLoadList<CPartInfo>(LoadUsedParts);
				}
				return FUsedParts; 
			}
		}

		public COrderedFieldInfoList NavigationOrderedFields
		{
			get
			{
				if (FNavigationOrderedFields == null)
				{
					FNavigationOrderedFields = new COrderedFieldInfoList(LoadNavigationOrderedFields);
				}
				return FNavigationOrderedFields;
			}
		}

		public override CFieldInfoList UniqueIndexFields 
		{
			get
			{
				// Prefers the fields of the identity unique index when the table has one.
				// Otherwise it falls back to the base class rule.
				if (Indexes.IdentityUniqueIndex != null) return Indexes.IdentityUniqueIndex.Fields.Fields;
				else return base.UniqueIndexFields;
			}
		}
		
		/// <summary>
		/// Visual tables do not need a key field, and the KeyFieldInfo getter also skips its index
		/// check for them.
		/// </summary>
		public override bool KeyFieldRequired { get { return !Visual; } }
		public override CFieldInfo KeyFieldInfo 
		{
			get 
			{ 
				// True when no key field was cached before the base getter ran. The unique-index
				// check below therefore runs only on that first resolution, and later reads return
				// the cached field unchecked.
				bool KeyFieldLoaded = FKeyFieldInfo == null;
				CFieldInfo Result = base.KeyFieldInfo;
				if (Result != null && KeyFieldLoaded != false && !Visual)
				{
					bool KeyFieldIndexFound = false;
					// The key must be the only field of some physical unique index. Example: a key
					// Id inside a unique index on (Id, Code) does not match, because the index has
					// two fields, and the getter throws unless another single-field unique index
					// on Id exists.
					foreach (CIndexInfo IndexInfo in Indexes)
					{
						if (IndexInfo.IsPhysicalUnique() && IndexInfo.Fields.Count == 1 && IndexInfo.Fields[0].FieldInfo == Result)
						{
							KeyFieldIndexFound = true;
							break;
						}
					}
					if (!KeyFieldIndexFound)
					{
						throw new CProjectException("Anahtar alan, benzersiz indeks alanı olmalı !"
							+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "KeyFieldName = " + Result.Name);
					}
				}
				return Result;
			}
			set { base.KeyFieldInfo = value; }
		}

		public CReNameableObject FirstTableObject
		{
			get
			{
				// Picks the first existing object in the order fields, indexes, foreign keys,
				// triggers. Touching each list may trigger its loader. The chosen object then
				// receives the previous-names loader.
				if (FFirstTableObject == null)
				{
					if (Fields.Count > 0) FFirstTableObject = Fields[0];
					else if (Indexes.Count > 0) FFirstTableObject = Indexes[0];
					else if (ForeignKeys.Count > 0) FFirstTableObject = ForeignKeys[0];
					else if (Triggers.Count > 0) FFirstTableObject = Triggers[0];
					if (FFirstTableObject != null) FFirstTableObject.PreviousNames.OnLoadItems = LoadPreviousTableObjectNames;
				}
				return FFirstTableObject;
			}
		}

		public bool IsActiveUsersOrActiveRecordsOrAuditDatas 
		{
			get
			{
				// True when this exact instance is one of the three tables the project set names
				// as the active users, active records or audit data table. Reference equality is
				// used, so a second instance describing the same table does not count.
				return ProjectInfo != null && ProjectInfo.Projects != null && 
					(ProjectInfo.Projects.ActiveUsersTable == this || ProjectInfo.Projects.ActiveRecordsTable == this || ProjectInfo.Projects.AuditDatasTable == this);
			}
		}
		
		// Methods
		
		// Metadata
		public override string GetScript()
		{
			// Builds the table's script by plain concatenation, in this order: field scripts,
			// object relation scripts, record update scripts, expression scripts. Reading these
			// lists loads them if they are not loaded yet.
			string Result = "";

			foreach (CFieldInfo FieldInfo in Fields) Result += FieldInfo.GetScript();
			foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations) Result += ObjectRelationInfo.GetScript();
			foreach (CRecordUpdateInfo RecordUpdateInfo in RecordUpdates) Result += RecordUpdateInfo.GetScript();
			foreach (CTableExpressionInfo TableExpressionInfo in Expressions) Result += TableExpressionInfo.GetScript();

			return Result;
		}

		public override void Compile()
		{
			// The _Version_ table is never handed to the project compiler.
			if (!IsVersionTable()) ProjectInfo.Compile(this, GetScript());
		}

		public bool IsVersionTable()
		{
			return CUtils.InvariantCompare(Name, "_Version_");
		}

		public bool IsAddInfoFieldsExists()
		{
			return Fields[CProjectInfoHelper.RowAddDateTimeField.Name] != null && 
				Fields[CProjectInfoHelper.RowAddUserNoField.Name] != null;
		}

		public bool IsEditInfoFieldsExists()
		{
			return Fields[CProjectInfoHelper.RowEditDateTimeField.Name] != null && 
				Fields[CProjectInfoHelper.RowEditUserNoField.Name] != null;
		}

		public bool IsInfoFieldsExists()
		{
			return IsAddInfoFieldsExists() && IsEditInfoFieldsExists();
		}

		/// <summary>
		/// Walks up the parent chain recursively. When it finds Parent, FirstChild receives the
		/// table just below Parent on that chain. Example: C→B→A and C.IsChildOf(A): C's parent B
		/// is not A, so B.IsChildOf(A) runs, B's parent is A, FirstChild becomes B and the result
		/// is true. With Parent null, a table that has no parent matches at once and sets
		/// FirstChild to itself.
		/// </summary>
		public bool IsChildOf(CTableInfo Parent, ref CTableInfo FirstChild)
		{
			if (ParentTableInfo == Parent)
			{
				FirstChild = this;
				return true;
			}
			else if (ParentTableInfo != null) return ParentTableInfo.IsChildOf(Parent, ref FirstChild);
			else return false;
		}

		public bool IsChildOf(CTableInfo Parent)
		{
			CTableInfo FirstChild = null;
			return IsChildOf(Parent, ref FirstChild);
		}
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so ActiveUsers and ActiveRecords are excluded only
		/// inside the ChangeableDatas database. Example: ActiveUsers in ChangeableDatas gives
		/// false. ActiveUsers in any other database gives true, unless it is the version table or
		/// it is CurrencyPrices with TransferCurrencyPrices false.
		/// </summary>
		public bool CanTransferData(bool TransferCurrencyPrices)
		{
			return 
				(!CUtils.InvariantCompare(DatabaseInfo.Name, "ChangeableDatas") 
				|| !CUtils.InvariantCompare(Name, "ActiveUsers") 
				&& !CUtils.InvariantCompare(Name, "ActiveRecords"))
				&& !IsVersionTable()
				&& (TransferCurrencyPrices || !CUtils.InvariantCompare(Name, "CurrencyPrices"));
		}

		/// <summary>
		/// Same rule with currency prices included.
		/// </summary>
		public bool CanTransferData()
		{
			return CanTransferData(true);
		}

		/// <summary>
		/// Makes a non-first table object load its previous names through the first object's
		/// loader. One LoadPreviousTableObjectNames query then fills the previous names of all
		/// fields, indexes and triggers. The first object itself keeps its own OnLoadItems.
		/// </summary>
		public void SetTableObjectPreviousNamesOnloadItems(CReNameableObject Object)
		{
			if (FirstTableObject != null && FirstTableObject != Object)
				Object.PreviousNames.OwnerCallOnLoadItems = FirstTableObject.PreviousNames.CallOnLoadItems;
		}

		// Overriden Virtual Methods
		public override void Initialize()
		{
			// Sets the caption prefix and marks the object as a table for the reporting and
			// filtering object types.
			CaptionPrefix = "Tablo";
			
			FReportableObjectType = CReportableObjectType.Table;
			FFilterableObjectType = CFilterableObjectType.Table;
		}

		public override void Load()
		{
				// Fields come first, through base.Load, because indexes, relations, record updates
				// and parent links all resolve field numbers against them. The lists whose loaders
				// are shared (BottomLevel and the other dropped lists) are filled as a side effect
				// of TopLevel and DroppedFields.
				base.Load();
				Indexes.Load();
				ForeignKeys.Load();
				DependentForeignKeys.Load();
				Triggers.Load();
				RecordUpdates.Load();
				ParentTableFieldRelations.Load();
				TopLevelParentTableFieldRelations.Load();
				Expressions.Load();
				DroppedFields.Load();
				Dependencies.Load();
				DependentFields.Load();
				UsedParts.Load();
				NavigationOrderedFields.Load();
		}

		protected override void LoadFields(object Sender, EventArgs e)
		{
			// Without a Loader every loader in this class returns and leaves its list empty. Here
			// that means an empty field list and no error.
			if (Loader == null) return;
			
			try
			{
			    // ClearFields also empties everything built on fields (index fields, record update
			    // links, parent links, dependencies), so those lists are rebuilt against the new
			    // field objects.
			    ClearFields();
				using (DataTable FieldsTable = Loader.LoadFields(ProjectInfo.No, No))
				{
					// A table must have at least one field. Zero rows is an error, not an empty
					// table.
					if (FieldsTable.DefaultView.Count == 0) throw new CProjectException("Tabloya ait en az bir alan olmalı !" 
						+ Environment.NewLine + GetIdentifierMessage());
					foreach (DataRowView FieldsRow in FieldsTable.DefaultView)
					{
						CFieldInfo FieldInfo = new CFieldInfo();
						FieldInfo.Owner = this;
						FieldInfo.LoadFromRow(FieldsRow);
						// Precision and Scale are byte columns. Both must be 0 unless the data
						// type is Decimal. Example: an Int field stored with Precision 10 throws.
						FieldInfo.Precision = (byte)FieldsRow["Precision"];
						if (FieldInfo.DataType != CDataType.Decimal && FieldInfo.Precision > 0) 
						{
							throw new CProjectException("Decimal veri tipi dışındaki olmayan alanlarda kesinlik sıfırdan büyük olamaz !"
							+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldName = " + FieldInfo.Name);
						}
						FieldInfo.Scale = (byte)FieldsRow["Scale"];
						if (FieldInfo.DataType != CDataType.Decimal && FieldInfo.Scale > 0) 
						{
							throw new CProjectException("Decimal veri tipi dışındaki olmayan alanlarda derece sıfırdan büyük olamaz !"
							+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldName = " + FieldInfo.Name);
						}
						FieldInfo.Nullable = (bool)FieldsRow["Nullable"];
						FieldInfo.Updatable = (bool)FieldsRow["Updatable"];
						FieldInfo.Copyable = (bool)FieldsRow["Copyable"];
						FieldInfo.AutoIncrement = (bool)FieldsRow["AutoIncrement"];
						// AutoIncrement is allowed only on data types that
						// CProjectInfoHelper.IsIntegerDataType accepts.
						if (FieldInfo.AutoIncrement && !CProjectInfoHelper.IsIntegerDataType(FieldInfo.DataType)) 
						{
							throw new CProjectException("Integer türde olmayan veri tipi otomatik artan sayı olamaz !"
							+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldName = " + FieldInfo.Name);
						}
						FieldInfo.Unique = (bool)FieldsRow["Unique"];
						FieldInfo.Visual = (bool)FieldsRow["Visual"];
						// The field is added before its default value and previous-names setup.
						// FirstTableObject, read inside SetTableObjectPreviousNamesOnloadItems,
						// can then pick this field when it is the first one.
						Fields.Add(FieldInfo);
						if (!string.IsNullOrEmpty((string)FieldsRow["DatabaseDefaultValue"]))
						{
							// A non-empty DatabaseDefaultValue becomes a separate default-value
							// object. GetNewName turns its default name into one not yet used in
							// DefaultValues.
							CDefaultValueInfo DefaultValueInfo = new CDefaultValueInfo(FieldInfo, (string)FieldsRow["DatabaseDefaultValue"]);
							DefaultValueInfo.Name = DefaultValues.GetNewName(DefaultValueInfo.GetDefaultName());
							DefaultValues.Add(DefaultValueInfo);
						}
						SetTableObjectPreviousNamesOnloadItems(FieldInfo);
					}
				}
				PrepareFields();
			}
			catch (Exception Exception)
			{
			    // Leaves no half-built field list behind after a bad row, then passes the error
			    // on.
			    ClearFields();
			    throw Exception;
			}
		}
		
		protected virtual void LoadIndexes(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    // Clears index fields too, so no index survives holding fields from a previous
			    // load.
			    ClearIndexes();
				CIndexInfo FirstIndexInfo = null;
				using (DataTable IndexesTable = Loader.LoadIndexes(ProjectInfo.No, No))
				{
					foreach (DataRowView IndexesRow in IndexesTable.DefaultView)
					{
						CIndexInfo IndexInfo = new CIndexInfo();
						IndexInfo.TableInfo = this;
						IndexInfo.No = (int)IndexesRow["IndexNo"];
						IndexInfo.Name = (string)IndexesRow["IndexName"];
						IndexInfo.CulturalCaptions.Value = (string)IndexesRow["Caption"];
						IndexInfo.CulturalExplanations.Value = (string)IndexesRow["Explanation"];
						IndexInfo.IndexType = (CIndexType)(byte)IndexesRow["IndexType"];
						IndexInfo.Clustered = (bool)IndexesRow["Clustered"];
						IndexInfo.IgnoreEmptyValues = (bool)IndexesRow["IgnoreEmptyValues"];
						Indexes.Add(IndexInfo);

						// Only the first index owns LoadIndexFields. The others borrow its
						// CallOnLoadItems, because LoadIndexFields reads the fields of every index
						// of the table in one query and sorts them by IndexNo.
						if (FirstIndexInfo == null) 
						{
							FirstIndexInfo = IndexInfo;
							IndexInfo.Fields.OnLoadItems = LoadIndexFields;
						}
						else IndexInfo.Fields.OwnerCallOnLoadItems = FirstIndexInfo.Fields.CallOnLoadItems;
						SetTableObjectPreviousNamesOnloadItems(IndexInfo);
					}
				}
				// Reading IndexInfo.Fields.Count inside ControlIndexes loads the index fields, so
				// the checks run on complete indexes.
				ControlIndexes();
			}
			catch (Exception Exception)
			{
			    ClearIndexes();
			    throw Exception;
			}
		}

		/// <summary>
		/// Enforces these rules: at most one primary key, at most one clustered index, every index
		/// has at least one field, and no nullable field in the primary key. Each counter throws as
		/// soon as it reaches 2, so the message comes at the second offending index.
		/// </summary>
		internal void ControlIndexes()
		{
			int PrimaryKeyCount = 0;
			foreach (CIndexInfo IndexInfo in Indexes)
			{
				if (IndexInfo.IndexType == CIndexType.PrimaryKey)
				{
					PrimaryKeyCount++;
					if (PrimaryKeyCount > 1) throw new CProjectException("Tablo içerisinde birden fazla birincil anahtar olamaz !"
						+ Environment.NewLine + GetIdentifierMessage());
				}
			}

			int ClusteredIndexCount = 0;
			foreach (CIndexInfo IndexInfo in Indexes)
			{
				if (IndexInfo.Fields.Count == 0) throw new CProjectException("İndekse ait en az bir alan olmalı !" 
					+ Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "IndexName = " + IndexInfo.Name);
				
				if (IndexInfo.Clustered)
				{
					ClusteredIndexCount++;
					if (ClusteredIndexCount > 1) throw new CProjectException("Tablo içerisinde birden fazla gruplanmış indeks olamaz !"
						+ Environment.NewLine + GetIdentifierMessage());
				}
			}

			if (Indexes.PrimaryKey != null)
			{
				foreach (CFieldInfo FieldInfo in Indexes.PrimaryKey.Fields.Fields)
				{
					if (FieldInfo.Nullable) throw new CProjectException("PrimaryKey' de kullanılan alan boş değer alamaz !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "IndexName = " + Indexes.PrimaryKey.Name 
							+ Environment.NewLine + "FieldName = " + FieldInfo.Name
							);
				}
			}
		}

		protected virtual void LoadIndexFields(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearIndexFields();
				using (DataTable IndexFieldsTable = Loader.LoadIndexFields(ProjectInfo.No, No))
				{
					foreach (DataRowView IndexFieldsRow in IndexFieldsTable.DefaultView)
					{
						// Each row names an index by IndexNo and a field by FieldNo. Both must
						// resolve, and the field may not be visual. Rows are added to the matching
						// index's Fields in the order the view returns them, and that order
						// becomes the column order of the index.
						CIndexInfo IndexInfo = Indexes.GetByNo((int)IndexFieldsRow["IndexNo"]);
						if (IndexInfo == null) throw new CProjectException("Index alanına ait index bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "IndexNo = " + IndexFieldsRow["IndexNo"]
							+ Environment.NewLine + "FieldNo = " + IndexFieldsRow["FieldNo"]
							);
						CIndexFieldInfo IndexFieldInfo = new CIndexFieldInfo();
						IndexFieldInfo.IndexInfo = IndexInfo;
						IndexFieldInfo.FieldInfo = GetByNo((int)IndexFieldsRow["FieldNo"]);
						if (IndexFieldInfo.FieldInfo == null) throw new CProjectException("Index alanı tablo alanları içerisinde bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "IndexName = " + IndexInfo.Name
							+ Environment.NewLine + "FieldNo = " + IndexFieldsRow["FieldNo"]
							);
						if (IndexFieldInfo.FieldInfo.Visual) throw new CProjectException("Görsel alan index alanı olamaz !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "IndexName = " + IndexInfo.Name
							+ Environment.NewLine + "FieldName = " + IndexFieldInfo.FieldInfo.Name
							);
						IndexFieldInfo.OrderType = (COrderType)(byte)IndexFieldsRow["OrderType"];
						IndexInfo.Fields.Add(IndexFieldInfo);
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearIndexFields();
			    throw Exception;
			}
		}

		protected override void LoadObjectRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    // Same first-owner scheme as indexes. The first relation owns
			    // LoadObjectRelationItems, which reads the items of all relations in this table at
			    // once.
			    ClearObjectRelations();
				CObjectRelationInfo FirstObjectRelationInfo = null;
				using (DataTable ObjectRelationsTable = Loader.LoadObjectRelations(ProjectInfo.No, No))
				{
					foreach (DataRowView ObjectRelationsRow in ObjectRelationsTable.DefaultView)
					{
						CObjectRelationInfo ObjectRelationInfo = new CObjectRelationInfo(ObjectRelations);
						ObjectRelationInfo.LoadFromRow(ObjectRelationsRow);
						ObjectRelations.Add(ObjectRelationInfo);

						if (FirstObjectRelationInfo == null) 
						{
							FirstObjectRelationInfo = ObjectRelationInfo;
							ObjectRelationInfo.Items.OnLoadItems = LoadObjectRelationItems;
						}
						else ObjectRelationInfo.Items.OwnerCallOnLoadItems = FirstObjectRelationInfo.Items.CallOnLoadItems;
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearObjectRelations();
			    throw Exception;
			}
		}

		protected override void LoadObjectRelationItems(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
			    ClearObjectRelationItems();
				CObjectRelationItemInfo FirstObjectRelationItemInfo = null;
				using (DataTable ObjectRelationItemsTable = Loader.LoadObjectRelationItems(ProjectInfo.No, No))
				{
					foreach (DataRowView ObjectRelationItemsRow in ObjectRelationItemsTable.DefaultView)
					{
						// Items are matched to their relation by ObjectRelationNo. An item whose
						// relation is missing aborts the whole load.
						CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemsRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Nesne bağlantısı parçasına ait nesne bağlantısı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemsRow["ObjectRelationNo"]);
						
						CObjectRelationItemInfo ObjectRelationItemInfo = new CObjectRelationItemInfo(ObjectRelationInfo);
						ObjectRelationItemInfo.LoadFromRow(ObjectRelationItemsRow);
						ObjectRelationInfo.Items.Add(ObjectRelationItemInfo);

						// The first item owns both the field-relation and the field-selection
						// loaders. Every later item, in any relation, borrows them, since each of
						// those queries covers the whole table.
						if (FirstObjectRelationItemInfo == null) 
						{
							FirstObjectRelationItemInfo = ObjectRelationItemInfo;
							ObjectRelationItemInfo.FieldRelations.OnLoadItems = LoadObjectRelationItemFieldRelations;
							ObjectRelationItemInfo.FieldSelections.OnLoadItems = LoadObjectRelationItemFieldSelections;
						}
						else
						{
							ObjectRelationItemInfo.FieldRelations.OwnerCallOnLoadItems = FirstObjectRelationItemInfo.FieldRelations.CallOnLoadItems;
							ObjectRelationItemInfo.FieldSelections.OwnerCallOnLoadItems = FirstObjectRelationItemInfo.FieldSelections.CallOnLoadItems;
						}
					}
				}
				ControlObjectRelations();
			}
			catch (Exception Exception)
			{
			    ClearObjectRelationItems();
			    throw Exception;
			}
		}
		
		/// <summary>
		/// After the base checks, every item of a relation must use the same SelectionMethod as
		/// Items[0]. Items whose relationed fields fully cover a physical unique index are switched
		/// to UniqueSelection. The flag is only ever turned on here, never off.
		/// </summary>
		internal override void ControlObjectRelations()
		{
			base.ControlObjectRelations();
			foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
			{
				foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
				{
					// ReferenceEquals skips comparing the first item with itself.
					if (!ReferenceEquals(ObjectRelationItemInfo, ObjectRelationInfo.Items[0]) && ObjectRelationItemInfo.SelectionMethod != ObjectRelationInfo.Items[0].SelectionMethod)
					{
						throw new CProjectException("Nesne bağlantı parçası seçim metodları nesne bağlantısına ait tüm nesne bağlantısı seçim parçalarında aynı olmalı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelation = " + ObjectRelationItemInfo.ObjectRelationInfo
							+ Environment.NewLine + "ObjectRelationItem = " + ObjectRelationItemInfo);
					}
					if (!ObjectRelationItemInfo.UniqueSelection && Indexes.AreFieldsPhysicalUniqueIndexFields(ObjectRelationItemInfo.FieldRelations.RelationedFields, true)) 
					{
						ObjectRelationItemInfo.UniqueSelection = true;
					}
				}
			}
		}

		protected override void LoadObjectRelationItemFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearObjectRelationItemFieldRelations();
				using (DataTable ObjectRelationItemFieldRelationsTable = Loader.LoadObjectRelationItemFieldRelations(ProjectInfo.No, No))
				{
					foreach (DataRowView ObjectRelationItemFieldRelationsRow in ObjectRelationItemFieldRelationsTable.DefaultView)
					{
						// Field relations are placed by two keys: ObjectRelationNo finds the
						// relation, and ObjectRelationItemNo finds the item inside it. Either key
						// missing throws.
						CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemFieldRelationsRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Nesne bağlantı parçası alan bağlantısına ait nesne bağlantısı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemFieldRelationsRow["ObjectRelationNo"]);
						
						CObjectRelationItemInfo ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)ObjectRelationItemFieldRelationsRow["ObjectRelationItemNo"]);
						if (ObjectRelationItemInfo == null) throw new CProjectException("Nesne bağlantı parçası alan bağlantısına ait nesne bağlantı parçası bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo
							+ Environment.NewLine + "ObjectRelationItemNo = " + ObjectRelationItemFieldRelationsRow["ObjectRelationItemNo"]);
						
						CObjectRelationItemFieldRelationInfo ObjectRelationItemFieldRelationInfo = new CObjectRelationItemFieldRelationInfo(ObjectRelationItemInfo);
						ObjectRelationItemFieldRelationInfo.LoadFromRow(ObjectRelationItemFieldRelationsRow);
						ObjectRelationItemInfo.FieldRelations.Add(ObjectRelationItemFieldRelationInfo);
					}
				}
				ControlObjectRelationItemFieldRelations();
			}
			catch (Exception Exception)
			{
			    ClearObjectRelationItemFieldRelations();
			    throw Exception;
			}
		}
		
		protected override void LoadObjectRelationItemFieldSelections(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearObjectRelationItemFieldSelections();
				using (DataTable ObjectRelationItemFieldSelectionsTable = Loader.LoadObjectRelationItemFieldSelections(ProjectInfo.No, No))
				{
					foreach (DataRowView ObjectRelationItemFieldSelectionsRow in ObjectRelationItemFieldSelectionsTable.DefaultView)
					{
						// Same two-step lookup as field relations, filling FieldSelections
						// instead.
						CObjectRelationInfo ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemFieldSelectionsRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Nesne bağlantı parçası alan seçimine ait nesne bağlantısı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemFieldSelectionsRow["ObjectRelationNo"]);

						CObjectRelationItemInfo ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)ObjectRelationItemFieldSelectionsRow["ObjectRelationItemNo"]);
						if (ObjectRelationItemInfo == null) throw new CProjectException("Nesne bağlantı parçası alan seçimine ait nesne bağlantı parçası bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo
							+ Environment.NewLine + "ObjectRelationItemNo = " + ObjectRelationItemFieldSelectionsRow["ObjectRelationItemNo"]);
						
						CObjectRelationItemFieldSelectionInfo ObjectRelationItemFieldSelectionInfo = new CObjectRelationItemFieldSelectionInfo(ObjectRelationItemInfo);
						ObjectRelationItemFieldSelectionInfo.LoadFromRow(ObjectRelationItemFieldSelectionsRow);
						ObjectRelationItemInfo.FieldSelections.Add(ObjectRelationItemFieldSelectionInfo);
					}
				}
				ControlObjectRelationItemFieldSelections();
			}
			catch (Exception Exception)
			{
			    ClearObjectRelationItemFieldSelections();
			    throw Exception;
			}
		}

		protected virtual void LoadTriggers(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearTriggers();
				using (DataTable TriggersTable = Loader.LoadTriggers(ProjectInfo.No, No))
				{
					foreach (DataRowView TriggersRow in TriggersTable.DefaultView)
					{
						// Triggers have no shared child loader. Each one carries its command text
						// and joins the shared previous-names loader.
						CTriggerInfo TriggerInfo = new CTriggerInfo();
						TriggerInfo.TableInfo = this;
						TriggerInfo.No = (int)TriggersRow["TriggerNo"];
						TriggerInfo.Name = (string)TriggersRow["TriggerName"];
						TriggerInfo.CulturalCaptions.Value = (string)TriggersRow["Caption"];
						TriggerInfo.CulturalExplanations.Value = (string)TriggersRow["Explanation"];
						TriggerInfo.Command = (string)TriggersRow["Command"];
						Triggers.Add(TriggerInfo);
						SetTableObjectPreviousNamesOnloadItems(TriggerInfo);
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearTriggers();
			    throw Exception;
			}
		}

		protected virtual void LoadRecordUpdates(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearRecordUpdates();
				CRecordUpdateInfo FirstRecordUpdateInfo = null;
				using (DataTable RecordUpdatesTable = Loader.LoadRecordUpdates(ProjectInfo.No, No))
				{
					foreach (DataRowView RecordUpdatesRow in RecordUpdatesTable.DefaultView)
					{
						CRecordUpdateInfo RecordUpdateInfo = new CRecordUpdateInfo();
						RecordUpdateInfo.TableInfo = this;
						RecordUpdateInfo.No = (int)RecordUpdatesRow["UpdateNo"];
						RecordUpdateInfo.CulturalExplanations.Value = (string)RecordUpdatesRow["Explanation"];
						RecordUpdateInfo.UpdateType = (CRecordUpdateType)(byte)RecordUpdatesRow["UpdateType"];
						CProjectInfo UpdateProjectInfo = null;
						// The update may target a table in another project. The own project is
						// used directly when the numbers match, and otherwise the project is
						// looked up in ProjectInfo.Projects.
						if (ProjectInfo.No == (int)RecordUpdatesRow["UpdateProjectNo"]) UpdateProjectInfo = ProjectInfo;
						else UpdateProjectInfo = ProjectInfo.Projects.GetByNo((int)RecordUpdatesRow["UpdateProjectNo"]);
						if (UpdateProjectInfo == null) throw new CProjectException("Kayıt güncellemesinin yapılacağı proje bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "UpdateProjectNo = " + RecordUpdatesRow["UpdateProjectNo"]);
						
						RecordUpdateInfo.UpdateTableInfo = UpdateProjectInfo.Tables.GetByNo((int)RecordUpdatesRow["UpdateTableNo"]);
						if (RecordUpdateInfo.UpdateTableInfo == null) throw new CProjectException("Kayıt güncellemesinin yapılacağı tablo bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "UpdateTableNo = " + RecordUpdatesRow["UpdateTableNo"]);
						RecordUpdateInfo.Filter = (string)RecordUpdatesRow["Filter"];
						// The condition text is turned into an expression bound to this table,
						// using the update's condition method name.
						RecordUpdateInfo.Condition  = CExpressionInfo.GetExpressionInfo(this, (string)RecordUpdatesRow["Condition"], RecordUpdateInfo.ConditionMethodName);
						RecordUpdateInfo.ControlType = (CRecordUpdateControlType)(byte)RecordUpdatesRow["ControlType"];
						// Row updates, and updates set to create a missing record, need a part.
						// That part's main table must be exactly the table being updated.
						if (RecordUpdateInfo.UpdateType == CRecordUpdateType.Row || RecordUpdateInfo.ControlType == CRecordUpdateControlType.MustCreateIfNotExist)
						{
							RecordUpdateInfo.UpdatePartInfo = UpdateProjectInfo.Parts.GetByNo((int)RecordUpdatesRow["UpdatePartNo"]);
							if (RecordUpdateInfo.UpdatePartInfo == null) throw new CProjectException("Kayıt güncellemesinin yapılacağı bölüm bulunamadı !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
								+ Environment.NewLine + "UpdatePartNo = " + RecordUpdatesRow["UpdatePartNo"]);
							if (RecordUpdateInfo.UpdatePartInfo.MainTableInfo.TableInfo != RecordUpdateInfo.UpdateTableInfo) throw new CProjectException("Kayıt güncellemesinin yapılacağı bölüm ana tablosu ile tablo aynı değil !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
								+ Environment.NewLine + "UpdatePartNo = " + RecordUpdatesRow["UpdatePartNo"]);
						}
						RecordUpdates.Add(RecordUpdateInfo);

						// The first record update owns the field-relation and field-assignment
						// loaders, and later updates borrow them. Each query returns rows for all
						// updates of this table, keyed by UpdateNo.
						if (FirstRecordUpdateInfo == null) 
						{
							FirstRecordUpdateInfo = RecordUpdateInfo;
							RecordUpdateInfo.FieldRelations.OnLoadItems = LoadRecordUpdateFieldRelations;
							RecordUpdateInfo.FieldAssignments.OnLoadItems = LoadRecordUpdateFieldAssignments;
						}
						else
						{
							RecordUpdateInfo.FieldRelations.OwnerCallOnLoadItems = FirstRecordUpdateInfo.FieldRelations.CallOnLoadItems;
							RecordUpdateInfo.FieldAssignments.OwnerCallOnLoadItems = FirstRecordUpdateInfo.FieldAssignments.CallOnLoadItems;
						}
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearRecordUpdates();
			    throw Exception;
			}
		}

		protected virtual void LoadRecordUpdateFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearRecordUpdateFieldRelations();
				using (DataTable RecordUpdateFieldRelationsTable = Loader.LoadRecordUpdateFieldRelations(ProjectInfo.No, No))
				{
					foreach (DataRowView RecordUpdateFieldRelationsRow in RecordUpdateFieldRelationsTable.DefaultView)
					{
						CRecordUpdateInfo RecordUpdateInfo = RecordUpdates.GetByNo((int)RecordUpdateFieldRelationsRow["UpdateNo"]);
						if (RecordUpdateInfo == null) throw new CProjectException("Kayıt güncelleme alan bağlantısının ait olduğu kayıt güncellemesi bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateFieldRelationsRow["UpdateNo"]);

						CRecordUpdateFieldRelationInfo RecordUpdateFieldRelationInfo = new CRecordUpdateFieldRelationInfo(RecordUpdateInfo);
						RecordUpdateFieldRelationInfo.No = (int)RecordUpdateFieldRelationsRow["RelationNo"];
						RecordUpdateFieldRelationInfo.RelationedValueType = (CValueType)(byte)RecordUpdateFieldRelationsRow["RelationedValueType"];
						if (RecordUpdateFieldRelationInfo.RelationedValueType == CValueType.Field)
						{
							// A Field-type relationed value is a field of this table. The relation
							// field always belongs to the table being updated.
							RecordUpdateFieldRelationInfo.RelationedFieldInfo = GetByNo((int)RecordUpdateFieldRelationsRow["RelationedFieldNo"]);
							if (RecordUpdateFieldRelationInfo.RelationedFieldInfo == null) throw new CProjectException("Kayıt güncelleme alan bağlantısına ait bağlantılı alan bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "RelationedFieldNo = " + RecordUpdateFieldRelationsRow["RelationedFieldNo"]);
						}
						RecordUpdateFieldRelationInfo.RelationFieldInfo = RecordUpdateInfo.UpdateTableInfo.GetByNo((int)RecordUpdateFieldRelationsRow["RelationFieldNo"]);
						if (RecordUpdateFieldRelationInfo.RelationFieldInfo == null) throw new CProjectException("Kayıt güncelleme alan bağlantısına ait bağlantı alanı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "RelationFieldNo = " + RecordUpdateFieldRelationsRow["RelationFieldNo"]);
						// Value-type entries convert the stored string to the relation field's
						// SystemType with invariant culture. Example: "12.5" for a decimal field
						// becomes 12.5 whatever the current culture is. An empty string leaves
						// RelationedValue unset, and a failed conversion is wrapped with the
						// update number.
						if (RecordUpdateFieldRelationInfo.RelationedValueType == CValueType.Value && !string.IsNullOrEmpty((string)RecordUpdateFieldRelationsRow["RelationedValue"]))
						{
							try
							{
								RecordUpdateFieldRelationInfo.RelationedValue = Convert.ChangeType(
									RecordUpdateFieldRelationsRow["RelationedValue"], RecordUpdateFieldRelationInfo.RelationFieldInfo.SystemType, CultureInfo.InvariantCulture);
							}
							catch (Exception Exception)
							{
								throw new CProjectException("Kayıt güncelleme alan bağlantısına bağlantılı değer atanırken hata oluştu !"
									+ Environment.NewLine + GetIdentifierMessage()
									+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
									+ Environment.NewLine + "RelationedValue = " + RecordUpdateFieldRelationsRow["RelationedValue"], Exception);
							}
						}
						RecordUpdateInfo.FieldRelations.Add(RecordUpdateFieldRelationInfo);
					}
				}
				ControlRecordUpdateFieldRelations();
			}
			catch (Exception Exception)
			{
			    ClearRecordUpdateFieldRelations();
			    throw Exception;
			}
		}

		/// <summary>
		/// For each update, the relation fields must cover every field of some physical unique
		/// index of the target table, so each relation picks one record. Row updates may not also
		/// assign to a relation field. Field-type relations must have similar data types on both
		/// sides.
		/// </summary>
		internal void ControlRecordUpdateFieldRelations()
		{
			foreach (CRecordUpdateInfo UpdateInfo in RecordUpdates)
			{
				if (!UpdateInfo.UpdateTableInfo.Indexes.AreFieldsPhysicalUniqueIndexFields(UpdateInfo.FieldRelations.RelationFields, true)) 
					throw new CProjectException("Kayıt güncelleme alan bağlantıları, güncellenecek tablonun eşsiz indekslerinden birinin indeks alanlarının tümünü içermiyor !"
						+ Environment.NewLine + GetIdentifierMessage()
						+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
						+ Environment.NewLine + "UpdateTableName = " + UpdateInfo.UpdateTableInfo.Name);
				foreach (CRecordUpdateFieldRelationInfo RelationInfo in UpdateInfo.FieldRelations)
				{
					// Reading FieldAssignments.TargetFields here can start the shared assignment
					// loader if it has not run yet.
					if (UpdateInfo.UpdateType == CRecordUpdateType.Row && UpdateInfo.FieldAssignments.TargetFields.Contains(RelationInfo.RelationFieldInfo)) 
					{
						throw new CProjectException("Kayıt güncelleme alan bağlantısında kullanılan bağlantı alanı, alan ataması hedef alanı olarak kullanılamaz !"
						+ Environment.NewLine + GetIdentifierMessage()
						+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
						+ Environment.NewLine + "UpdateTableName = " + UpdateInfo.UpdateTableInfo.Name
						+ Environment.NewLine + "RelationFieldName = " + RelationInfo.RelationFieldInfo.Name);
					}
					if (RelationInfo.RelationedValueType == CValueType.Field && !RelationInfo.RelationedFieldInfo.IsSimilar(RelationInfo.RelationFieldInfo.DataType))
					{
						throw new CProjectException("Kayıt güncelleme alan bağlantısına ait bağlantılı alan ile bağlantı alanı tipi uyuşmuyor !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
							+ Environment.NewLine + "RelationedFieldName = " + RelationInfo.RelationedFieldInfo.Name
							+ Environment.NewLine + "RelationedFieldDataType = " + RelationInfo.RelationedFieldInfo.DataType
							+ Environment.NewLine + "RelationFieldName = " + RelationInfo.RelationFieldInfo.Name
							+ Environment.NewLine + "RelationFieldDataType = " + RelationInfo.RelationFieldInfo.DataType
							);
					}
				}
			}
		}

		protected virtual void LoadRecordUpdateFieldAssignments(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearRecordUpdateFieldAssignments();
				using (DataTable RecordUpdateFieldAssignmentsTable = Loader.LoadRecordUpdateFieldAssignments(ProjectInfo.No, No))
				{
					foreach (DataRowView RecordUpdateFieldAssignmentsRow in RecordUpdateFieldAssignmentsTable.DefaultView)
					{
						CRecordUpdateInfo RecordUpdateInfo = RecordUpdates.GetByNo((int)RecordUpdateFieldAssignmentsRow["UpdateNo"]);
						if (RecordUpdateInfo == null) throw new CProjectException("Kayıt güncelleme alan atamasının ait olduğu kayıt güncellemesi bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateFieldAssignmentsRow["UpdateNo"]);
						
						CRecordUpdateFieldAssignmentInfo RecordUpdateFieldAssignmentInfo = new CRecordUpdateFieldAssignmentInfo(RecordUpdateInfo);
						// The target field belongs to the table being updated and may not be
						// visual. The source field, when the source is a field, belongs to this
						// table.
						RecordUpdateFieldAssignmentInfo.TargetFieldInfo = RecordUpdateInfo.UpdateTableInfo.GetByNo((int)RecordUpdateFieldAssignmentsRow["TargetFieldNo"]);
						if (RecordUpdateFieldAssignmentInfo.TargetFieldInfo == null) throw new CProjectException("Kayıt güncelleme alan atamasına ait hedef alan bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "TargetFieldNo = " + RecordUpdateFieldAssignmentsRow["TargetFieldNo"]);
						if (RecordUpdateFieldAssignmentInfo.TargetFieldInfo.Visual) throw new CProjectException("Kayıt güncelleme alan atamasına ait hedef alan görsel olamaz !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "TargetFieldName = " + RecordUpdateFieldAssignmentInfo.TargetFieldInfo.Name);
						RecordUpdateFieldAssignmentInfo.SourceValueType = (CValueType)(byte)RecordUpdateFieldAssignmentsRow["SourceValueType"];
						if (RecordUpdateFieldAssignmentInfo.SourceValueType == CValueType.Field)
						{
							RecordUpdateFieldAssignmentInfo.SourceFieldInfo = GetByNo((int)RecordUpdateFieldAssignmentsRow["SourceFieldNo"]);
							if (RecordUpdateFieldAssignmentInfo.SourceFieldInfo == null) throw new CProjectException("Kayıt güncelleme alan atamasına ait kaynak alan bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
							+ Environment.NewLine + "SourceFieldNo = " + RecordUpdateFieldAssignmentsRow["SourceFieldNo"]);
						}
						else
						{
							// Literal source values are converted to the target field's SystemType
							// with invariant culture. An empty string leaves SourceValue unset.
							if (!string.IsNullOrEmpty((string)RecordUpdateFieldAssignmentsRow["SourceValue"]))
							{
								try
								{
									RecordUpdateFieldAssignmentInfo.SourceValue = Convert.ChangeType(
										RecordUpdateFieldAssignmentsRow["SourceValue"], RecordUpdateFieldAssignmentInfo.TargetFieldInfo.SystemType, CultureInfo.InvariantCulture);
								}
								catch (Exception Exception)
								{
									throw new CProjectException("Kayıt güncelleme alan atamasına ait kaynak değer atanırken hata oluştu !"
										+ Environment.NewLine + GetIdentifierMessage()
										+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
										+ Environment.NewLine + "SourceValue = " + RecordUpdateFieldAssignmentsRow["SourceValue"], Exception);
								}
							}
						}
						// OppositeSourceValueType is read for every update, but the opposite field
						// or value is only resolved for Field-type updates.
						RecordUpdateFieldAssignmentInfo.OppositeSourceValueType = (CValueType)(byte)RecordUpdateFieldAssignmentsRow["OppositeSourceValueType"];
						if (RecordUpdateInfo.UpdateType == CRecordUpdateType.Field)
						{
							if (RecordUpdateFieldAssignmentInfo.OppositeSourceValueType == CValueType.Field)
							{
								RecordUpdateFieldAssignmentInfo.OppositeSourceFieldInfo = GetByNo((int)RecordUpdateFieldAssignmentsRow["OppositeSourceFieldNo"]);
								if (RecordUpdateFieldAssignmentInfo.OppositeSourceFieldInfo == null) throw new CProjectException("Kayıt güncelleme alan atamasına ait zıt kaynak alan bulunamadı !"
									+ Environment.NewLine + GetIdentifierMessage()
									+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
									+ Environment.NewLine + "OppositeSourceFieldNo = " + RecordUpdateFieldAssignmentsRow["OppositeSourceFieldNo"]);
							}
							else
							{
								if (!string.IsNullOrEmpty((string)RecordUpdateFieldAssignmentsRow["OppositeSourceValue"]))
								{
									try
									{
										RecordUpdateFieldAssignmentInfo.OppositeSourceValue = Convert.ChangeType(
											RecordUpdateFieldAssignmentsRow["OppositeSourceValue"], RecordUpdateFieldAssignmentInfo.TargetFieldInfo.SystemType, CultureInfo.InvariantCulture);
									}
									catch (Exception Exception)
									{
										throw new CProjectException("Kayıt güncelleme alan atamasına ait zıt kaynak değer atanırken hata oluştu !"
											+ Environment.NewLine + GetIdentifierMessage()
											+ Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No
											+ Environment.NewLine + "OppositeSourceValue = " + RecordUpdateFieldAssignmentsRow["OppositeSourceValue"], Exception);
									}
								}
							}
						}
						RecordUpdateFieldAssignmentInfo.AssignmentType = (CFieldAssignmentType)(byte)RecordUpdateFieldAssignmentsRow["AssignmentType"];
						RecordUpdateFieldAssignmentInfo.OppositeAssignmentType = (CFieldAssignmentType)(byte)RecordUpdateFieldAssignmentsRow["OppositeAssignmentType"];
						RecordUpdateInfo.FieldAssignments.Add(RecordUpdateFieldAssignmentInfo);
					}
				}
				ControlRecordUpdateFieldAssignments();
			}
			catch (Exception Exception)
			{
			    ClearRecordUpdateFieldAssignments();
			    throw Exception;
			}
		}

		/// <summary>
		/// Checks each assignment. A field source must have a data type similar to the target. For
		/// Row updates, a source field used with any type other than Equalize must be numeric. For
		/// Field updates, the opposite source field gets the same two checks against the target and
		/// OppositeAssignmentType.
		/// </summary>
		internal void ControlRecordUpdateFieldAssignments()
		{
			foreach (CRecordUpdateInfo UpdateInfo in RecordUpdates)
			{
				foreach (CRecordUpdateFieldAssignmentInfo AssignmentInfo in UpdateInfo.FieldAssignments)
				{
					if (AssignmentInfo.SourceValueType == CValueType.Field && !AssignmentInfo.SourceFieldInfo.IsSimilar(AssignmentInfo.TargetFieldInfo.DataType))
					{
						throw new CProjectException("Kayıt güncelleme alan atamasına ait kaynak alan ile hedef alan tipi uyuşmuyor !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
							+ Environment.NewLine + "SourceFieldName = " + AssignmentInfo.SourceFieldInfo.Name
							+ Environment.NewLine + "SourceFieldDataType = " + AssignmentInfo.SourceFieldInfo.DataType
							+ Environment.NewLine + "TargetFieldName = " + AssignmentInfo.TargetFieldInfo.Name
							+ Environment.NewLine + "TargetFieldDataType = " + AssignmentInfo.TargetFieldInfo.DataType
						);
					}
					if (AssignmentInfo.SourceValueType == CValueType.Field)
					{
						if (!AssignmentInfo.SourceFieldInfo.IsSimilar(AssignmentInfo.TargetFieldInfo.DataType))
						{
							throw new CProjectException("Kayıt güncelleme alan atamasına ait kaynak alan ile hedef alan tipi uyuşmuyor !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
								+ Environment.NewLine + "SourceFieldName = " + AssignmentInfo.SourceFieldInfo.Name
								+ Environment.NewLine + "SourceFieldDataType = " + AssignmentInfo.SourceFieldInfo.DataType
								+ Environment.NewLine + "TargetFieldName = " + AssignmentInfo.TargetFieldInfo.Name
								+ Environment.NewLine + "TargetFieldDataType = " + AssignmentInfo.TargetFieldInfo.DataType
								);
						}
						// Example: a Row update with a non-Equalize assignment from a string
						// source field throws, because only numeric source fields can be added or
						// subtracted.
						if (UpdateInfo.UpdateType == CRecordUpdateType.Row && AssignmentInfo.AssignmentType != CFieldAssignmentType.Equalize && !AssignmentInfo.SourceFieldInfo.IsNumeric)
						{
							throw new CProjectException("Kayıt güncelleme alan atamasında bu alan tipleri için arttırma veya azaltma yapılamaz !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
								+ Environment.NewLine + "SourceFieldName = " + AssignmentInfo.SourceFieldInfo.Name
								+ Environment.NewLine + "SourceFieldDataType = " + AssignmentInfo.SourceFieldInfo.DataType
								+ Environment.NewLine + "TargetFieldName = " + AssignmentInfo.TargetFieldInfo.Name
								+ Environment.NewLine + "TargetFieldDataType = " + AssignmentInfo.TargetFieldInfo.DataType
								);
						}
					}
					if (UpdateInfo.UpdateType == CRecordUpdateType.Field && AssignmentInfo.OppositeSourceValueType == CValueType.Field)
					{
						if (!AssignmentInfo.OppositeSourceFieldInfo.IsSimilar(AssignmentInfo.TargetFieldInfo.DataType))
						{
							throw new CProjectException("Kayıt güncelleme alan atamasına ait kaynak alan ile hedef alan tipi uyuşmuyor !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
								+ Environment.NewLine + "OppositeSourceFieldName = " + AssignmentInfo.OppositeSourceFieldInfo.Name
								+ Environment.NewLine + "OppositeSourceFieldDataType = " + AssignmentInfo.OppositeSourceFieldInfo.DataType
								+ Environment.NewLine + "TargetFieldName = " + AssignmentInfo.TargetFieldInfo.Name
								+ Environment.NewLine + "TargetFieldDataType = " + AssignmentInfo.TargetFieldInfo.DataType
								);
						}
						if (AssignmentInfo.OppositeAssignmentType != CFieldAssignmentType.Equalize && !AssignmentInfo.OppositeSourceFieldInfo.IsNumeric)
						{
							throw new CProjectException("Kayıt güncelleme alan atamasında bu alan tipleri için arttırma veya azaltma yapılamaz !"
								+ Environment.NewLine + GetIdentifierMessage()
								+ Environment.NewLine + "UpdateNo = " + UpdateInfo.No
								+ Environment.NewLine + "OppositeSourceFieldName = " + AssignmentInfo.OppositeSourceFieldInfo.Name
								+ Environment.NewLine + "OppositeSourceFieldDataType = " + AssignmentInfo.OppositeSourceFieldInfo.DataType
								+ Environment.NewLine + "TargetFieldName = " + AssignmentInfo.TargetFieldInfo.Name
								+ Environment.NewLine + "TargetFieldDataType = " + AssignmentInfo.TargetFieldInfo.DataType
								);
						}
					}
				}
			}
		}

		protected virtual void LoadParentTableFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearParentTableFieldRelations();
				using (DataTable ParentTableFieldRelationsTable = Loader.LoadParentTableFieldRelations(ProjectInfo.No, No))
				{
					// Rows must exist exactly when ParentTableInfo is set. Zero rows with a
					// parent, or rows without a parent, both throw.
					if (ParentTableFieldRelationsTable.DefaultView.Count == 0 && ParentTableInfo != null) throw new CProjectException("Üst tablosu tanımlanmış tabloya ait en az bir üst tablo alan bağlantısı olmalı !" 
						+ Environment.NewLine + GetIdentifierMessage());
					if (ParentTableFieldRelationsTable.DefaultView.Count != 0 && ParentTableInfo == null) throw new CProjectException("Üst tablo alan bağlantısı kurulmuş tabloya ait üst tablo tanımlanmamış !" 
						+ Environment.NewLine + GetIdentifierMessage());
					foreach (DataRowView ParentTableFieldRelationsRow in ParentTableFieldRelationsTable.DefaultView)
					{
						CParentTableFieldRelationInfo ParentTableFieldRelationInfo = new CParentTableFieldRelationInfo(ParentTableFieldRelations);
						ParentTableFieldRelationInfo.RelationedFieldInfo = GetByNo((int)ParentTableFieldRelationsRow["RelationedFieldNo"]);
						if (ParentTableFieldRelationInfo.RelationedFieldInfo == null) throw new CProjectException("Üst tablo alan bağlantısına ait bağlantılı tablo alanı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "RelationedFieldNo = " + ParentTableFieldRelationsRow["RelationedFieldNo"]);
						// Relationed fields are this table's fields, and relation fields are the
						// parent's. The parent's fields load here if needed.
						ParentTableFieldRelationInfo.RelationFieldInfo = ParentTableInfo.GetByNo((int)ParentTableFieldRelationsRow["RelationFieldNo"]);
						if (ParentTableFieldRelationInfo.RelationFieldInfo == null) throw new CProjectException("Üst tablo alan bağlantısına ait bağlantı tablo alanı bulunamadı !"
							+ Environment.NewLine + GetIdentifierMessage()
							+ Environment.NewLine + "RelationFieldNo = " + ParentTableFieldRelationsRow["RelationFieldNo"]);
						ParentTableFieldRelations.Add(ParentTableFieldRelationInfo);
					}
				}
				ControlParentTableFieldRelations();
			}
			catch (Exception Exception)
			{
			    ClearParentTableFieldRelations();
			    throw Exception;
			}
		}

		/// <summary>
		/// Returns at once when there are no parent links. For a non-visual parent, the relation
		/// fields must cover a physical unique index of the parent. No link may be auto-increment
		/// (real or virtual) on both sides.
		/// </summary>
		internal virtual void ControlParentTableFieldRelations()
		{
			if (ParentTableFieldRelations.Count == 0) return;

			if (!ParentTableInfo.Visual && !ParentTableInfo.Indexes.AreFieldsPhysicalUniqueIndexFields(ParentTableFieldRelations.RelationFields, true)) 
				throw new CProjectException("Üst tablo alan bağlantıları, üst tablonun eşsiz indekslerinden birinin indeks alanlarının tümünü içermiyor !"
					+ Environment.NewLine + GetIdentifierMessage()
					+ Environment.NewLine + "ParentTableName = " + ParentTableInfo.Name);
			foreach (CParentTableFieldRelationInfo RelationInfo in ParentTableFieldRelations)
			{
				if ((RelationInfo.RelationedFieldInfo.AutoIncrement || RelationInfo.RelationedFieldInfo.VirtualAutoIncrement)
					&& (RelationInfo.RelationFieldInfo.AutoIncrement || RelationInfo.RelationFieldInfo.VirtualAutoIncrement))
				{
					throw new CProjectException("Üst tablo alan bağlantısına ait bağlantılı alan ve bağlantı alanı aynı anda otomatik artan yada sanal otomatik artan sayı olamaz !"
						+ Environment.NewLine + GetIdentifierMessage()
						+ Environment.NewLine + "RelationedFieldName = " + RelationInfo.RelationedFieldInfo.Name
						+ Environment.NewLine + "RelationFieldName = " + RelationInfo.RelationFieldInfo.Name);
				}
			}
		}

		/// <summary>
		/// Follows one link up the chain by field name. Example: C→B→A with link C.x→B.y, called
		/// with B. It finds B's parent link whose relationed field is named y, say B.y→A.z. If A
		/// has no parent, that link is returned, and otherwise the search continues from A. A null
		/// result means the chain breaks at some level.
		/// </summary>
		public CParentTableFieldRelationInfo GetTopLevelParentTableFieldRelation(CTableInfo TableInfo, CParentTableFieldRelationInfo RelationInfo)
		{
			CParentTableFieldRelationInfo ResultRelationInfo = null;
			if (TableInfo.ParentTableInfo != null)
			{
				ResultRelationInfo = TableInfo.ParentTableFieldRelations.GetByRelationedFieldName(RelationInfo.RelationFieldInfo.Name);
				if (ResultRelationInfo != null)
				{
					if (TableInfo.ParentTableInfo.ParentTableInfo != null)
					{
						ResultRelationInfo = GetTopLevelParentTableFieldRelation(TableInfo.ParentTableInfo, ResultRelationInfo);
					}
				}
			}
			return ResultRelationInfo;
		}
		
		public void GetTopAndBottomLevelParentTableFieldRelations(CTableInfo TableInfo, CParentTableFieldRelationInfoList TopLevelRelations, CParentTableFieldRelationInfoList BottomLevelRelations)
		{
			TopLevelRelations.Clear();
			BottomLevelRelations.Clear();
			// With at least two levels of parents, a bottom link is kept only when its chain
			// reaches the top, and both lists get the pair at the same index. With one level or
			// none, both lists are copies of ParentTableFieldRelations.
			if (TableInfo.ParentTableInfo != null && TableInfo.ParentTableInfo.ParentTableInfo != null)
			{
				foreach (CParentTableFieldRelationInfo RelationInfo in TableInfo.ParentTableFieldRelations)
				{
					CParentTableFieldRelationInfo ResultRelationInfo = GetTopLevelParentTableFieldRelation(TableInfo.ParentTableInfo, RelationInfo);
					if (ResultRelationInfo != null)
					{
						TopLevelRelations.Add(ResultRelationInfo);
						BottomLevelRelations.Add(RelationInfo);
					}
				}
			}
			else
			{
				CParentTableFieldRelationInfo[] RelationInfos = TableInfo.ParentTableFieldRelations.ToArray();
				TopLevelRelations.AddRange(RelationInfos);
				BottomLevelRelations.AddRange(RelationInfos);
			}
		}
		
		protected virtual void LoadTopAndBottomLevelParentTableFieldRelations(object Sender, EventArgs e)
		{
			try 
			{
				ClearTopAndBottomLevelParentTableFieldRelations();
				// Passes the two properties themselves. Reading
				// BottomLevelParentTableFieldRelations here creates that list if no one has read
				// it yet.
				GetTopAndBottomLevelParentTableFieldRelations(this, TopLevelParentTableFieldRelations, BottomLevelParentTableFieldRelations);
			}
			catch (Exception Exception)
			{
			    ClearTopAndBottomLevelParentTableFieldRelations();
			    throw Exception;
			}
		}
		
		protected virtual void LoadExpressions(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
			    ClearExpressions();
				using (DataTable TableExpressionsTable = Loader.LoadTableExpressions(ProjectInfo.No, No))
				{
					foreach (DataRowView TableExpressionsRow in TableExpressionsTable.DefaultView)
					{
						CTableExpressionInfo TableExpressionInfo = new CTableExpressionInfo(this);
						TableExpressionInfo.LoadFromRow(TableExpressionsRow);
						Expressions.Add(TableExpressionInfo);
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearExpressions();
			    throw Exception;
			}
		}
		protected void LoadDroppedObjects(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
			    ClearDroppedObjects();
				using (DataTable TableObjectDroppingTable = Loader.LoadDroppedTableObjects(ProjectInfo.No, No))
				{
					foreach (DataRowView TableObjectDroppingRow in TableObjectDroppingTable.DefaultView)
					{
						// Sorts each dropped-object name into one of the four lists by object
						// type. Rows of any other type are ignored without error.
						CTableObjectType TableObjectType = (CTableObjectType)(byte)TableObjectDroppingRow["ObjectType"];
						string ObjectName = (string)TableObjectDroppingRow["ObjectName"];
						switch (TableObjectType)
						{
							case CTableObjectType.Field: DroppedFields.Add(ObjectName); break;
							case CTableObjectType.Index: DroppedIndexes.Add(ObjectName); break;
							case CTableObjectType.ForeignKey: DroppedForeignKeys.Add(ObjectName); break;
							case CTableObjectType.Trigger: DroppedTriggers.Add(ObjectName); break;
						}
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearDroppedObjects();
			    throw Exception;
			}
		}

		protected void LoadPreviousTableObjectNames(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
			    // One query covers all table objects. A row is attached by object type and number,
			    // and a number that matches no object aborts the load.
			    ClearPreviousObjectNames();
				using (DataTable PreviousTableObjectNamesTable = Loader.LoadPreviousTableObjectNames(ProjectInfo.No, No))
				{
					foreach (DataRowView PreviousTableObjectNamesRow in PreviousTableObjectNamesTable.DefaultView)
					{
						CTableObjectType TableObjectType = (CTableObjectType)(byte)PreviousTableObjectNamesRow["ObjectType"];
						int ObjectNo = (int)PreviousTableObjectNamesRow["ObjectNo"];
						CReNameableObject Object = null;
						switch (TableObjectType)
						{
							case CTableObjectType.Field: Object = Fields.GetByNo(ObjectNo); break;
							case CTableObjectType.Index: Object = Indexes.GetByNo(ObjectNo); break;
							case CTableObjectType.ForeignKey: Object = ForeignKeys.GetByNo(ObjectNo); break;
							case CTableObjectType.Trigger: Object = Triggers.GetByNo(ObjectNo); break;
						}
						if (Object == null) throw new CProjectException("Önceki nesne ismine ait nesne bulunamadı !"
							+ Environment.NewLine + "TableNo = " + No
							+ Environment.NewLine + "ObjectType = " + TableObjectType
							+ Environment.NewLine + "ObjectNo = " + ObjectNo
							+ Environment.NewLine + "ObjectName = " + PreviousTableObjectNamesRow["ObjectName"]
							);

						Object.PreviousNames.Add((string)PreviousTableObjectNamesRow["ObjectName"]);
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearPreviousObjectNames();
			    throw Exception;
			}
		}

		/// <summary>
		/// Scans every table of the project, and of the main project when this project depends on
		/// it. It collects relation items that target a table in this project and database object,
		/// plus whole parent-link lists of non-visual tables whose parent sits in the same project
		/// and database object and that have at least one link.
		/// </summary>
		public virtual void LoadDependencies(object Sender, EventArgs e)
		{
			try
			{
				ClearDependencies();
				foreach (CTableInfo TableInfo in ProjectInfo.Tables)
				{
					LoadObjectRelationDependencies(TableInfo.ObjectRelations);
					LoadParentTableFieldRelationDependencies(TableInfo);
				}
				if (ProjectInfo.IsDependentWithMainProject)
				{
					foreach (CTableInfo TableInfo in ProjectInfo.Projects.MainProjectInfo.Tables)
					{
						LoadObjectRelationDependencies(TableInfo.ObjectRelations);
						LoadParentTableFieldRelationDependencies(TableInfo);
					}
				}
			}
			catch(Exception Exception)
			{
				ClearDependencies();
				throw Exception;
			}
		}

		protected void LoadParentTableFieldRelationDependencies(CTableInfo TableInfo)
		{
			if (!TableInfo.Visual && TableInfo.ParentTableInfo != null && 
				ProjectInfo.No == TableInfo.ParentTableInfo.ProjectInfo.No && DatabaseObject.No == TableInfo.ParentTableInfo.DatabaseObject.No &&
				TableInfo.ParentTableFieldRelations.Count > 0) Dependencies.Add(TableInfo.ParentTableFieldRelations);
		}
		
		protected void LoadObjectRelationDependencies(CObjectRelationInfoList ObjectRelations)
		{
			foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
			{
				foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
				{
					if (ObjectRelationItemInfo.RelationObjectType == CRelationObjectType.Table &&
						ObjectRelationItemInfo.RelationObjectInfo.ProjectInfo.No == ProjectInfo.No && ObjectRelationItemInfo.RelationObjectInfo.DatabaseObject.No == DatabaseObject.No)
					{
						Dependencies.Add(ObjectRelationItemInfo);
					}
				}
			}
		}

		protected virtual void LoadDependentFields(object Sender, EventArgs e)
		{
			try
			{
				ClearDependentFields();
				foreach (CFieldInfo FieldInfo in Fields)
				{
					// A field counts as dependent when its own Dependencies list is not empty.
					// Reading that list may load it.
					if (FieldInfo.Dependencies.Count > 0) DependentFields.Add(FieldInfo);
				}
			}
			catch (Exception Exception)
			{
				ClearDependentFields();
				throw Exception;
			}
		}

		protected void LoadUsedParts(object Sender, EventArgs e)
		{
			try
			{
				ClearUsedParts();
				foreach (CPartInfo PartInfo in ProjectInfo.Parts)
				{
					// Parts from this project and from the main project are both scanned.
					// AddIfNotContains keeps a part from being listed twice.
					if (PartInfo.Tables.RealTables.Contains(this)) UsedParts.AddIfNotContains(PartInfo);
				}
				if (ProjectInfo.IsDependentWithMainProject)
				{
					foreach (CPartInfo PartInfo in ProjectInfo.Projects.MainProjectInfo.Parts)
					{
						if (PartInfo.Tables.RealTables.Contains(this)) UsedParts.AddIfNotContains(PartInfo);
					}
				}
			}
			catch (Exception Exception)
			{
				ClearUsedParts();
				throw Exception;
			}
		}

		protected void LoadNavigationOrderedFields(object sender, EventArgs e)
		{
			try
			{
				ClearNavigationOrderedFields();
				// Uses the table's OrderedFields when it has any. Otherwise it falls back to the
				// first unmanaged unique index, then to the first physical unique index. With none
				// of these the list stays empty. The backing field is used directly because the
				// property getter has already created it before this loader runs.
				FNavigationOrderedFields.AddRange(OrderedFields);
				if (FNavigationOrderedFields.Count == 0)
				{
					if (Indexes.FirstUnManagedUniqueIndex != null) 
						FNavigationOrderedFields.AddRange(Indexes.FirstUnManagedUniqueIndex.Fields);
					else if (Indexes.FirstPhysicalUniqueIndex != null)
						FNavigationOrderedFields.AddRange(Indexes.FirstPhysicalUniqueIndex.Fields);
				}
			}
			catch (Exception Exception)
			{
				ClearNavigationOrderedFields();
				throw Exception;
			}
		}
		
		protected void LoadForeignKeys(object sender, EventArgs e)
		{
			if (Loader == null) return;
			
			try
			{
			    ClearForeignKeys();
				CIndexInfo IndexInfo;
				CForeignKeyInfo ForeignKeyInfo;
				CParentTableFieldRelationInfo RelationInfo;
				CTableInfo RelationedTableInfo;
				CObjectRelationItemFieldRelationInfo ItemRelationInfo;
				// A foreign key to the parent is built only when the database asks for one, a
				// parent exists, both tables use the same database file, and neither side of the
				// links is visual.
				if (DatabaseInfo.CreateForeignKeysForParentTableRelations && ParentTableInfo != null 
					&& ParentTableInfo.DatabaseInfo.IsUsesSameDatabaseFile(DatabaseInfo) 
					&& !ParentTableFieldRelations.HasVisualRelationedField && !ParentTableFieldRelations.HasVisualRelationField)
				{
					// The key follows the chosen unique index of the parent. Its field pairs come
					// in index-field order, so every index field must appear among the parent-link
					// relation fields, and a missing one throws.
					IndexInfo = ParentTableInfo.Indexes.GetFirstUniqueIndexByFields(ParentTableFieldRelations.RelationFields, true);
					if (IndexInfo != null)
					{
						ForeignKeyInfo = new CForeignKeyInfo(this, ParentTableInfo);
						ForeignKeyInfo.Name = ForeignKeys.GetNewName(ForeignKeyInfo.GetDefaultName());
						foreach (CFieldInfo IndexFieldInfo in IndexInfo.Fields.Fields)
						{
							RelationInfo = ParentTableFieldRelations.GetByRelationFieldName(IndexFieldInfo.Name);
							if (RelationInfo == null)
							{
								throw new CProjectException("ForeignKey için Index alanı üst tablo bağlantı alanları içerisinde bulunamadı !"
									+ Environment.NewLine + GetIdentifierMessage()
									+ Environment.NewLine + "IndexName = " + IndexInfo.Name
									+ Environment.NewLine + "FieldName = " + IndexFieldInfo.Name
								);
							}
							ForeignKeyInfo.FieldRelations.Add(new CParentTableFieldRelationInfo(ForeignKeyInfo.FieldRelations, RelationInfo.RelationedFieldInfo, RelationInfo.RelationFieldInfo));
						}
						ForeignKeys.Add(ForeignKeyInfo);
					}
				}
				if (DatabaseInfo.CreateForeignKeysForObjectRelations)
				{
					foreach (CObjectRelationInfo RelationObjectRelationInfo in ObjectRelations)
					{
						// Only single-item relations to tables give foreign keys. The target must
						// share the database file, have no relation filter and have no visual
						// fields on either side.
						if (RelationObjectRelationInfo.Items.Count == 1)
						{
							foreach (CObjectRelationItemInfo RelationItemInfo in RelationObjectRelationInfo.Items)
							{
								if (RelationItemInfo.RelationObjectType == CRelationObjectType.Table)
								{
									RelationedTableInfo = RelationItemInfo.RelationObjectInfo as CTableInfo;
									if (RelationedTableInfo.DatabaseInfo.IsUsesSameDatabaseFile(DatabaseInfo) 
										&& String.IsNullOrEmpty(RelationItemInfo.RelationFilter)
										&& !RelationItemInfo.FieldRelations.HasVisualRelationedField 
										&& !RelationItemInfo.FieldRelations.HasVisualRelationField)
									{
										IndexInfo = RelationedTableInfo.Indexes.GetFirstUniqueIndexByFields(RelationItemInfo.FieldRelations.RelationFields, true);
										if (IndexInfo != null)
										{
											ForeignKeyInfo = new CForeignKeyInfo(this, RelationedTableInfo);
											ForeignKeyInfo.Name = ForeignKeys.GetNewName(ForeignKeyInfo.GetDefaultName());
											foreach (CFieldInfo IndexFieldInfo in IndexInfo.Fields.Fields)
											{
												ItemRelationInfo = RelationItemInfo.FieldRelations.GetByRelationFieldName(IndexFieldInfo.Name);
												if (ItemRelationInfo == null)
												{
													throw new CProjectException("ForeignKey için Index alanı nesne bağlantısı bağlantı alanları içerisinde bulunamadı !"
														+ Environment.NewLine + GetIdentifierMessage()
														+ Environment.NewLine + "ObjectRelation = " + RelationObjectRelationInfo
														+ Environment.NewLine + "ObjectRelationItem = " + RelationItemInfo
														+ Environment.NewLine + "IndexName = " + IndexInfo.Name
														+ Environment.NewLine + "FieldName = " + IndexFieldInfo.Name
													);
												}
												ForeignKeyInfo.FieldRelations.Add(new CParentTableFieldRelationInfo(ForeignKeyInfo.FieldRelations, ItemRelationInfo.RelationedFieldInfo, ItemRelationInfo.RelationFieldInfo));
											}
											// The item count is already 1 here, so checking
											// existing data, and enforcing the constraint, depend
											// only on the item's control type being MustExist.
											ForeignKeyInfo.CheckExistingData = RelationItemInfo.RelationControlType == CRelationControlType.MustExist && RelationObjectRelationInfo.Items.Count == 1;
											ForeignKeyInfo.EnforceForeignKeyConstraint = ForeignKeyInfo.CheckExistingData;
											ForeignKeys.Add(ForeignKeyInfo);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearForeignKeys();
			    throw Exception;
			}
		}
		
		protected void LoadDependentForeignKeys(object sender, EventArgs e)
		{
			try
			{
			    ClearDependentForeignKeys();
				foreach (CTableInfo RelationTableInfo in ProjectInfo.Tables)
				{
					foreach (CForeignKeyInfo RelationForeignKeyInfo in RelationTableInfo.ForeignKeys)
					{
						// Adds keys whose RelationedTableInfo is this instance. Iterating each
						// table's ForeignKeys triggers that table's own LoadForeignKeys.
						if (RelationForeignKeyInfo.RelationedTableInfo == this)	DependentForeignKeys.Add(RelationForeignKeyInfo);
					}
				}
			}
			catch (Exception Exception)
			{
			    ClearDependentForeignKeys();
			    throw Exception;
			}
		}
		
		// Clearing
		public override void Clear()
		{
			// Detaches the previous-names loader from the old first object before forgetting it,
			// so the next FirstTableObject read picks and wires a new one.
			if (FFirstTableObject != null) 
			{
				FFirstTableObject.PreviousNames.OnLoadItems = null;
				FFirstTableObject = null;
			}
			ClearDependentForeignKeys();
			ClearForeignKeys();
			ClearExpressions();
			ClearDroppedObjects();
			// Resets the number together with the cache, so the choose relation is not looked up
			// again from stale data.
			ChooseObjectRelationNo = 0;
			FChooseObjectRelationInfo = null;
			base.Clear();
		}

		/// <summary>
		/// Clears everything that refers to field objects before the fields themselves: index
		/// fields, record update links, top and bottom parent links, parent links, dependencies,
		/// dependent fields and navigation order.
		/// </summary>
		public override void ClearFields()
		{
			ClearIndexFields();
			ClearRecordUpdateFieldRelations();
			ClearRecordUpdateFieldAssignments();
			ClearTopAndBottomLevelParentTableFieldRelations();
			ClearParentTableFieldRelations();
			ClearDependencies();
			ClearDependentFields();
			ClearNavigationOrderedFields();
			base.ClearFields();
		}

		public virtual void ClearIndexes()
		{
			// Fields of the indexes are cleared before the index list itself.
			ClearIndexFields();
			if (FIndexes != null) FIndexes.Clear();
		}

		public virtual void ClearIndexFields()
		{
			// Checks the backing field for null first, so clearing never creates a list that was
			// never used.
			if (FIndexes != null) foreach (CIndexInfo IndexInfo in FIndexes.List) IndexInfo.Fields.Clear();
		}

		public void ClearForeignKeys()
		{
			ClearForeignKeyFieldRelations();
			if (FForeignKeys != null) FForeignKeys.Clear();
		}

		public void ClearForeignKeyFieldRelations()
		{
			if (FForeignKeys != null) foreach (CForeignKeyInfo ForeignKeyInfo in FForeignKeys.List) ForeignKeyInfo.FieldRelations.Clear();
		}

		public void ClearDependentForeignKeys()
		{
			if (FDependentForeignKeys != null) FDependentForeignKeys.Clear();
		}
		
		public virtual void ClearTriggers()
		{
			if (FTriggers != null) FTriggers.Clear();
		}

		public virtual void ClearRecordUpdates()
		{
			// Both child lists of each update are cleared before the update list.
			ClearRecordUpdateFieldRelations();
			ClearRecordUpdateFieldAssignments();
			if (FRecordUpdates != null) FRecordUpdates.Clear();
		}

		public virtual void ClearRecordUpdateFieldRelations()
		{
			if (FRecordUpdates != null) foreach (CRecordUpdateInfo RecordUpdateInfo in FRecordUpdates.List) RecordUpdateInfo.FieldRelations.Clear();
		}

		public virtual void ClearRecordUpdateFieldAssignments()
		{
			if (FRecordUpdates != null) foreach (CRecordUpdateInfo RecordUpdateInfo in FRecordUpdates.List) RecordUpdateInfo.FieldAssignments.Clear();
		}

		public void ClearParentTableFieldRelations()
		{
			if (FParentTableFieldRelations != null) FParentTableFieldRelations.Clear();
		}

		public void ClearTopAndBottomLevelParentTableFieldRelations()
		{
			if (FTopLevelParentTableFieldRelations != null) FTopLevelParentTableFieldRelations.Clear();
			if (FBottomLevelParentTableFieldRelations != null) FBottomLevelParentTableFieldRelations.Clear();
		}

		public void ClearExpressions()
		{
			if (FExpressions != null) FExpressions.Clear();
		}

		public void ClearDroppedObjects()
		{
			if (FDroppedFields != null) FDroppedFields.Clear();
			if (FDroppedIndexes != null) FDroppedIndexes.Clear();
			if (FDroppedForeignKeys != null) FDroppedForeignKeys.Clear();
			if (FDroppedTriggers != null) FDroppedTriggers.Clear();
		}

		public void ClearPreviousObjectNames()
		{
			// Goes through the fields, indexes and triggers that already exist and empties each
			// one's PreviousNames, without creating any list.
			if (FFields != null) foreach (CFieldInfo PreviousFieldInfo in FFields.List) PreviousFieldInfo.PreviousNames.Clear();
			if (FIndexes != null) foreach (CIndexInfo PreviousIndexInfo in FIndexes.List) PreviousIndexInfo.PreviousNames.Clear();
			if (FTriggers != null) foreach (CTriggerInfo PreviousTriggerInfo in FTriggers.List) PreviousTriggerInfo.PreviousNames.Clear();
		}

		public virtual void ClearDependencies()
		{
			if (FDependencies != null) FDependencies.Clear();
		}

		public virtual void ClearDependentFields()
		{
			if (FDependentFields != null) FDependentFields.Clear();
		}

		public virtual void ClearUsedParts()
		{
			if (FUsedParts != null) FUsedParts.Clear();
		}

		public virtual void ClearNavigationOrderedFields()
		{
			if (FNavigationOrderedFields != null) FNavigationOrderedFields.Clear();
		}
	}
}
