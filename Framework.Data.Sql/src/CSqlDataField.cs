/*
 * Renders a column reference qualified by its data source's reference name, plus an optional
 * quoted alias. For example ("Orders", "Id", "OrderId") on MSSqlServer gives "[Orders].[Id] AS
 * [OrderId]".
 */
namespace Framework.Data.Sql
{
    public class CSqlDataField : CSqlField
    {
        public CSqlDataSource DataSource = null;
        public string FieldName = "";

        public CSqlDataField(CSqlDataSource DataSource, string FieldName, string Alias)
        {
            this.DataSource = DataSource;
            this.FieldName = FieldName;
            this.Alias = Alias;
        }

        public CSqlDataField(CSqlDataSource DataSource, string FieldName) : this(DataSource, FieldName, "") { }

        public CSqlDataField(string ObjectName, string FieldName, string Alias) : this(new CSqlDataObject(ObjectName), FieldName, Alias) { }

        public CSqlDataField(string ObjectName, string FieldName) : this(ObjectName, FieldName, "") { }

        /// <summary>
        /// The empty object name yields an empty source prefix, so this renders just the quoted
        /// field, such as "[Id]".
        /// </summary>
        public CSqlDataField(string FieldName) : this("", FieldName) { }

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
            // The source's ToPrefixSql returns its alias when set, so a table Orders aliased o
            // gives "[o].[Id]"; a null DataSource throws NullReferenceException here.
            string Result = DataSource.ToPrefixSql(DatabaseType);

            if (!string.IsNullOrEmpty(Result)) Result += ".";
            
            return Result + GetQuotedName(FieldName, DatabaseType);
        }
    }
}
