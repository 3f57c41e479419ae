/*
 * Builds the in-memory definition of a part manager from the tables its Loader returns, and
 * answers questions about it: its fields, object relations, parts, commands, child objects,
 * arrival trees and form toolbars. Each collection is created on first access with one of the
 * Load* methods below as its callback, and each callback clears its collection, reads one table
 * for the whole manager and attaches every row to the parent it names by number. Nested lists
 * under parts, child objects, arrival trees and relations hand their loading to the first parent's
 * list, so one query fills all of them. Every loader clears what it built before rethrowing, and
 * the Clear* methods remove children before parents. The class also concatenates the scripts of
 * parts, child objects and arrival trees for compilation, and works out a user's access level from
 * group-wide and per-object rights.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Framework;
using Framework.Utils;
using Framework.Serialization;
using Framework.Data;
using Framework.Project;
using Framework.Globalization;
using Framework.Project.Info.Security;
using Framework.Data.Sql;

namespace Framework.Project.Info
{
	/// <summary>
	/// A part manager may be derived from another data object: its fields, ordered fields and
	/// database object can be taken from that object, and its own field rows either point at
	/// derived fields or add new ones.
	/// </summary>
	public class CPartManagerInfo : CCompileableDataObjectInfo
	{
		/// <summary>
		/// Kind and number of the object this manager is derived from; DerivedObjectInfo holds the
		/// resolved object, and every use of it in this class reads that field, not these two.
		/// </summary>
		protected CDataObjectType FDerivedObjectType = CDataObjectType.Table;
		protected int FDerivedObjectNo = 0;
		protected CDataObjectInfo FDerivedObjectInfo = null;
		/// <summary>
		/// When FUseDerivedObjectFields is true, LoadFields starts from a copy of the derived
		/// object's fields; FUseDerivedObjectOrderedFields only has effect together with it, in
		/// LoadOrderedFields.
		/// </summary>
		protected bool FUseDerivedObject = true;
		protected bool FUseDerivedObjectFields = true;
		protected bool FUseDerivedObjectOrderedFields = true;
		protected CRecordTopSelectionType FTopSelectionType = CRecordTopSelectionType.None;
		/// <summary>
		/// Filter text and its parsed condition are kept apart; the condition object is built on
		/// first access of Filter against the current Fields.
		/// </summary>
		protected string FFilterText = "";
		protected CConditionInfo FFilter = null;
		/// <summary>
		/// These collections stay null until their property is first read; the Clear* methods test
		/// the fields, not the properties, so clearing never creates an empty list just to clear
		/// it.
		/// </summary>
		protected CPartManagerPartInfoList FParts = null;
		protected CNamedObjectList<CPartManagerCommandInfo> FCommands = null;
		protected CChildObjectInfoList<CPartManagerChildObjectInfo> FChildObjects = null;
		protected CArrivalTreeInfoList<CPartManagerArrivalTreeItemObjectType> FArrivalTrees = null;


		public CPartManagerInfo()
		{
			// The form info is given LoadToolbars as its toolbar loader, and its generic arguments
			// must match the cast in the FormInfo property, or that property returns null.
			FFormInfo = new CFormInfo<CPartManagerFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType >, CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType>(this, LoadToolbars);
		}

		public CPartManagerInfo(CProjectInfo ProjectInfo) : this()
		{
			this.ProjectInfo = ProjectInfo;
		}
		#region Properties

		/// <summary>
		/// When a derived object is set, its database object is reported instead of the base one,
		/// so a chain of derived objects ends at the first one that has none.
		/// </summary>
		public override CDataObjectInfo DatabaseObject { get { if (DerivedObjectInfo != null) return DerivedObjectInfo.DatabaseObject; else return base.DatabaseObject; } }
		public CDataObjectType DerivedObjectType { get { return FDerivedObjectType; } set { FDerivedObjectType = value; } }
		public int DerivedObjectNo { get { return FDerivedObjectNo; } set { FDerivedObjectNo = value; } }
		public CDataObjectInfo DerivedObjectInfo { get { return FDerivedObjectInfo; } set { FDerivedObjectInfo = value; } }
		public bool UseDerivedObject { get { return FUseDerivedObject; } set { FUseDerivedObject = value; } }
		public bool UseDerivedObjectFields { get { return FUseDerivedObjectFields; } set { FUseDerivedObjectFields = value; } }
		public bool UseDerivedObjectOrderedFields { get { return FUseDerivedObjectOrderedFields; } set { FUseDerivedObjectOrderedFields = value; } }
		public CRecordTopSelectionType TopSelectionType { get { return FTopSelectionType; } set { FTopSelectionType = value; } }
		/// <summary>
		/// Exposes the stored top-selection setting through the base class's virtual query, so
		/// callers working with the base type see this manager's value.
		/// </summary>
		public override CRecordTopSelectionType GetTopSelectionType()
		{
			return TopSelectionType;
		}
		public string FilterText { get { return FFilterText; } set { FFilterText = value; } }

		/// <summary>
		/// The condition is created on first read with the Fields list as it is at that moment; a
		/// later reload of fields does not rebuild it.
		/// </summary>
		public CConditionInfo Filter { get { if (FFilter == null) FFilter = new CConditionInfo(Fields); return FFilter; } }
		/// <summary>
		/// Casts the base class's form info back to the concrete generic type built in the
		/// constructor; with any other type in FFormInfo the result is null and Load and
		/// ClearToolbars would fail on it.
		/// </summary>
		public CFormInfo<CPartManagerFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType>, CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType> FormInfo { get { return FFormInfo as CFormInfo<CPartManagerFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType>, CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType>; } }
		/// <summary>
		/// Each of these lists is created on first read with its Load* method as the callback, so
		/// code that only reads the property never has to check for null.
		/// </summary>
		public CPartManagerPartInfoList Parts { get { if (FParts == null) FParts = new CPartManagerPartInfoList(LoadParts); return FParts; } }
		public CNamedObjectList<CPartManagerCommandInfo> Commands { get { if (FCommands == null) FCommands = new CNamedObjectList<CPartManagerCommandInfo>(LoadCommands); return FCommands; } }
		public CChildObjectInfoList<CPartManagerChildObjectInfo> ChildObjects { get { if (FChildObjects == null) FChildObjects = new CChildObjectInfoList<CPartManagerChildObjectInfo>(LoadChildObjects); return FChildObjects; } }
		public CArrivalTreeInfoList<CPartManagerArrivalTreeItemObjectType> ArrivalTrees { get { if (FArrivalTrees == null) FArrivalTrees = new CArrivalTreeInfoList<CPartManagerArrivalTreeItemObjectType>(LoadArrivalTrees); return FArrivalTrees; } }
		#endregion

		/// <summary>
		/// Concatenates parts first, then child objects, then arrival trees; with all three empty
		/// the result is the empty string. Reading the properties here goes through their getters,
		/// so the lists are created if they were not yet.
		/// </summary>
		public override string GetScript()
		{
			string Script = "";
			foreach (CPartManagerPartInfo PartInfo in Parts)
				Script += PartInfo.GetScript();
			foreach (CPartManagerChildObjectInfo ChildObjectInfo in ChildObjects)
				Script += ChildObjectInfo.GetScript();
			foreach (CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeInfo in ArrivalTrees)
				Script += ArrivalTreeInfo.GetScript();
			return Script;
		}

		public override void Compile()
		{
			// Hands the concatenated script of this manager to the project for compilation, so
			// GetScript must reflect the loaded state before this is called.
			ProjectInfo.Compile(this, GetScript());
		}

		public override void Initialize()
		{
			// Fixes the caption prefix and registers this object as a part manager for both
			// reporting and filtering; these values are set here, not in the constructor.
			CaptionPrefix = "Bölüm Yöneticisi";
			FReportableObjectType = CReportableObjectType.PartManager;
			FFilterableObjectType = CFilterableObjectType.PartManager;
		}

		/// <summary>
		/// Resolves an arrival-tree item's target by type and number. Command, child object and
		/// arrival-tree types that carry the PartManager prefix, and ChildObject, are looked up in
		/// this manager's own lists; the other types in the project's lists. Any type not listed,
		/// including None, yields null, which LoadArrivalTreeItems treats as not found.
		/// </summary>
		public CNumberedObject GetArrivalTreeItemObjectInfo(CPartManagerArrivalTreeItemObjectType ObjectType, int ObjectNo)
		{
			switch (ObjectType)
			{
				case CPartManagerArrivalTreeItemObjectType.Table: return ProjectInfo.Tables.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.View: return ProjectInfo.Views.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.ManagedView: return ProjectInfo.ManagedViews.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.UnManagedView: return ProjectInfo.ManagedViews.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.UnitedView: return ProjectInfo.UnitedViews.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.Part: return ProjectInfo.Parts.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.PartManager: return ProjectInfo.PartManagers.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.Report: return ProjectInfo.Reports.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.Command: return ProjectInfo.Commands.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.PartManagerCommand: return Commands.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.ChildObject: return ChildObjects.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.ArrivalTree: return ProjectInfo.ArrivalTrees.GetByNo(ObjectNo);
				case CPartManagerArrivalTreeItemObjectType.PartManagerArrivalTree: return ArrivalTrees.GetByNo(ObjectNo);
				default: return null;
			}
		}
		/// <summary>
		/// Order matters at the end: toolbars are loaded last because LoadToolbars resolves each
		/// toolbar's ArrivalTreeNo against ArrivalTrees.
		/// </summary>
		public override void Load()
		{
			base.Load();
			Parts.Load();
			Commands.Load();
			ChildObjects.Load();
			ArrivalTrees.Load();
			FormInfo.Toolbars.Load();
		}

		protected override void LoadFields(object Sender, EventArgs e)
		{
			// Without a loader every Load* method returns at once and leaves its collection as it
			// was.
			if (Loader == null) return;
			try
			{
				// Derived fields are copied in first so that rows with a RealFieldNo can find them
				// by number and rows without one can be checked for name clashes against them.
				ClearFields();
				if (UseDerivedObjectFields)
					CProjectInfoHelper.CopyFields(DerivedObjectInfo, this, typeof(CDerivedFieldInfo), true, false);
				using (DataTable FieldsTable = Loader.LoadPartManagerFields(ProjectInfo.No, No))
				{
					// An empty field table is an error even when derived fields were copied, so
					// every part manager needs at least one field row of its own.
					if (FieldsTable.DefaultView.Count == 0) throw new CProjectException("Bölüm yöneticisine ait en az bir alan olmalı !" + Environment.NewLine + GetIdentifierMessage());
					CFieldInfo FieldInfo;
					CFieldInfo OrderFieldInfo;
					int IndexOfOrderField;
					foreach (DataRowView FieldRow in FieldsTable.DefaultView)
					{
						FieldInfo = null;
						// A nonzero RealFieldNo means the row decorates a field already present
						// (normally one copied from the derived object); zero means the row
						// defines a new visual field with its own name, type and size.
						if ((int)FieldRow["RealFieldNo"] != 0)
						{
							FieldInfo = GetByNo((int)FieldRow["RealFieldNo"]);
							if (FieldInfo == null) throw new CProjectException("Gerçek alanı belirtilmiş bölüm yöneticisi alanı türetilen nesne alanları içerisinde bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldNo = " + FieldRow["FieldNo"]);
						}
						else
						{
							// A new field may not reuse the name of any field already in the list,
							// so a derived field and a new field can never share a name.
							if (this[(string)FieldRow["FieldName"]] != null) throw new CProjectException("Bu alan adına sahip alan daha önceden türetilen nesnede oluşturulmuş, başka bir isim kullanın veya gerçek alan olarak türetilen nesnedeki alanı belirtin !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldNo = " + FieldRow["FieldNo"] + Environment.NewLine + "FieldName = " + FieldRow["FieldName"]);
							FieldInfo = new CFieldInfo();
							FieldInfo.Name = (string)FieldRow["FieldName"];
							FieldInfo.DataType = (CDataType)(byte)FieldRow["DataType"];
							FieldInfo.DataSize = (int)FieldRow["DataSize"];
							FieldInfo.Visual = true;
							Fields.Add(FieldInfo);
						}
						// A nonzero OrderFieldNo is a field number in the derived object; it is
						// mapped to a name and then to this manager's field of that name, and the
						// current field is moved just before it unless the two are the same field.
						if ((int)FieldRow["OrderFieldNo"] != 0)
						{
							OrderFieldInfo = DerivedObjectInfo.GetByNo((int)FieldRow["OrderFieldNo"]);
							if (OrderFieldInfo == null) throw new CProjectException("Sıra alanı belirtilmiş bölüm yöneticisi alanı türetilen nesne alanları içerisinde bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FieldNo = " + FieldRow["FieldNo"]);
							OrderFieldInfo = this[OrderFieldInfo.Name];
							if (OrderFieldInfo == null) throw new CProjectException("Sıra alanı belirtilmiş bölüm yöneticisi alanı bölüm yöneticisi alanları içerisinde bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "OrderFieldNo = " + FieldRow["OrderFieldNo"]);
							if (FieldInfo != OrderFieldInfo)
							{
								IndexOfOrderField = Fields.IndexOf(OrderFieldInfo);
								// If the order field is not in Fields the move is skipped without
								// error.
								if (IndexOfOrderField != -1)
								{
									// The order field's index is taken again after Remove, so the
									// moved field lands just before it. For example, with fields
									// [A, B, C] and A ordered by C, removing A and inserting at
									// IndexOf(C) = 1 gives [B, A, C].
									Fields.Remove(FieldInfo);
									Fields.Insert(Fields.IndexOf(OrderFieldInfo), FieldInfo);
								}
							}
						}
						// Row settings are applied after any move, so the position change does not
						// affect Selected, Grouped or the aggregate.
						FieldInfo.Owner = this;
						FieldInfo.LoadFromRow(FieldRow);
						FieldInfo.Selected = (bool)FieldRow["Selected"];
						FieldInfo.Grouped = (bool)FieldRow["Grouped"];
						// An AggregateFunction of 0 means no aggregate, and AggregateFieldNo is
						// read only when it is nonzero.
						if ((byte)FieldRow["AggregateFunction"] != 0) FieldInfo.AggregateInfo = new CFieldAggregateInfo((CAggregateFunction)(byte)FieldRow["AggregateFunction"], (int)FieldRow["AggregateFieldNo"]);
					}
					// PrepareFields runs once after all rows, so any cross-field work it does sees
					// the complete list.
					PrepareFields();
				}
			}
			catch (Exception ex)
			{
				// Clearing before rethrowing means a failed load leaves no half-built field list
				// behind.
				ClearFields();
				throw ex;
			}
		}

		protected override void LoadOrderedFields(object Sender, EventArgs e)
		{
			// The derived object's ordering is copied only when both flags are true; with either
			// false the base class loads ordering from this manager's own data.
			if (UseDerivedObjectFields && UseDerivedObjectOrderedFields) DerivedObjectInfo.OrderedFields.CopyTo(Fields, OrderedFields);
			else base.LoadOrderedFields(Sender, e);
		}

		/// <summary>
		/// Relations are read in one table; only the first relation gets LoadObjectRelationItems as
		/// its loader, and every later one is wired to the first relation's load call, so asking
		/// any relation for its items runs a single load for all of them.
		/// </summary>
		protected override void LoadObjectRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearObjectRelations();
				CObjectRelationInfo ObjectRelationInfo;
				CObjectRelationInfo FirstObjectRelationInfo = null;
				using (DataTable ObjectRelationsTable = Loader.LoadPartManagerObjectRelations(ProjectInfo.No, No))
				{
					foreach (DataRowView ObjectRelationRow in ObjectRelationsTable.DefaultView)
					{
						ObjectRelationInfo = new CObjectRelationInfo(ObjectRelations);
						ObjectRelationInfo.LoadFromRow(ObjectRelationRow);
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
			catch (Exception ex)
			{
				ClearObjectRelations();
				throw ex;
			}
		}

		/// <summary>
		/// Each item row names its relation by ObjectRelationNo, which must already be in
		/// ObjectRelations, so relations must be loaded before items.
		/// </summary>
		protected override void LoadObjectRelationItems(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearObjectRelationItems();
				CObjectRelationItemInfo ObjectRelationItemInfo;
				CObjectRelationItemInfo FirstObjectRelationItemInfo = null;
				using (DataTable ObjectRelationItemsTable = Loader.LoadPartManagerObjectRelationItems(ProjectInfo.No, No))
				{
					CObjectRelationInfo ObjectRelationInfo;
					foreach (DataRowView ObjectRelationItemRow in ObjectRelationItemsTable.DefaultView)
					{
						ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Bölüm yöneticisi nesne bağlantısı parçasına ait nesne bağlantısı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemRow["ObjectRelationNo"]);
						ObjectRelationItemInfo = new CObjectRelationItemInfo(ObjectRelationInfo);
						ObjectRelationItemInfo.LoadFromRow(ObjectRelationItemRow);
						ObjectRelationInfo.Items.Add(ObjectRelationItemInfo);
						// The same first-item wiring is applied one level down, so field relations
						// and field selections for all relation items are each loaded by one
						// query.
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
				// ControlObjectRelations runs only after every item row is attached, so its checks
				// see the whole set.
				ControlObjectRelations();
			}
			catch (Exception ex)
			{
				ClearObjectRelationItems();
				throw ex;
			}
		}

		/// <summary>
		/// Each row is resolved in two steps, relation then item within that relation, and a
		/// missing link at either step stops the load with the row's numbers in the message.
		/// </summary>
		protected override void LoadObjectRelationItemFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearObjectRelationItemFieldRelations();
				using (DataTable ObjectRelationItemFieldRelationsTable = Loader.LoadPartManagerObjectRelationItemFieldRelations(ProjectInfo.No, No))
				{
					CObjectRelationInfo ObjectRelationInfo;
					CObjectRelationItemInfo ObjectRelationItemInfo;
					CObjectRelationItemFieldRelationInfo ObjectRelationItemFieldRelationInfo;
					foreach (DataRowView ObjectRelationItemFieldRow in ObjectRelationItemFieldRelationsTable.DefaultView)
					{
						ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemFieldRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Bölüm yöneticisi nesne bağlantı parçası alan bağlantısına ait nesne bağlantısı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemFieldRow["ObjectRelationNo"]);
						ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)ObjectRelationItemFieldRow["ObjectRelationItemNo"]);
						if (ObjectRelationItemInfo == null) throw new CProjectException("Bölüm yöneticisi nesne bağlantı parçası alan bağlantısına ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItemNo = " + ObjectRelationItemFieldRow["ObjectRelationItemNo"]);
						ObjectRelationItemFieldRelationInfo = new CObjectRelationItemFieldRelationInfo(ObjectRelationItemInfo);
						ObjectRelationItemFieldRelationInfo.LoadFromRow(ObjectRelationItemFieldRow);
						ObjectRelationItemInfo.FieldRelations.Add(ObjectRelationItemFieldRelationInfo);
					}
				}
				// Checks run after all field relations are attached; if a check throws, the catch
				// clears the field relations just added.
				ControlObjectRelationItemFieldRelations();
			}
			catch (Exception ex)
			{
				ClearObjectRelationItemFieldRelations();
				throw ex;
			}
		}

		/// <summary>
		/// Mirrors the field-relation loader, but fills FieldSelections; the same two-step lookup
		/// and after-load check apply.
		/// </summary>
		protected override void LoadObjectRelationItemFieldSelections(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearObjectRelationItemFieldSelections();
				using (DataTable ObjectRelationItemFieldSelectionsTable = Loader.LoadPartManagerObjectRelationItemFieldSelections(ProjectInfo.No, No))
				{
					CObjectRelationInfo ObjectRelationInfo;
					CObjectRelationItemInfo ObjectRelationItemInfo;
					CObjectRelationItemFieldSelectionInfo ObjectRelationItemFieldSelectionInfo;
					foreach (DataRowView ObjectRelationItemFieldSelectionRow in ObjectRelationItemFieldSelectionsTable.DefaultView)
					{
						ObjectRelationInfo = ObjectRelations.GetByNo((int)ObjectRelationItemFieldSelectionRow["ObjectRelationNo"]);
						if (ObjectRelationInfo == null) throw new CProjectException("Bölüm yöneticisi nesne bağlantı parçası alan seçimine ait nesne bağlantısı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectRelationNo = " + ObjectRelationItemFieldSelectionRow["ObjectRelationNo"]);
						ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)ObjectRelationItemFieldSelectionRow["ObjectRelationItemNo"]);
						if (ObjectRelationItemInfo == null) throw new CProjectException("Bölüm yöneticisi nesne bağlantı parçası alan seçimine ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo + Environment.NewLine + "ObjectRelationItemNo = " + ObjectRelationItemFieldSelectionRow["ObjectRelationItemNo"]);
						ObjectRelationItemFieldSelectionInfo = new CObjectRelationItemFieldSelectionInfo(ObjectRelationItemInfo);
						ObjectRelationItemFieldSelectionInfo.LoadFromRow(ObjectRelationItemFieldSelectionRow);
						ObjectRelationItemInfo.FieldSelections.Add(ObjectRelationItemFieldSelectionInfo);
					}
				}
				ControlObjectRelationItemFieldSelections();
			}
			catch (Exception ex)
			{
				ClearObjectRelationItemFieldSelections();
				throw ex;
			}
		}

		/// <summary>
		/// Builds each part entry from its row, resolving PartNo against the project's parts. The
		/// first entry is given the four loaders for its sub-lists and every later entry forwards
		/// to the first entry's load calls, so one query per sub-list fills every part.
		/// </summary>
		protected void LoadParts(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearParts();
				CPartManagerPartInfo PartManagerPartInfo;
				CPartManagerPartInfo FirstPartManagerPartInfo = null;
				using (DataTable PartManagerPartsTable = Loader.LoadPartManagerParts(ProjectInfo.No, No))
				{
					foreach (DataRowView PartManagerPartRow in PartManagerPartsTable.DefaultView)
					{
						PartManagerPartInfo = new CPartManagerPartInfo(this);
						// ItemNo is the entry's own number within this manager, and is what the
						// sub-list loaders use to find the entry again; PartNo names the project
						// part it refers to.
						PartManagerPartInfo.No = (int)PartManagerPartRow["ItemNo"];
						PartManagerPartInfo.PartInfo = ProjectInfo.Parts.GetByNo((int)PartManagerPartRow["PartNo"]);
						if (PartManagerPartInfo.PartInfo == null) throw new CProjectException("Bölüm yönetici bölümüne ait bölüm bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartInfo.No + Environment.NewLine + "PartNo = " + PartManagerPartRow["PartNo"]);
						// The condition text is turned into an expression bound to this manager,
						// under the method name the entry supplies.
						PartManagerPartInfo.Condition = CExpressionInfo.GetExpressionInfo(this, (string)PartManagerPartRow["Condition"], PartManagerPartInfo.ConditionMethodName);
						PartManagerPartInfo.RelationWithIdentityUniqueIndex = (bool)PartManagerPartRow["RelationWithIdentityUniqueIndex"];
						PartManagerPartInfo.AssignDefaultValues = (bool)PartManagerPartRow["AssignDefaultValues"];
						PartManagerPartInfo.AssignSameFields = (bool)PartManagerPartRow["AssignSameFields"];
						Parts.Add(PartManagerPartInfo);
						if (FirstPartManagerPartInfo == null)
						{
							FirstPartManagerPartInfo = PartManagerPartInfo;
							PartManagerPartInfo.FieldRelations.OnLoadItems = LoadPartFieldRelations;
							PartManagerPartInfo.FieldAssignments.OnLoadItems = LoadPartFieldAssignments;
							PartManagerPartInfo.ValueAssignments.OnLoadItems = LoadPartValueAssignments;
							PartManagerPartInfo.DefaultValueAssignments.OnLoadItems = LoadPartDefaultValueAssignments;
						}
						else
						{
							PartManagerPartInfo.FieldRelations.OwnerCallOnLoadItems = FirstPartManagerPartInfo.FieldRelations.CallOnLoadItems;
							PartManagerPartInfo.FieldAssignments.OwnerCallOnLoadItems = FirstPartManagerPartInfo.FieldAssignments.CallOnLoadItems;
							PartManagerPartInfo.ValueAssignments.OwnerCallOnLoadItems = FirstPartManagerPartInfo.ValueAssignments.CallOnLoadItems;
							PartManagerPartInfo.DefaultValueAssignments.OwnerCallOnLoadItems = FirstPartManagerPartInfo.DefaultValueAssignments.CallOnLoadItems;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ClearParts();
				throw ex;
			}
		}

		/// <summary>
		/// Links this manager's fields (RelationedFieldNo) to fields of the part's main table
		/// (RelationFieldNo); both ends must resolve or the load stops.
		/// </summary>
		protected void LoadPartFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearPartFieldRelations();
				using (DataTable PartManagerPartFieldRelationsTable = Loader.LoadPartManagerPartFieldRelations(ProjectInfo.No, No))
				{
					CPartManagerPartInfo PartManagerPartInfo;
					CPartManagerPartFieldRelationInfo PartManagerPartFieldRelationInfo;
					foreach (DataRowView PartManagerPartFieldRelationRow in PartManagerPartFieldRelationsTable.DefaultView)
					{
						PartManagerPartInfo = Parts.GetByNo((int)PartManagerPartFieldRelationRow["ItemNo"]);
						if (PartManagerPartInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan bağlantısına ait bölüm yönetici bölümü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldRelationRow["ItemNo"]);
						PartManagerPartFieldRelationInfo = new CPartManagerPartFieldRelationInfo(PartManagerPartInfo.FieldRelations);
						PartManagerPartFieldRelationInfo.RelationedFieldInfo = Fields.GetByNo((int)PartManagerPartFieldRelationRow["RelationedFieldNo"]);
						if (PartManagerPartFieldRelationInfo.RelationedFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldRelationRow["ItemNo"] + Environment.NewLine + "RelationedFieldNo = " + PartManagerPartFieldRelationRow["RelationedFieldNo"]);
						PartManagerPartFieldRelationInfo.RelationFieldInfo = PartManagerPartInfo.PartInfo.MainTableInfo.Fields.GetByNo((int)PartManagerPartFieldRelationRow["RelationFieldNo"]);
						if (PartManagerPartFieldRelationInfo.RelationFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldRelationRow["ItemNo"] + Environment.NewLine + "RelationFieldNo = " + PartManagerPartFieldRelationRow["RelationFieldNo"]);
						PartManagerPartInfo.FieldRelations.Add(PartManagerPartFieldRelationInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearPartFieldRelations();
				throw ex;
			}
		}

		/// <summary>
		/// Direction of an assignment: the source is a field of the part's main table, the target a
		/// field of this manager.
		/// </summary>
		protected void LoadPartFieldAssignments(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearPartFieldAssignments();
				using (DataTable PartManagerPartFieldAssignmentsTable = Loader.LoadPartManagerPartFieldAssignments(ProjectInfo.No, No))
				{
					CPartManagerPartInfo PartManagerPartInfo;
					CPartManagerPartFieldAssignmentInfo PartManagerPartFieldAssignmentInfo;
					foreach (DataRowView PartManagerPartFieldAssignmentRow in PartManagerPartFieldAssignmentsTable.DefaultView)
					{
						PartManagerPartInfo = Parts.GetByNo((int)PartManagerPartFieldAssignmentRow["ItemNo"]);
						if (PartManagerPartInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan atamasına ait bölüm yönetici bölümü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldAssignmentRow["ItemNo"]);
						PartManagerPartFieldAssignmentInfo = new CPartManagerPartFieldAssignmentInfo(PartManagerPartInfo.FieldAssignments);
						PartManagerPartFieldAssignmentInfo.SourceFieldInfo = PartManagerPartInfo.PartInfo.MainTableInfo.Fields.GetByNo((int)PartManagerPartFieldAssignmentRow["SourceFieldNo"]);
						if (PartManagerPartFieldAssignmentInfo.SourceFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan atamasına ait kaynak alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldAssignmentRow["ItemNo"] +Environment.NewLine + "SourceFieldNo = " + PartManagerPartFieldAssignmentRow["SourceFieldNo"]);
						PartManagerPartFieldAssignmentInfo.TargetFieldInfo = Fields.GetByNo((int)PartManagerPartFieldAssignmentRow["TargetFieldNo"]);
						if (PartManagerPartFieldAssignmentInfo.TargetFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan atamasına ait hedef alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartFieldAssignmentRow["ItemNo"] +Environment.NewLine + "TargetFieldNo = " + PartManagerPartFieldAssignmentRow["TargetFieldNo"]);
						PartManagerPartInfo.FieldAssignments.Add(PartManagerPartFieldAssignmentInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearPartFieldAssignments();
				throw ex;
			}
		}

		/// <summary>
		/// Value assignments carry a constant for a field of this manager, converted to that
		/// field's system type.
		/// </summary>
		protected void LoadPartValueAssignments(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearPartValueAssignments();
				using (DataTable PartManagerPartValueAssignmentsTable = Loader.LoadPartManagerPartValueAssignments(ProjectInfo.No, No))
				{
					CPartManagerPartInfo PartManagerPartInfo;
					CPartManagerPartValueAssignmentInfo PartManagerPartValueAssignmentInfo;
					foreach (DataRowView PartManagerPartValueAssignmentRow in PartManagerPartValueAssignmentsTable.DefaultView)
					{
						PartManagerPartInfo = Parts.GetByNo((int)PartManagerPartValueAssignmentRow["ItemNo"]);
						if (PartManagerPartInfo == null) throw new CProjectException("Bölüm yönetici bölümü değer atamasına ait bölüm yönetici bölümü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartValueAssignmentRow["ItemNo"]);
						PartManagerPartValueAssignmentInfo = new CPartManagerPartValueAssignmentInfo(PartManagerPartInfo.ValueAssignments);
						PartManagerPartValueAssignmentInfo.TargetFieldInfo = Fields.GetByNo((int)PartManagerPartValueAssignmentRow["TargetFieldNo"]);
						if (PartManagerPartValueAssignmentInfo.TargetFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü alan atamasına ait hedef alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartValueAssignmentRow["ItemNo"] +Environment.NewLine + "TargetFieldNo = " + PartManagerPartValueAssignmentRow["TargetFieldNo"]);
						// Conversion uses the invariant culture, so for example a stored string
						// "1.5" for a Double field becomes 1.5 on any machine; a value that cannot
						// convert throws, and the catch clears all value assignments.
						PartManagerPartValueAssignmentInfo.Value = Convert.ChangeType(PartManagerPartValueAssignmentRow["Value"], PartManagerPartValueAssignmentInfo.TargetFieldInfo.SystemType, System.Globalization.CultureInfo.InvariantCulture);
						PartManagerPartInfo.ValueAssignments.Add(PartManagerPartValueAssignmentInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearPartValueAssignments();
				throw ex;
			}
		}

		/// <summary>
		/// Direction is the reverse of field assignments: the source is a field of this manager,
		/// the target a field of the part's main table.
		/// </summary>
		protected void LoadPartDefaultValueAssignments(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearPartDefaultValueAssignments();
				using (DataTable PartManagerPartDefaultValueAssignmentsTable = Loader.LoadPartManagerPartDefaultValueAssignments(ProjectInfo.No, No))
				{
					CPartManagerPartInfo PartManagerPartInfo;
					CPartManagerPartDefaultValueAssignmentInfo PartManagerPartDefaultValueAssignmentInfo;
					foreach (DataRowView PartManagerPartDefaultValueAssignmentRow in PartManagerPartDefaultValueAssignmentsTable.DefaultView)
					{
						PartManagerPartInfo = Parts.GetByNo((int)PartManagerPartDefaultValueAssignmentRow["ItemNo"]);
						if (PartManagerPartInfo == null) throw new CProjectException("Bölüm yönetici bölümü varsayılan değer atamasına ait bölüm yönetici bölümü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartDefaultValueAssignmentRow["ItemNo"]);
						PartManagerPartDefaultValueAssignmentInfo = new CPartManagerPartDefaultValueAssignmentInfo(PartManagerPartInfo.DefaultValueAssignments);
						PartManagerPartDefaultValueAssignmentInfo.SourceFieldInfo = Fields.GetByNo((int)PartManagerPartDefaultValueAssignmentRow["SourceFieldNo"]);
						if (PartManagerPartDefaultValueAssignmentInfo.SourceFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü varsayılan değer atamasına ait kaynak alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartDefaultValueAssignmentRow["ItemNo"] +Environment.NewLine + "SourceFieldNo = " + PartManagerPartDefaultValueAssignmentRow["SourceFieldNo"]);
						PartManagerPartDefaultValueAssignmentInfo.TargetFieldInfo = PartManagerPartInfo.PartInfo.MainTableInfo.Fields.GetByNo((int)PartManagerPartDefaultValueAssignmentRow["TargetFieldNo"]);
						if (PartManagerPartDefaultValueAssignmentInfo.TargetFieldInfo == null) throw new CProjectException("Bölüm yönetici bölümü varsayılan değer atamasına ait hedef alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerPartDefaultValueAssignmentRow["ItemNo"] +Environment.NewLine + "TargetFieldNo = " + PartManagerPartDefaultValueAssignmentRow["TargetFieldNo"]);
						PartManagerPartInfo.DefaultValueAssignments.Add(PartManagerPartDefaultValueAssignmentInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearPartDefaultValueAssignments();
				throw ex;
			}
		}

		/// <summary>
		/// Commands have no sub-lists, so no first-item wiring is needed here.
		/// </summary>
		protected void LoadCommands(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearCommands();
				using (DataTable PartManagerCommandsTable = Loader.LoadPartManagerCommands(ProjectInfo.No, No))
				{
					CPartManagerCommandInfo PartManagerCommandInfo;
					foreach (DataRowView PartManagerCommandRow in PartManagerCommandsTable.DefaultView)
					{
						PartManagerCommandInfo = new CPartManagerCommandInfo();
						PartManagerCommandInfo.No = (int)PartManagerCommandRow["CommandNo"];
						PartManagerCommandInfo.Name = (string)PartManagerCommandRow["CommandName"];
						PartManagerCommandInfo.CulturalCaptions.Value = (string)PartManagerCommandRow["Caption"];
						PartManagerCommandInfo.CulturalExplanations.Value = (string)PartManagerCommandRow["Explanation"];
						// A library number of 0 means no client library, and the class name is
						// still set; a nonzero number must resolve in the project's libraries. The
						// web library below follows the same rule.
						if ((int)PartManagerCommandRow["ClientLibraryNo"] != 0)
						{
							PartManagerCommandInfo.ClientClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)PartManagerCommandRow["ClientLibraryNo"]);
							if (PartManagerCommandInfo.ClientClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm yönetici komutuna ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + PartManagerCommandInfo.Name + Environment.NewLine + "ClientLibraryNo = " + PartManagerCommandRow["ClientLibraryNo"]);
						}
						PartManagerCommandInfo.ClientClassInfo.ClassName = (string)PartManagerCommandRow["ClientClassName"];
						if ((int)PartManagerCommandRow["WebLibraryNo"] != 0)
						{
							PartManagerCommandInfo.WebClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)PartManagerCommandRow["WebLibraryNo"]);
							if (PartManagerCommandInfo.WebClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm yönetici komutuna ait web kütüphanesi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + PartManagerCommandInfo.Name + Environment.NewLine + "WebLibraryNo = " + PartManagerCommandRow["WebLibraryNo"]);
						}
						PartManagerCommandInfo.WebClassInfo.ClassName = (string)PartManagerCommandRow["WebClassName"];
						Commands.Add(PartManagerCommandInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearCommands();
				throw ex;
			}
		}

		/// <summary>
		/// Each child object points at a project object chosen by ObjectType and ObjectNo, and
		/// carries a condition bound to this manager; field relations use the same first-item
		/// wiring as parts.
		/// </summary>
		protected void LoadChildObjects(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearChildObjects();
				CPartManagerChildObjectInfo PartManagerChildObjectInfo;
				CPartManagerChildObjectInfo FirstPartManagerChildObjectInfo = null;
				using (DataTable PartManagerChildObjectsTable = Loader.LoadPartManagerChildObjects(ProjectInfo.No, No))
				{
					foreach (DataRowView PartManagerChildObjectRow in PartManagerChildObjectsTable.DefaultView)
					{
						PartManagerChildObjectInfo = new CPartManagerChildObjectInfo();
						PartManagerChildObjectInfo.No = (int)PartManagerChildObjectRow["ItemNo"];
						PartManagerChildObjectInfo.Name = (string)PartManagerChildObjectRow["ItemName"];
						PartManagerChildObjectInfo.CulturalCaptions.Value = (string)PartManagerChildObjectRow["Caption"];
						PartManagerChildObjectInfo.CulturalExplanations.Value = (string)PartManagerChildObjectRow["Explanation"];
						PartManagerChildObjectInfo.Owner = this;
						PartManagerChildObjectInfo.ObjectType = (CChildObjectType)(byte)PartManagerChildObjectRow["ObjectType"];
						PartManagerChildObjectInfo.ObjectInfo = ProjectInfo.GetObjectInfo(PartManagerChildObjectInfo.ObjectType, (int)PartManagerChildObjectRow["ObjectNo"]);
						if (PartManagerChildObjectInfo.ObjectInfo == null) throw new CProjectException("Bölüm yönetici alt nesnesine ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + PartManagerChildObjectInfo.No + Environment.NewLine + "ObjectType = " + PartManagerChildObjectInfo.ObjectType + Environment.NewLine + "ObjectNo = " + PartManagerChildObjectRow["ObjectNo"]);
						PartManagerChildObjectInfo.Condition = CExpressionInfo.GetExpressionInfo(this, (string)PartManagerChildObjectRow["Condition"], PartManagerChildObjectInfo.ConditionMethodName);
						ChildObjects.Add(PartManagerChildObjectInfo);
						if (FirstPartManagerChildObjectInfo == null)
						{
							FirstPartManagerChildObjectInfo = PartManagerChildObjectInfo;
							PartManagerChildObjectInfo.FieldRelations.OnLoadItems = LoadChildObjectFieldRelations;
						}
						else PartManagerChildObjectInfo.FieldRelations.OwnerCallOnLoadItems = FirstPartManagerChildObjectInfo.FieldRelations.CallOnLoadItems;
					}
				}
			}
			catch (Exception ex)
			{
				ClearChildObjects();
				throw ex;
			}
		}

		/// <summary>
		/// Links this manager's fields (RelationedFieldNo) to fields of the child's target object
		/// (RelationFieldNo), which is why ObjectInfo must be resolved when the child objects are
		/// loaded.
		/// </summary>
		protected void LoadChildObjectFieldRelations(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearChildObjectFieldRelations();
				using (DataTable ChildObjectFieldRelationsTable = Loader.LoadPartManagerChildObjectFieldRelations(ProjectInfo.No, No))
				{
					CPartManagerChildObjectInfo PartManagerChildObjectInfo;
					CChildObjectFieldRelationInfo ChildObjectFieldRelationInfo;
					foreach (DataRowView ChildObjectFieldRelationRow in ChildObjectFieldRelationsTable.DefaultView)
					{
						PartManagerChildObjectInfo = ChildObjects.GetByNo((int)ChildObjectFieldRelationRow["ItemNo"]);
						if (PartManagerChildObjectInfo == null) throw new CProjectException("Bölüm yönetici alt nesne alan bağlantısına ait alt nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + ChildObjectFieldRelationRow["ItemNo"]);
						ChildObjectFieldRelationInfo = new CChildObjectFieldRelationInfo(PartManagerChildObjectInfo.FieldRelations);
						ChildObjectFieldRelationInfo.RelationedFieldInfo = Fields.GetByNo((int)ChildObjectFieldRelationRow["RelationedFieldNo"]);
						if (ChildObjectFieldRelationInfo.RelationedFieldInfo == null) throw new CProjectException("Bölüm yönetici alt nesne alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + ChildObjectFieldRelationRow["ItemNo"] + Environment.NewLine + "RelationedFieldNo = " + ChildObjectFieldRelationRow["RelationedFieldNo"]);
						ChildObjectFieldRelationInfo.RelationFieldInfo = PartManagerChildObjectInfo.ObjectInfo.Fields.GetByNo((int)ChildObjectFieldRelationRow["RelationFieldNo"]);
						if (ChildObjectFieldRelationInfo.RelationFieldInfo == null) throw new CProjectException("Bölüm yönetici alt nesne alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ItemNo = " + ChildObjectFieldRelationRow["ItemNo"] + Environment.NewLine + "RelationFieldNo = " + ChildObjectFieldRelationRow["RelationFieldNo"]);
						PartManagerChildObjectInfo.FieldRelations.Add(ChildObjectFieldRelationInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearChildObjectFieldRelations();
				throw ex;
			}
		}

		/// <summary>
		/// Trees are created with the project, not this manager, and only the first tree owns the
		/// item loader; later trees forward to it.
		/// </summary>
		protected void LoadArrivalTrees(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearArrivalTrees();
				CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeInfo;
				CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> FirstArrivalTreeInfo = null;
				using (DataTable ArrivalTreesTable = Loader.LoadPartManagerArrivalTrees(ProjectInfo.No, No))
				{
					foreach (DataRowView ArrivalTreeRow in ArrivalTreesTable.DefaultView)
					{
						ArrivalTreeInfo = new CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>(ProjectInfo);
						ArrivalTreeInfo.No = (int)ArrivalTreeRow["TreeNo"];
						ArrivalTreeInfo.Name = (string)ArrivalTreeRow["TreeName"];
						ArrivalTreeInfo.CulturalCaptions.Value = (string)ArrivalTreeRow["Caption"];
						ArrivalTreeInfo.CulturalExplanations.Value = (string)ArrivalTreeRow["Explanation"];
						ArrivalTrees.Add(ArrivalTreeInfo);
						if (FirstArrivalTreeInfo == null)
						{
							FirstArrivalTreeInfo = ArrivalTreeInfo;
							ArrivalTreeInfo.Items.OnLoadItems = LoadArrivalTreeItems;
						}
						else ArrivalTreeInfo.Items.OwnerCallOnLoadItems = FirstArrivalTreeInfo.Items.CallOnLoadItems;
					}
				}
			}
			catch (Exception ex)
			{
				ClearArrivalTrees();
				throw ex;
			}
		}

		/// <summary>
		/// Items are attached to their tree by TreeNo. Parent links are not resolved here because a
		/// child row may come before its parent in the table.
		/// </summary>
		protected void LoadArrivalTreeItems(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearArrivalTreeItems();
				using (DataTable ArrivalTreeItemsTable = Loader.LoadPartManagerArrivalTreeItems(ProjectInfo.No, No))
				{
					CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeInfo;
					CArrivalTreeItemInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeItemInfo;
					foreach (DataRowView ArrivalTreeItemRow in ArrivalTreeItemsTable.DefaultView)
					{
						ArrivalTreeInfo = ArrivalTrees.GetByNo((int)ArrivalTreeItemRow["TreeNo"]);
						if (ArrivalTreeInfo == null) throw new CProjectException("Bölüm yönetici erişim ağacı parçasının ait olduğu erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeNo = " + ArrivalTreeItemRow["TreeNo"] + Environment.NewLine + "ItemNo = " + ArrivalTreeItemRow["ItemNo"] + Environment.NewLine + "ItemName = " + ArrivalTreeItemRow["ItemName"]);
						ArrivalTreeItemInfo = new CArrivalTreeItemInfo<CPartManagerArrivalTreeItemObjectType>(ArrivalTreeInfo);
						ArrivalTreeItemInfo.LoadFromRow(ArrivalTreeItemRow);
						// An ImageNo of 0 means no image; any other number must resolve in the
						// project's images.
						if ((int)ArrivalTreeItemRow["ImageNo"] != 0)
						{
							ArrivalTreeItemInfo.ImageInfo = ProjectInfo.Images.GetByNo((int)ArrivalTreeItemRow["ImageNo"]);
							if (ArrivalTreeItemInfo.ImageInfo == null) throw new CProjectException("Bölüm yönetici erişim ağacı parçasına ait resim bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name + Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name + Environment.NewLine + "ImageNo = " + ArrivalTreeItemRow["ImageNo"]);
						}
						// DataObjectInfo is this manager, so the item's enabled and visible
						// expressions below are bound to its fields.
						ArrivalTreeItemInfo.DataObjectInfo = this;
						ArrivalTreeItemInfo.ObjectType = (CPartManagerArrivalTreeItemObjectType)(byte)ArrivalTreeItemRow["ObjectType"];
						// None means the item targets nothing; any other type requires a nonzero
						// ObjectNo that GetArrivalTreeItemObjectInfo can resolve, so for example a
						// Report item with ObjectNo 0 is rejected before any lookup.
						if (ArrivalTreeItemInfo.ObjectType != CPartManagerArrivalTreeItemObjectType.None)
						{
							if ((int)ArrivalTreeItemRow["ObjectNo"] == 0) throw new CProjectException("Bölüm yönetici erişim ağacı parçasına ait nesne tipi seçilmesine rağmen nesne seçilmemiş !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name + Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name + Environment.NewLine + "ObjectType = " + ArrivalTreeItemInfo.ObjectType);
							ArrivalTreeItemInfo.ObjectInfo = GetArrivalTreeItemObjectInfo(ArrivalTreeItemInfo.ObjectType, (int)ArrivalTreeItemRow["ObjectNo"]);
							if (ArrivalTreeItemInfo.ObjectInfo == null) throw new CProjectException("Bölüm yönetici erişim ağacı parçasına ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name + Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name + Environment.NewLine + "ObjectType = " + ArrivalTreeItemInfo.ObjectType + Environment.NewLine + "ObjectNo = " + ArrivalTreeItemRow["ObjectNo"]);
						}
						ArrivalTreeItemInfo.EnabledExpression = CExpressionInfo.GetExpressionInfo(this, (string)ArrivalTreeItemRow["EnabledExpression"], ArrivalTreeItemInfo.EnabledExpressionMethodName);
						ArrivalTreeItemInfo.VisibleExpression = CExpressionInfo.GetExpressionInfo(this, (string)ArrivalTreeItemRow["VisibleExpression"], ArrivalTreeItemInfo.VisibleExpressionMethodName);
						ArrivalTreeItemInfo.RequiresConfirmation = (bool)ArrivalTreeItemRow["RequiresConfirmation"];
						ArrivalTreeItemInfo.RequiresAuthentication = (bool)ArrivalTreeItemRow["RequiresAuthentication"];
						ArrivalTreeInfo.Items.Add(ArrivalTreeItemInfo);
					}
				}
				// Parent links are resolved only once every tree holds all of its items.
				PrepareArrivalTreeItems();
			}
			catch (Exception ex)
			{
				ClearArrivalTreeItems();
				throw ex;
			}
		}

		/// <summary>
		/// A ParentItemNo of 0 marks a root item; any other number must name an item in the same
		/// tree, never one in another tree.
		/// </summary>
		protected void PrepareArrivalTreeItems()
		{
			foreach (CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeInfo in ArrivalTrees)
			{
				foreach (CArrivalTreeItemInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeItemInfo in ArrivalTreeInfo.Items)
				{
					if (ArrivalTreeItemInfo.ParentItemNo != 0)
					{
						ArrivalTreeItemInfo.ParentItemInfo = ArrivalTreeInfo.Items.GetByNo(ArrivalTreeItemInfo.ParentItemNo);
						if (ArrivalTreeItemInfo.ParentItemInfo == null) throw new CProjectException("Üst bölüm yönetici erişim ağacı parçası bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name + Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name + Environment.NewLine + "ParentItemNo = " + ArrivalTreeItemInfo.ParentItemNo);
					}
				}
			}
		}

		/// <summary>
		/// Toolbars are added to the form info; an ArrivalTreeNo of 0 means the toolbar has no
		/// tree, otherwise it must name one of this manager's own arrival trees.
		/// </summary>
		protected void LoadToolbars(object Sender, EventArgs e)
		{
			if (Loader == null) return;
			try
			{
				ClearToolbars();
				using (DataTable ToolbarsTable = Loader.LoadPartManagerFormToolbars(ProjectInfo.No, No))
				{
					CToolbarInfo<CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType> ToolbarInfo;
					foreach (DataRowView ToolbarRow in ToolbarsTable.DefaultView)
					{
						ToolbarInfo = new CToolbarInfo<CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>, CPartManagerArrivalTreeItemObjectType>();
						ToolbarInfo.LoadFromRow(ToolbarRow);
						if ((int)ToolbarRow["ArrivalTreeNo"] != 0)
						{
							ToolbarInfo.ArrivalTreeInfo = ArrivalTrees.GetByNo((int)ToolbarRow["ArrivalTreeNo"]);
							if (ToolbarInfo.ArrivalTreeInfo == null) throw new CProjectException("Bölüm yöneticisi penceresi araç çubuğu erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ToolbarName = " + ToolbarInfo.Name + Environment.NewLine + "ArrivalTreeNo = " + ToolbarRow["ArrivalTreeNo"]);
						}
						FormInfo.Toolbars.Add(ToolbarInfo);
					}
				}
			}
			catch (Exception ex)
			{
				ClearToolbars();
				throw ex;
			}
		}

		/// <summary>
		/// Children are cleared before what they depend on: toolbars refer to arrival trees, so
		/// they go first, and the base class's data is cleared last.
		/// </summary>
		public override void Clear()
		{
			ClearToolbars();
			ClearArrivalTrees();
			ClearChildObjects();
			ClearCommands();
			ClearParts();
			base.Clear();
		}

		/// <summary>
		/// Each part's sub-lists are emptied before the part list itself, while the parts are still
		/// reachable to iterate over.
		/// </summary>
		public void ClearParts()
		{
			ClearPartFieldRelations();
			ClearPartFieldAssignments();
			ClearPartValueAssignments();
			ClearPartDefaultValueAssignments();
			if (FParts != null) FParts.Clear();
		}

		/// <summary>
		/// Iterates FParts.List directly rather than Parts, so the list is neither created nor
		/// asked to load just to be cleared.
		/// </summary>
		public void ClearPartFieldRelations()
		{
			if (FParts != null)
			{
				foreach (CPartManagerPartInfo PartManagerPartInfo in FParts.List) PartManagerPartInfo.FieldRelations.Clear();
			}
		}

		public void ClearPartFieldAssignments()
		{
			if (FParts != null)
			{
				foreach (CPartManagerPartInfo PartManagerPartInfo in FParts.List) PartManagerPartInfo.FieldAssignments.Clear();
			}
		}

		public void ClearPartValueAssignments()
		{
			if (FParts != null)
			{
				foreach (CPartManagerPartInfo PartManagerPartInfo in FParts.List) PartManagerPartInfo.ValueAssignments.Clear();
			}
		}

		public void ClearPartDefaultValueAssignments()
		{
			if (FParts != null)
			{
				foreach (CPartManagerPartInfo PartManagerPartInfo in FParts.List) PartManagerPartInfo.DefaultValueAssignments.Clear();
			}
		}

		public void ClearCommands()
		{
			if (FCommands != null) FCommands.Clear();
		}

		public void ClearChildObjects()
		{
			ClearChildObjectFieldRelations();
			if (FChildObjects != null) FChildObjects.Clear();
		}

		public void ClearChildObjectFieldRelations()
		{
			if (FChildObjects != null)
			{
				foreach (CPartManagerChildObjectInfo PartManagerChildObjectInfo in FChildObjects.List) PartManagerChildObjectInfo.FieldRelations.Clear();
			}
		}

		/// <summary>
		/// Items are cleared per tree first, then the tree list, following the same order as
		/// ClearParts.
		/// </summary>
		public void ClearArrivalTrees()
		{
			ClearArrivalTreeItems();
			if (FArrivalTrees != null) FArrivalTrees.Clear();
		}

		public void ClearArrivalTreeItems()
		{
			if (FArrivalTrees != null)
			{
				foreach (CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType> ArrivalTreeInfo in FArrivalTrees.List) ArrivalTreeInfo.Items.Clear();
			}
		}

		/// <summary>
		/// Goes through FormInfo, so it depends on FFormInfo still holding the type built in the
		/// constructor.
		/// </summary>
		public void ClearToolbars()
		{
			FormInfo.ClearToolbars();
		}

		/// <summary>
		/// Starts from the user's default level and lets each group's part-manager level compete
		/// through CompareAccessLevel, with preferred groups tracked through PreferredExists.
		/// RightExists becomes true once the user has any group at all.
		/// </summary>
		public override CListAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
		{
			CListAccessLevel AccessLevel = UserInfo.DefaultListAccessLevel;
			bool RightExists = false;
			bool PreferredExists = false;
			foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
			{
				if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, UserGroupRightInfo.GroupInfo.PartManagersAccessLevel, AccessLevel, UserGroupRightInfo.Preferred, PreferredExists, RightExists))
				{
					AccessLevel = UserGroupRightInfo.GroupInfo.PartManagersAccessLevel;
					if (UserGroupRightInfo.Preferred) PreferredExists = UserGroupRightInfo.Preferred;
				}
				RightExists = true;
			}
			// Only a user with groups reaches the per-object pass: flags are reset, and only
			// rights naming this very manager and suitable for the given company and period can
			// change the level carried over from the first pass.
			if (RightExists)
			{
				RightExists = false;
				PreferredExists = false;
				foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
				{
					foreach (CPartManagerRightInfo PartManagerRightInfo in UserGroupRightInfo.GroupInfo.PartManagerRights)
					{
						if (PartManagerRightInfo.ObjectInfo == this && PartManagerRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
						{
							if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, PartManagerRightInfo.AccessLevel, AccessLevel, UserGroupRightInfo.Preferred, PreferredExists, RightExists))
							{
								AccessLevel = PartManagerRightInfo.AccessLevel;
								if (UserGroupRightInfo.Preferred) PreferredExists = UserGroupRightInfo.Preferred;
							}
							RightExists = true;
						}
					}
				}
			}
			// With no matching per-object right, or no groups at all, the project's right
			// dependencies decide, starting from the level found so far; it may also set
			// RightExists through the ref argument.
			if (!RightExists) AccessLevel = ProjectInfo.RightDependencies.GetAccessLevel(this, UserInfo, CompanyInfo, PeriodInfo, AccessLevel, ForUserAccess, ref RightExists);
			return AccessLevel;
		}
	}
}
