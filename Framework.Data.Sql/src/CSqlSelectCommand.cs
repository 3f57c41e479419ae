using System;

namespace Framework.Data.Sql
{
	/// <summary>
	/// A SELECT that can stand as a data source, a view, a field or an EXISTS subquery.
	/// </summary>
	public abstract class CSqlBaseSelectCommand : CSqlDataSource
	{
		/// <summary>
		/// The form used in a FROM clause: the select in parentheses, followed by AS and the alias
		/// when one is set.
		/// </summary>
		public string ToSourceSql(CDatabaseType DatabaseType)
		{
			string Sql = "(" + this.ToSql(DatabaseType) + ")";
			if (!String.IsNullOrEmpty(this.Alias))
				Sql += " AS " + GetQuotedName(this.Alias, DatabaseType);
			return Sql;
		}

		/// <summary>
		/// Fields of an outer select refer to a nested select by its alias.
		/// </summary>
		public override string ToPrefixSql(CDatabaseType DatabaseType)
		{
			if (String.IsNullOrEmpty(this.Alias))
				return "";
			return GetQuotedName(this.Alias, DatabaseType);
		}
	}

	public class CSqlSelectCommand : CSqlBaseSelectCommand
	{
		/// <summary>
		/// Stored SELECT text; when set it takes the place of DataSource's own text in the FROM
		/// clause, under DataSource's name.
		/// </summary>
		public string CommandText = "";
		public CSqlRecordSelectionType SelectionType = CSqlRecordSelectionType.All;
		public CSqlRecordTopSelectionType TopSelectionType = CSqlRecordTopSelectionType.None;
		public int SelectionAmount = 0;
		public CSqlDataSource DataSource = null;
		public CSqlFieldList Fields = null;
		public CSqlJoinList Joins = null;
		public CSqlConditionList Filter = null;
		public CSqlFieldList Groups = null;
		public CSqlGroupSummaryType GroupSummaryType = CSqlGroupSummaryType.None;
		public CSqlConditionList GroupFilter = null;
		public CSqlOrderList Orders = null;
		public CSqlLinkedSelectCommand NextCommand = null;

		public CSqlSelectCommand()
		{
		}

		public CSqlSelectCommand(string CommandText)
			: this()
		{
			this.CommandText = CommandText;
		}

		public CSqlSelectCommand(CSqlDataSource DataSource, CSqlFieldList Fields)
			: this()
		{
			this.DataSource = DataSource;
			this.Fields = Fields;
		}

		public CSqlSelectCommand(CSqlDataSource DataSource, CSqlField[] Fields)
			: this(DataSource, new CSqlFieldList(Fields))
		{
		}

		/// <summary>
		/// SQL Server and Access limit rows with TOP after the selection type; MySql has no TOP and
		/// gets LIMIT at the end instead, which has no percent form, so a percent top selection
		/// returns every row there. Access nests its joins in parentheses, opened here and closed
		/// by CSqlJoinList. Linked selects follow with their UNION.
		/// </summary>
		public override string ToSql(CDatabaseType DatabaseType)
		{
			// Stored text with nothing to name it by is returned as it is.
			if (!String.IsNullOrEmpty(this.CommandText) && this.DataSource == null)
				return this.CommandText;

			string Sql = "SELECT";
			if (this.SelectionType != CSqlRecordSelectionType.All)
				Sql += " " + RecordSelectionTypes[(int)this.SelectionType];
			if (this.TopSelectionType != CSqlRecordTopSelectionType.None && DatabaseType != CDatabaseType.MySql)
				Sql += " " + String.Format(RecordTopSelectionTypes[(int)this.TopSelectionType], this.SelectionAmount);

			if (this.Fields != null && this.Fields.Count > 0)
				Sql += " " + this.Fields.ToSql(DatabaseType);
			else
				Sql += " *";

			if (this.DataSource != null)
			{
				Sql += Separator + "FROM ";
				if (DatabaseType == CDatabaseType.MSAccess && this.Joins != null)
					Sql += new String('(', this.Joins.Count);
				if (!String.IsNullOrEmpty(this.CommandText))
					Sql += "(" + this.CommandText + ") AS " + this.DataSource.ToPrefixSql(DatabaseType);
				else if (this.DataSource is CSqlBaseSelectCommand)
					Sql += (this.DataSource as CSqlBaseSelectCommand).ToSourceSql(DatabaseType);
				else
					Sql += this.DataSource.ToSql(DatabaseType);
				if (this.Joins != null)
					Sql += this.Joins.ToSql(DatabaseType);
			}

			if (this.Filter != null && this.Filter.Count > 0)
				Sql += Separator + "WHERE " + this.Filter.ToSql(DatabaseType);

			if (this.Groups != null && this.Groups.Count > 0)
			{
				string GroupSql = "";
				foreach (CSqlField Group in this.Groups)
				{
					if (!String.IsNullOrEmpty(GroupSql))
						GroupSql += ", ";
					GroupSql += Group.ToPrefixSql(DatabaseType);
				}
				Sql += Separator + "GROUP BY " + GroupSql;
				if (this.GroupSummaryType != CSqlGroupSummaryType.None)
					Sql += " " + GroupSummaryTypes[(int)this.GroupSummaryType];
			}

			if (this.GroupFilter != null && this.GroupFilter.Count > 0)
				Sql += Separator + "HAVING " + this.GroupFilter.ToSql(DatabaseType);

			if (this.Orders != null && this.Orders.Count > 0)
				Sql += Separator + "ORDER BY " + this.Orders.ToSql(DatabaseType);

			if (this.TopSelectionType == CSqlRecordTopSelectionType.Unit && DatabaseType == CDatabaseType.MySql)
				Sql += Separator + "LIMIT " + this.SelectionAmount;

			if (this.NextCommand != null)
				Sql += this.NextCommand.ToSql(DatabaseType);

			Log(this, Sql);
			return Sql;
		}
	}

	/// <summary>
	/// A select joined to the one before it with UNION or UNION ALL.
	/// </summary>
	public class CSqlLinkedSelectCommand : CSqlCommand
	{
		public CSqlSelectCommand SelectCommand = null;
		public CSqlUnionType UnionType = CSqlUnionType.Union;

		public CSqlLinkedSelectCommand(CSqlSelectCommand SelectCommand, CSqlUnionType UnionType)
		{
			this.SelectCommand = SelectCommand;
			this.UnionType = UnionType;
		}

		public override string ToSql(CDatabaseType DatabaseType)
		{
			return Separator + UnionTypes[(int)this.UnionType] + Separator + this.SelectCommand.ToSql(DatabaseType);
		}
	}
}
