/*
 * Renders a subquery as a select-list column: the select command's SQL in parentheses, followed by
 * AS and the quoted alias when one is set.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlCommandField : CSqlField
	{
		public CSqlBaseSelectCommand SelectCommand = null;

		public CSqlCommandField()
		{
		}

		public CSqlCommandField(CSqlBaseSelectCommand SelectCommand, String Alias)
			: this()
		{
			this.SelectCommand = SelectCommand;
			this.Alias = Alias;
		}

		public CSqlCommandField(CSqlBaseSelectCommand SelectCommand)
			: this(SelectCommand, "")
		{
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			return this.ToPrefixSql(DatabaseType);
		}

		/// <summary>
		/// An empty alias gives just the parenthesized subquery; alias x gives the subquery in
		/// parentheses, then AS, then x quoted for the database type.
		/// </summary>
		public override String ToPrefixSql(CDatabaseType DatabaseType)
		{
			var Sql = "(" + this.SelectCommand.ToSql(DatabaseType) + ")";
			if (!String.IsNullOrEmpty(this.Alias))
			{
				if (!String.IsNullOrEmpty(Sql))
					Sql += " AS ";
				Sql += CSqlCommand.GetQuotedName(this.Alias, DatabaseType);
			}
			return Sql;
		}
	}
}
