/*
 * Base for SQL fragment builders: subclasses override ToSql(CDatabaseType) to emit text for
 * MSSqlServer, MSAccess or MySql, and this class supplies the shared pieces they call. Keyword and
 * template tables are looked up by casting an enum to int, quoting helpers wrap and escape
 * identifiers per dialect, JoinFilters combines WHERE-style conditions, and the AddSqlNails and
 * GetSqlValue family turn values into literals. The helpers are static; overloads without a
 * database type fall back to DefaultDatabaseType.
 */
using System;
using Framework.Utils;

namespace Framework.Data.Sql
{
    public abstract class CSqlCommand : ISqlCommand
    {
        /// <summary>
        /// Unlike the tables below it is not readonly, so an assignment changes the value for every
        /// reader in the process.
        /// </summary>
        public static string Separator = System.Environment.NewLine;
        /// <summary>
        /// Each table is read by casting an enum value to int, for example
        /// LogicOperators[(int)Operator], so entry order must match the member order of the
        /// matching enum, and a new enum member needs an entry at the same position.
        /// </summary>
        public static readonly string[] JoinTypes = { "INNER JOIN", "FULL OUTER JOIN", "LEFT OUTER JOIN", "RIGHT OUTER JOIN" };
        public static readonly string[] OrderTypes = { "ASC", "DESC" };
        public static readonly string[] UnionTypes = { "UNION", "UNION ALL" };
        public static readonly string[] RecordSelectionTypes = { "ALL", "DISTINCT", "DISTINCTROW" };
        /// <summary>
        /// The {0} items are string.Format placeholders; the empty first entry adds no TOP clause.
        /// </summary>
        public static readonly string[] RecordTopSelectionTypes = { "", "TOP {0}", "TOP {0} PERCENT" };
        /// <summary>
        /// CSqlAggregateField fills {0} with the inner field's reference text; the entries ending
        /// in (*) have no placeholder and ignore it.
        /// </summary>
        public static readonly string[] AggregateFunctions = { "SUM({0})", "SUM(DISTINCT {0})", "AVG({0})", "AVG(DISTINCT {0})", "COUNT({0})", "COUNT(DISTINCT {0})", "COUNT(*)", "COUNT_BIG({0})", "COUNT_BIG(DISTINCT {0})", "COUNT_BIG(*)", "MAX({0})", "MIN({0})", "STDEV({0})", "STDEVP({0})", "VAR({0})", "VARP({0})", "CHECKSUM({0})", "CHECKSUM(*)", "CHECKSUM_AGG({0})", "CHECKSUM_AGG(DISTINCT {0})", "BINARY_CHECKSUM({0})", "BINARY_CHECKSUM(*)", "GROUPING({0})" };
        public static readonly string[] GroupSummaryTypes = { "", "WITH ROLLUP", "WITH CUBE" };
        public static readonly string[] CompareOperators = { "=", "<>", "<", "<=", ">", ">=", "IS NULL", "IS NOT NULL", "LIKE", "NOT LIKE", "BETWEEN", "NOT BETWEEN", "IN", "NOT IN" };
        public static readonly string[] JoinOperators = { "=", "<>", "<", "<=", ">", ">=" };
        public static readonly string[] LogicOperators = { "AND", "OR", "NOT AND", "NOT OR" };
        public static readonly string[] ArithmeticOperators = { "+", "-", "*", "/" };
        public static readonly string[] LikeOperators = { "%", "*", "%" };
        public static readonly string[] GetTimeFunctions = { "GETDATE()", "NOW()", "NOW()" };
        public static readonly string NotOperator = "NOT";
        /// <summary>
        /// The three data type tables run in parallel with seventeen entries each;
        /// GetSqlDataTypeName picks one by database type and indexes it by CSqlDataType, so a type
        /// added to one must be added at the same position in all three.
        /// </summary>
        public static readonly string[] MsSqlServerDataTypes = { "NVARCHAR", "TINYINT", "SMALLINT", "INTEGER", "BIGINT", "REAL", "FLOAT", "DECIMAL", "MONEY", "DATETIME", "DATETIME", "DATETIME", "BIT", "NTEXT", "IMAGE", "BINARY", "UNIQUEIDENTIFIER" };
        public static readonly string[] MsAccessDataTypes = { "VARCHAR", "TINYINT", "SMALLINT", "INTEGER", "INTEGER", "REAL", "FLOAT", "DECIMAL", "MONEY", "DATETIME", "DATETIME", "DATETIME", "BIT", "TEXT", "IMAGE", "BINARY", "GUID" };
        public static readonly string[] MySqlDataTypes = { "VARCHAR", "TINYINT", "SMALLINT", "INTEGER", "BIGINT", "REAL", "FLOAT", "DECIMAL", "DECIMAL", "DATE", "TIME", "DATETIME", "BIT", "TEXT", "BLOB", "BLOB", "UNIQUEIDENTIFIER" };
        public static readonly string[] MySqlIndexTypes = { "INDEX", "PRIMARY KEY", "UNIQUE INDEX", "INDEX" };
        public static readonly string[] MsSqlServerForeignKeyRules = { "NO ACTION", "CASCADE", "SET NULL", "SET DEFAULT" };
        /// <summary>
        /// GO on its own line is the batch separator understood by SQL Server tools, so statements
        /// joined with this run as separate batches.
        /// </summary>
        public static readonly string MsSqlServerCommandSeperator = System.Environment.NewLine + "GO" + System.Environment.NewLine;
        /// <summary>
        /// Overloads that take no database type use this, so GetSqlValue(value) formats literals by
        /// MSAccess rules, for instance DateTime between # signs.
        /// </summary>
        public static readonly CDatabaseType DefaultDatabaseType = CDatabaseType.MSAccess;

