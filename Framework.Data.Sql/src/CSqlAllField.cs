/*
 * Renders a select-all column list, either bare "*" or qualified by a data source's reference
 * name, for example "[Orders].*" on MSSqlServer.
 */
namespace Framework.Data.Sql
{
    public class CSqlAllField : CSqlField
    {
        public CSqlDataSource DataSource = null;

        public CSqlAllField() { }

        public CSqlAllField(CSqlDataSource DataSource) : this()
        {
            this.DataSource = DataSource;
        }

        public CSqlAllField(string ObjectName) : this(new CSqlDataObject(ObjectName)) { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result= "";

            // The source's ToPrefixSql gives its alias when one is set, so a table aliased o
            // yields "[o].*"; an empty name yields just "*".
            if (DataSource != null) Result = DataSource.ToPrefixSql(DatabaseType);
            if (!string.IsNullOrEmpty(Result)) Result += ".";

            return Result + "*";
        }
    }
}
