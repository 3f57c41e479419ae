/*
 * Uses a value or expression as a select-list column with an optional alias.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlValueField : CSqlField
	{
		public CSqlValue Value = null;

		public CSqlValueField()
		{
		}

		public CSqlValueField(CSqlValue Value, String Alias)
			: this()
		{
			this.Value = Value;
			this.Alias = Alias;
		}

		public CSqlValueField(CSqlValue Value)
			: this(Value, "")
		{
		}

		public CSqlValueField(object Value, String Alias)
			: this(new CSqlValue(Value), Alias)
		{
		}

		public CSqlValueField(object Value)
			: this(Value, "")
		{
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.ToPrefixSql(DatabaseType);
		}

		/// <summary>
		/// Only a CSqlSelectCommand value is wrapped in parentheses. For example, a subquery
		/// aliased n gives the subquery in parentheses, then AS, then n quoted, while a plain value
		/// 5 with no alias gives just its formatted text.
		/// </summary>
		public override String ToPrefixSql(CDatabaseType DatabaseType)
		{
			String Sql = this.Value.ToSql(DatabaseType);
			if (this.Value.Value is CSqlSelectCommand)
				Sql = "(" + Sql + ")";
			if (!String.IsNullOrEmpty(this.Alias))
				Sql += " AS " + CSqlCommand.GetQuotedName(this.Alias, DatabaseType);
			return Sql;
		}
	}
}
