/*
 * Inserts caller-written SQL text verbatim as a column, with no quoting or escaping, and adds the
 * usual " AS " plus quoted alias. For example ("COUNT(*)", "N") on MSSqlServer gives "COUNT(*) AS
 * [N]".
 */
namespace Framework.Data.Sql
{
    public class CSqlUnmanagedField : CSqlField
    {
        public string Field = "";
        
        public CSqlUnmanagedField() { }

        public CSqlUnmanagedField(string Field, string Alias) : this()
        {
            this.Field = Field;
            this.Alias = Alias;
        }

        public CSqlUnmanagedField(string Field) : this(Field, "") { }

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
            // The raw text is also the reference text, so embedding this field repeats the
            // expression.
            return Field;
        }
    }
}
