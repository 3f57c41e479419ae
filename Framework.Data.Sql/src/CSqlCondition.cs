/*
 * Builds WHERE and ON fragments as an object tree that renders itself per database type. Leaf
 * conditions compare a field with a value, a value list, a view or a subquery. CSqlConditionList
 * and CSqlConditionGroup hold any ISqlCondition, including other lists, and join their rendered
 * items with one logic operator. Operator words come from CSqlCommand lookup tables indexed by the
 * enum's numeric value. A compare condition whose value does not fit its operator renders as an
 * empty string, and condition lists drop empty items, so such a condition vanishes from the
 * output.
 */
using System;
using System.Collections.Generic;

namespace Framework.Data.Sql
{
	public abstract class CSqlCondition : CSqlCommand, ISqlCondition, ISqlCommand
	{
		protected CSqlCondition()
		{
		}
	}

	/// <summary>
	/// Wraps a hand-written condition text in parentheses with no quoting or escaping, so the text
	/// must already be valid SQL for the target database.
	/// </summary>
	public class CSqlUnManagedCondition : CSqlCondition
	{
		public String Condition = String.Empty;

		public CSqlUnManagedCondition()
		{
		}

		public CSqlUnManagedCondition(String Condition)
			: this()
		{
			this.Condition = Condition;
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return "(" + this.Condition + ")";
		}
	}

	/// <summary>
	/// Base for conditions about a single field; the constructor leaves Field null, and the
	/// subclasses' ToSql dereferences it, so it must be set first.
	/// </summary>
	public abstract class CSqlFieldCondition : CSqlCondition
	{
		public CSqlField Field = null;

		protected CSqlFieldCondition()
		{
		}
	}

	/// <summary>
	/// Compares Field with Value using Operator. Value holds a plain value, or a CSqlValueList for
	/// Between, NotBetween, InList and NotInList. With CanUseBetween false, ToSql spells BETWEEN
	/// out as two comparisons.
	/// </summary>
	public class CSqlCompareCondition : CSqlFieldCondition
	{
		public CSqlCompareOperator Operator = CSqlCompareOperator.Equal;
		public CSqlValue Value = null;
		public Boolean CanUseBetween = true;

		public CSqlCompareCondition()
		{
		}

		public CSqlCompareCondition(CSqlField Field, CSqlCompareOperator Operator, CSqlValue Value, Boolean CanUseBetween)
			: this()
		{
			this.Field = Field;
			this.Operator = Operator;
			this.Value = Value;
			this.CanUseBetween = CanUseBetween;
		}

		public CSqlCompareCondition(CSqlField Field, CSqlCompareOperator Operator, CSqlValue Value)
			: this(Field, Operator, Value, true)
		{
		}

		public CSqlCompareCondition(CSqlField Field, CSqlValue Value)
			: this(Field, CSqlCompareOperator.Equal, Value)
		{
		}

		/// <summary>
		/// The object overloads wrap the raw value in CSqlValue, which turns a non-byte array into
		/// a CSqlValueList, so an array can be passed straight to InList.
		/// </summary>
		public CSqlCompareCondition(CSqlField Field, CSqlCompareOperator Operator, object Value, Boolean CanUseBetween)
			: this(Field, Operator, new CSqlValue(Value), CanUseBetween)
		{
		}

		public CSqlCompareCondition(CSqlField Field, CSqlCompareOperator Operator, object Value)
			: this(Field, Operator, Value, true)
		{
		}

		public CSqlCompareCondition(CSqlField Field, object Value)
			: this(Field, CSqlCompareOperator.Equal, Value)
		{
		}

		public CSqlCompareCondition(String ObjectName, String FieldName, CSqlCompareOperator Operator, object Value)
			: this(new CSqlDataField(ObjectName, FieldName), Operator, Value)
		{
		}

		public CSqlCompareCondition(String ObjectName, String FieldName, object Value)
			: this(ObjectName, FieldName, CSqlCompareOperator.Equal, Value)
		{
		}

		public CSqlCompareCondition(String FieldName, CSqlCompareOperator Operator, object Value)
			: this(new CSqlDataField(FieldName), Operator, Value)
		{
		}

		public CSqlCompareCondition(String FieldName, object Value)
			: this(FieldName, CSqlCompareOperator.Equal, Value)
		{
		}

