/*
 * Uses a select command as a FROM-clause source: with an alias it renders "(select text) AS
 * [alias]", without one just the bare select text.
 */
namespace Framework.Data.Sql
{
    public class CSqlView : CSqlDataSource
    {
        public CSqlBaseSelectCommand SelectCommand = null;

        public CSqlView(CSqlBaseSelectCommand SelectCommand, string Alias)
        {
            this.SelectCommand = SelectCommand;
            this.Alias = Alias;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "";
            
            if (!string.IsNullOrEmpty(Alias)) Result += "(";
            Result += SelectCommand.ToSql(DatabaseType);
            if (!string.IsNullOrEmpty(Alias)) Result += ") AS " + GetQuotedName(Alias, DatabaseType);

            return Result;
        }

        public override string ToPrefixSql(CDatabaseType DatabaseType)
        {
            // Columns qualify with the alias, so it needs to be set; an empty alias renders "[]"
            // on bracket-quoting dialects.
            return GetQuotedName(Alias, DatabaseType);
        }
    }
}