        public static string GetSqlDataTypeName(CSqlDataType DataType, CDatabaseType DatabaseType)
        {
            // Any database type other than the three listed gets an empty name; a DataType whose
            // int value is past the table end throws IndexOutOfRangeException.
            if (DatabaseType == CDatabaseType.MSSqlServer) return MsSqlServerDataTypes[(int)DataType];
            else if (DatabaseType == CDatabaseType.MSAccess) return MsAccessDataTypes[(int)DataType];
            else if (DatabaseType == CDatabaseType.MySql) return MySqlDataTypes[(int)DataType];
            else return "";
        }

        public static string GetAutoIncrementSql(CDatabaseType DatabaseType)
        {
            // Placement differs per dialect and is handled by CSqlFieldSchema: MSAccess uses
            // COUNTER in place of the type, SQL Server puts IDENTITY after the type, MySql appends
            // AUTO_INCREMENT last.
            if (DatabaseType == CDatabaseType.MSSqlServer) return "IDENTITY";
            else if (DatabaseType == CDatabaseType.MSAccess) return "COUNTER";
            else if (DatabaseType == CDatabaseType.MySql) return "AUTO_INCREMENT";
            else return "";
        }

        public static string GetNullableSql(CDatabaseType DatabaseType, bool Nullable)
        {
            // DatabaseType is not consulted; false gives "NOT NULL", true gives "NULL".
            string Result = "NULL";
            if (!Nullable) Result = NotOperator + " " + Result;

            return Result;
        }

        public static string GetClusteredSql(CDatabaseType DatabaseType, bool Clustered)
        {
            // DatabaseType is not consulted; false gives "NONCLUSTERED".
            string Result = "CLUSTERED";
            if (!Clustered) Result = "NON" + Result;

            return Result;
        }

        public static string GetQuotePrefix(CDatabaseType DatabaseType)
        {
            // Brackets for SQL Server and Access, backticks for MySql; any other type gets no
            // quoting at all.
            if (DatabaseType == CDatabaseType.MSSqlServer || DatabaseType == CDatabaseType.MSAccess) return "[";
            else if (DatabaseType == CDatabaseType.MySql) return "`";
            else return "";
        }

