/*
 * Wraps a list of commands, such as fields joined by CSqlOperator instances, in parentheses to
 * form a computed column, and appends " AS " plus the quoted alias when one is given.
 */
namespace Framework.Data.Sql
{
    public class CSqlCalculatedField : CSqlField
    {
        public CSqlCommandList<CSqlCommand> Commands = null;

        public CSqlCalculatedField(string Alias, CSqlCommandList<CSqlCommand> Commands)
        {
            this.Alias = Alias;
            this.Commands = Commands;
        }

        public CSqlCalculatedField(CSqlCommandList<CSqlCommand> Commands) : this("", Commands) { }

        /// <summary>
        /// A params call like ("Total", price, new CSqlOperator('*'), qty) becomes a
        /// CSqlCommandList whose space separator yields "([T].[Price] * [T].[Qty]) AS [Total]" on
        /// MSSqlServer.
        /// </summary>
        public CSqlCalculatedField(string Alias, params CSqlCommand[] Commands) : this(Alias, new CSqlCommandList<CSqlCommand>(Commands)) { }

        public CSqlCalculatedField(params CSqlCommand[] Commands) : this("", Commands) { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = ToPrefixSql(DatabaseType);

            if (!string.IsNullOrEmpty(Alias))
            {
                if (!string.IsNullOrEmpty(Result)) Result += " AS ";
                Result += GetQuotedName(Alias, DatabaseType);
            }

            return Result;
        }

        public override string ToPrefixSql(CDatabaseType DatabaseType)
        {
            // The parenthesised expression is also the reference text, so other fragments that
            // embed this field repeat the whole expression rather than its alias.
            return "(" + Commands.ToSql(DatabaseType) + ")";
        }
    }
}
