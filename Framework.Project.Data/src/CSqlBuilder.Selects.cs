/*
 * Builds SQL select command objects, and their SQL text, from data object metadata: fields,
 * filters, groups, group filters and orders. SynchronizedGetSelectUnManaged turns one object's
 * metadata into a single command with joins and conditions, and relies on the shared Aliases state
 * for table aliases. GetSelect chooses the build path by the object's kind and may nest a derived
 * object's select as the data source or chain several selects into a union. The GetSelect and
 * GetSelectSql overloads fill in defaults and pass down to the full overload, and GetFields and
 * GetField produce the select list.
 */
using System;
using System.Linq;
using Framework.Data.Sql;
using Framework.Project.Info;

namespace Framework.Project.Data {
	public partial class CSqlBuilder {
		protected CSqlSelectCommand SynchronizedGetSelectUnManaged(
			CRecordSelectionType SelectionType,
			CRecordTopSelectionType TopSelectionType,
			int SelectionAmount,
			CDataObjectInfo ObjectInfo,
			CFieldInfoList Fields,
			CConditionInfo Filter,
			string UnManagedFilter,
			CFieldInfoList Groups,
			CGroupSummaryType GroupSummaryType,
			CConditionInfo GroupFilter,
			string UnManagedGroupFilter,
			COrderedFieldInfoList Orders) {
			// A null field list means every field of the object is selected.
			if(Fields == null) Fields = ObjectInfo.Fields;
			CObjectRelationInfoList requiredObjectRelations = null;
			// Joins are only possible when the object has relations. With OptimizeSql, only
			// relations needed by the selected fields, filter, groups, group filter or order
			// fields are kept; otherwise every relation is joined.
			if(ObjectInfo.ObjectRelations.Count > 0) {
				if(ObjectInfo.OptimizeSql) {
					CFieldInfoList filterUsedFields = null;
					if(Filter != null && Filter.Count > 0) filterUsedFields = Filter.GetUsedFields();
					CFieldInfoList groupFilterUsedFields = null;
					if(GroupFilter != null && GroupFilter.Count > 0) groupFilterUsedFields = GroupFilter.GetUsedFields();
					CFieldInfoList orderFields = null;
					if(Orders != null) orderFields = Orders.Fields;
					requiredObjectRelations = GetRequiredObjectRelations(ObjectInfo.ObjectRelations, Fields, filterUsedFields, Groups, groupFilterUsedFields, orderFields);
					GetRequiredObjectRelations(requiredObjectRelations);
				}
				else requiredObjectRelations = ObjectInfo.ObjectRelations;
			}
			// Aggregate items cannot stay in a row filter, so a usable filter holding one is split
			// in two. For example, a filter "A = 1 and SUM(B) > 10" becomes Filter "A = 1" and
			// GroupFilter "SUM(B) > 10". Both halves are copies, so the caller's Filter object is
			// left unchanged.
			if(Filter != null && Filter.IsUsable()) {
				var aggregateFieldItem = Filter.GetFirstAggregateFieldItem();
				if(aggregateFieldItem != null) {
					// The split would overwrite a group filter the caller supplied, so an existing
					// usable group filter makes this an error. The message names the object and
					// the offending field.
					if(GroupFilter != null && GroupFilter.IsUsable()) throw new CProjectException("Filtre içerisinde toplam alanı kullanılamaz, grup filtresi içerisinde kullanmanız gerekiyor !" + Environment.NewLine + aggregateFieldItem.FieldInfo.Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + aggregateFieldItem.FieldInfo.Name);
					var filter = Filter.Copy();
					filter.RemoveAggregateFieldItems();
					var groupFilter = Filter.Copy();
					groupFilter.RemoveNotAggregateFieldItems();
					Filter = filter;
					GroupFilter = groupFilter;
				}
			}
			// Aliases.GetValue supplies the data source and field aliases below, so the shared
			// alias state is reset before the build and again after it.
			ResetAliases();
			CSqlDatabaseAccessInfo accessInfo = GetDatabaseAccessInfo(ObjectInfo);
			CSqlSelectCommand command = new CSqlSelectCommand();
			command.SelectionType = CSqlCommandBridge.ToRecordSelectionType(SelectionType);
			command.TopSelectionType = CSqlCommandBridge.ToRecordTopSelectionType(TopSelectionType);
			command.SelectionAmount = SelectionAmount;
			command.DataSource = new CSqlDataObject(accessInfo.DatabaseName, accessInfo.UserName, ObjectInfo.DatabaseObject.Name, Aliases.GetValue(ObjectInfo));
			command.Fields = GetFields(ObjectInfo, Fields);
			// requiredObjectRelations stays null when the object has no relations, and then no
			// joins are emitted.
			if(requiredObjectRelations != null) command.Joins = GetJoins(Fields, requiredObjectRelations);
			if(Filter != null) command.Filter = GetCondition(ObjectInfo, Filter);
			// Raw filter text is appended as one more unmanaged condition after the managed
			// conditions. A condition list is created first if there was no managed filter.
			if(!string.IsNullOrEmpty(UnManagedFilter)) {
				if(command.Filter == null) command.Filter = new CSqlConditionList();
				command.Filter.Add(new CSqlUnManagedCondition(UnManagedFilter));
			}
			if(Groups != null) command.Groups = GetGroups(ObjectInfo, Groups);
			if(GroupFilter != null) command.GroupFilter = GetCondition(ObjectInfo, GroupFilter);
			// The group summary type is always copied, even when Groups is null.
			command.GroupSummaryType = CSqlCommandBridge.ToGroupSummaryType(GroupSummaryType);
			if(!string.IsNullOrEmpty(UnManagedGroupFilter)) {
				if(command.GroupFilter == null) command.GroupFilter = new CSqlConditionList();
				command.GroupFilter.Add(new CSqlUnManagedCondition(UnManagedGroupFilter));
			}
			// Orders are emitted only when every visual field used for ordering is among the
			// selected fields; otherwise the command is left unordered.
			if(Orders != null && Fields.Contains(Orders.Fields.VisualFields)) command.Orders = GetOrders(Orders);
			ResetAliases();
			return command;
		}
		/// <summary>
		/// Picks the build strategy from the object's kind and returns null for any kind not
		/// handled here. Physical objects need no post-processing after GetSelectUnManaged.
		/// </summary>
		public CSqlSelectCommand GetSelect(CRecordSelectionType SelectionType, CRecordTopSelectionType TopSelectionType, int SelectionAmount, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			if(ObjectInfo.IsPhysical()) return GetSelectUnManaged(SelectionType, TopSelectionType, SelectionAmount, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
			if(ObjectInfo is CManagedViewInfo) {
				var managedViewInfo = ObjectInfo as CManagedViewInfo;
				CSqlSelectCommand command = GetSelectUnManaged(SelectionType, TopSelectionType, SelectionAmount, managedViewInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
				// A physical derived object only needs the data source's database and user swapped
				// to the derived object's access info. A non-physical one is replaced by its own
				// select, nested as a subquery under the same alias so field references still
				// resolve.
				if(managedViewInfo.DerivedObjectInfo.IsPhysical()) {
					CSqlDatabaseAccessInfo accessInfo = GetDatabaseAccessInfo(managedViewInfo.DerivedObjectInfo);
					var dataObject = command.DataSource as CSqlDataObject;
					dataObject.DatabasePrefix.DatabaseName = accessInfo.DatabaseName;
					dataObject.DatabasePrefix.UserName = accessInfo.UserName;
				}
				else {
					CSqlSelectCommand derivedObjectSelect = GetObjectSelect(managedViewInfo.DerivedObjectInfo, false);
					derivedObjectSelect.Alias = command.DataSource.Alias;
					command.DataSource = derivedObjectSelect;
				}
				return command;
			}
			// The view's stored command text becomes the base command. Only Filter and Orders are
			// applied on top; selection, group and unmanaged-filter arguments are not used on this
			// path.
			if(ObjectInfo is CUnManagedViewInfo) {
				CSqlSelectCommand command = new CSqlSelectCommand(this.SetCustomCommands(ObjectInfo.ProjectInfo, (ObjectInfo as CUnManagedViewInfo).Command));
				command.DataSource = new CSqlDataObject(ObjectInfo.DatabaseObject.Name);
				if(Filter != null) command.Filter = GetCondition(Filter);
				if(Orders != null) command.Orders = GetOrders(Orders);
				return command;
			}
			// The outer select is built over the united view's own metadata, and its data source
			// is replaced by a chain of member selects. Each member select is linked to the
			// previous one through NextCommand with that member's union type.
			if(ObjectInfo is CUnitedViewInfo) {
				var masterSelect = GetSelectUnManaged(SelectionType, TopSelectionType, SelectionAmount, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
				CSqlSelectCommand firstSelect = null;
				CSqlSelectCommand prevuSelect = null;
				int i = 0;
				var unitedView = ObjectInfo as CUnitedViewInfo;
				foreach(var unitedViewInfo in unitedView.UnitedViews) {
					CSqlSelectCommand select = GetObjectSelect(unitedViewInfo.UnitedView, unitedViewInfo.Filter, false);
					// With an identity field, each member is wrapped in an outer select that emits
					// the member's constant IdentityValue under the identity field's name,
					// followed by all of the member's columns.
					if(unitedView.IdentityField != null) {
						select = new CSqlSelectCommand(select, new CSqlFieldList());
						select.DataSource.Alias = unitedViewInfo.UnitedView.Name;
						select.Fields.Add(new CSqlValueField(unitedViewInfo.IdentityValue, unitedView.IdentityField.Name));
						select.Fields.Add(new CSqlAllField(unitedViewInfo.UnitedView.Name));
					}
					// The loop needs at least one united view; with none, firstSelect stays null
					// when its alias is set below.
					if(i == 0) firstSelect = select;
					else prevuSelect.NextCommand = new CSqlLinkedSelectCommand(select, CSqlCommandBridge.ToUnionType(unitedViewInfo.UnionType));
					prevuSelect = select;
					i++;
				}
				// The union chain is aliased with the object's name so the outer select can refer
				// to it.
				firstSelect.Alias = ObjectInfo.Name;
				masterSelect.DataSource = firstSelect;
				return masterSelect;
			}
			if(ObjectInfo is CPartManagerInfo) {
				var partManager = ObjectInfo as CPartManagerInfo;
				// With UseDerivedObject set, the derived object's select over its RecordListFields
				// is returned directly, and every other argument is ignored.
				if(partManager.UseDerivedObject) return GetObjectSelect(partManager.DerivedObjectInfo, partManager.DerivedObjectInfo.RecordListFields, true);
				CSqlSelectCommand command = GetSelectUnManaged(SelectionType, TopSelectionType, SelectionAmount, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
				// Otherwise the derived object's select is nested as the data source under the
				// alias the outer command assigned, as in the non-physical managed-view case.
				CSqlSelectCommand derivedObjectSelect = GetObjectSelect(partManager.DerivedObjectInfo, false);
				derivedObjectSelect.Alias = command.DataSource.Alias;
				command.DataSource = derivedObjectSelect;
				return command;
			}
			return null;
		}
		public string GetSelectSql(CRecordSelectionType SelectionType, CRecordTopSelectionType TopSelectionType, int SelectionAmount, CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			return GetSelect(SelectionType, TopSelectionType, SelectionAmount, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			// Overloads without selection arguments select all records, with the default
			// top-selection type and an amount of 0.
			return GetSelect(CRecordSelectionType.All, default(CRecordTopSelectionType), 0, ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			return GetSelect(ObjectInfo, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, COrderedFieldInfoList Orders) {
			// No groups, the default summary type, no group filter and empty raw group-filter
			// text.
			return GetSelect(ObjectInfo, Fields, Filter, UnManagedFilter, null, default(CGroupSummaryType), null, "", Orders);
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, COrderedFieldInfoList Orders) {
			return GetSelect(ObjectInfo, Fields, Filter, UnManagedFilter, Orders).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter) {
			return GetSelect(ObjectInfo, Fields, Filter, UnManagedFilter, null);
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter) {
			return GetSelect(ObjectInfo, Fields, Filter, UnManagedFilter).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter) {
			return GetSelect(ObjectInfo, Fields, Filter, "");
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CConditionInfo Filter) {
			return GetSelect(ObjectInfo, Fields, Filter).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo, CFieldInfoList Fields) {
			return GetSelect(ObjectInfo, Fields, null);
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo, CFieldInfoList Fields) {
			return GetSelect(ObjectInfo, Fields).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CDataObjectInfo ObjectInfo) {
			return GetSelect(ObjectInfo, null);
		}
		public string GetSelectSql(CDataObjectInfo ObjectInfo) {
			return GetSelect(ObjectInfo).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			// The object is taken from the first field's owner, so Fields must hold at least one
			// item. This holds for every Fields-only overload below.
			return GetSelect(Fields[0].Owner, Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders);
		}
		public string GetSelectSql(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, CFieldInfoList Groups, CGroupSummaryType GroupSummaryType, CConditionInfo GroupFilter, string UnManagedGroupFilter, COrderedFieldInfoList Orders) {
			return GetSelect(Fields, Filter, UnManagedFilter, Groups, GroupSummaryType, GroupFilter, UnManagedGroupFilter, Orders).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, COrderedFieldInfoList Orders) {
			return GetSelect(Fields[0].Owner, Fields, Filter, UnManagedFilter, Orders);
		}
		public string GetSelectSql(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter, COrderedFieldInfoList Orders) {
			return GetSelect(Fields, Filter, UnManagedFilter, Orders).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter) {
			return GetSelect(Fields[0].Owner, Fields, Filter, UnManagedFilter);
		}
		public string GetSelectSql(CFieldInfoList Fields, CConditionInfo Filter, string UnManagedFilter) {
			return GetSelect(Fields, Filter, UnManagedFilter).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CFieldInfoList Fields, CConditionInfo Filter) {
			return GetSelect(Fields[0].Owner, Fields, Filter);
		}
		public string GetSelectSql(CFieldInfoList Fields, CConditionInfo Filter) {
			return GetSelect(Fields, Filter).ToSql(DatabaseType);
		}
		public CSqlSelectCommand GetSelect(CFieldInfoList Fields) {
			return GetSelect(Fields[0].Owner, Fields);
		}
		public string GetSelectSql(CFieldInfoList Fields) {
			return GetSelect(Fields).ToSql(DatabaseType);
		}
		/// <summary>
		/// Selects every column of the object's database object, using the object's name as the
		/// table alias, with no filter, joins or orders.
		/// </summary>
		public CSqlSelectCommand GetSimpleSelect(CDataObjectInfo ObjectInfo) {
			CSqlDatabaseAccessInfo accessInfo = GetDatabaseAccessInfo(ObjectInfo);
			return new CSqlSelectCommand(new CSqlDataObject(accessInfo.DatabaseName, accessInfo.UserName, ObjectInfo.DatabaseObject.Name, ObjectInfo.DatabaseObject.Name), new CSqlField[] { new CSqlAllField(ObjectInfo.DatabaseObject.Name) });
		}
		public string GetSimpleSelectSql(CDataObjectInfo ObjectInfo) {
			return GetSimpleSelect(ObjectInfo).ToSql(DatabaseType);
		}
		/// <summary>
		/// Uses a "table.*" column when the requested physical fields cover the object's own
		/// selected physical fields. For a non-physical object with a derived object, the
		/// comparison is against the derived object's count instead.
		/// </summary>
		public CSqlFieldList GetFields(CDataObjectInfo ObjectInfo, CFieldInfoList Fields) {
			CSqlFieldList result = new CSqlFieldList();
			CDataObjectInfo derivedObjectInfo = ObjectInfo.GetDerivedObjectInfo();
			bool useAll = false;
			if(ObjectInfo.IsPhysical() || derivedObjectInfo == null) {
				// Equal counts trigger useAll. For example, if 5 of 5 selected physical fields are
				// requested, the list starts with "alias.*".
				if(Fields.PhysicalFields.Count == ObjectInfo.SelectedFields.PhysicalFields.Count) useAll = true;
			}
			else if(derivedObjectInfo != null) {
				// Here, requesting at least as many physical fields as the derived object selects
				// is enough to trigger useAll.
				if(Fields.PhysicalFields.Count >= derivedObjectInfo.SelectedFields.PhysicalFields.Count) useAll = true;
			}
			if(useAll) result.Add(new CSqlAllField(Aliases.GetValue(ObjectInfo)));
			// Under useAll, non-visual fields are already covered by "*", so only selected visual
			// fields are added. Without useAll, every selected field is added individually.
			foreach(CFieldInfo field in Fields)
				if(field.Selected && !(!field.Visual && useAll)) result.Add(GetField(ObjectInfo, field, null, true, true, false, true));
			return result;
		}
		/// <summary>
		/// Converts one field's metadata into a select-list item. OnlyFieldName yields the bare
		/// field name, non-visual fields go through GetSqlField, and visual fields are resolved by
		/// their source below.
		/// </summary>
		public CSqlField GetField(CDataObjectInfo ObjectInfo, CFieldInfo Field, CObjectRelationInfo MainRelationInfo, bool NullControl, bool AsFieldName, bool OnlyFieldName, bool Expressions) {
			CSqlField result = null;
			if(!OnlyFieldName) {
				if(Field.Visual) {
					// A visual field that comes from a related object is resolved through its
					// source relation, with this object's alias as the starting point.
					if(Field.SourceObjectRelation != null) result = GetVisualField(Field, Field.SourceObjectRelation, Field.SourceObjectRelation, Aliases.GetValue(ObjectInfo), NullControl, AsFieldName);
					else {
						if(Field.HasSqlExpression) {
							// Expression text has custom commands substituted, gets a table alias
							// added and is wrapped in parentheses. The alias is this object's
							// alias, or, when MainRelationInfo is given, the alias of
							// SqlExpressionFieldObjectRelationItem or of the relation item at
							// RelationItemIndex.
							if(Expressions) result = new CSqlUnmanagedField("(" + this.AddAliasToExpression(ObjectInfo, MainRelationInfo, Field, this.SetCustomCommands(Field.Owner.ProjectInfo, Field.SqlExpression), MainRelationInfo != null ? Aliases.GetValue((SqlExpressionFieldObjectRelationItem != null ? SqlExpressionFieldObjectRelationItem : MainRelationInfo.Items[RelationItemIndex]), MainRelationInfo, AliasRecursive) : Aliases.GetValue(ObjectInfo)) + ")", AsFieldName ? Field.Name : "");
							else result = new CSqlDataField(Field.Name);
						}
						else {
							// Aggregates recurse into GetField for their inner field, with the
							// same flags. An aggregate with no inner field gets a null argument.
							if(Field.AggregateInfo != null) result = new CSqlAggregateField(Field.AggregateInfo.FieldInfo != null ? GetField(ObjectInfo, Field.AggregateInfo.FieldInfo, MainRelationInfo, NullControl, AsFieldName, OnlyFieldName, Expressions) : null, CSqlCommandBridge.ToAggregateFunction(Field.AggregateInfo.Function), AsFieldName ? Field.Name : "");
							else {
								// A visual field with no source, expression or aggregate has no
								// column behind it. When named, it is emitted as the field's empty
								// value under the field name.
								if(AsFieldName) result = new CSqlValueField(Field.GetEmptyValue(true), Field.Name);
								else result = new CSqlDataField(Field.Name);
							}
						}
					}
				}
				else result = GetSqlField(ObjectInfo, Field);
			}
			else result = new CSqlDataField(Field.Name);
			return result;
		}
		/// <summary>
		/// Uses the field's owner as the object whose alias qualifies the field.
		/// </summary>
		public CSqlField GetField(CFieldInfo Field, CObjectRelationInfo MainRelationInfo, bool NullControl, bool AsFieldName, bool OnlyFieldName, bool Expressions) {
			return GetField(Field.Owner, Field, MainRelationInfo, NullControl, AsFieldName, OnlyFieldName, Expressions);
		}
	}
}