        public static string GetQuoteSuffix(CDatabaseType DatabaseType)
        {
            if (DatabaseType == CDatabaseType.MSSqlServer || DatabaseType == CDatabaseType.MSAccess) return "]";
            else if (DatabaseType == CDatabaseType.MySql) return "`";
            else return "";
        }

        public static string GetQuotedName(string Name, CDatabaseType DatabaseType)
        {
            string Suffix = GetQuoteSuffix(DatabaseType);
            // Only the closing character is doubled because it is the one that would end the
            // quoted name early: "a]b" becomes "[a]]b]", and on MySql "a`b" becomes "`a``b`". A
            // null or empty Name yields just the pair, such as "[]".
            if (!string.IsNullOrEmpty(Suffix) && !string.IsNullOrEmpty(Name)) Name = Name.Replace(Suffix, Suffix + Suffix);

            return GetQuotePrefix(DatabaseType) + Name + Suffix;
        }

        /// <summary>
        /// Each non-empty filter is wrapped in parentheses and the non-empty ones are chained with
        /// one operator keyword, so empties leave no dangling operators. Trace: ("A=1", "", "B=2",
        /// "") with an operator whose entry is AND gives "(A=1) AND (B=2)"; with all four empty the
        /// result is Filter1 as passed, "" or null.
        /// </summary>
        public static string JoinFilters(string Filter1, string Filter2, string Filter3, string Filter4, CSqlLogicOperator Operator)
        {
            string Result;

            if (!string.IsNullOrEmpty(Filter1)) Filter1 = "(" + Filter1 + ")";
            if (!string.IsNullOrEmpty(Filter2)) Filter2 = "(" + Filter2 + ")";
            if (!string.IsNullOrEmpty(Filter3)) Filter3 = "(" + Filter3 + ")";
            if (!string.IsNullOrEmpty(Filter4)) Filter4 = "(" + Filter4 + ")";

            Result = Filter1;

            if (!string.IsNullOrEmpty(Filter2))
            {
                // One operator joins every pair, so mixing AND and OR needs nested calls, whose
                // inner result the outer call wraps in its own parentheses.
                if (!string.IsNullOrEmpty(Result)) Result = Result + " " + LogicOperators[(int)Operator] + " " + Filter2;
                else Result = Filter2;
            }

            if (!string.IsNullOrEmpty(Filter3))
            {
                if (!string.IsNullOrEmpty(Result)) Result = Result + " " + LogicOperators[(int)Operator] + " " + Filter3;
                else Result = Filter3;
            }

            if (!string.IsNullOrEmpty(Filter4))
            {
                if (!string.IsNullOrEmpty(Result)) Result = Result + " " + LogicOperators[(int)Operator] + " " + Filter4;
                else Result = Filter4;
            }

            return Result;
        }

        public static string JoinFilters(string Filter1, string Filter2, string Filter3, CSqlLogicOperator Operator)
        {
            return JoinFilters(Filter1, Filter2, Filter3, "", Operator);
        }

        public static string JoinFilters(string Filter1, string Filter2, CSqlLogicOperator Operator)
        {
            return JoinFilters(Filter1, Filter2, "", Operator);
        }

        /// <summary>
        /// Overloads without an operator join with CSqlLogicOperator.And.
        /// </summary>
        public static string JoinFilters(string Filter1, string Filter2, string Filter3, string Filter4)
        {
            return JoinFilters(Filter1, Filter2, Filter3, Filter4, CSqlLogicOperator.And);
        }

        public static string JoinFilters(string Filter1, string Filter2, string Filter3)
        {
            return JoinFilters(Filter1, Filter2, Filter3, "");
        }

        public static string JoinFilters(string Filter1, string Filter2)
        {
            return JoinFilters(Filter1, Filter2, "");
        }

        public static string CorrectSqlNails(string Value)
        {
            // Doubling single quotes keeps them literal inside a quoted SQL string, for example
            // it's becomes it''s.
            return Value.Replace("'", "''");
        }

