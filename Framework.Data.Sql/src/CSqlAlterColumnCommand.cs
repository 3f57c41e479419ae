/*
 * Builds an ALTER TABLE ... ALTER COLUMN statement from a table and a field schema, each rendered
 * for the given database type, then logs and returns the text.
 */
namespace Framework.Data.Sql
{
    /// <summary>
    /// Modifies an existing column.
    /// </summary>
    public class CSqlAlterColumnCommand : CSqlCommand
    {
        public CSqlTable Table = null;
        public CSqlFieldSchema Field = null;

        public CSqlAlterColumnCommand()
        {	
        }

        public CSqlAlterColumnCommand(CSqlTable Table, CSqlFieldSchema Field)
        {
            this.Table= Table;
            this.Field = Field;
        }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            // Table and Field must both be set first, because the parameterless constructor leaves
            // them null.
            string Str = "ALTER TABLE "+Table.ToSql(DatabaseType)+Separator+"ALTER COLUMN "+Field.ToSql(DatabaseType);
            Log(this, Str);
            return Str;
        }
    }
}