		/// <summary>
		/// Picks the rendering by operator. IsNull and IsNotNull write only the field and the
		/// operator, so Value may be null for them. Like, NotLike and any operator not listed write
		/// the field, the operator and Value. The range and list operators need Value.Value to be a
		/// CSqlValueList and return an empty string otherwise.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			switch (this.Operator)
			{
				case CSqlCompareOperator.IsNull:
				case CSqlCompareOperator.IsNotNull:
					return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)this.Operator];
				case CSqlCompareOperator.Like:
				case CSqlCompareOperator.NotLike:
				default:
					return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)this.Operator] + " " + this.Value.ToSql(DatabaseType);
				case CSqlCompareOperator.Between:
				case CSqlCompareOperator.NotBetween:
				case CSqlCompareOperator.InList:
				case CSqlCompareOperator.NotInList:
				{
					// Value itself must be non-null here, because only its inner value is
					// type-checked.
					if (!(this.Value.Value is CSqlValueList))
						return String.Empty;
					var ValueVals = this.Value.Value as CSqlValueList;
					switch (this.Operator)
					{
						case CSqlCompareOperator.Between:
						case CSqlCompareOperator.NotBetween:
							// Fewer than two items renders nothing, and items past the second are
							// ignored, e.g. a list of 1, 5, 9 gives the range 1..5.
							if (ValueVals.Count < 2)
								return String.Empty;
							// When BETWEEN is not allowed it is spelled out as two comparisons,
							// e.g. Between 1..5 gives "f >= 1 AND f <= 5" and NotBetween 1..5 gives
							// "(f < 1 OR f > 5)".
							if (this.CanUseBetween)
								return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)this.Operator] + " " + ValueVals[0].ToSql(DatabaseType) + " AND " + ValueVals[1].ToSql(DatabaseType);
							else if (this.Operator == CSqlCompareOperator.Between)
								return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)CSqlCompareOperator.GreatEqual] + " " + ValueVals[0].ToSql(DatabaseType) + " AND " + this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)CSqlCompareOperator.LessEqual] + " " + ValueVals[1].ToSql(DatabaseType);
							else
								return "(" + this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)CSqlCompareOperator.Less] + " " + ValueVals[0].ToSql(DatabaseType) + " OR " + this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)CSqlCompareOperator.Great] + " " + ValueVals[1].ToSql(DatabaseType) + ")";
						// For example, InList with 1, 2, 3 gives the field, the InList operator
						// text and the rendered list inside parentheses.
						case CSqlCompareOperator.InList:
						case CSqlCompareOperator.NotInList:
							return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.CompareOperators[(int)this.Operator] + " (" + ValueVals.ToSql(DatabaseType) + ")";
					}
					break;
				}
			}
			return String.Empty;
		}
	}

	/// <summary>
	/// Sets only Field and Operator. Value stays null, which ToSql tolerates because the null
	/// operators never read it.
	/// </summary>
	public class CSqlIsNullCondition : CSqlCompareCondition
	{
		public CSqlIsNullCondition()
		{
		}

		public CSqlIsNullCondition(CSqlField Field, Boolean IsNull)
			: this()
		{
			this.Field = Field;
			this.Operator = IsNull ? CSqlCompareOperator.IsNull : CSqlCompareOperator.IsNotNull;
		}

		public CSqlIsNullCondition(CSqlField Field)
			: this(Field, true)
		{
		}
	}

	/// <summary>
	/// Packs the two bounds into a CSqlValueList inside a CSqlValue, which is the shape the range
	/// branch of ToSql checks for. CanUseBetween keeps its default of true.
	/// </summary>
	public class CSqlBetweenCondition : CSqlCompareCondition
	{
		public CSqlBetweenCondition(CSqlField Field, Boolean Between, CSqlValue Value1, CSqlValue Value2)
		{
			this.Field = Field;
			this.Operator = Between ? CSqlCompareOperator.Between : CSqlCompareOperator.NotBetween;
			this.Value = new CSqlValue(new CSqlValueList(Value1, Value2));
		}

		public CSqlBetweenCondition(CSqlField Field, CSqlValue Value1, CSqlValue Value2)
			: this(Field, true, Value1, Value2)
		{
		}

		public CSqlBetweenCondition(CSqlField Field, Boolean Between, object Value1, object Value2)
			: this(Field, Between, new CSqlValue(Value1), new CSqlValue(Value2))
		{
		}

		public CSqlBetweenCondition(CSqlField Field, object Value1, object Value2)
			: this(Field, true, Value1, Value2)
		{
		}
	}

	/// <summary>
	/// Stores the values as a CSqlValueList inside a CSqlValue, so ToSql takes its list branch.
	/// </summary>
	public class CSqlInListCondition : CSqlCompareCondition
	{
		public CSqlInListCondition(CSqlField Field, Boolean InList, CSqlValueList Values)
		{
			this.Field = Field;
			this.Operator = InList ? CSqlCompareOperator.InList : CSqlCompareOperator.NotInList;
			this.Value = new CSqlValue(Values);
		}

		public CSqlInListCondition(CSqlField Field, CSqlValueList Values)
			: this(Field, true, Values)
		{
		}

		public CSqlInListCondition(CSqlField Field, Boolean InList, params CSqlValue[] Values)
			: this(Field, InList, new CSqlValueList(Values))
		{
		}

		public CSqlInListCondition(CSqlField Field, params CSqlValue[] Values)
			: this(Field, true, Values)
		{
		}

		public CSqlInListCondition(CSqlField Field, Boolean InList, params object[] Values)
			: this(Field, InList, new CSqlValueList(Values))
		{
		}

		public CSqlInListCondition(CSqlField Field, params object[] Values)
			: this(Field, true, Values)
		{
		}
	}

	/// <summary>
	/// Tests a field against a view's rows using the IN or NOT IN text from CompareOperators, e.g.
	/// the field, IN, then the view SQL in parentheses. Field and View must be set before ToSql.
	/// </summary>
	public class CSqlInViewCondition : CSqlFieldCondition
	{
		public Boolean InView = true;
		public CSqlView View = null;

		public CSqlInViewCondition(CSqlField Field, Boolean InView, CSqlView View)
		{
			this.Field = Field;
			this.InView = InView;
			this.View = View;
		}

		public CSqlInViewCondition(CSqlField Field, CSqlView View)
			: this(Field, true, View)
		{
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.Field.ToPrefixSql(DatabaseType) + " " + (this.InView ? CSqlCommand.CompareOperators[(int)CSqlCompareOperator.InList] : CSqlCommand.CompareOperators[(int)CSqlCompareOperator.NotInList]) + " (" + this.View.ToSql(DatabaseType) + ")";
		}
	}

	/// <summary>
	/// Renders EXISTS(subquery), or NOT EXISTS(subquery) when Exists is false. SelectCommand must
	/// be set before ToSql.
	/// </summary>
	public class CSqlExistsCondition : CSqlCondition
	{
		public Boolean Exists = true;
		public CSqlBaseSelectCommand SelectCommand = null;

		public CSqlExistsCondition(Boolean Exists, CSqlBaseSelectCommand SelectCommand)
		{
			this.Exists = Exists;
			this.SelectCommand = SelectCommand;
		}

		public CSqlExistsCondition(CSqlBaseSelectCommand SelectCommand)
			: this(true, SelectCommand)
		{
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return (this.Exists ? "" : CSqlCommand.NotOperator + " ") + "EXISTS(" + this.SelectCommand.ToSql(DatabaseType) + ")";
		}
	}

	/// <summary>
	/// Holds any ISqlCondition, including nested lists, and joins the items with one operator. A
	/// nested plain list gets no parentheses, so mixing And and Or needs a CSqlConditionGroup to
	/// keep the grouping, e.g. x AND (a OR b) rather than x AND a OR b.
	/// </summary>
	public class CSqlConditionList : List<ISqlCondition>, ISqlCondition, ISqlCommand
	{
		public CSqlLogicOperator LogicOperator = CSqlLogicOperator.And;

		public CSqlConditionList()
		{
		}

		public CSqlConditionList(CSqlLogicOperator LogicOperator, params ISqlCondition[] Conditions)
			: this()
		{
			// The null check is needed because the LogicOperator-only constructor passes a null
			// array rather than an empty one.
			if (Conditions != null)
				this.AddRange(Conditions);
			this.LogicOperator = LogicOperator;
		}

		public CSqlConditionList(params ISqlCondition[] Conditions)
			: this(CSqlLogicOperator.And, Conditions)
		{
		}

		public CSqlConditionList(CSqlLogicOperator LogicOperator)
			: this(LogicOperator, null)
		{
		}

		/// <summary>
		/// For example, And with the items a, an empty condition and b gives a AND b. A negated
		/// operator uses its positive word between the items.
		/// </summary>
		public virtual String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = String.Empty;
			for (var i = 0; i < this.Count; i++)
			{
				// The operator is written only between rendered items; an item rendering as empty
				// is skipped with its operator.
				var ItemSql = this[i].ToSql(DatabaseType);
				if (!String.IsNullOrEmpty(Sql) && !String.IsNullOrEmpty(ItemSql))
					Sql += " " + CSqlCommand.LogicOperators[(int)CSqlCommand.GetPositiveLogicOperator(this.LogicOperator)] + " ";
				Sql += ItemSql;
			}
			// A negated list becomes "NOT (a AND b)"; an empty one stays empty.
			if (CSqlCommand.IsNotLogicOperator(this.LogicOperator) && !String.IsNullOrEmpty(Sql))
				Sql = CSqlCommand.NotOperator + " (" + Sql + ")";
			return Sql;
		}
	}

	public class CSqlConditionGroup : CSqlConditionList
	{
		public CSqlConditionGroup()
		{
		}

		public CSqlConditionGroup(CSqlLogicOperator LogicOperator, params ISqlCondition[] Conditions)
			: base(LogicOperator, Conditions)
		{
		}

		public CSqlConditionGroup(params ISqlCondition[] Conditions)
			: base(Conditions)
		{
		}

		public CSqlConditionGroup(CSqlLogicOperator LogicOperator)
			: base(LogicOperator)
		{
		}

		/// <summary>
		/// For example, an Or group of a and b gives a and b joined by the Or word inside one pair
		/// of parentheses.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = base.ToSql(DatabaseType);
			// A negated group is already parenthesized by the base, so only non-negated groups are
			// wrapped here, avoiding double parentheses; an empty group stays empty.
			if (!CSqlCommand.IsNotLogicOperator(this.LogicOperator) && !String.IsNullOrEmpty(Sql))
				Sql = "(" + Sql + ")";
			return Sql;
		}
	}

	/// <summary>
	/// One field-to-field comparison for a join's ON clause, rendered as Field, the JoinOperators
	/// entry for Operator, and JoinField, with both fields in prefix form.
	/// </summary>
	public class CSqlJoinCondition : CSqlCommand
	{
		public CSqlField Field = null;
		public CSqlField JoinField = null;
		public CSqlJoinOperator Operator = CSqlJoinOperator.Equal;

		public CSqlJoinCondition(CSqlField Field, CSqlField JoinField, CSqlJoinOperator Operator)
		{
			this.Field = Field;
			this.JoinField = JoinField;
			this.Operator = Operator;
		}

		public CSqlJoinCondition(CSqlDataField Field, CSqlField JoinField)
			: this(Field, JoinField, CSqlJoinOperator.Equal)
		{
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.Field.ToPrefixSql(DatabaseType) + " " + CSqlCommand.JoinOperators[(int)this.Operator] + " " + this.JoinField.ToPrefixSql(DatabaseType);
		}
	}

	/// <summary>
	/// Seperator is fixed to AND in the parameterless constructor, which the params constructor
	/// chains to before it adds items.
	/// </summary>
	public class CSqlJoinConditionList : CSqlCommandList<CSqlJoinCondition>, ISqlCommand
	{
		public CSqlJoinConditionList()
		{
			this.Seperator = " AND ";
		}

		public CSqlJoinConditionList(params CSqlJoinCondition[] Conditions)
			: this()
		{
			if (Conditions != null)
				this.AddRange(Conditions);
		}
	}

	/// <summary>
	/// Equates two data fields as a = b, with each field written in prefix form.
	/// </summary>
	public class CSqlFieldRelation : CSqlCommand
	{
		public CSqlDataField RelationedField = null;
		public CSqlDataField RelationField = null;

		public CSqlFieldRelation(CSqlDataField RelationedField, CSqlDataField RelationField)
		{
			this.RelationedField = RelationedField;
			this.RelationField = RelationField;
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.RelationedField.ToPrefixSql(DatabaseType) + " = " + this.RelationField.ToPrefixSql(DatabaseType);
		}
	}

	/// <summary>
	/// Relations are combined through the AND Seperator set here; the params constructor chains to
	/// this one before it adds items.
	/// </summary>
	public class CSqlFieldRelationList : CSqlCommandList<CSqlFieldRelation>, ISqlCommand
	{
		public CSqlFieldRelationList()
		{
			this.Seperator = " AND ";
		}

		public CSqlFieldRelationList(params CSqlFieldRelation[] Relations)
			: this()
		{
			if (Relations != null)
				this.AddRange(Relations);
		}
	}
}
