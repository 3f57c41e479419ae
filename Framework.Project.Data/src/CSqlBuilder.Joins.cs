/*
 * Builds the JOIN clauses and display columns that bring the values of visual fields from related
 * objects into a generated SQL select. GetJoins starts from each object relation. GetRelationsJoin
 * turns each relation item into one join whose conditions pair owner-side and joined-side fields.
 * GetRecursiveRelationsJoin follows the source relations of selected fields to add the deeper
 * joins those fields need. GetVisualField produces the column expression for a visual field,
 * recursing through chained relations and building a conditioned field when a relation has several
 * items. These methods share the builder's Aliases, JoinKeys, AliasRecursive and JoinRecursive,
 * and the depth counters are raised and lowered in pairs so that the join that registers an object
 * and the columns that reference it compute the same alias.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;

using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Info;

using ECommand = System.Data.CommandType;

namespace Framework.Project.Data
{
    public partial class CSqlBuilder
    {
        // instance functions
        public CSqlField GetVisualField(CFieldInfo Field, CObjectRelationInfo RelationInfo, CObjectRelationInfo MainRelationInfo, String Alias, Boolean NullControl, Boolean AsFieldName)
        {
            // Yields null when the relation has no items or the field has no source relation; the
            // owner-side caller in this file keeps null as "no operand".
            if ((RelationInfo.Items.Count != 0) && (Field.SourceObjectRelation != null))
                if (RelationInfo.Items.Count == 1)
                {
                    // A single item needs no condition: its column is used directly, renamed to
                    // the field name when AsFieldName is set.
                    CSqlField Result = GetVisualField(Field, RelationInfo.Items[0], MainRelationInfo, NullControl);
                    if (AsFieldName)
                        Result.Alias = Field.Name;

                    return Result;
                }
                else
                {
                    // Starting at -1 makes the first increment give 0, so RelationItemIndex holds
                    // the position of the item being processed during the loop and is reset to 0
                    // afterwards.
                    RelationItemIndex = -1;

                    // With several items the result is a conditioned field, like a CASE with one
                    // WHEN per item: each item's SqlCondition selects that item's column.
                    CSqlConditionedField Result = new CSqlConditionedField(new CSqlConditionedFieldConditionList());
                    foreach (CObjectRelationItemInfo RelationItemInfo in RelationInfo.Items)
                    {
                        RelationItemIndex++;

                        // An empty alias is replaced once with the owner's alias; later iterations
                        // keep it because Alias is then non-empty.
                        if (String.IsNullOrEmpty(Alias))
                            Alias = Aliases.GetValue(RelationInfo.Owner);

                        CSqlField visualField = GetVisualField(Field, RelationItemInfo, MainRelationInfo, NullControl);
                        // An item that does not select this field yields the field's empty value,
                        // so it adds no WHEN branch, and only the first such item sets the ELSE
                        // value. Example: three items where only the second selects nothing give
                        // two WHEN branches with the empty value as ELSE.
                        if (visualField is CSqlValueField && Object.Equals((visualField as CSqlValueField).Value.Value, Field.GetEmptyValue(true)))
                        {
                            if (Result.Conditions.ElseValue == null)
                                Result.Conditions.ElseValue = (visualField as CSqlValueField).Value;
                        }
                        else
                        {
                            // The item's condition text has custom commands applied and the
                            // owner's alias attached before it is wrapped as an unmanaged
                            // condition.
                            Result.Conditions.Add(new CSqlConditionedFieldCondition(new CSqlUnManagedCondition(this.AddAliasToExpression(RelationInfo.Owner, MainRelationInfo, null, this.SetCustomCommands(RelationInfo.Owner.ProjectInfo, RelationItemInfo.SqlCondition), Alias)), new CSqlValue(visualField)));
                            if (AsFieldName)
                                Result.Alias = Field.Name;
                        }
                    }

                    RelationItemIndex = 0;

                    return Result;
                }

            return null;
        }

        public CSqlField GetVisualField(CFieldInfo Field, CObjectRelationItemInfo RelationItemInfo, CObjectRelationInfo MainRelationInfo, Boolean NullControl)
        {
            // AliasRecursive stays raised for the whole call so aliases looked up by nested calls
            // use one level deeper; it is lowered again just before returning.
            AliasRecursive++;

            CSqlField Result = null;

            // The item maps target field names to source fields of the related object; with no
            // mapping the else branch returns a constant of the field's empty value.
            CObjectRelationItemFieldSelectionInfo fieldSelectionInfo = RelationItemInfo.FieldSelections.GetByTargetFieldName(Field.Name);
            if (fieldSelectionInfo != null)
            {
                CFieldInfo field = fieldSelectionInfo.SourceFieldInfo;
                // A plain visual table column is itself fed by another relation, so the lookup
                // recurses through that relation using this item's alias at the current depth;
                // AsFieldName is false so that only the outermost call renames.
                if (field.Owner is CTableInfo && field.Visual && !field.HasSqlExpression)
                {
                    // Such a field must have a source relation with items; otherwise a
                    // CProjectException naming the owner and field is thrown.
                    if ((field.SourceObjectRelation == null) || (field.SourceObjectRelation.Items.Count == 0))
                        throw new CProjectException("Nesne bağlantısı kurulmuş nesnedeki kaynak seçim alanına ait kaynak bağlantılı alan bulunamadı !" + Environment.NewLine + field.Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + field.Name);

                    Result = GetVisualField(field, field.SourceObjectRelation, MainRelationInfo, Aliases.GetValue(RelationItemInfo, MainRelationInfo, AliasRecursive), NullControl, false);
                }
                else
                {
                    // A visual expression field on a physical object is expanded through GetField
                    // while SqlExpressionFieldObjectRelationItem holds the first item of Field's
                    // source relation; the finally block clears it even if GetField throws. Any
                    // other field becomes a direct column under this item's alias.
                    if (field.Visual && field.HasSqlExpression && field.Owner.IsPhysical())
                    {
                        SqlExpressionFieldObjectRelationItem = Field.SourceObjectRelation.Items[0];
                        try
                        {
                            Result = GetField(field, MainRelationInfo, NullControl, true, false, true);
                        }
                        finally
                        {
                            SqlExpressionFieldObjectRelationItem = null;
                        }
                    }
                    else
                        Result = GetSqlField(field, Aliases.GetValue(RelationItemInfo, MainRelationInfo, AliasRecursive));
                }
            }
            else
                Result = new CSqlValueField(Field.GetEmptyValue(true));

            AliasRecursive--;

            return Result;
        }

        /// <summary>
        /// Wraps a column in a conditioned field that returns the empty value of Type when the
        /// column is NULL and the column otherwise, equivalent to CASE WHEN column IS NULL THEN
        /// empty ELSE column.
        /// </summary>
        public CSqlConditionedField GetNullControl(CSqlField Field, Type Type)
        {
            return new CSqlConditionedField(new CSqlBaseConditionedFieldCondition[]{new CSqlConditionedFieldCondition(new CSqlIsNullCondition(Field), CUtils.GetEmptyValue(Type)), new CSqlConditionedFieldElseCondition(Field)});
        }

        public CSqlJoinList GetJoins(CFieldInfoList Fields, CObjectRelationInfoList Relations)
        {
            // JoinKeys is cleared before and after the loop, so duplicate detection covers only
            // the joins of this call and leaves no keys behind.
            ResetJoinKeys();

	        CSqlJoinList Result = new CSqlJoinList();
            // Each relation is passed as its own main relation with an empty alias, so the owner
            // side falls back to the owner's default alias.
            foreach (CObjectRelationInfo RelationInfo in Relations)
                Result.AddRange(GetRelationsJoin(Fields, RelationInfo, RelationInfo, ""));

            ResetJoinKeys();

	        return Result;
        }

        public CSqlDataSource GetRelationsJoinDataSource(CObjectRelationItemInfo RelationItemInfo, CObjectRelationInfo MainRelationInfo)
        {
            CSqlDataSource Result = null;
            // A physical related object is joined directly as a database object qualified by
            // database and user names.
            if (RelationItemInfo.RelationObjectInfo.IsPhysical())
            {
	            CSqlDatabaseAccessInfo databaseAccessInfo = GetDatabaseAccessInfo(RelationItemInfo.RelationObjectInfo);
                Result = new CSqlDataObject(databaseAccessInfo.DatabaseName, databaseAccessInfo.UserName, RelationItemInfo.RelationObjectInfo.DatabaseObject.Name, "");
            }
            else
            {
                // A non-physical object becomes a nested select. The alias list, join keys and
                // both depth counters are replaced with fresh ones while it is built, so its
                // aliases and join deduplication start from scratch. The outer values are put back
                // afterwards.
                CAliasList activeAliases = Aliases;
                CKeyList activeJoins = JoinKeys;
                int activeAliasRecursive = AliasRecursive;
                int activeJoinRecursive = JoinRecursive;

                Aliases = new CAliasList();
                JoinKeys = new CKeyList();
                AliasRecursive = 0;
                JoinRecursive = 0;

                Result = GetObjectSelect(RelationItemInfo.RelationObjectInfo, false);

                Aliases = activeAliases;
                JoinKeys = activeJoins;
                AliasRecursive = activeAliasRecursive;
                JoinRecursive = activeJoinRecursive;
            }

            // The alias comes from the outer alias list at the current JoinRecursive, which
            // GetRelationsJoin has already raised, so it matches the alias used for the joined
            // side of the join conditions.
            Result.Alias = Aliases.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive);

            return Result;
        }

        public CSqlJoinList GetRelationsJoin(CFieldInfoList Fields, CObjectRelationInfo RelationInfo, CObjectRelationInfo MainRelationInfo, String Alias)
        {
            CSqlJoinList Result = new CSqlJoinList();

            CSqlJoin RelationJoin = null;

            // Before this relation's own joins, a visual relationed field that comes from another
            // relation makes that relation be joined first.
            if (RelationInfo.Items.FieldRelations.HasVisualRelationedField)
            {
                foreach (CFieldInfo VisualRelationedField in RelationInfo.Items.VisualRelationedFields)
                {
                    if (VisualRelationedField.SourceObjectRelation == null)
                    {
                        // A field with only an SQL expression needs no join and is skipped; a
                        // field with neither a source relation nor an expression throws a
                        // CProjectException.
                        if (VisualRelationedField.HasSqlExpression)
                            continue;

                        throw new CProjectException("Nesne bağlantısı yapılmış bağlantılı görsel alanın kaynak nesne bağlantısı ve sql ifadesi yok, en azından birisi olmalı !" + Environment.NewLine + RelationInfo.Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + VisualRelationedField.Name);
                    }

                    // Only the first field whose source relation differs from this one, and either
                    // has a lower Index or is used in this relation's field relations, triggers
                    // the earlier join; the loop then stops.
                    if (RelationInfo != VisualRelationedField.SourceObjectRelation && (RelationInfo.Index > VisualRelationedField.SourceObjectRelation.Index || RelationInfo.Items.RelationedFields.Contains(VisualRelationedField)))
                    {
                        Result.AddRange(GetRelationsJoin(Fields, VisualRelationedField.SourceObjectRelation, VisualRelationedField.SourceObjectRelation, Alias));
                        break;
                    }
                }
            }

            foreach (CObjectRelationItemInfo RelationItemInfo in RelationInfo.Items)
            {
                // With OptimizeSql set on the owner, items that feed no visual target field are
                // not joined.
                if (RelationInfo.Owner.OptimizeSql && !RelationItemInfo.HasVisualTargetField())
                    continue;

                RelationJoin = GetRelationsJoin(Fields, RelationItemInfo, MainRelationInfo, Alias);
                if (RelationJoin != null)
                    Result.Add(RelationJoin);
            }

            // Joins needed by the relation's visual target fields through further relations are
            // appended after the direct ones.
            Result.AddRange(GetRecursiveRelationsJoin(Fields, RelationInfo, MainRelationInfo));

            return Result;
        }

        public CSqlJoin GetRelationsJoin(CFieldInfoList Fields, CObjectRelationItemInfo RelationItemInfo, CObjectRelationInfo MainRelationInfo, String Alias)
        {
            // A join is keyed by item, main relation and depth; an existing key means this join
            // was already produced, so null is returned and nothing is duplicated.
            if (JoinKeys.Get(RelationItemInfo, MainRelationInfo, JoinRecursive) != null)
                return null;

            // GetValue registers the key before the join is built, and it stays registered even
            // when no join results.
            JoinKeys.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive);
            // The body runs one level deeper. With JoinRecursive at d on entry, the joined
            // object's alias is looked up at d + 1 both for the condition columns and for the data
            // source, and d is restored at the end.
            JoinRecursive++;

            CSqlJoin RelationJoin = null;
            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in RelationItemInfo.FieldRelations)
            {
                CSqlField RelatedField = null;
                CSqlField RelationField = null;
                // RelatedField is the owner-side operand. A visual field is taken from its own
                // source relation, switching the main relation to that relation when both share an
                // owner, or else from its SQL expression. A non-visual field is a column under the
                // caller's alias or the owner's default.
                if (FieldRelation.RelationedFieldInfo.Visual)
                {
                    CObjectRelationInfo RelatedObjectRelation = FieldRelation.RelationedFieldInfo.SourceObjectRelation;
                    if ((RelatedObjectRelation != null) && (RelatedObjectRelation.Items.Count > 0))
                        RelatedField = GetVisualField(FieldRelation.RelationedFieldInfo, RelatedObjectRelation, MainRelationInfo.Owner == RelatedObjectRelation.Owner ? RelatedObjectRelation : MainRelationInfo, "", false, false);
                    else
                        if (FieldRelation.RelationedFieldInfo.HasSqlExpression)
                            RelatedField = GetField(FieldRelation.RelationedFieldInfo, MainRelationInfo, false, false, false, true);
                }
                else
                {
                    if (String.IsNullOrEmpty(Alias))
                        Alias = Aliases.GetValue(RelationItemInfo.Owner);

                    RelatedField = GetSqlField(FieldRelation.RelationedFieldInfo, Alias);
                }

                if (RelatedField != null)
                {
                    // RelationField is the joined-side operand. A visual field of a physical
                    // object resolves through its own source relation; anything else is a column
                    // under the joined object's alias at this depth.
                    if (FieldRelation.RelationFieldInfo.Visual && RelationItemInfo.RelationObjectInfo.IsPhysical())
                    {
                        CObjectRelationInfo RelationObjectRelation = FieldRelation.RelationFieldInfo.SourceObjectRelation;
                        if ((RelationObjectRelation != null) && (RelationObjectRelation.Items.Count > 0))
                            RelationField = GetVisualField(FieldRelation.RelationFieldInfo, RelationObjectRelation, MainRelationInfo.Owner == RelationObjectRelation.Owner ? RelationObjectRelation : MainRelationInfo, "", false, false);
                    }
                    else
                        RelationField = GetSqlField(FieldRelation.RelationFieldInfo, Aliases.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive));

                    // A field relation adds no condition when either side resolves to nothing; if
                    // none adds one, no join is built and null is returned.
                    if (RelationField != null)
                    {
                        if (RelationJoin == null)
                            RelationJoin = new CSqlJoin() { JoinConditions = new CSqlJoinConditionList() };

                        // Conditions are added in field-relation order, each with its operator
                        // converted from the relation's operator.
                        RelationJoin.JoinConditions.Add(new CSqlJoinCondition(RelationField, RelatedField, CSqlCommandBridge.ToJoinOperator(FieldRelation.Operator)));
                    }
                }
            }

            if (RelationJoin != null)
            {
                RelationJoin.DataSource = GetRelationsJoinDataSource(RelationItemInfo, MainRelationInfo);
                RelationJoin.JoinType = CSqlCommandBridge.ToJoinType(RelationItemInfo.RelationType);
                // A relation filter becomes an extra unmanaged condition on the join, with custom
                // commands applied and aliases pointing at the joined object; AliasRecursive is
                // raised only while it is built.
                if (!String.IsNullOrEmpty(RelationItemInfo.RelationFilter))
                {
                    AliasRecursive++;

                    RelationJoin.Conditions = new CSqlConditionList();
                    RelationJoin.Conditions.Add(new CSqlUnManagedCondition(this.AddAliasToExpression(RelationItemInfo.RelationObjectInfo, MainRelationInfo, null, this.SetCustomCommands(RelationItemInfo.Owner.ProjectInfo, RelationItemInfo.RelationFilter), Aliases.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive))));
                    AliasRecursive--;
                }
            }

            JoinRecursive--;

            return RelationJoin;
        }

        public CSqlJoinList GetRecursiveRelationsJoin(CFieldInfoList Fields, CObjectRelationInfo RelationInfo, CObjectRelationInfo MainRelationInfo)
        {
            CSqlJoinList Result = new CSqlJoinList();

            // Only visual target fields can need further joins, and each is followed separately.
            foreach (CFieldInfo TargetField in RelationInfo.Items.TargetFields)
                if (TargetField.Visual)
                    Result.AddRange(GetRecursiveRelationsJoin(Fields, RelationInfo, MainRelationInfo, TargetField, null));

	        return Result;
        }

        public CSqlJoinList GetRecursiveRelationsJoin(CFieldInfoList Fields, CObjectRelationInfo RelationInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo TargetField, String Alias)
        {
            CSqlJoinList Result = new CSqlJoinList();

            if (RelationInfo.Items.Count == 0)
                return Result;

            // When the target field has no main source relation and any relationed field of the
            // items is a visual plain column, this relation yields no recursive joins.
            if (TargetField.MainSourceObjectRelation == null)
                foreach (CFieldInfo RelationedField in RelationInfo.Items.RelationedFields)
                    if (RelationedField.Visual && !RelationedField.HasSqlExpression)
                        return Result;

            foreach (CObjectRelationItemInfo RelationItemInfo in RelationInfo.Items)
                Result.AddRange(GetRecursiveRelationsJoin(Fields, RelationItemInfo, MainRelationInfo, TargetField, Alias));

	        return Result;
        }

        public CSqlJoinList GetRecursiveRelationsJoin(CFieldInfoList Fields, CObjectRelationItemInfo RelationItemInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo TargetField, String Alias)
        {
            CSqlJoinList Result = new CSqlJoinList();

            // The item itself is joined first, so deeper joins come after the object they
            // reference; a repeated item yields null and is skipped.
            CSqlJoin RelationJoin = GetRelationsJoin(Fields, RelationItemInfo, MainRelationInfo, Alias);
            if (RelationJoin != null)
                Result.Add(RelationJoin);

            CObjectRelationItemFieldSelectionInfo fieldSelectionInfo = RelationItemInfo.FieldSelections.GetByTargetFieldName(TargetField.Name);
            if (fieldSelectionInfo != null)
            {
                CFieldInfo SourceField = fieldSelectionInfo.SourceFieldInfo;
                // Only a visual source field of a table can lead to further relations.
                if (SourceField.Owner is CTableInfo && SourceField.Visual)
                {
                    List<CFieldInfo> selectedFields = new List<CFieldInfo>();

                    // For an expression field, the fields referenced inside the expression are
                    // extracted, and those that are visual and have a source relation are followed
                    // instead.
                    if (SourceField.HasSqlExpression)
                    {
                        // set gelen alanlara degil expression icindekilere bakacagiz
                        CFieldInfoList extractedFields = null;
                        String newSqlExpression = AddAliasToExpression(SourceField.Owner, MainRelationInfo, SourceField, SourceField.SqlExpression, ref extractedFields);
                        if (extractedFields != null)
                            foreach (CFieldInfo extractedField in extractedFields)
                                if (extractedField.Visual && extractedField.SourceObjectRelation != null)
                                    selectedFields.Add(extractedField);
                    }
                    else
                        selectedFields.Add(SourceField);

                    foreach (CFieldInfo selectedField in selectedFields)
                    {
                        // Each selected field must have a source relation; otherwise a
                        // CProjectException naming its owner and field is thrown.
                        if (selectedField.SourceObjectRelation == null)
                            throw new CProjectException("Nesne bağlantısı kurulmuş nesnedeki kaynak seçim alanına ait kaynak bağlantılı alan bulunamadı !" + Environment.NewLine + selectedField.Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + selectedField.Name);

                        if (selectedField.SourceObjectRelation.Items.FieldRelations.HasVisualRelationedField)
                            foreach (CObjectRelationItemFieldRelationInfo FieldRelation in selectedField.SourceObjectRelation.Items.FieldRelations)
                                if (FieldRelation.RelationedFieldInfo.Visual && FieldRelation.RelationedFieldInfo.SourceObjectRelation != null)
                                {
                                    // JoinRecursive is back at d after the item's join, so d + 1
                                    // gives the alias that join gave the joined object, and the
                                    // nested joins for visual relationed fields reference it.
                                    String NewAlias = Aliases.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive + 1);
                                    Result.AddRange(GetRecursiveRelationsJoin(Fields, FieldRelation.RelationedFieldInfo.SourceObjectRelation, MainRelationInfo, FieldRelation.RelationedFieldInfo, NewAlias));
                                }

                        // The selected field's own source relation is followed one level deeper
                        // with the parent object's alias. Example: at d = 0 the item's join
                        // aliased its object at depth 1; here the nested joins are keyed at depth
                        // 1 and receive that same alias, and JoinRecursive then drops back to 0.
                        JoinRecursive++;
                        Result.AddRange(GetRecursiveRelationsJoin(Fields, selectedField.SourceObjectRelation, MainRelationInfo, selectedField, Aliases.GetValue(RelationItemInfo, MainRelationInfo, JoinRecursive)));
                        JoinRecursive--;
                    }
                }
            }

            return Result;
        }
    }
}
