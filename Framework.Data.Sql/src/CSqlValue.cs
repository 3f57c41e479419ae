/*
 * Turns values into SQL text. CSqlUnManagedValue writes a value as is. CSqlValue formats a value
 * through CSqlCommand.GetSqlValue or hands off to a field or a nested command. CSqlValueList holds
 * several values for IN and BETWEEN, and CSqlUpdateValue pairs a field with a value for
 * assignments.
 */
using System;
using Framework.Utils;

namespace Framework.Data.Sql
{
	public class CSqlUnManagedValue : CSqlCommand
	{
		public object Value = null;

		public CSqlUnManagedValue()
		{
		}

		public CSqlUnManagedValue(object Value)
			: this()
		{
			this.Value = Value;
		}

		/// <summary>
		/// No quoting or escaping is applied. The value's ToString text goes into the SQL as is,
		/// and a value that CUtils.IsNull treats as null becomes the literal null.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			if (CUtils.IsNull(this.Value))
				return "null";
			return this.Value.ToString();
		}
	}

	public class CSqlValue : CSqlUnManagedValue
	{
		public Type Type = null;

		public CSqlValue()
		{
		}

		public CSqlValue(object Value, Type Type)
			: this()
		{
			// Arrays become value lists so they can feed IN and BETWEEN; a byte[] stays a
			// single value because it is taken as a binary value, not a list.
			if (Value is Array && !(Value is byte[]))
				this.Value = new CSqlValueList(Value as Array);
			else
				this.Value = Value;
			this.Type = Type;
		}

		public CSqlValue(object Value)
			: this(Value, null)
		{
		}

		/// <summary>
		/// The checks run in order. A field renders in prefix form, and any other command renders
		/// itself. An explicit Type wins over the runtime type, and only a null value falls through
		/// to the base rendering.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			if (this.Value is CSqlField)
				return (this.Value as CSqlField).ToPrefixSql(DatabaseType);
			if (this.Value is ISqlCommand)
				return (this.Value as ISqlCommand).ToSql(DatabaseType);
			if (this.Type != null)
				return CSqlCommand.GetSqlValue(this.Value, this.Type, DatabaseType);
			if (this.Value != null)
				return CSqlCommand.GetSqlValue(this.Value, this.Value.GetType(), DatabaseType);
			return base.ToSql(DatabaseType);
		}
	}

	public class CSqlValueList : CSqlCommandList<CSqlValue>, ISqlCommand
	{
		public CSqlValueList()
		{
			this.Seperator = ", ";
		}

		public CSqlValueList(params CSqlValue[] Values)
			: this()
		{
			if (Values != null)
				this.AddRange(Values);
		}

		public CSqlValueList(params object[] Values)
			: this()
		{
			AddValues(Values);
		}

		public CSqlValueList(Array Values)
			: this()
		{
			AddValues(Values);
		}

		/// <summary>
		/// Each element gets its own CSqlValue, so an element that is itself an array, other than a
		/// byte[], becomes a nested CSqlValueList.
		/// </summary>
		public void AddValues(Array Values)
		{
			foreach (object Value in Values)
				this.Add(new CSqlValue(Value));
		}
	}

	public class CSqlUpdateValue : CSqlCommand
	{
		public CSqlDataField Field = null;
		public CSqlValue Value = null;

		public CSqlUpdateValue()
		{
		}

		public CSqlUpdateValue(CSqlDataField Field, CSqlValue Value)
			: this()
		{
			this.Field = Field;
			this.Value = Value;
		}

		public CSqlUpdateValue(CSqlDataField Field, object Value)
			: this(Field, new CSqlValue(Value))
		{
		}

		/// <summary>
		/// Renders one SET assignment, field = value, with the field in prefix form.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.Field.ToPrefixSql(DatabaseType) + " = " + this.Value.ToSql(DatabaseType);
		}
	}

	public class CSqlUpdateValueList : CSqlCommandList<CSqlUpdateValue>, ISqlCommand
	{
		public CSqlUpdateValueList()
		{
			this.Seperator = ", ";
		}

		public CSqlUpdateValueList(params CSqlUpdateValue[] Values)
			: this()
		{
			if (Values != null)
				this.AddRange(Values);
		}
	}
}
