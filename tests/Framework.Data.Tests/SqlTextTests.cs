/*
 * Builds command, field and condition objects from Framework.Data.Sql and compares their ToSql
 * text for MS SQL Server, MySQL and MS Access. Sql replaces the CSqlCommand.Separator between
 * clauses with a space so each expected string fits on one line, and OrderSelect gives the shared
 * select rendered under each top-selection type. Quoting differs throughout: brackets for SQL
 * Server and Access, backticks for MySQL.
 */
using Framework.Data.Sql;
using Xunit;

namespace Framework.Data.Tests
{
	/// <summary>
	/// SQL text of the command classes, one case per branch that differs between databases.
	/// </summary>
	public class SqlTextTests
	{
		private static string Sql(ISqlCommand Command, CDatabaseType DatabaseType)
		{
			return Command.ToSql(DatabaseType).Replace(CSqlCommand.Separator, " ");
		}

		/// <summary>
		/// Distinct, top 5, one aliased field, a filter Qty &gt; 2 and a descending order, so each
		/// clause appears once.
		/// </summary>
		private static CSqlSelectCommand OrderSelect(CSqlRecordTopSelectionType TopSelectionType)
		{
			CSqlSelectCommand Select = new CSqlSelectCommand(new CSqlTable("Orders"), new CSqlField[] { new CSqlDataField("Orders", "Id"), new CSqlDataField("Orders", "Name", "N") });
			Select.SelectionType = CSqlRecordSelectionType.Distinct;
			Select.TopSelectionType = TopSelectionType;
			Select.SelectionAmount = 5;
			Select.Filter = new CSqlConditionList(new CSqlCompareCondition("Orders", "Qty", CSqlCompareOperator.Great, 2));
			Select.Orders = new CSqlOrderList(new CSqlOrder("Orders", "Name", CSqlOrderType.Descending));
			return Select;
		}

		[Fact]
		public void Select_limits_rows_with_top_on_sql_server_and_limit_on_mysql()
		{
			// SQL Server puts TOP right after DISTINCT; MySQL gives the same limit as LIMIT at the
			// end.
			Assert.Equal("SELECT DISTINCT TOP 5 [Orders].[Id], [Orders].[Name] AS [N] FROM [Orders] WHERE [Orders].[Qty] > 2 ORDER BY [Orders].[Name] DESC",
				Sql(OrderSelect(CSqlRecordTopSelectionType.Unit), CDatabaseType.MSSqlServer));
			Assert.Equal("SELECT DISTINCT `Orders`.`Id`, `Orders`.`Name` AS `N` FROM `Orders` WHERE `Orders`.`Qty` > 2 ORDER BY `Orders`.`Name` DESC LIMIT 5",
				Sql(OrderSelect(CSqlRecordTopSelectionType.Unit), CDatabaseType.MySql));
			Assert.StartsWith("SELECT DISTINCT TOP 5 PERCENT ", Sql(OrderSelect(CSqlRecordTopSelectionType.Percent), CDatabaseType.MSSqlServer));
			// For a percentage MySQL gets no LIMIT clause at all, so the row count is not cut.
			Assert.DoesNotContain("LIMIT", Sql(OrderSelect(CSqlRecordTopSelectionType.Percent), CDatabaseType.MySql));
		}

		[Fact]
		public void Select_from_a_union_select_groups_with_rollup_and_having()
		{
			CSqlSelectCommand Inner = new CSqlSelectCommand(new CSqlTable("A"), new CSqlField[] { new CSqlAllField("A") });
			Inner.Alias = "X";
			Inner.NextCommand = new CSqlLinkedSelectCommand(new CSqlSelectCommand(new CSqlTable("B"), new CSqlField[] { new CSqlAllField("B") }), CSqlUnionType.UnionAll);
			// Inner, with alias X and a linked UNION ALL select, is the outer data source; it
			// renders as a parenthesised subquery named X, and fields built on it are qualified
			// with X.
			CSqlSelectCommand Outer = new CSqlSelectCommand(Inner, new CSqlField[] { new CSqlDataField(Inner, "K"), new CSqlAggregateField(null, CSqlAggregateFunction.CountRow, "C") });
			// The group field's alias KK is not written in GROUP BY, and Rollup becomes WITH
			// ROLLUP before HAVING.
			Outer.Groups = new CSqlFieldList(new CSqlDataField(Inner, "K", "KK"));
			Outer.GroupSummaryType = CSqlGroupSummaryType.Rollup;
			Outer.GroupFilter = new CSqlConditionList(new CSqlUnManagedCondition("COUNT(*) > 1"));

			Assert.Equal("SELECT `X`.`K`, COUNT(*) AS `C` FROM (SELECT `A`.* FROM `A` UNION ALL SELECT `B`.* FROM `B`) AS `X` GROUP BY `X`.`K` WITH ROLLUP HAVING (COUNT(*) > 1)",
				Sql(Outer, CDatabaseType.MySql));
		}

