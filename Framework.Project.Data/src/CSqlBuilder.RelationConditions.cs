/*
 * Builds SQL conditions, filter strings, and SELECT and UPDATE commands from relation metadata and
 * a data object that supplies the values to compare. Most condition builders hand a pair of field
 * lists to GetFieldsDataCondition, and swapping the pair turns a relation around. The string
 * variants render the result with GetConditionSql or ToSql(DatabaseType). Free-text filters from
 * the metadata go through SetCustomCommands, are aliased by AddAliasToExpression between two
 * ResetAliases calls, and are inserted as the first condition item.
 * GetObjectRelationProcessPartCondition and GetRecordUpdateRelationCondition lock SyncRoot before
 * calling their Synchronized counterparts, and the reverse condition locks it around its own alias
 * step.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Info;
using Framework.Project.Data;
using System.Linq;

namespace Framework.Project.Data
{
    public partial class CSqlBuilder
    {
        /// <summary>
        /// Combines field-equality items built from Data with the relation's free-text filter. With
        /// NotCreateRelationFilterItems set, no field items are built, and the result is null
        /// unless a filter text exists. FirstValue switches both the field pairs, to only those
        /// flagged for selection filtering, and the filter text, to SelectionFilter instead of
        /// RelationFilter. ByFieldSelection ignores the flagged subset and adds a second group of
        /// items from the field-selection source and target lists.
        /// </summary>
        protected CConditionInfo SynchronizedGetObjectRelationCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias, bool NotCreateRelationFilterItems, bool ByFieldSelection, bool FirstValue)
        {
            CConditionInfo Result = null;
            if (NotCreateRelationFilterItems == false)
            {
                if (ByFieldSelection == false)
                {
                    CFieldInfoList RelationFields = RelationItemInfo.FieldRelations.RelationFields;
                    CFieldInfoList RelationedFields = RelationItemInfo.FieldRelations.RelationedFields;
                    // The two lists are filled in the same loop, so the index of each relation
                    // field still matches the index of its relationed partner, which
                    // GetFieldsDataCondition pairs up.
                    if (FirstValue == true)
                    {
                        RelationFields = new CFieldInfoList();
                        RelationedFields = new CFieldInfoList();
                        foreach (CObjectRelationItemFieldRelationInfo FieldRelation in RelationItemInfo.FieldRelations)
                        {
                            if (FieldRelation.UseForSelectionFilter == true)
                            {
                                RelationFields.Add(FieldRelation.RelationFieldInfo);
                                RelationedFields.Add(FieldRelation.RelationedFieldInfo);
                            }
                        }
                    }
                    Result = GetFieldsDataCondition(RelationItemInfo.RelationObjectInfo, RelationFields, RelationedFields, Data, FirstValue);
                }
                else
                {
                    // Items from every field relation come first, then the field-selection pairs
                    // are joined onto them, each group built with a different final flag.
                    Result = GetFieldsDataCondition(RelationItemInfo.RelationObjectInfo, RelationItemInfo.FieldRelations.RelationFields, RelationItemInfo.FieldRelations.RelationedFields, Data, true);
                    Result.Join(GetFieldsDataCondition(RelationItemInfo.RelationObjectInfo, RelationItemInfo.FieldSelections.UseAsFieldRelationSourceFields, RelationItemInfo.FieldSelections.UseAsFieldRelationTargetFields, Data, false));
                }
            }
            string RelationFilter = "";
            if (FirstValue == true)
                RelationFilter = RelationItemInfo.SelectionFilter;
            else
                RelationFilter = RelationItemInfo.RelationFilter;
            // An empty or null filter text leaves Result untouched, which may still be null when
            // field items were skipped.
            if (!string.IsNullOrEmpty(RelationFilter))
            {
                if (AddAlias == true)
                {
                    // The alias state is reset before aliasing so the expression starts fresh, and
                    // again afterwards so its aliases do not carry into the next build.
                    ResetAliases();
                    RelationFilter = AddAliasToExpression(
                        RelationItemInfo.RelationObjectInfo,
                        null,
                        null,
                        SetCustomCommands(RelationItemInfo.Owner.ProjectInfo, RelationFilter));
                    ResetAliases();
                }
                // This is reached only when field items were skipped. It creates an empty
                // condition over the relation object's fields so that the filter expression has
                // somewhere to go.
                if (Result == null)
                    Result = new CConditionInfo(RelationItemInfo.RelationObjectInfo.Fields);
                // Index 0 places the free-text expression ahead of any field items already in the
                // condition.
                Result.Insert(0, new CConditionItemInfo(
                    Result,
                    CConditionItemType.Expression,
                    null,
                    RelationFilter));
            }
            return Result;
        }

        /// <summary>
        /// Builds the default relation condition: field items are created, the full FieldRelations
        /// pairing is used, and the relation filter, not the selection filter, is applied.
        /// </summary>
        public CConditionInfo GetObjectRelationCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias)
        {
            return GetObjectRelationCondition(RelationItemInfo, Data, AddAlias, false, false, false);
        }

        /// <summary>
        /// Works like the forward condition with the two field lists swapped, and uses SqlCondition
        /// rather than RelationFilter as the extra expression. When AddAlias is set, UsedFields is
        /// handed to AddAliasToExpression, and the caller reads it back after the call.
        /// </summary>
        public CConditionInfo GetReverseObjectRelationCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias, ref CFieldInfoList UsedFields)
        {
            CConditionInfo Result = GetFieldsDataCondition(RelationItemInfo.FieldRelations.RelationedFields, RelationItemInfo.FieldRelations.RelationFields, Data);
            if (RelationItemInfo.HasSqlCondition == true)
            {
                string SqlCondition = RelationItemInfo.SqlCondition;
                // The lock is the single statement of this if, so SyncRoot is taken only when
                // aliasing. An unaliased SqlCondition is inserted as written.
                if (AddAlias == true)
                lock (SyncRoot)
                {
                    ResetAliases();
                    // This aliases against the relation's Owner rather than RelationObjectInfo,
                    // matching the reversed field direction.
                    SqlCondition = AddAliasToExpression(
                        RelationItemInfo.Owner,
                        null,
                        null,
                        SetCustomCommands(RelationItemInfo.Owner.ProjectInfo, SqlCondition),
                        ref UsedFields);
                    ResetAliases();
                }
                Result.Insert(0, new CConditionItemInfo(
                    Result,
                    CConditionItemType.Expression,
                    null,
                    SqlCondition));
            }
            return Result;
        }

        /// <summary>
        /// The UsedFields collected by the aliasing step are discarded here.
        /// </summary>
        public CConditionInfo GetReverseObjectRelationCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias)
        {
            CFieldInfoList UsedFields = null;
            return GetReverseObjectRelationCondition(RelationItemInfo, Data, AddAlias, ref UsedFields);
        }

        /// <summary>
        /// Uses the separate SelectionObjectFieldRelations pairing. It is static because no alias
        /// state is touched.
        /// </summary>
        public static CConditionInfo GetObjectRelationSelectionObjectCondition(CObjectRelationItemInfo RelationItemInfo, object Data)
        {
            return GetFieldsDataCondition(
                RelationItemInfo.SelectionObjectFieldRelations.RelationFields,
                RelationItemInfo.SelectionObjectFieldRelations.RelationedFields,
                Data);
        }

        public string GetObjectRelationSelectionObjectFilter(CObjectRelationItemInfo RelationItemInfo, object Data)
        {
            return GetConditionSql(GetObjectRelationSelectionObjectCondition(RelationItemInfo, Data));
        }

        public CConditionInfo GetObjectRelationProcessPartCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias)
        {
            lock (SyncRoot)
            {
                return SynchronizedGetObjectRelationProcessPartCondition(RelationItemInfo, Data, AddAlias);
            }
        }

        /// <summary>
        /// Expects the caller to hold SyncRoot, as the wrapper above does. The field pairs come
        /// from ProcessPartFieldRelations, and the extra expression is always RelationFilter.
        /// </summary>
        protected CConditionInfo SynchronizedGetObjectRelationProcessPartCondition(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias)
        {
            CConditionInfo Result = GetFieldsDataCondition(
                RelationItemInfo.ProcessPartFieldRelations.RelationFields,
                RelationItemInfo.ProcessPartFieldRelations.RelationedFields,
                Data);
            if (!string.IsNullOrEmpty(RelationItemInfo.RelationFilter))
            {
                string RelationFilter = RelationItemInfo.RelationFilter;
                if (AddAlias == true)
                {
                    ResetAliases();
                    RelationFilter = AddAliasToExpression(
                        RelationItemInfo.RelationObjectInfo,
                        null,
                        null,
                        SetCustomCommands(RelationItemInfo.Owner.ProjectInfo, RelationFilter));
                    ResetAliases();
                }
                Result.Insert(0, new CConditionItemInfo(
                    Result,
                    CConditionItemType.Expression,
                    null,
                    RelationFilter));
            }
            return Result;
        }

        public string GetObjectRelationProcessPartFilter(CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias)
        {
            return GetConditionSql(GetObjectRelationProcessPartCondition(RelationItemInfo, Data, AddAlias));
        }

        /// <summary>
        /// The parent-side condition keeps RelationFields first. The child-side version below swaps
        /// the two lists to query in the other direction.
        /// </summary>
        public static CConditionInfo GetParentTableFieldRelationCondition(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetFieldsDataCondition(
                RelationInfo.RelationFields,
                RelationInfo.RelationedFields,
                Data);
        }

        public string GetParentTableFieldRelationFilter(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetConditionSql(GetParentTableFieldRelationCondition(RelationInfo, Data));
        }

        public static CConditionInfo GetChildTableFieldRelationCondition(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetFieldsDataCondition(
                RelationInfo.RelationedFields,
                RelationInfo.RelationFields,
                Data);
        }

        public string GetChildTableFieldRelationFilter(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetConditionSql(GetChildTableFieldRelationCondition(RelationInfo, Data));
        }

        public CConditionInfo GetRecordUpdateRelationCondition(CRecordUpdateInfo UpdateInfo, object Data)
        {
            lock (SyncRoot)
            {
                return SynchronizedGetRecordUpdateRelationCondition(UpdateInfo, Data);
            }
        }

        /// <summary>
        /// Expects the caller to hold SyncRoot. Compare values are computed up front from all field
        /// relations by CProjectDataHelper rather than read through a second field list. The filter
        /// is always aliased, against UpdateTableInfo, while its custom commands are resolved from
        /// TableInfo's project.
        /// </summary>
        protected CConditionInfo SynchronizedGetRecordUpdateRelationCondition(CRecordUpdateInfo UpdateInfo, object Data)
        {
            CConditionInfo Result = GetFieldsDataCondition(
                UpdateInfo.FieldRelations.RelationFields,
                CProjectDataHelper.GetRelationedFieldValues(UpdateInfo.FieldRelations.ToArray(), Data));
            if (!string.IsNullOrEmpty(UpdateInfo.Filter))
            {
                ResetAliases();
                Result.Insert(0, new CConditionItemInfo(
                    Result,
                    CConditionItemType.Expression,
                    null,
                    AddAliasToExpression(
                        UpdateInfo.UpdateTableInfo,
                        null,
                        null,
                        SetCustomCommands(UpdateInfo.TableInfo.ProjectInfo, UpdateInfo.Filter))));
                ResetAliases();
            }
            return Result;
        }

        public string GetRecordUpdateRelationFilter(CRecordUpdateInfo UpdateInfo, object Data)
        {
            return GetConditionSql(GetRecordUpdateRelationCondition(UpdateInfo, Data));
        }

        /// <summary>
        /// Passes the index field list as both arguments, so each index column is compared with
        /// Data's value for that same field.
        /// </summary>
        public static CConditionInfo GetIndexCondition(CIndexInfo IndexInfo, object Data)
        {
            return GetFieldsDataCondition(
                IndexInfo.Fields.Fields,
                IndexInfo.Fields.Fields,
                Data);
        }

        public string GetIndexFilter(CIndexInfo IndexInfo, object Data)
        {
            return GetConditionSql(GetIndexCondition(IndexInfo, Data));
        }

        /// <summary>
        /// Chooses the selected columns in three ways. DontChooseField selects only the first
        /// relation field. ByFieldSelection or FirstValue selects the relation fields followed by
        /// the field-selection sources. Otherwise the selection sources are used, or the first
        /// relation field when there are none. The branches that index [0] require at least one
        /// relation field.
        /// </summary>
        public CSqlSelectCommand GetObjectRelationSelect(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, object Data, bool ByFieldSelection, bool FirstValue, bool FirstSingleValue, bool NotCreateRelationFilterItems, bool DontChooseField)
        {
            CFieldInfoList Fields = null;
            if (DontChooseField == true)
            {
                Fields = new CFieldInfoList();
                Fields.Add(RelationItemInfo.FieldRelations.RelationFields[0]);
            }
            else
            if (ByFieldSelection == true || FirstValue == true)
            {
                Fields = new CFieldInfoList();
                Fields.AddRange(RelationItemInfo.FieldRelations.RelationFields);
                Fields.AddRange(RelationItemInfo.FieldSelections.SourceFields);
            }
            else
            {
                if (RelationItemInfo.FieldSelections.SourceFields.Count > 0)
                    Fields = RelationItemInfo.FieldSelections.SourceFields;
                else
                {
                    Fields = new CFieldInfoList();
                    Fields.Add(RelationItemInfo.FieldRelations.RelationFields[0]);
                }
            }
            // The relation condition is always aliased here. The caller's Filter is joined onto
            // it, or used alone when no relation condition results, so FullFilter may be null.
            CConditionInfo FullFilter = GetObjectRelationCondition(RelationItemInfo, Data, true, NotCreateRelationFilterItems, ByFieldSelection, FirstValue);
            if (FullFilter != null)
            {
                if (Filter != null)
                    FullFilter.Join(Filter);
            }
            else
                FullFilter = Filter;
            // The table comes from the owner of the first selected field, so every chosen field is
            // expected to belong to that same object.
            CSqlSelectCommand Result = GetObjectSelect(
                Fields[0].Owner, 
                Fields, 
                FullFilter,
                FirstValue);
            // FirstValue limits the select to one row.
            if (FirstValue == true)
            {
                Result.TopSelectionType = CSqlRecordTopSelectionType.Unit;
                Result.SelectionAmount = 1;
                // A second select with the same fields and the same FullFilter instance has its
                // columns replaced by COUNT. It is then wrapped as a value column named
                // CountFieldName and put first, so the single returned row also reports how many
                // rows match the filter.
                if (FirstSingleValue == true)
                {
                    CSqlSelectCommand CountSqlSelect = GetObjectSelect(Fields[0].Owner, Fields, FullFilter, false);
                    CountSqlSelect.Fields.Clear();
                    CountSqlSelect.Fields.Add(new CSqlAggregateField(null, CSqlAggregateFunction.Count, "COUNT"));
                    CSqlValueField CountSqlField = new CSqlValueField(CountSqlSelect, CountFieldName);
                    Result.Fields.Insert(0, CountSqlField);
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds the plain relation select with no extra filter, no first-value limit and relation
        /// field items included.
        /// </summary>
        public CSqlSelectCommand GetObjectRelationSelect(CObjectRelationItemInfo RelationItemInfo, object Data, bool ByFieldSelection, bool DontChooseField)
        {
            return GetObjectRelationSelect(RelationItemInfo, null, Data, ByFieldSelection, false, false, false, DontChooseField);
        }

        public string GetObjectRelationSelectSql(CObjectRelationItemInfo RelationItemInfo, CConditionInfo Filter, object Data, bool ByFieldSelection, bool FirstValue, bool FirstSingleValue, bool NotCreateRelationFilterItems, bool DontChooseField)
        {
            return GetObjectRelationSelect(RelationItemInfo, Filter, Data, ByFieldSelection, FirstValue, FirstSingleValue, NotCreateRelationFilterItems, DontChooseField).ToSql(DatabaseType);
        }

        public string GetObjectRelationSelectSql(CObjectRelationItemInfo RelationItemInfo, object Data, bool ByFieldSelection, bool DontChooseField)
        {
            return GetObjectRelationSelect(RelationItemInfo, Data, ByFieldSelection, DontChooseField).ToSql(DatabaseType);
        }

        /// <summary>
        /// Selects the given Fields with the reversed relation condition. If the aliased
        /// SqlCondition referenced any visual fields, every used field is appended to a new list,
        /// which leaves the caller's list unchanged. The first output field's owner is the table
        /// selected from.
        /// </summary>
        public CSqlSelectCommand GetSelectByObjectRelation(CObjectRelationItemInfo RelationItemInfo, CFieldInfoList Fields, object Data)
        {
            CFieldInfoList FieldsOut = Fields;
            CFieldInfoList UsedFields = null;
            CConditionInfo FullFilter = GetReverseObjectRelationCondition(RelationItemInfo, Data, true, ref UsedFields);
            if (UsedFields != null && UsedFields.VisualFields.Count > 0)
            {
                FieldsOut = new CFieldInfoList();
                FieldsOut.AddRange(Fields);
                FieldsOut.AddRange(UsedFields);
            }
            return GetObjectSelect(
                FieldsOut[0].Owner, 
                FieldsOut, 
                FullFilter,
                false);
        }

        /// <summary>
        /// Defaults the selected columns to the relationed side of the relation.
        /// </summary>
        public CSqlSelectCommand GetSelectByObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data)
        {
            return GetSelectByObjectRelation(RelationItemInfo, RelationItemInfo.FieldRelations.RelationedFields, Data);
        }

        public string GetSelectSqlByObjectRelation(CObjectRelationItemInfo RelationItemInfo, CFieldInfoList Fields, object Data)
        {
            return GetSelectByObjectRelation(RelationItemInfo, Fields, Data).ToSql(DatabaseType);
        }

        public string GetSelectSqlByObjectRelation(CObjectRelationItemInfo RelationItemInfo, object Data)
        {
            return GetSelectByObjectRelation(RelationItemInfo, Data).ToSql(DatabaseType);
        }

        /// <summary>
        /// Child-side select: relationed fields are compared with Data's relation-field values.
        /// When the relation's table is a part table with a usable filter, that filter is joined
        /// onto the freshly built condition.
        /// </summary>
        public CSqlSelectCommand GetSelectByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, CFieldInfoList Fields, object Data)
        {
            CConditionInfo Filter = GetFieldsDataCondition(
                RelationInfo.RelationedFields,
                RelationInfo.RelationFields,
                Data);
            if (RelationInfo.TableInfo is CPartTableInfo && (RelationInfo.TableInfo as CPartTableInfo).Filter.IsUsable())
                Filter.Join((RelationInfo.TableInfo as CPartTableInfo).Filter);
            return GetSelect(
                Fields,
                Filter);
        }

        public CSqlSelectCommand GetSelectByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetSelectByParentTableFieldRelation(RelationInfo, RelationInfo.RelationedFields, Data);
        }

        public string GetSelectSqlByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, CFieldInfoList Fields, object Data)
        {
            return GetSelectByParentTableFieldRelation(RelationInfo, Fields, Data).ToSql(DatabaseType);
        }

        public string GetSelectSqlByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetSelectByParentTableFieldRelation(RelationInfo, Data).ToSql(DatabaseType);
        }

        /// <summary>
        /// Parent-side select: the relation fields are compared, without the part-table filter used
        /// on the child side.
        /// </summary>
        public CSqlSelectCommand GetParentTableSelectByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, CFieldInfoList Fields, object Data)
        {
            return GetSelect(
                Fields,
                GetFieldsDataCondition(
                    RelationInfo.RelationFields,
                    RelationInfo.RelationedFields,
                    Data));
        }

        public CSqlSelectCommand GetParentTableSelectByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetParentTableSelectByParentTableFieldRelation(RelationInfo, RelationInfo.RelationFields, Data);
        }

        public string GetParentTableSelectSqlByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, CFieldInfoList Fields, object Data)
        {
            return GetParentTableSelectByParentTableFieldRelation(RelationInfo, Fields, Data).ToSql(DatabaseType);
        }

        public string GetParentTableSelectSqlByParentTableFieldRelation(CParentTableFieldRelationInfoList RelationInfo, object Data)
        {
            return GetParentTableSelectByParentTableFieldRelation(RelationInfo, Data).ToSql(DatabaseType);
        }

        /// <summary>
        /// Selects either just the first relation field, which must exist, or all target fields of
        /// the assignments. The filter is the locked record-update condition.
        /// </summary>
        public CSqlSelectCommand GetRecordUpdateRelationSelect(CRecordUpdateInfo UpdateInfo, object Data, bool DontChooseField)
        {
            CFieldInfoList Fields = null;
            if (DontChooseField == true)
            {
                Fields = new CFieldInfoList();
                Fields.Add(UpdateInfo.FieldRelations.RelationFields[0]);
            }
            else
                Fields = UpdateInfo.FieldAssignments.TargetFields;
            return GetSelect(
                Fields,
                GetRecordUpdateRelationCondition(UpdateInfo, Data));
        }

        public string GetRecordUpdateRelationSelectSql(CRecordUpdateInfo UpdateInfo, object Data, bool DontChooseField)
        {
            return GetRecordUpdateRelationSelect(UpdateInfo, Data, DontChooseField).ToSql(DatabaseType);
        }

        /// <summary>
        /// Builds one SET value per field assignment. Opposite switches every part of an assignment
        /// to its Opposite counterpart. A field-typed source goes to the overload that also takes
        /// Value, and any other source passes its stored constant to the three-argument overload
        /// below.
        /// </summary>
        public CSqlUpdateCommand GetRecordUpdate(CRecordUpdateInfo UpdateInfo, object Value, bool Opposite)
        {
            CSqlUpdateCommand Result = new CSqlUpdateCommand(
                GetSqlTable(UpdateInfo.UpdateTableInfo),
                new CSqlUpdateValueList(),
                new CSqlConditionList());
            foreach (CRecordUpdateFieldAssignmentInfo FieldAssignment in UpdateInfo.FieldAssignments)
                if (Opposite)
                    Result.Values.Add(FieldAssignment.OppositeSourceValueType == CValueType.Field ? GetRecordUpdate(
                        FieldAssignment.OppositeAssignmentType,
                        FieldAssignment.TargetFieldInfo,
                        FieldAssignment.OppositeSourceFieldInfo,
                        Value) : GetRecordUpdate(
                        FieldAssignment.OppositeAssignmentType,
                        FieldAssignment.TargetFieldInfo,
                        FieldAssignment.OppositeSourceValue));
                else
                    Result.Values.Add(FieldAssignment.SourceValueType == CValueType.Field ? GetRecordUpdate(
                        FieldAssignment.AssignmentType,
                        FieldAssignment.TargetFieldInfo,
                        FieldAssignment.SourceFieldInfo,
                        Value) : GetRecordUpdate(
                        FieldAssignment.AssignmentType,
                        FieldAssignment.TargetFieldInfo,
                        FieldAssignment.SourceValue));
            // Each field relation adds one WHERE comparison. Field-typed relations read the
            // compare value from Value by the relationed field's name, and the others use the
            // stored constant. Both are typed with the relation column's SystemType.
            foreach (CRecordUpdateFieldRelationInfo FieldRelation in UpdateInfo.FieldRelations)
                Result.Filter.Add(new CSqlCompareCondition(
                    GetSqlField(FieldRelation.RelationFieldInfo),
                    new CSqlValue(FieldRelation.RelationedValueType == CValueType.Field ? CDataHelper.GetData(Value, FieldRelation.RelationedFieldInfo.Name) : FieldRelation.RelationedValue, FieldRelation.RelationFieldInfo.SystemType)));
            return Result;
        }

        public string GetRecordUpdateSql(CRecordUpdateInfo UpdateInfo, object Value, bool Opposite)
        {
            return GetRecordUpdate(UpdateInfo, Value, Opposite).ToSql(DatabaseType);
        }

        /// <summary>
        /// Produces a conditional value: if the target column is NULL it becomes the start value,
        /// otherwise the else branch applies. Value must be non-null, because its runtime type
        /// types every literal. For example, Decrease with the integer 5 turns into -5 via double
        /// and back to int, so NULL gives -5 and 12 gives 12 - 5 = 7.
        /// </summary>
        public CSqlUpdateValue GetRecordUpdate(CFieldAssignmentType AssignmentType, CFieldInfo TargetField, object Value)
        {
            CSqlUpdateValue Result = new CSqlUpdateValue(
                GetSqlField(TargetField),
                null);
            CSqlConditionedField ConditionedField = new CSqlConditionedField(new CSqlConditionedFieldConditionList());
            Result.Value = new CSqlValue(ConditionedField);
            ConditionedField.Conditions.Add(new CSqlConditionedFieldCondition(
                new CSqlIsNullCondition(GetSqlField(TargetField)), 
                new CSqlValue(AssignmentType == CFieldAssignmentType.Decrease ? Convert.ChangeType(Convert.ToDouble(Value) * -1, Value.GetType()) : Value, Value.GetType())));
            // Any assignment type other than Increase and Equalize gets the '-' operator in the
            // else branch.
            CSqlConditionedFieldElseCondition ElseCondition = new CSqlConditionedFieldElseCondition();
            // Increase and Decrease read the current column value (target + v or target - v). Equalize
            // ignores it and writes v in both branches.
            if (AssignmentType != CFieldAssignmentType.Equalize)
                ElseCondition.Value = new CSqlValue(new CSqlCommandList(
                    GetSqlField(TargetField),
                    new CSqlOperator(AssignmentType == CFieldAssignmentType.Increase ? '+' : '-'),
                    new CSqlValue(Value, Value.GetType())));
            else
                ElseCondition.Value = new CSqlValue(Value, Value.GetType());
            // The else branch is added after the IS NULL branch, so it applies only to non-null
            // targets.
            ConditionedField.Conditions.Add(ElseCondition);
            return Result;
        }
    }
}
