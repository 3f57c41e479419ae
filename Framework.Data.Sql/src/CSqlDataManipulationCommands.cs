using System;

namespace Framework.Data.Sql
{
	/// <summary>
	/// INSERT INTO table (fields) VALUES (values); fields and values pair by position.
	/// </summary>
	public class CSqlInsertCommand : CSqlCommand
	{
		public CSqlTable Table = null;
		public CSqlFieldList Fields = null;
		public CSqlValueList Values = null;

		public CSqlInsertCommand(CSqlTable Table, CSqlFieldList Fields, CSqlValueList Values)
		{
			this.Table = Table;
			this.Fields = Fields;
			this.Values = Values;
		}

		/// <summary>
		/// The column list names the bare columns of the one target table, so a data field loses
		/// its table prefix there.
		/// </summary>
		public override string ToSql(CDatabaseType DatabaseType)
		{
			string FieldSql = "";
			foreach (CSqlField Field in this.Fields)
			{
				if (!String.IsNullOrEmpty(FieldSql))
					FieldSql += ", ";
				if (Field is CSqlDataField)
					FieldSql += GetQuotedName((Field as CSqlDataField).FieldName, DatabaseType);
				else
					FieldSql += Field.ToPrefixSql(DatabaseType);
			}
			string Sql = "INSERT INTO " + this.Table.ToSql(DatabaseType) + " (" + FieldSql + ")" + Separator + "VALUES (" + this.Values.ToSql(DatabaseType) + ")";
			Log(this, Sql);
			return Sql;
		}
	}

	/// <summary>
	/// UPDATE table SET values WHERE filter; with no filter every row is updated.
	/// </summary>
	public class CSqlUpdateCommand : CSqlCommand
	{
		public CSqlTable Table = null;
		public CSqlUpdateValueList Values = null;
		public CSqlConditionList Filter = null;

		public CSqlUpdateCommand(CSqlTable Table, CSqlUpdateValueList Values, CSqlConditionList Filter)
		{
			this.Table = Table;
			this.Values = Values;
			this.Filter = Filter;
		}

		public override string ToSql(CDatabaseType DatabaseType)
		{
			string Sql = "UPDATE " + this.Table.ToSql(DatabaseType) + Separator + "SET " + this.Values.ToSql(DatabaseType);
			if (this.Filter != null && this.Filter.Count > 0)
				Sql += Separator + "WHERE " + this.Filter.ToSql(DatabaseType);
			Log(this, Sql);
			return Sql;
		}
	}

	/// <summary>
	/// DELETE FROM table WHERE filter; with no filter every row is deleted.
	/// </summary>
	public class CSqlDeleteCommand : CSqlCommand
	{
		public CSqlTable Table = null;
		public CSqlConditionList Filter = null;

		public CSqlDeleteCommand(CSqlTable Table, CSqlConditionList Filter)
		{
			this.Table = Table;
			this.Filter = Filter;
		}

		public CSqlDeleteCommand(CSqlTable Table, CSqlInViewCondition Condition)
			: this(Table, new CSqlConditionList(Condition))
		{
		}

		public override string ToSql(CDatabaseType DatabaseType)
		{
			string Sql = "DELETE FROM " + this.Table.ToSql(DatabaseType);
			if (this.Filter != null && this.Filter.Count > 0)
				Sql += Separator + "WHERE " + this.Filter.ToSql(DatabaseType);
			Log(this, Sql);
			return Sql;
		}
	}

	/// <summary>
	/// Calls a stored procedure with positional values: EXECUTE name v1, v2 on SQL Server and
	/// Access, CALL name(v1, v2) on MySql.
	/// </summary>
	public class CSqlExecuteProcedureCommand : CSqlCommand
	{
		public CSqlDataObject Procedure = null;
		public CSqlValueList Parameters = null;

		public CSqlExecuteProcedureCommand(CSqlDataObject Procedure, CSqlValueList Parameters)
		{
			this.Procedure = Procedure;
			this.Parameters = Parameters;
		}

		public override string ToSql(CDatabaseType DatabaseType)
		{
			string ParameterSql = this.Parameters != null ? this.Parameters.ToSql(DatabaseType) : "";
			string Sql;
			if (DatabaseType == CDatabaseType.MySql)
				Sql = "CALL " + this.Procedure.ToSql(DatabaseType) + "(" + ParameterSql + ")";
			else
			{
				Sql = "EXECUTE " + this.Procedure.ToSql(DatabaseType);
				if (!String.IsNullOrEmpty(ParameterSql))
					Sql += " " + ParameterSql;
			}
			Log(this, Sql);
			return Sql;
		}
	}
}