		[Fact]
		public void Select_nests_joins_in_parentheses_only_on_access()
		{
			CSqlSelectCommand Select = new CSqlSelectCommand(new CSqlTable("T1"), new CSqlField[] { new CSqlAllField("T1") });
			Select.Joins = new CSqlJoinList(
				new CSqlJoin("T2", CSqlJoinType.Inner, new CSqlJoinCondition(new CSqlDataField("T1", "a"), new CSqlDataField("T2", "a"))),
				new CSqlJoin("T3", CSqlJoinType.LeftOuter, new CSqlJoinCondition(new CSqlDataField("T2", "b"), new CSqlDataField("T3", "b"))));

			Assert.Equal("SELECT [T1].* FROM [T1] INNER JOIN [T2] ON [T1].[a] = [T2].[a] LEFT OUTER JOIN [T3] ON [T2].[b] = [T3].[b]",
				Sql(Select, CDatabaseType.MSSqlServer));
			// Access wraps each join with the part before it in parentheses: two joins give two
			// opening parentheses after FROM.
			Assert.Equal("SELECT [T1].* FROM (([T1] INNER JOIN [T2] ON [T1].[a] = [T2].[a]) LEFT OUTER JOIN [T3] ON [T2].[b] = [T3].[b])",
				Sql(Select, CDatabaseType.MSAccess));
		}

		[Fact]
		public void Select_of_stored_text_is_filtered_under_the_source_name()
		{
			CSqlSelectCommand Select = new CSqlSelectCommand("SELECT a FROM t");
			Assert.Equal("SELECT a FROM t", Sql(Select, CDatabaseType.MySql));

			Select.DataSource = new CSqlDataObject("V");
			Select.Filter = new CSqlConditionList(new CSqlCompareCondition("V", "a", "x"));
			// Stored text is written as given until a data source is set; then it becomes a
			// subquery named after the source, and the filter refers to that name.
			Assert.Equal("SELECT * FROM (SELECT a FROM t) AS `V` WHERE `V`.`a` = 'x'", Sql(Select, CDatabaseType.MySql));
		}

		[Fact]
		public void Insert_names_bare_columns_and_escapes_backslashes_only_on_mysql()
		{
			CSqlInsertCommand Insert = new CSqlInsertCommand(new CSqlTable("T"), new CSqlFieldList(new CSqlDataField("T", "a"), new CSqlDataField("T", "b")), new CSqlValueList("x'y\\z", 3));

			// In C# "x'y\\z" is x'y\z: both databases double the quote and only MySQL doubles the
			// backslash; the column list drops the table name that UPDATE's SET keeps.
			Assert.Equal("INSERT INTO [T] ([a], [b]) VALUES ('x''y\\z', 3)", Sql(Insert, CDatabaseType.MSSqlServer));
			Assert.Equal("INSERT INTO `T` (`a`, `b`) VALUES ('x''y\\\\z', 3)", Sql(Insert, CDatabaseType.MySql));
		}

		[Fact]
		public void Update_and_delete_take_their_filter()
		{
			// A compare condition given no operator renders as =.
			CSqlUpdateCommand Update = new CSqlUpdateCommand(new CSqlTable("T"), new CSqlUpdateValueList(new CSqlUpdateValue(new CSqlDataField("T", "a"), 1)), new CSqlConditionList(new CSqlCompareCondition("T", "id", 7)));
			Assert.Equal("UPDATE [T] SET [T].[a] = 1 WHERE [T].[id] = 7", Sql(Update, CDatabaseType.MSSqlServer));

			CSqlDeleteCommand Delete = new CSqlDeleteCommand(new CSqlTable("R"), new CSqlInViewCondition(new CSqlDataField("R", "S"), false,
				new CSqlView(new CSqlSelectCommand(new CSqlTable("U"), new CSqlField[] { new CSqlDataField("U", "S") }), null)));
			// The false argument of the in-view condition gives NOT IN.
			Assert.Equal("DELETE FROM `R` WHERE `R`.`S` NOT IN (SELECT `U`.`S` FROM `U`)", Sql(Delete, CDatabaseType.MySql));
		}

