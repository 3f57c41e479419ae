/*
 * Holds the parts of a default-value constraint: the constraint name, the table, the field and the
 * default value text. It adds no rendering of its own and only carries these values.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlDefaultValueSchema : CSqlCommand
	{
		public String ConstraintName = String.Empty;
		public CSqlTable Table = null;
		public CSqlDataField Field = null;
		public String DefaultValue = null;

		public CSqlDefaultValueSchema()
		{
		}

		public CSqlDefaultValueSchema(String ConstraintName, CSqlTable Table, CSqlDataField Field, String DefaultValue)
			: this()
		{
			this.ConstraintName = ConstraintName;
			this.Table = Table;
			this.Field = Field;
			this.DefaultValue = DefaultValue;
		}
	}
}
