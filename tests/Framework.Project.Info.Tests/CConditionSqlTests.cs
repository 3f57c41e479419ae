/*
 * Builds a small Customers table inside a throwaway project and checks how filter conditions on
 * its fields come out as MySql through CSqlBuilder. CreateTable and CreateCondition give the
 * shared fixture: a Between item at top level and an Or group holding a Begin item and an IsNull
 * item. The tests compare the full SELECT text, the LIKE pattern made for a Guid field, and the
 * SQL of a condition written with GetAsString and read back with Parse. They also cover an
 * expression item rendered through the GetCondition overload, and the display texts of a field
 * comparison and of an Exists item.
 */
using System;
using Framework.Data.Sql;
using Framework.Project.Data;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// A filter condition on a table's fields, rendered to MySql by the SQL builder.
    /// </summary>
    public class CConditionSqlTests
    {
        /// <summary>
        /// Each call makes a new project and database info, so no test shares table objects with
        /// another; field numbers run 1 to 3, and the two Text fields get lengths 50 and 30.
        /// </summary>
        static CTableInfo CreateTable()
        {
            CProjectInfo Project = new CProjectInfo(new CProjectInfoList(), 1, "Test");
            return new CTableInfo(Project, new CDatabaseInfo(Project), "Customers", "Customers",
                new CFieldInfo(1, "CustomerNo", "No", CDataType.Int, false, true),
                new CFieldInfo(2, "Name", "Name", CDataType.Text, 50, false, true),
                new CFieldInfo(3, "City", "City", CDataType.Text, 30, false, true));
        }

        /// <summary>
        /// The group is created with a null parent, so it sits beside the Between item; the
        /// expected SQL shows the top-level items joined by AND and the group's items joined by its
        /// Or, inside parentheses.
        /// </summary>
        static CConditionInfo CreateCondition(CTableInfo Table)
        {
            CConditionInfo Condition = new CConditionInfo(Table.Fields);
            CConditionItemInfo.Create(Condition, Table.Fields["CustomerNo"], CCompareOperator.Between, new object[] { 10, 20 });
            CConditionGroupInfo Group = CConditionGroupInfo.Create(Condition, null, CLogicOperator.Or);
            CConditionItemInfo.Create(Condition, Group, Table.Fields["City"], CCompareOperator.Begin, "Ank");
            CConditionItemInfo.Create(Condition, Group, Table.Fields["Name"], CCompareOperator.IsNull, null);
            return Condition;
        }

        /// <summary>
        /// The same database type goes to the builder and to ToSql, so names are quoted with
        /// backticks throughout.
        /// </summary>
        static string ToSql(CTableInfo Table, CConditionInfo Condition)
        {
            return new CSqlBuilder(CDatabaseType.MySql).GetTableSelect(Table, Condition).ToSql(CDatabaseType.MySql);
        }

        [Fact]
        public void ConditionRendersToSql()
        {
            CTableInfo Table = CreateTable();
            string Sql = ToSql(Table, CreateCondition(Table));
            // The table is aliased under its own name and every field is qualified with it; Begin
            // becomes LIKE with % appended, and Between keeps both bounds as numbers.
            Assert.Equal(string.Join(CSqlCommand.Separator,
                "SELECT `Customers`.*",
                "FROM `Customers` AS `Customers`",
                "WHERE `Customers`.`CustomerNo` BETWEEN 10 AND 20 AND (`Customers`.`City` LIKE 'Ank%' OR `Customers`.`Name` IS NULL)"), Sql);
        }

        [Fact]
        public void BeginOnAGuidFieldFiltersByTheGuidText()
        {
            CProjectInfo Project = new CProjectInfo(new CProjectInfoList(), 1, "Test");
            CTableInfo Table = new CTableInfo(Project, new CDatabaseInfo(Project), "Cards", "Cards", new CFieldInfo(1, "Code", "Code", CDataType.Guid, false, true));
            CConditionInfo Condition = new CConditionInfo(Table.Fields);
            // Begin on a Guid field compares the Guid's text form, so the pattern is that text
            // followed by %.
            CConditionItemInfo.Create(Condition, Table.Fields["Code"], CCompareOperator.Begin, new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"));
            // Only the WHERE clause matters here, so the SELECT and FROM lines are not checked.
            Assert.EndsWith("WHERE `Cards`.`Code` LIKE '0f8fad5b-d9cb-469f-a165-70867728950e%'", ToSql(Table, Condition));
        }

        [Fact]
        public void ConditionSavedAsTextParsesBackToTheSameSql()
        {
            CTableInfo Table = CreateTable();
            CConditionInfo Condition = CreateCondition(Table);
            // Parsed starts empty over the same fields, so equal SQL means the string form carries
            // every operator, value and the grouping.
            CConditionInfo Parsed = new CConditionInfo(Table.Fields);
            Parsed.Parse(Condition.GetAsString());
            Assert.Equal(ToSql(Table, Condition), ToSql(Table, Parsed));
        }

        // The item overload passes no object info; an expression item takes the project from its condition's fields.
        [Fact]
        public void ExpressionItemRendersThroughTheOverloadWithoutObjectInfo()
        {
            CTableInfo Table = CreateTable();
            // The field argument is null and the value is raw SQL text; the builder wraps it in
            // parentheses and quotes nothing inside it.
            CConditionItemInfo Item = new CConditionItemInfo(new CConditionInfo(Table.Fields), CConditionItemType.Expression, null, "Customers.City = 'Ankara'");
            Assert.Equal("(Customers.City = 'Ankara')", new CSqlBuilder(CDatabaseType.MySql).GetCondition(Item, Item.ItemType, Item.Operator, Item.Value, false).ToSql(CDatabaseType.MySql));
        }

        [Fact]
        public void DisplayTextOfAFieldComparisonAndOfAnExistsItem()
        {
            CTableInfo Table = CreateTable();
            CConditionInfo Condition = new CConditionInfo(Table.Fields);
            CConditionItemInfo Comparison = CConditionItemInfo.Create(Condition, CConditionItemType.FieldComparison, Table.Fields["Name"], Table.Fields["City"]);
            // Field names appear in single quotes, and the operator text is the first format text
            // filled with the other field's quoted name.
            Assert.Equal("('Name' " + string.Format(CConditionInfo.CompareOperatorFormatTexts[0], "'City'") + ")", Comparison.GetDisplayText());
            CConditionItemInfo Exists = CConditionItemInfo.Create(Condition, CConditionItemType.Exists, null, new CConditionObjectInfo(Table));
            // An Exists item shows its value, the object info, in parentheses.
            Assert.Equal("(" + Exists.Value + ")", Exists.GetDisplayText());
        }
    }
}