		[Fact]
		public void Conditioned_field_is_ordered_by_without_its_alias()
		{
			CSqlConditionedField Field = new CSqlConditionedField("S", new CSqlConditionedFieldCondition(new CSqlIsNullCondition(new CSqlDataField("T", "a")), 0), new CSqlConditionedFieldElseCondition(new CSqlDataField("T", "a")));
			Assert.Equal("CASE WHEN `T`.`a` IS NULL THEN 0 ELSE `T`.`a` END AS `S`", Sql(Field, CDatabaseType.MySql).Trim());
			// In ORDER BY the whole CASE expression is repeated without AS; Trim allows for spaces
			// around the field text.
			Assert.Equal("CASE WHEN `T`.`a` IS NULL THEN 0 ELSE `T`.`a` END DESC", Sql(new CSqlOrder(Field, CSqlOrderType.Descending), CDatabaseType.MySql).Trim());
		}

		[Fact]
		public void Access_conditioned_value_ends_its_iif_with_the_else_value()
		{
			CSqlConditionedFieldConditionList Conditions = new CSqlConditionedFieldConditionList(new CSqlConditionedFieldCondition(new CSqlIsNullCondition(new CSqlDataField("T", "a")), 0));
			Conditions.ElseValue = new CSqlValue(1);
			// Access has IIF in place of CASE: condition, then value, and ElseValue as the last
			// argument.
			Assert.Equal("IIF([T].[a] IS NULL, 0, 1)", Sql(Conditions, CDatabaseType.MSAccess).Trim());
		}

		[Fact]
		public void Update_writes_a_byte_array_as_one_value()
		{
			CSqlUpdateCommand Update = new CSqlUpdateCommand(new CSqlTable("T"), new CSqlUpdateValueList(new CSqlUpdateValue(new CSqlDataField("T", "a"), new byte[] { 65, 66 })), new CSqlConditionList(new CSqlCompareCondition("T", "id", 7)));
			// The bytes 65 and 66 become one quoted string, 'AB', not two separate values.
			Assert.Equal("UPDATE `T` SET `T`.`a` = 'AB' WHERE `T`.`id` = 7", Sql(Update, CDatabaseType.MySql));
		}

		[Fact]
		public void Procedure_is_executed_on_sql_server_and_called_on_mysql()
		{
			Assert.Equal("EXECUTE [P] 1, 'a'", Sql(new CSqlExecuteProcedureCommand(new CSqlDataObject("P"), new CSqlValueList(1, "a")), CDatabaseType.MSSqlServer));
			Assert.Equal("CALL `P`(1, 'a')", Sql(new CSqlExecuteProcedureCommand(new CSqlDataObject("P"), new CSqlValueList(1, "a")), CDatabaseType.MySql));
			// With a null value list SQL Server writes the bare name, while MySQL still writes
			// empty parentheses.
			Assert.Equal("EXECUTE [P]", Sql(new CSqlExecuteProcedureCommand(new CSqlDataObject("P"), null), CDatabaseType.MSSqlServer));
			Assert.Equal("CALL `P`()", Sql(new CSqlExecuteProcedureCommand(new CSqlDataObject("P"), null), CDatabaseType.MySql));
		}

		[Fact]
		public void Between_without_between_keyword_compares_both_bounds()
		{
			CSqlBetweenCondition Condition = new CSqlBetweenCondition(new CSqlDataField("T", "f"), 1, 5);
			Condition.CanUseBetween = false;
			// With CanUseBetween false the range becomes two inclusive comparisons joined by AND.
			Assert.Equal("[T].[f] >= 1 AND [T].[f] <= 5", Sql(Condition, CDatabaseType.MSSqlServer));
			Condition.Operator = CSqlCompareOperator.NotBetween;
			// NOT BETWEEN negates both: f < 1 OR f > 5, in parentheses so the OR stays together
			// inside a larger AND.
			Assert.Equal("([T].[f] < 1 OR [T].[f] > 5)", Sql(Condition, CDatabaseType.MSSqlServer));
		}

		[Fact]
		public void Condition_list_skips_items_that_render_empty()
		{
			CSqlConditionList Conditions = new CSqlConditionList(CSqlLogicOperator.Or, new CSqlCompareCondition("T", "a", 1), new CSqlConditionList(),
				new CSqlConditionGroup(), new CSqlConditionList(CSqlLogicOperator.NotAnd), new CSqlCompareCondition("T", "b", 2), new CSqlConditionList());
			// Empty lists, an empty group and a NotAnd list with no items render nothing and are
			// left out, so no OR is left dangling between them.
			Assert.Equal("`T`.`a` = 1 OR `T`.`b` = 2", Sql(Conditions, CDatabaseType.MySql));
		}
	}
}
