/*
 * Turns condition descriptions into SQL condition objects and SQL text, and builds group-by and
 * order-by field lists. Each condition description is an item holding a field, an operator and a
 * value. The single-item GetCondition picks a path by item type: Expression items become raw SQL
 * text, Exists and NotExists wrap a subselect, and the rest compare a field with a literal, an
 * expression or another field. The list overload walks items and nested groups, and the thin
 * overloads fill in the owner object from the first field's owner and render the result with
 * ToSql. The static GetFieldsDataCondition builds Equal or Between items from fields paired by
 * position with values, and GetRowFilter renders through the shared invariant builder with
 * ForRowFilter set.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;

using Framework.Project.Info;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Utils;

namespace Framework.Project.Data
{
    public partial class CSqlBuilder
    {
        #region Metodlar

        #region GetCondition

         /// <summary>
         /// Builds one condition from a single item. ForRowFilter goes into every GetField call,
         /// and its negation is the last argument of every CSqlCompareCondition. The result is null
         /// in three cases: a Like-family operator with an item type other than Normal,
         /// ValueExpression or FieldComparison; a Like-family FieldComparison whose value is not a
         /// CFieldInfo; and a default-path FieldComparison whose value is neither an array nor a
         /// CFieldInfo.
         /// </summary>
         public CSqlCondition GetCondition( CDataObjectInfo ObjectInfo, CConditionItemInfo Item, CConditionItemType ItemType,
             CCompareOperator Operator, object Value, bool ForRowFilter )
        {
            // Normal, FieldComparison and ValueExpression items all compare against a field, so a missing FieldInfo
            // is rejected up front. The message shows the condition's first field owner only when
            // that condition has fields.
            if ( ( Item.FieldInfo == null ) && ( ItemType == CConditionItemType.Normal ||
                ItemType == CConditionItemType.FieldComparison || ItemType == CConditionItemType.ValueExpression ) )
                throw new CProjectException( "Bu koşul türünde alan boş geçilemez, atamak istediğiniz alan tabloda olmayabilir, lütfen koşulu oluşturduğunuz yeri bir daha kontrol edin !" + Environment.NewLine +
                    ( ( ( Item.ConditionInfo != null ) && ( Item.ConditionInfo.Fields != null ) && ( Item.ConditionInfo.Fields.Count > 0 ) ) ? Item.ConditionInfo.Fields[0].Owner.GetIdentifierMessage() + Environment.NewLine : "" ) +
                    "ItemType = " + ItemType + Environment.NewLine +
                    "Operator = " + Operator + Environment.NewLine +
                    "Value = " + Value );
            // Converted once here for the compare branches, while the switch below still reads the
            // original Operator to decide where wildcards go.
            CSqlCompareOperator compareOperator = CSqlCommandBridge.ToCompareOperator( Operator );
            // Expression items take their SQL from Item.Value, not from the Value argument. That
            // text goes through SetCustomCommands with the project info of ObjectInfo, or of the
            // first condition field's owner when ObjectInfo is null.
            if ( ItemType == CConditionItemType.Expression )
                return new CSqlUnManagedCondition( SetCustomCommands( ( ObjectInfo ?? Item.ConditionInfo.Fields[0].Owner ).ProjectInfo, Item.Value.ToString() ) );
            else if ( ItemType == CConditionItemType.Exists || ItemType == CConditionItemType.NotExists )
            {
                // Exists and NotExists expect a CConditionObjectInfo as the value; the assert only
                // fires in debug builds.
                CConditionObjectInfo relation = Value as CConditionObjectInfo;
                Debug.Assert( relation != null );
                // With no field relations, the relation's own condition is passed to GetSelect as
                // it stands.
                CConditionInfo conditionInfo = relation.ConditionInfo;
                if ( relation.FieldRelations.Count > 0 )
                {
                    // The group and comparison items added below go into the object Copy returns,
                    // not into relation.ConditionInfo.
                    conditionInfo = conditionInfo.Copy();
                    // Existing usable items are wrapped in one group, so their own combination
                    // stays together apart from the comparison items appended after it.
                    if ( relation.ConditionInfo.IsUsable() )
                    {
                        // The items are taken out as an array before Clear, so they can be put
                        // back under the new group.
                        CBaseConditionItemInfo[] items = conditionInfo.ToArray();
                        conditionInfo.Clear();
                        CConditionGroupInfo.Create( conditionInfo ).Items.AddRange( items );
                    }
                    // Each field relation appends a FieldComparison item between
                    // RelationedFieldInfo and RelationFieldInfo, which ties the subselect's rows
                    // to the related fields.
                    foreach ( CFieldRelationInfo item in relation.FieldRelations )
                        CConditionItemInfo.Create( conditionInfo, CConditionItemType.FieldComparison, item.RelationedFieldInfo, item.RelationFieldInfo );
                }
                // The first argument is true for Exists and false for NotExists. The subselect
                // uses the relation's object, its fields and the condition that may have been
                // extended above.
                return new CSqlExistsCondition( ItemType == CConditionItemType.Exists, GetSelect( relation.ObjectInfo, relation.Fields, conditionInfo ) );
            }
            else
            {
                // This check applies only when building SQL; row filters accept a visual field
                // that has no data source.
                if ( !ForRowFilter && Item.FieldInfo.Visual && !Item.FieldInfo.IsVisualAndHasAnyDataSource )
                    throw new CProjectException( "Görsel alana ait hiç veri kaynağı bulunamadı, lütfen nesne bağlantısı kurun veya sql ifadesini belirtin veya toplam alanı haline getirin, bu hali ile filtrede kullanılamaz !" + Environment.NewLine +
                        Item.FieldInfo.Owner.GetIdentifierMessage() + Environment.NewLine +
                        "FieldName = " + Item.FieldInfo.Name );
                switch ( Operator )
                {
                    case CCompareOperator.Like:
                    case CCompareOperator.NotLike:
                    case CCompareOperator.Begin:
                    case CCompareOperator.NotBegin:
                    case CCompareOperator.End:
                    case CCompareOperator.NotEnd:
                    case CCompareOperator.Include:
                    case CCompareOperator.NotInclude:
                    {
                        // The wildcard text is looked up by the integer value of DatabaseType, so
                        // each database type can use its own wildcard.
                        string joinOperator = CSqlCommand.LikeOperators[(int)DatabaseType];
                        // Both item types end up as text on the right-hand side; they differ only
                        // in how the wildcard is attached.
                        if ( ( ItemType == CConditionItemType.Normal ) || ( ItemType == CConditionItemType.ValueExpression ) )
                        {
                            // A non-string value (a Guid on a Guid field, or null) is compared
                            // as its text, null as empty text.
                            if ( !( Value is string ) ) Value = Convert.ToString( Value );
                            string value = Value as string;
                            // Like and NotLike match no case here, so their value is used
                            // unchanged and any wildcards must already be in it.
                            switch ( Operator )
                            {
                                case CCompareOperator.Begin:
                                case CCompareOperator.NotBegin:
                                    // A Normal item is a literal, so the wildcard joins the text
                                    // itself, e.g. "abc" becomes "abc" plus the wildcard. A
                                    // ValueExpression item is an expression, so the wildcard is joined
                                    // on with a quoted "+" concatenation instead.
                                    if ( ItemType == CConditionItemType.Normal ) value += joinOperator;
                                    else value += " + '" + joinOperator + "'";
                                    break;
                                case CCompareOperator.End:
                                case CCompareOperator.NotEnd:
                                    // With wildcard w, a Normal "abc" becomes w followed by "abc",
                                    // and a ValueExpression expr becomes 'w' + expr.
                                    if ( ItemType == CConditionItemType.Normal ) value = joinOperator + value;
                                    else value = "'" + joinOperator + "' + " + value;
                                    break;
                                case CCompareOperator.Include:
                                case CCompareOperator.NotInclude:
                                    // A Normal "abc" becomes w, "abc", w; a ValueExpression expr
                                    // becomes 'w' + expr + 'w'.
                                    if ( ItemType == CConditionItemType.Normal ) value = joinOperator + value + joinOperator;
                                    else value = "'" + joinOperator + "' + " + value + " + '" + joinOperator + "'";
                                    break;
                            }
                            // The left side is the item's own field rendered through GetField, and
                            // the right side is the text value built above.
                            return new CSqlCompareCondition( GetField( Item.FieldInfo.Owner, Item.FieldInfo, null, false, false, ForRowFilter, true ), compareOperator, value, !ForRowFilter );
                        }
                        else if ( ItemType == CConditionItemType.FieldComparison )
                        {
                            // A FieldComparison item must carry a CFieldInfo as its value. Anything else
                            // breaks out and yields a null condition.
                            if ( !( Value is CFieldInfo ) ) break;
                            // The right side here is another field, so the wildcards must be
                            // joined to it inside SQL rather than to text.
                            CFieldInfo fieldInfo = Value as CFieldInfo;
                            CSqlValueList value = new CSqlValueList();
                            // An empty separator makes the list pieces run together into one
                            // expression, e.g. Include yields 'w' + <field> + 'w'.
                            value.Seperator = "";
                            value.Add( new CSqlValue( GetField( fieldInfo.Owner, fieldInfo, null, false, false, ForRowFilter, true ) ) );
                            switch ( Operator )
                            {
                                case CCompareOperator.Begin:
                                case CCompareOperator.NotBegin:
                                    // Begin puts the wildcard after the field.
                                    value.Add( new CSqlValue( new CSqlUnManagedValue( " + '" + joinOperator + "'" ) ) );
                                    break;
                                case CCompareOperator.End:
                                case CCompareOperator.NotEnd:
                                    // End puts the wildcard before the field by inserting at
                                    // position 0.
                                    value.Insert( 0, new CSqlValue( new CSqlUnManagedValue( "'" + joinOperator + "' + " ) ) );
                                    break;
                                case CCompareOperator.Include:
                                case CCompareOperator.NotInclude:
                                    // Include wraps the field on both sides: one piece is inserted
                                    // at the front and one is added at the end.
                                    value.Insert( 0, new CSqlValue( new CSqlUnManagedValue( "'" + joinOperator + "' + " ) ) );
                                    value.Add( new CSqlValue( new CSqlUnManagedValue( " + '" + joinOperator + "'" ) ) );
                                    break;
                            }
                            // Like and NotLike reach this return with the bare field as the right
                            // side, because the inner switch adds nothing for them.
                            return new CSqlCompareCondition( GetField( Item.FieldInfo.Owner, Item.FieldInfo, null, false, false, ForRowFilter, true ), compareOperator, value, !ForRowFilter );
                        }
                        // Any other item type ends up here and falls through to the null return.
                        break;
                    }
                    case CCompareOperator.Yesterday:
                    case CCompareOperator.Today:
                    case CCompareOperator.Tomorrow:
                    case CCompareOperator.LastWeek:
                    case CCompareOperator.LastMonth:
                    case CCompareOperator.LastQuarter:
                    case CCompareOperator.LastYear:
                    case CCompareOperator.ThisWeek:
                    case CCompareOperator.ThisMonth:
                    case CCompareOperator.ThisQuarter:
                    case CCompareOperator.ThisYear:
                    case CCompareOperator.NextWeek:
                    case CCompareOperator.NextMonth:
                    case CCompareOperator.NextQuarter:
                    case CCompareOperator.NextYear:
                    case CCompareOperator.FirstQuarter:
                    case CCompareOperator.SecondQuarter:
                    case CCompareOperator.ThirdQuarter:
                    case CCompareOperator.ForthQuarter:
                    case CCompareOperator.Last7Days:
                    case CCompareOperator.Last15Days:
                    case CCompareOperator.Last30Days:
                    case CCompareOperator.Last60Days:
                    case CCompareOperator.Last90Days:
                    {
                        // Both bounds start at MinValue and are filled by reference in
                        // GetDateRange according to the period operator.
                        DateTime dateTimeFirst = DateTime.MinValue;
                        DateTime dateTimeSecond = DateTime.MinValue;
                        CConditionInfo.GetDateRange( Operator, ref dateTimeFirst, ref dateTimeSecond );
                        // The relative period is turned into a fixed [first, second] pair. The
                        // method then calls itself as a Normal Between item, so these operators
                        // share the normal compare path and the memo check is never reached for
                        // them.
                        return GetCondition( ObjectInfo, Item, CConditionItemType.Normal, CCompareOperator.Between, new object[2] { dateTimeFirst, dateTimeSecond }, ForRowFilter );
                    }
                    default:
                    {
                        // The field is resolved before the type checks, because every return on
                        // this path uses it as the left side.
                        CSqlField field = GetField( Item.FieldInfo.Owner, Item.FieldInfo, null, false, false, ForRowFilter, true );
                        if ( ( ItemType == CConditionItemType.FieldComparison ) )
                        {
                            // An array of fields becomes a value list. Elements that are not
                            // CFieldInfo are skipped without error, so the list can be shorter
                            // than the array.
                            if ( Value is Array )
                            {
                                Array values = Value as Array;
                                CSqlValueList vValues = new CSqlValueList();
                                foreach ( object arrayValue in values )
                                {
                                    if ( !( arrayValue is CFieldInfo ) ) continue;
                                    CFieldInfo fieldInfo = arrayValue as CFieldInfo;
                                    vValues.Add( new CSqlValue( GetField( fieldInfo.Owner, fieldInfo, null, false, false, ForRowFilter, true ) ) );
                                }
                                // Value is replaced, so the final compare receives the SQL value
                                // list rather than the original array.
                                Value = vValues;
                            }
                            else if ( Value is CFieldInfo )
                            {
                                CFieldInfo fieldInfo = Value as CFieldInfo;
                                // A single field replaces Value with its SQL field form, so the
                                // comparison is field against field.
                                Value = GetField( fieldInfo.Owner, fieldInfo, null, false, false, ForRowFilter, true );
                            }
                            else break;
                        }
                        else if ( Item.FieldInfo.IsMemo )
                        {
                            // Equal and NotEqual on a memo field are retried as Like and NotLike
                            // with the same value. On the Like path no wildcard is added, so the
                            // match is against the whole text. Other operators on memo fields fall
                            // through to the plain compare below.
                            if ( Operator == CCompareOperator.Equal )
                                return GetCondition( ObjectInfo, Item, ItemType, CCompareOperator.Like, Value, ForRowFilter );
                            else if ( Operator == CCompareOperator.NotEqual )
                                return GetCondition( ObjectInfo, Item, ItemType, CCompareOperator.NotLike, Value, ForRowFilter );
                        }
                        // Normal and ValueExpression values reach this line unchanged; a
                        // FieldComparison value arrives already converted to SQL fields above.
                        return new CSqlCompareCondition( field, compareOperator, Value, !ForRowFilter );
                    }
                }
                // The list overload drops a null result instead of adding it.
                return null;
            }
        }

         /// <summary>
         /// Passes a null owner object, so Expression items take project info from the owner of the
         /// condition's first field.
         /// </summary>
         public CSqlCondition GetCondition( CConditionItemInfo Item, CConditionItemType ItemType, CCompareOperator Operator, object Value, bool ForRowFilter )
        {
            return GetCondition( null, Item, ItemType, Operator, Value, ForRowFilter );
        }

        /// <summary>
        /// Fills the given list and returns that same list. A null or unusable item list returns
        /// Conditions untouched, including its logic operator. Inactive items are skipped, and so
        /// are items whose single-item result is null. Anything that is not a condition item is
        /// treated as a group and is added only when its items are usable, so no empty group is
        /// created.
        /// </summary>
        public CSqlConditionList GetCondition( CDataObjectInfo ObjectInfo, CConditionItemInfoList Items, CSqlConditionList Conditions, bool ForRowFilter )
        {
            if ( ( Items == null ) || !Items.IsUsable() ) return Conditions;
            Conditions.LogicOperator = CSqlCommandBridge.ToLogicOperator( Items.LogicOperator );
            foreach ( CBaseConditionItemInfo item in Items )
            {
                if ( item is CConditionItemInfo )
                {
                    CConditionItemInfo ciItem = item as CConditionItemInfo;
                    if ( ciItem.Active )
                    {
                        CSqlCondition condition = GetCondition( ObjectInfo, ciItem, ciItem.ItemType, ciItem.Operator, ciItem.Value, ForRowFilter );
                        if ( condition != null ) Conditions.Add( condition );
                    }
                }
                else if ( ( item as CConditionGroupInfo ).Items.IsUsable() )
                {
                    CSqlConditionGroup conditionGroup = new CSqlConditionGroup();
                    // The group is added before it is filled, so it keeps its place among its
                    // sibling conditions; its contents are then built by recursion with the
                    // group's own logic operator.
                    Conditions.Add( conditionGroup );
                    GetCondition( ObjectInfo, ( item as CConditionGroupInfo ).Items, conditionGroup, ForRowFilter );
                }
            }
            return Conditions;
        }

        public CSqlConditionList GetCondition( CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo, bool ForRowFilter )
        {
            // Each call starts from a fresh list, so the result holds only this condition's items.
            return GetCondition( ObjectInfo, ConditionInfo, new CSqlConditionList(), ForRowFilter );
        }

        public CSqlConditionList GetCondition( CConditionInfo ConditionInfo, bool ForRowFilter )
        {
            // The owner is taken from the first condition field, so Fields must hold at least one
            // entry.
            return GetCondition( ConditionInfo.Fields[0].Owner, ConditionInfo, ForRowFilter );
        }

        public string GetConditionSql( CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo, bool ForRowFilter )
        {
            // Renders for this builder's DatabaseType.
            return GetCondition( ObjectInfo, ConditionInfo, ForRowFilter ).ToSql( DatabaseType );
        }

        public string GetConditionSql( CConditionInfo ConditionInfo, bool ForRowFilter )
        {
            return GetConditionSql( ConditionInfo.Fields[0].Owner, ConditionInfo, ForRowFilter );
        }

        public CSqlConditionList GetCondition( CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo )
        {
            // Passing false means the result targets the database: the visual-field check applies
            // and each compare gets true as its final flag.
            return GetCondition( ObjectInfo, ConditionInfo, false );
        }

        public CSqlConditionList GetCondition( CConditionInfo ConditionInfo )
        {
            // The assert only checks in debug builds; an empty field list otherwise fails when
            // Fields[0] is read.
            Debug.Assert( ConditionInfo.Fields.Count > 0 );
            return GetCondition( ConditionInfo.Fields[0].Owner, ConditionInfo );
        }

        public string GetConditionSql( CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo )
        {
            return GetCondition( ObjectInfo, ConditionInfo ).ToSql( DatabaseType );
        }

        public string GetConditionSql( CConditionInfo ConditionInfo )
        {
            Debug.Assert( ConditionInfo.Fields.Count > 0 );
            return GetConditionSql( ConditionInfo.Fields[0].Owner, ConditionInfo );
        }

         /// <summary>
         /// The static form builds through InvariantSqlBuilder and renders for
         /// CSqlCommand.DefaultDatabaseType, not for an instance's DatabaseType, with ForRowFilter
         /// set to true.
         /// </summary>
         static public string GetRowFilter( CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo )
        {
            return InvariantSqlBuilder.GetCondition( ObjectInfo, ConditionInfo, true ).ToSql( CSqlCommand.DefaultDatabaseType );
        }

         static public string GetRowFilter( CConditionInfo ConditionInfo )
        {
            Debug.Assert( ConditionInfo.Fields.Count > 0 );
            // The owner object comes from the first condition field.
            return GetRowFilter( ConditionInfo.Fields[0].Owner, ConditionInfo );
        }

        #endregion

        #region GetOrder & GetGroup

        /// <summary>
        /// Each field becomes one group-by entry, in the order given, with true as the last
        /// GetField flag.
        /// </summary>
        public CSqlFieldList GetGroups( CDataObjectInfo ObjectInfo, CFieldInfoList Fields )
        {
            CSqlFieldList groups = new CSqlFieldList();
            foreach ( CFieldInfo item in Fields )
                groups.Add( GetField( item, null, false, false, false, true ) );
            return groups;
        }

        /// <summary>
        /// Each ordered field becomes one entry with its order type mapped across. ForSort goes in
        /// as the fifth GetField argument, and the list keeps the given order.
        /// </summary>
        public CSqlOrderList GetOrders( COrderedFieldInfoList Orders, bool ForSort )
        {
            CSqlOrderList orders = new CSqlOrderList();
            foreach ( COrderedFieldInfo item in Orders )
                orders.Add( new CSqlOrder( GetField( item.FieldInfo, null, false, false, ForSort, false ), CSqlCommandBridge.ToOrderType( item.OrderType ) ) );
            return orders;
        }

         public CSqlOrderList GetOrders( COrderedFieldInfoList Orders )
        {
            return GetOrders( Orders, false );
        }

        /// <summary>
        /// Renders the orders for this builder's DatabaseType.
        /// </summary>
        public string GetOrdersSql( COrderedFieldInfoList Orders, bool ForSort )
        {
            return GetOrders( Orders, ForSort ).ToSql( DatabaseType );
        }

        public string GetOrdersSql( COrderedFieldInfoList Orders )
        {
            return GetOrders( Orders ).ToSql( DatabaseType );
        }

        /// <summary>
        /// Fields and values pair up by position, so their counts must match. When ObjectInfo is
        /// null, at least one field is needed, because the owner is then taken from Fields[0]. With
        /// an ObjectInfo and no fields, the check passes and the result is an empty condition.
        /// </summary>
        public static void CheckFieldsAndValues( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, object[] Values )
        {
            if ( Fields.Count != Values.Length )
                throw new CProjectException( "Alanlar ile verilerin sayısı aynı değil !" + Environment.NewLine +
                    "FieldCount = " + Fields.Count + Environment.NewLine +
                    "ValueCount = " + Values.Length );
            if ( ( ObjectInfo == null ) && ( Fields.Count == 0 ) )
                throw new CProjectException( "En az bir alan olmalı !" );
        }

         /// <summary>
         /// Adds one item per field and value pair. A null value is first replaced through
         /// GetNotNullValue for the field's system type. When FirstValue is true, empty values are
         /// skipped. A DateTime on a date-time field becomes a Between item from value.Date to
         /// value plus CUtils.LessThanDaySpan; every other value becomes an Equal item.
         /// </summary>
         public static CConditionInfo GetFieldsDataCondition( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, object[] Values, bool FirstValue )
        {
            CheckFieldsAndValues( ObjectInfo, Fields, Values );
            if ( ObjectInfo == null )
                ObjectInfo = Fields[0].Owner;
            // The condition is built over the owner object's full field list, not just the fields
            // being matched.
            CConditionInfo conditionInfo = new CConditionInfo( ObjectInfo.Fields );
            for ( int i = 0; i < Fields.Count; i++ )
            {
                object value = CUtils.GetNotNullValue( Values[i], Fields[i].SystemType );
                if ( FirstValue && CProjectDataHelper.IsEmptyValue( Fields[i], value ) ) continue;
                bool dateTimeValue = value is DateTime && Fields[i].IsDateTime;
                if ( dateTimeValue )
                    value = new object[2] { ( (DateTime)value ).Date, (DateTime)value + CUtils.LessThanDaySpan };
                conditionInfo.Add( new CConditionItemInfo( conditionInfo, Fields[i], dateTimeValue ? CCompareOperator.Between : CCompareOperator.Equal, value ) );
            }
            return conditionInfo;
        }

         public static CConditionInfo GetFieldsDataCondition( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, object[] Values )
        {
            // FirstValue defaults to false, so empty values are kept as items.
            return GetFieldsDataCondition( ObjectInfo, Fields, Values, false );
        }

         public static CConditionInfo GetFieldsDataCondition( CFieldInfoList Fields, object[] Values, bool FirstValue )
        {
            // A null ObjectInfo makes the owner the first field's owner.
            return GetFieldsDataCondition( null, Fields, Values, FirstValue );
        }

         public static CConditionInfo GetFieldsDataCondition( CFieldInfoList Fields, object[] Values )
        {
            return GetFieldsDataCondition( Fields, Values, false );
        }

        public string GetFieldsDataFilter( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, object[] Values )
        {
            // Renders through the overload that takes the owner from the condition's first field,
            // using this builder's DatabaseType.
            return GetConditionSql( GetFieldsDataCondition( ObjectInfo, Fields, Values ) );
        }

         public static CConditionInfo GetFieldsDataCondition( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CFieldInfoList DataFields, object Data, bool FirstValue )
        {
            // Values are read from Data through DataFields and then paired by position with
            // Fields, so the number of values read is checked against Fields.Count.
            return GetFieldsDataCondition( ObjectInfo, Fields, CProjectDataHelper.GetFieldValues( DataFields.Fields, Data ), FirstValue );
        }

         public static CConditionInfo GetFieldsDataCondition( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CFieldInfoList DataFields, object Data )
        {
            return GetFieldsDataCondition( ObjectInfo, Fields, DataFields, Data, false );
        }

         public static CConditionInfo GetFieldsDataCondition( CFieldInfoList Fields, CFieldInfoList DataFields, object Data, bool FirstValue )
        {
            return GetFieldsDataCondition( null, Fields, DataFields, Data, FirstValue );
        }

         public static CConditionInfo GetFieldsDataCondition( CFieldInfoList Fields, CFieldInfoList DataFields, object Data )
        {
            return GetFieldsDataCondition( Fields, DataFields, Data, false );
        }

        public string GetFieldsDataFilter( CDataObjectInfo ObjectInfo, CFieldInfoList Fields, CFieldInfoList DataFields, object Data )
        {
            // Same as the array overload above, with the values read from Data through DataFields.
            return GetConditionSql( GetFieldsDataCondition( ObjectInfo, Fields, DataFields, Data ) );
        }

        #region GetObjectRelationCondition

         /// <summary>
         /// Calls that lock the same SyncRoot run one at a time; the actual work is done inside the
         /// synchronized method while the lock is held.
         /// </summary>
         public CConditionInfo GetObjectRelationCondition( CObjectRelationItemInfo RelationItemInfo, object Data, bool AddAlias, bool NotCreateRelationFilterItems, bool ByFieldSelection, bool FirstValue )
        {
            lock ( SyncRoot )
            {
                return SynchronizedGetObjectRelationCondition( RelationItemInfo, Data, AddAlias, NotCreateRelationFilterItems, ByFieldSelection, FirstValue );
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
