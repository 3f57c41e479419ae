/*
 * Renders a named database object, optionally qualified by database and owner through
 * CSqlDatabasePrefix, for use as a FROM-clause source; CSqlTable only renames the constructors.
 * ToSql writes the defining text with its alias, while ToPrefixSql gives the short name that data
 * fields and select-all fields qualify with.
 */
namespace Framework.Data.Sql
{
    public class CSqlDataObject : CSqlDataSource
    {
        public CSqlDatabasePrefix DatabasePrefix = new CSqlDatabasePrefix();
        public string ObjectName = "";

        public CSqlDataObject(string DatabaseName, string UserName, string ObjectName, string Alias)
        {
            DatabasePrefix.DatabaseName = DatabaseName;
            DatabasePrefix.UserName = UserName;
            this.ObjectName = ObjectName;
            this.Alias = Alias;
        }

        public CSqlDataObject(string UserName, string ObjectName, string Alias) : this("", UserName, ObjectName, Alias) { }

        /// <summary>
        /// Two strings mean object name and alias, not owner and object; the owner form needs the
        /// three-argument constructor.
        /// </summary>
        public CSqlDataObject(string ObjectName, string Alias) : this("", ObjectName, Alias) { }

        public CSqlDataObject(string ObjectName) : this(ObjectName, "") { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            // With database Sales, owner dbo, object Orders and alias o on MSSqlServer, the prefix
            // "[Sales].[dbo]." is followed by "[Orders] AS [o]".
            string Result = DatabasePrefix.ToSql(DatabaseType);

            if (!string.IsNullOrEmpty(ObjectName)) Result += GetQuotedName(ObjectName, DatabaseType);
            if (!string.IsNullOrEmpty(Alias))
            {
                if (!string.IsNullOrEmpty(Result)) Result += " AS ";
                Result += GetQuotedName(Alias, DatabaseType);
            }
            
            return Result;
        }

        public override string ToPrefixSql(CDatabaseType DatabaseType)
        {
            // The alias wins once set, because an aliased table is referenced by its alias in SQL;
            // with neither name the prefix is empty.
            if (!string.IsNullOrEmpty(Alias)) return GetQuotedName(Alias, DatabaseType);
            else if (!string.IsNullOrEmpty(ObjectName)) return GetQuotedName(ObjectName, DatabaseType);
            else return "";
        }
    }

    public class CSqlTable : CSqlDataObject
    {
        public CSqlTable(string DatabaseName, string UserName, string TableName, string Alias) : base(DatabaseName, UserName, TableName, Alias) { }

        public CSqlTable(string UserName, string TableName, string Alias) : base(UserName, TableName, Alias) { }

        public CSqlTable(string TableName, string Alias) : base(TableName, Alias) { }

        public CSqlTable(string TableName) : base(TableName, "") { }
    }
}