        public static string AddSqlNails(string Value, Type type, CDatabaseType DatabaseType)
        {
            // MSAccess date literals use # delimiters and get no quote escaping; other dialects
            // treat DateTime like strings, byte arrays and Guids and wrap it in single quotes,
            // while every other type, such as numbers, passes through unchanged.
            if(DatabaseType == CDatabaseType.MSAccess && type == typeof(DateTime)) return "#" + Value + "#";
            else if (type == typeof(string) || type == typeof(byte[]) || type == typeof(DateTime) || type == typeof(Guid))
            {
                // MySQL treats backslash as an escape character in string literals by default, so
                // it is doubled first; the MySql value a\b'c ends as 'a\\b''c'.
                if (DatabaseType == CDatabaseType.MySql && Value != null) Value = Value.Replace("\\", "\\\\");
                return "'" + CorrectSqlNails(Value) + "'";
            }
            else return Value;
        }

        public static string AddSqlNails(string Value, Type type)
        {
            return AddSqlNails(Value, type, DefaultDatabaseType);
        }

        public static string GetEmptySqlValue(object Value, Type type, CDatabaseType DatabaseType)
        {
            // Quoting is the same AddSqlNails step as in GetSqlValue; only the CUtils converter
            // that turns Value into text differs.
            return AddSqlNails(CUtils.GetNotNullInvariantStringValue(Value, type), type, DatabaseType);
        }

        public static string GetEmptySqlValue(object Value, Type type)
        {
            return GetEmptySqlValue(Value, type, DefaultDatabaseType);
        }

        public static string GetEmptySqlValue(Type type, CDatabaseType DatabaseType)
        {
            // The value comes from CUtils.GetEmptyValue for the type, then takes the same path as
            // the value-taking overload.
            return GetEmptySqlValue(CUtils.GetEmptyValue(type), type, DatabaseType);
        }

        public static string GetEmptySqlValue(Type type)
        {
            return GetEmptySqlValue(type, DefaultDatabaseType);
        }

        public static string GetSqlValue(object Value, Type type, CDatabaseType DatabaseType)
        {
            return AddSqlNails(CUtils.GetInvariantStringValue(Value, type), type, DatabaseType);
        }
        
        public static string GetSqlValue(object Value, Type type)
        {
            return GetSqlValue(Value, type, DefaultDatabaseType);
        }

        public static string GetSqlValue(object Value)
        {
            // The runtime type picks the quoting, so a null Value throws NullReferenceException
            // here.
            return GetSqlValue(Value, Value.GetType());
        }

        public static string GetStringSqlValue(object Value)
        {
            // Passing typeof(string) always wraps the text in single quotes with escaped quotes,
            // whatever the value's runtime type.
            return GetSqlValue(Value, typeof(string));
        }

        public virtual string ToSql(CDatabaseType DatabaseType)
        {
            // Subclasses override this with their dialect-specific text; the base emits nothing.
            return "";
        }

        public static bool IsNotLogicOperator(CSqlLogicOperator Operator)
        {
            // True only for NotAnd and NotOr; GetPositiveLogicOperator below strips the negation
            // to And or Or and passes every other value through.
            return Operator == CSqlLogicOperator.NotAnd || Operator == CSqlLogicOperator.NotOr;
        }

        public static CSqlLogicOperator GetPositiveLogicOperator(CSqlLogicOperator Operator)
        {
            if (Operator == CSqlLogicOperator.NotAnd) return CSqlLogicOperator.And;
            else if (Operator == CSqlLogicOperator.NotOr) return CSqlLogicOperator.Or;
            else return Operator;
        }

        public bool IsConstraintIndex(CSqlIndexType IndexType)
        {
            // Uses no instance state; primary keys and unique constraints count as
            // constraint-backed index types, all others do not.
            return IndexType == CSqlIndexType.PrimaryKey || IndexType == CSqlIndexType.UniqueConstraint;
        }

        public override string ToString()
        {
            // Always renders with the MSSqlServer dialect, after the type name that
            // object.ToString supplies.
            return base.ToString() + " - " + ToSql(CDatabaseType.MSSqlServer);
        }

        public static void Log(object Object, string Value) { }
    }
}
