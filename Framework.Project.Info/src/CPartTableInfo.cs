/*
 * Describes one table as it appears inside a part, layered over an underlying table held in
 * TableInfo. Key numbers, indexes, field groups, triggers and caching are taken from that
 * underlying table, and script, assembly and reports come from the owning part. Lazily created
 * lists for record-type forms, field summaries, dependent summaries and views are filled by Load
 * and emptied by the Clear methods. The Control methods validate the parent-table links and store
 * the derived parent relation type, which ParentTableRelationType and CanCreateConstraint then
 * expose. GetAccessLevel starts from the part's level and refines it with table rights from the
 * user's groups.
 */
namespace Framework.Project.Info
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;

	using Framework;
	using Framework.Utils;

	using Framework.Data.Sql;

	using Framework.Project.Info.Security;

	public class CPartTableInfo : CTableInfo
	{
		/// <summary>
		/// Suffixes appended to ExpressionMethodNamePrefix to name the generated script methods for
		/// the two read-only expressions.
		/// </summary>
		public const string ReadOnlyExpressionName = "ReadOnlyExpression";
		public const string ParentTableReadOnlyExpressionName = "ParentTableReadOnlyExpression";

		protected CPartInfo FPartInfo = null;

		protected CTableInfo FTableInfo = null;
		/// <summary>
		/// -1 means no index has been assigned yet.
		/// </summary>
		protected int FTableIndex = -1;

		protected bool FAllowEmptyRecord = false;
		protected bool FCreateFirstRow = false;

		protected bool FCopyable = false;

		/// <summary>
		/// Stays OneToMany until ControlParentTableFieldRelations derives a type from the index
		/// uniqueness of both sides.
		/// </summary>
		protected CParentTableRelationType FParentTableRelationType = CParentTableRelationType.OneToMany;

		protected bool FUseRealObjectRelations = true;
		protected bool FUseRealRecordUpdates = true;

		protected CPartFieldInfo FRecordTypeFieldInfo = null;
		protected CConstantInfo FRecordTypeConstantInfo = null;

		protected CPartFormTableControlInfo FControlInfo = null;

		protected string FFilterText = "";
		protected CConditionInfo FFilter = null;

		protected CDefaultYesNo FAllFieldsRecordList = CDefaultYesNo.Default;

		protected bool FReadOnly = false;
		/// <summary>
		/// Both expressions start as Empty, so HasReadOnlyExpression and
		/// HasParentTableReadOnlyExpression are false until a real expression is set.
		/// </summary>
		protected CExpressionInfo FReadOnlyExpression = CExpressionInfo.Empty;
		protected CExpressionInfo FParentTableReadOnlyExpression = CExpressionInfo.Empty;

		protected CAutoLoadList<CPartTableRecordTypeFormInfo> FRecordTypeForms = null;

		protected CFieldSummaryInfoList FFieldSummaries = null;
		protected CFieldSummaryInfoList FDependentFieldSummaries = null;
		protected CPartViewInfoList FViews = null;

		/// <summary>
		/// ChildTables casts FChildTables to CPartTableInfoList, so the list must be created with
		/// that type here or the property would return null.
		/// </summary>
		public CPartTableInfo()
		{
			FControlInfo = new CPartFormTableControlInfo(this);
			FChildTables = new CPartTableInfoList();
		}

		#region Properties

		public CPartInfo PartInfo
		{
			get { return FPartInfo; }
			set { FPartInfo = value; }
		}

		public CTableInfo TableInfo
		{
			get { return FTableInfo; }
			set { FTableInfo = value; }
		}

		public int TableIndex
		{
			get { return FTableIndex; }
			set { FTableIndex = value; }
		}

		public override CDataObjectInfo DatabaseObject
		{
			// Once an underlying table is set it stands in as the database object; before that the
			// base value is used.
			get { if (TableInfo != null) return TableInfo; else return base.DatabaseObject; }
		}

		public bool AllowEmptyRecord
		{
			get { return FAllowEmptyRecord; }
			set { FAllowEmptyRecord = value; }
		}

		public bool CreateFirstRow
		{
			get { return FCreateFirstRow; }
			set { FCreateFirstRow = value; }
		}

		public bool Copyable
		{
			get { return FCopyable; }
			set { FCopyable = value; }
		}

		public bool CopyableWithParentTable
		{
			// Recurses up the parent chain, so the result is true only when this table and every
			// ancestor are Copyable.
			get { return (Copyable && ((ParentTableInfo == null) || ParentTableInfo.CopyableWithParentTable)); }
		}

		public CParentTableRelationType ParentTableRelationType
		{
			// Loads the parent-table field relations before the stored type is read, so the type
			// is not returned before the relations exist.
			get { ParentTableFieldRelations.Load(); return FParentTableRelationType; }
		}

		public bool CanCreateConstraint
		{
			// False only for ManyToOne. OneToOne and OneToMany links both allow a constraint.
			get { return (ParentTableRelationType != CParentTableRelationType.ManyToOne); }
		}

		public bool UseRealObjectRelations
		{
			get { return FUseRealObjectRelations; }
			set { FUseRealObjectRelations = value; }
		}

		public bool UseRealRecordUpdates
		{
			get { return FUseRealRecordUpdates; }
			set { FUseRealRecordUpdates = value; }
		}

		public CPartFieldInfo RecordTypeFieldInfo
		{
			get { return FRecordTypeFieldInfo; }
			set { FRecordTypeFieldInfo = value; }
		}

		public CConstantInfo RecordTypeConstantInfo
		{
			get { return FRecordTypeConstantInfo; }
			set { FRecordTypeConstantInfo = value; }
		}

		/// <summary>
		/// Hidden from designers and the editor. A part table's form is described by ControlInfo
		/// rather than by this inherited form.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override CFormInfo<CRecordListFormBarManagerItems> FormInfo
		{
			get { return base.FormInfo; }
		}

		public CPartFormTableControlInfo ControlInfo
		{
			get { return FControlInfo; }
		}

		public override CGridInfo GridInfo
		{
			// The grid belongs to the table control, not to a form of this table.
			get { return ControlInfo.GridInfo; }
		}

		public string FilterText
		{
			get { return FFilterText; }
			set { FFilterText = value; }
		}

		public CConditionInfo Filter
		{
			// Created on first use over this table's Fields, so its conditions can only refer to
			// this table's own fields.
			get { if (FFilter == null) FFilter = new CConditionInfo(Fields); return FFilter; }
		}

		public override int KeyFieldNo
		{
			// On first read the key number is copied from the underlying table and then remapped
			// by field name to this table's own field list. For example, if the underlying key
			// "ID" is number 1 and this table's "ID" is number 3, the cached value becomes 3 and
			// KeyFieldInfo is set. If no field has that name, the underlying number is kept.
			// TableInfo must be set before this is read.
			get
			{
				if ((FKeyFieldNo == 0) && (TableInfo.KeyFieldNo != 0))
				{
					FKeyFieldNo = TableInfo.KeyFieldNo;
					if (TableInfo.KeyFieldInfo != null)
					{
						CFieldInfo FieldInfo = Fields[TableInfo.KeyFieldInfo.Name];
						if (FieldInfo != null)
						{
							FKeyFieldNo = FieldInfo.No;
							KeyFieldInfo = FieldInfo;
						}
					}
				}
				return base.KeyFieldNo;
			}
			set { base.KeyFieldNo = value; }
		}

		public override int ParentKeyFieldNo
		{
			// Same lazy copy-and-remap as KeyFieldNo, applied to the parent key field.
			get
			{
				if ((FParentKeyFieldNo == 0) && (TableInfo.ParentKeyFieldNo != 0))
				{
					FParentKeyFieldNo = TableInfo.ParentKeyFieldNo;
					if (TableInfo.ParentKeyFieldInfo != null)
					{
						CFieldInfo FieldInfo = Fields[TableInfo.ParentKeyFieldInfo.Name];
						if (FieldInfo != null)
						{
							FParentKeyFieldNo = FieldInfo.No;
							ParentKeyFieldInfo = FieldInfo;
						}
					}
				}
				return base.ParentKeyFieldNo;
			}
			set { base.ParentKeyFieldNo = value; }
		}

		public override int CachingDuration
		{
			// No local value is kept. Reads and writes go straight to the underlying table, which
			// must be set.
			get { return TableInfo.CachingDuration; }
			set { TableInfo.CachingDuration = value; }
		}

		public CDefaultYesNo AllFieldsRecordList
		{
			get { return FAllFieldsRecordList; }
			set { FAllFieldsRecordList = value; }
		}

		public bool ReadOnly
		{
			get { return FReadOnly; }
			set { FReadOnly = value; }
		}

		public CExpressionInfo ReadOnlyExpression
		{
			get { return FReadOnlyExpression; }
			set { FReadOnlyExpression = value; }
		}

		public bool HasReadOnlyExpression
		{
			get { return CExpressionInfo.HasExpression(ReadOnlyExpression); }
		}

		public CExpressionInfo ParentTableReadOnlyExpression
		{
			get { return FParentTableReadOnlyExpression; }
			set { FParentTableReadOnlyExpression = value; }
		}

		public bool HasParentTableReadOnlyExpression
		{
			get { return CExpressionInfo.HasExpression(ParentTableReadOnlyExpression); }
		}

		/// <summary>
		/// Record-type forms, both summary lists and views are created on first access, so the
		/// Clear methods check the backing fields instead of calling these getters.
		/// </summary>
		public CAutoLoadList<CPartTableRecordTypeFormInfo> RecordTypeForms
		{
			get
			{
				if (FRecordTypeForms == null)
					FRecordTypeForms = new CAutoLoadList<CPartTableRecordTypeFormInfo>();
				return FRecordTypeForms;
			}
		}

		public CFieldSummaryInfoList FieldSummaries
		{
			get
			{
				if (FFieldSummaries == null)
					FFieldSummaries = new CFieldSummaryInfoList();
				return FFieldSummaries;
			}
		}

		public CFieldSummaryInfoList DependentFieldSummaries
		{
			get
			{
				// The dependent list gets LoadDependentFieldSummaries as its loader, so it is
				// filled from the other tables of the part.
				if (FDependentFieldSummaries == null)
					FDependentFieldSummaries = new CFieldSummaryInfoList(new EventHandler(LoadDependentFieldSummaries));
				return FDependentFieldSummaries;
			}
		}

		public CPartViewInfoList Views
		{
			get
			{
				if (FViews == null)
					FViews = new CPartViewInfoList();
				return FViews;
			}
		}

		public CPartTableInfo ParentTableInfo
		{
			// Cast with 'as', so a parent that is not a part table shows up here as null.
			get { return FParentTableInfo as CPartTableInfo; }
			set { FParentTableInfo = value; }
		}

		public CPartTableInfoList ChildTables
		{
			get { return FChildTables as CPartTableInfoList; }
		}

		/// <summary>
		/// Both indexers return null when the base entry is not a part field.
		/// </summary>
		public new CPartFieldInfo this[int Index]
		{
			get { return base[Index] as CPartFieldInfo; }
			set { base[Index] = value; }
		}

		public new CPartFieldInfo this[string FieldName]
		{
			get { return base[FieldName] as CPartFieldInfo; }
		}

		public bool IsMainTable
		{
			// Needs PartInfo. The test is by reference against the part's main table.
			get { return PartInfo.MainTableInfo == this; }
		}

		public bool IsValidMainTable
		{
			get { return IsMainTable && !Visual; }
		}

		public override CDataObjectReportContainer Reports
		{
			get { return PartInfo.Reports; }
		}

		public override bool Accessible
		{
			// Always true whatever was set. The setter still passes the value on to the base.
			get { return true; }
			set { base.Accessible = value; }
		}

		public string ExpressionMethodNamePrefix
		{
			// For a table named "Lines" the raw prefix is "CPartTableInfo_Lines_", before
			// CorrectMethodName adjusts it. The read-only method is then that prefix followed by
			// "ReadOnlyExpression".
			get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + Name + "_"); }
		}

		public string ReadOnlyExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + ReadOnlyExpressionName; }
		}

		public string ParentTableReadOnlyExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + ParentTableReadOnlyExpressionName; }
		}

		public override string AssemblyName
		{
			// Assembly, its name and the script class are shared with the owning part whenever one
			// is set, so all tables of a part compile into one assembly.
			get { if (PartInfo != null) return PartInfo.AssemblyName; else return base.AssemblyName; }
		}

		public override byte[] Assembly
		{
			get { if (PartInfo != null) return PartInfo.Assembly; else return base.Assembly; }
			set { if (PartInfo != null) PartInfo.Assembly = value; else base.Assembly = value; }
		}

		public override Type ScriptClass
		{
			get { if (PartInfo != null) return PartInfo.ScriptClass; else return base.ScriptClass; }
		}

		#endregion

		#region Methods

		public override string GetScript()
		{
			// Appends, in order, the scripts of this table's field summaries and then one method
			// for each read-only expression that is present.
			string FScript = base.GetScript();
			foreach (CFieldSummaryInfo FieldSummary in FieldSummaries)
				FScript += FieldSummary.GetScript();
			if (HasReadOnlyExpression)
				FScript += ProjectInfo.GetMethodScript(ReadOnlyExpressionMethodName, CScriptHelper.ConvertScript(ProjectInfo,this,CScriptType.PartTableReadOnlyExpression,ReadOnlyExpression.Expression)) + Environment.NewLine;
			if (HasParentTableReadOnlyExpression)
				FScript += ProjectInfo.GetMethodScript(ParentTableReadOnlyExpressionMethodName, CScriptHelper.ConvertScript(ProjectInfo, ParentTableInfo, CScriptType.PartTableParentTableReadOnlyExpression, ParentTableReadOnlyExpression.Expression)) + Environment.NewLine;
			return FScript;
		}

		public override void Initialize()
		{
			// Marks the object as a part for reporting and filtering.
			FReportableObjectType = CReportableObjectType.Part;
			FFilterableObjectType = CFilterableObjectType.Part;
		}

		public override string InternalToString()
		{
			// Without a part, only the table name is returned.
			if (PartInfo != null)
				return CProjectInfoHelper.JoinObjectNames(PartInfo.InternalToString(), Name);
			else
				return Name;
		}

		public new CPartFieldInfo GetByNo(int FieldNo)
		{
			return base.GetByNo(FieldNo) as CPartFieldInfo;
		}

		public override string GetIdentifierMessage()
		{
			return PartInfo.GetIdentifierMessage() + Environment.NewLine +
				"PartTableName = " + Name;
		}

		public override void Load()
		{
			// The base load runs first and the part-specific lists follow, each through its own
			// Load.
			base.Load();
			RecordTypeForms.Load();
			FieldSummaries.Load();
			DependentFieldSummaries.Load();
			Views.Load();
		}

		internal void ControlFieldSummaryFieldRelations()
		{
			// Summaries that have no field relations may only summarize into this table's parent
			// table. In that case the parent-table relations are copied in as summary relations.
			// Any other summary table without relations is an error.
			foreach (CFieldSummaryInfo FieldSummaryInfo in FieldSummaries)
			{
				if (FieldSummaryInfo.FieldRelations.Count == 0)
				{
					if (FieldSummaryInfo.TableInfo.ParentTableInfo == FieldSummaryInfo.SummaryTableInfo)
					{
						foreach (CParentTableFieldRelationInfo ParentTableFieldRelationInfo in FieldSummaryInfo.TableInfo.ParentTableFieldRelations)
							FieldSummaryInfo.FieldRelations.Add(ParentTableFieldRelationInfo.CopyTo(new CFieldSummaryFieldRelationInfo(FieldSummaryInfo)) as CFieldSummaryFieldRelationInfo);
					}
					else
						throw new CProjectException(
							"Eğer özet tablosu olarak üst tablo seçilmemiş ise alan özeti alan bağlantılarında en az bir bağlantı olmalı !" + Environment.NewLine +
							GetIdentifierMessage() + Environment.NewLine +
							"SummaryNo = " + FieldSummaryInfo.No + Environment.NewLine +
							"SummaryTableName = " + FieldSummaryInfo.SummaryTableInfo.Name
						);
				}
				else if (
					(ProjectInfo.Projects.State != CProjectInfoState.Default) &&
					(FieldSummaryInfo.TableInfo != FieldSummaryInfo.SummaryTableInfo) &&
					!FieldSummaryInfo.SummaryTableInfo.Indexes.AreFieldsPhysicalUniqueIndexFields(FieldSummaryInfo.FieldRelations.RelationFields,true)
				)
					throw new CProjectException(
						"Alan özeti alan bağlantıları, özet tablosunun eşsiz indekslerinden birinin indeks alanlarının tümünü içermiyor !" + Environment.NewLine +
						GetIdentifierMessage() + Environment.NewLine +
						"SummaryNo = " + FieldSummaryInfo.No + Environment.NewLine +
						"SummaryTableName = " + FieldSummaryInfo.SummaryTableInfo.Name
					);
			}
		}

		protected void LoadDependentFieldSummaries(object Sender, EventArgs e)
		{
			try
			{
				// Scans every table of the same part and collects each summary whose summary table
				// is this one. On any failure the list is emptied before rethrowing, so no partial
				// list remains.
				ClearDependentFieldSummaries();
				foreach (CPartTableInfo PartTableInfo in PartInfo.Tables)
					foreach (CFieldSummaryInfo FieldSummaryInfo in PartTableInfo.FieldSummaries)
						if (FieldSummaryInfo.SummaryTableInfo == this)
							DependentFieldSummaries.Add(FieldSummaryInfo);
			}
			catch (Exception Exception)
			{
				ClearDependentFieldSummaries();
				throw Exception;
			}
		}

		protected override void LoadFieldGroups(object Sender, EventArgs e)
		{
			try
			{
				// Field groups, indexes and triggers are copied from the underlying table into
				// this table's lists. Each list is cleared first so a reload does not duplicate
				// entries, and cleared again if the copy fails.
				ClearFieldGroups();
				TableInfo.FieldGroups.CopyTo(this, FieldGroups);
			}
			catch (Exception Exception)
			{
				ClearFieldGroups();
				throw Exception;
			}
		}

		protected override void LoadIndexes(object Sender, EventArgs e)
		{
			try
			{
				ClearIndexes();
				TableInfo.Indexes.CopyTo(this, Indexes);
			}
			catch (Exception Exception)
			{
				ClearIndexes();
				throw Exception;
			}
		}

		protected override void LoadTriggers(object Sender, EventArgs e)
		{
			try
			{
				ClearTriggers();
				TableInfo.Triggers.CopyTo(this, Triggers);
			}
			catch (Exception Exception)
			{
				ClearTriggers();
				throw Exception;
			}
		}

		public override void LoadDependencies(object Sender, EventArgs e)
		{
			try
			{
				// Gathers dependencies from every part table in this project, using both the part
				// table's and its underlying table's parent relations plus its object relations.
				// The main project's part tables are added too, when the main project is a
				// different project that lists this one among its dependencies. The loop variables
				// hide the PartInfo and TableInfo properties.
				ClearDependencies();
				foreach (CPartInfo PartInfo in ProjectInfo.Parts)
					foreach (CPartTableInfo TableInfo in PartInfo.Tables)
					{
						LoadParentTableFieldRelationDependencies(TableInfo);
						LoadParentTableFieldRelationDependencies(TableInfo.TableInfo);
						LoadObjectRelationDependencies(TableInfo.ObjectRelations);
					}
				if (
					(ProjectInfo.Projects.MainProjectInfo != null) && 
					(ProjectInfo.Projects.MainProjectInfo != ProjectInfo) &&
					(ProjectInfo.Projects.MainProjectInfo.ProjectDependencies.GetByNo(ProjectInfo.No) != null)
				)
					foreach (CPartInfo PartInfo in ProjectInfo.Projects.MainProjectInfo.Parts)
						foreach (CPartTableInfo TableInfo in PartInfo.Tables)
						{
							LoadParentTableFieldRelationDependencies(TableInfo);
							LoadParentTableFieldRelationDependencies(TableInfo.TableInfo);
							LoadObjectRelationDependencies(TableInfo.ObjectRelations);
						}
			}
			catch (Exception Exception)
			{
				ClearDependencies();
				throw Exception;
			}
		}

		internal override void ControlParentTableFieldRelations()
		{
			// A table without parent relations has nothing to check, and its stored relation type
			// stays as it is.
			if (ParentTableFieldRelations.Count == 0) return;
			bool AddedFieldRelation;
			CFieldInfoList RelationedFields;
			CFieldInfoList RelationFields;
			bool IndexedRelationedFields;
			bool IndexedRelationFields;
			// Applies only when the part's parent wraps the same table that the underlying table
			// names as its parent. The part must then repeat exactly as many links, and each one
			// must match a link of the underlying table by both field names.
			if ((ParentTableInfo != null) && (TableInfo.ParentTableInfo != null) && (ParentTableInfo.TableInfo == TableInfo.ParentTableInfo))
			{
				if (ParentTableFieldRelations.Count != TableInfo.ParentTableFieldRelations.Count)
					throw new CProjectException("Bölüm üst tablo bağlantı sayısı ile gerçek tablo üst tablo bağlantı sayısı aynı olmalı !" + Environment.NewLine + GetIdentifierMessage());
				foreach (CParentTableFieldRelationInfo ParentParentTableFieldRelationInfo in ParentTableFieldRelations)
				{
					AddedFieldRelation = false;
					foreach (CParentTableFieldRelationInfo InParentTableFieldRelationInfo in TableInfo.ParentTableFieldRelations)
						if (
							(ParentParentTableFieldRelationInfo.RelationedFieldInfo.Name == InParentTableFieldRelationInfo.RelationedFieldInfo.Name) &&
							(ParentParentTableFieldRelationInfo.RelationFieldInfo.Name == InParentTableFieldRelationInfo.RelationFieldInfo.Name)
						)
						{
							AddedFieldRelation = true;
							break;
						}
					if (!AddedFieldRelation)
						throw new CProjectException(
							"Bölüm üst tablo bağlantısı gerçek tablo üst tablo bağlantılarında bulunamadı !" + Environment.NewLine +
							GetIdentifierMessage() + Environment.NewLine +
							"RelationedFieldName=" + ParentParentTableFieldRelationInfo.RelationedFieldInfo.Name + Environment.NewLine +
							"RelationFieldName=" + ParentParentTableFieldRelationInfo.RelationFieldInfo.Name
						);
				}
			}

			if (ParentTableInfo != null)
			{
				RelationedFields = ParentTableFieldRelations.RelationedFields;
				// With a usable filter, the fields the filter uses are added to the relationed
				// fields before the uniqueness test. Otherwise, when neither table is visual and
				// physical relationed fields exist, those fields must lead at least one index.
				if (Filter.IsUsable())
				{
					RelationedFields = Filter.GetUsedFields();
					RelationedFields.AddRange(ParentTableFieldRelations.RelationedFields);
				}
				else
					if (!Visual && !ParentTableInfo.Visual && (ParentTableFieldRelations.RelationedFields.PhysicalFields.Count > 0) && !Indexes.AreIndexFirstFields(ParentTableFieldRelations.RelationedFields.PhysicalFields))
						throw new CProjectException(
							"Bölüm üst tablo alan bağlantılarındaki bağlantılı alanlar, indekslerden en az birinde, indeks alanlarında ilk sırada yer almalı, eğer alanlar indeks içinde kullanılmışsa indeks alanlarının sırası değiştirilmeli !" + Environment.NewLine +
							GetIdentifierMessage() + Environment.NewLine +
							"ParentTableName = " + ParentTableInfo.Name
						);

				RelationFields = ParentTableFieldRelations.RelationFields;
				// The parent side is widened by the parent's filter fields in the same way.
				if (ParentTableInfo.Filter.IsUsable())
				{
					RelationFields = ParentTableInfo.Filter.GetUsedFields();
					RelationFields.AddRange(ParentTableFieldRelations.RelationFields);
				}

				// The relation type comes from which side is physically unique. Parent unique only
				// gives OneToMany, both unique give OneToOne, and this side unique only gives
				// ManyToOne. If neither is unique, a non-visual table falls back to OneToMany only
				// when the parent is visual or has a usable filter, and otherwise fails. A visual
				// table keeps its previous type.
				IndexedRelationedFields = Indexes.AreFieldsPhysicalUniqueIndexFields(RelationedFields, true);
				IndexedRelationFields = ParentTableInfo.Indexes.AreFieldsPhysicalUniqueIndexFields(RelationFields, true);
				if (IndexedRelationFields && !IndexedRelationedFields)
					FParentTableRelationType = CParentTableRelationType.OneToMany;
				else if (IndexedRelationFields && IndexedRelationedFields)
					FParentTableRelationType = CParentTableRelationType.OneToOne;
				else if (!IndexedRelationFields && IndexedRelationedFields)
					FParentTableRelationType = CParentTableRelationType.ManyToOne;
				else if (!IndexedRelationFields && !IndexedRelationedFields && !Visual)
				{
					if (ParentTableInfo.Visual || ParentTableInfo.Filter.IsUsable())
						FParentTableRelationType = CParentTableRelationType.OneToMany;
					else
						throw new CProjectException("Bölüm üst tablo bağlantısı alan bağlantılarında, bağlantı kurulan alanlar tabloda yada üst tabloda unique olmalı. !" + Environment.NewLine + GetIdentifierMessage());
				}

				// In each link, at most one side may be auto-increment or virtual auto-increment.
				// In a OneToMany link the child side may be neither, as checked next.
				foreach (CParentTableFieldRelationInfo FieldRelationInfo in ParentTableFieldRelations)
				{
					if (
						(FieldRelationInfo.RelationedFieldInfo.AutoIncrement || FieldRelationInfo.RelationedFieldInfo.VirtualAutoIncrement) &&
						(FieldRelationInfo.RelationFieldInfo.AutoIncrement || FieldRelationInfo.RelationFieldInfo.VirtualAutoIncrement)
					)
						throw new CProjectException(
							"Bölüm üst tablo alan bağlantısına ait bağlantılı alan ve bağlantı alanı aynı anda otomatik artan yada sanal otomatik artan sayı olamaz !" + Environment.NewLine +
							TableInfo.GetIdentifierMessage() + Environment.NewLine +
							"RelationedFieldName = " + FieldRelationInfo.RelationedFieldInfo.Name + Environment.NewLine +
							"RelationFieldName = " + FieldRelationInfo.RelationFieldInfo.Name
						);
					if (
						(FParentTableRelationType == CParentTableRelationType.OneToMany) &&
						(FieldRelationInfo.RelationedFieldInfo.AutoIncrement || FieldRelationInfo.RelationedFieldInfo.VirtualAutoIncrement)
					)
						throw new CProjectException(
							"Birden çoğa olan bölüm üst tablo alan bağlantısına ait bağlantılı alan otomatik artan yada sanal otomatik artan sayı olamaz !" + Environment.NewLine +
							TableInfo.GetIdentifierMessage() + Environment.NewLine +
							"RelationedFieldName = " + FieldRelationInfo.RelationedFieldInfo.Name
						);
				}
			}
		}

		internal void ControlParentTableFieldRelationsAutoIncrement()
		{
			// For each object relation item that points at a table wrapped by another part table
			// of this part, where that table's OneToMany parent links cover the item's fields in
			// reverse direction, it rejects any field pair whose two sides are both auto-increment
			// or virtual auto-increment.
			foreach (CObjectRelationInfo ObjectRelationInfo in ObjectRelations)
				foreach (CObjectRelationItemInfo ObjectRelationItemInfo in ObjectRelationInfo.Items)
					if (ObjectRelationItemInfo.RelationObjectInfo is CTableInfo)
						foreach (CPartTableInfo PartTableInfo in PartInfo.Tables)
							if (
								(PartTableInfo.TableInfo == ObjectRelationItemInfo.RelationObjectInfo) &&
								(PartTableInfo.ParentTableRelationType == CParentTableRelationType.OneToMany) &&
								PartTableInfo.ParentTableFieldRelations.RelationedFields.RealFields.Contains(ObjectRelationItemInfo.FieldRelations.RelationFields.RealFields) &&
								PartTableInfo.ParentTableFieldRelations.RelationFields.RealFields.Contains(ObjectRelationItemInfo.FieldRelations.RelationedFields.RealFields)
							)
								foreach (CObjectRelationItemFieldRelationInfo FieldRelationInfo in ObjectRelationItemInfo.FieldRelations)
									if (
										(FieldRelationInfo.RelationedFieldInfo.AutoIncrement || FieldRelationInfo.RelationedFieldInfo.VirtualAutoIncrement) &&
										(FieldRelationInfo.RelationFieldInfo.AutoIncrement || FieldRelationInfo.RelationFieldInfo.VirtualAutoIncrement)
									)
										throw new CProjectException(
											"Nesne bağlantı parçası alan bağlantısına ait bağlantılı alan ve bağlantı alanı aynı anda otomatik artan yada sanal otomatik artan sayı olamaz !" + Environment.NewLine +
											GetIdentifierMessage() + Environment.NewLine +
											"ObjectRelation = " + ObjectRelationInfo + Environment.NewLine +
											"ObjectRelationItem = " + ObjectRelationItemInfo + Environment.NewLine +
											"RelationedFieldName = " + FieldRelationInfo.RelationedFieldInfo.Name + Environment.NewLine +
											"RelationFieldName = " + FieldRelationInfo.RelationFieldInfo.Name
										);
		}

		public override void Clear()
		{
			// Part-specific lists are cleared before the base data. Dependent summaries are
			// cleared before this table's own summaries.
			ClearViews();
			ClearDependentFieldSummaries();
			ClearFieldSummaries();
			ClearRecordTypeForms();
			base.Clear();
		}

		public override void ClearFields()
		{
			// Field summaries are cleared together with the fields.
			ClearFieldSummaries();
			base.ClearFields();
		}

		public void ClearRecordTypeForms()
		{
			if (FRecordTypeForms != null)
				FRecordTypeForms.Clear();
		}

		public void ClearFieldSummaries()
		{
			// Each summary's field relations are cleared before the summary list itself. The
			// backing field is checked so that no empty list is created just to clear it.
			ClearFieldSummaryFieldRelations();
			if (FFieldSummaries != null)
				FFieldSummaries.Clear();
		}

		public void ClearFieldSummaryFieldRelations()
		{
			if (FFieldSummaries != null)
			{
				foreach (CFieldSummaryInfo FieldSummaryInfo in FFieldSummaries.List)
				{
					FieldSummaryInfo.FieldRelations.Clear();
				}
			}
		}

		public void ClearDependentFieldSummaries()
		{
			if (FDependentFieldSummaries != null)
				FDependentFieldSummaries.Clear();
		}

		public void ClearViews()
		{
			ClearViewFieldRelations();
			if (FViews != null)
				FViews.Clear();
		}

		public void ClearViewFieldRelations()
		{
			if (FViews != null)
			{
				foreach (CPartViewInfo PartViewInfo in FViews.List)
					PartViewInfo.FieldRelations.Clear();
			}
		}

		public bool CanSetVirtualAutoIncrementValue(CPartFieldInfo FieldInfo)
		{
			// The field must belong to this table. Visual tables always allow the value, and
			// non-visual ones are expected to have at least one index.
			Debug.Assert(FieldInfo.Owner == this);
			if (Visual)
				return true;
			Debug.Assert(Indexes.Count > 0);
			if (!FieldInfo.VirtualAutoIncrement)
				return false;
			// Main tables, and fields that are unique on their own as virtual auto-increments,
			// allow the value.
			if (IsMainTable || Indexes.IsUniqueVirtualAutoIncrement(FieldInfo))
				return true;
			// Otherwise the value is refused if any index using the field also contains all the
			// relationed fields of the bottom-level parent relations. In that case the number is
			// presumably scoped per parent row. When no such index exists, the value is allowed.
			foreach (CIndexInfo IndexInfo in Indexes.GetUsedIndexes(FieldInfo.Name))
				if (IndexInfo.Fields.Fields.Contains(BottomLevelParentTableFieldRelations.RelationedFields))
					return false;
			return true;
		}

		public override CListAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
		{
			// Starts from the part's level for this user, company and period.
			CListAccessLevel FoundUserAccessLevel = PartInfo.GetAccessLevel(UserInfo, CompanyInfo, PeriodInfo, ForUserAccess);
			bool FoundPartTableRight = false;
			bool FoundPartTableRightPreferred = false;
			// Walks the part rights of each of the user's groups that match this part and suit the
			// company and period, looking for table rights on this table. CompareAccessLevel
			// decides whether a found level replaces the current one. Once a preferred group's
			// right is taken, the preferred flag stays set for the later comparisons.
			foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
				foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
					if ((PartRightInfo.PartInfo == PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
						foreach (CPartTableRightInfo PartTableRightInfo in PartRightInfo.TableRights)
							if (PartTableRightInfo.TableInfo == this)
							{
								if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, PartTableRightInfo.AccessLevel, FoundUserAccessLevel, UserGroupRightInfo.Preferred, FoundPartTableRightPreferred, FoundPartTableRight))
								{
									FoundUserAccessLevel = PartTableRightInfo.AccessLevel;
									if (UserGroupRightInfo.Preferred)
										FoundPartTableRightPreferred = UserGroupRightInfo.Preferred;
								}
								FoundPartTableRight = true;
							}
			// If no group grants a right on this table, right dependencies are asked for the table
			// first and then, if still nothing is found, for the part.
			if (!FoundPartTableRight)
			{
				FoundUserAccessLevel = ProjectInfo.RightDependencies.GetAccessLevel(this, UserInfo, CompanyInfo, PeriodInfo, FoundUserAccessLevel, ForUserAccess, ref FoundPartTableRight);
				if (!FoundPartTableRight)
					FoundUserAccessLevel = ProjectInfo.RightDependencies.GetAccessLevel(PartInfo, UserInfo, CompanyInfo, PeriodInfo, FoundUserAccessLevel, ForUserAccess, ref FoundPartTableRight);
			}
			return FoundUserAccessLevel;
		}

		#endregion
	}
}
