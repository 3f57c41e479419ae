/*
 * Describes an ADO.NET provider by an invariant name and a display name. Four shared instances
 * cover SQL Server, Oracle, OLE DB and ODBC.
 */
namespace Framework.Data.ConnectionUI
{
    /// <summary>
    /// An ADO.NET provider; Name is the invariant name registered with DbProviderFactories.
    /// </summary>
    public class DataProvider
    {
        /// <summary>
        /// The first argument is the name looked up in DbProviderFactories; the second is only
        /// shown to users.
        /// </summary>
        public static readonly DataProvider SqlDataProvider = new DataProvider("System.Data.SqlClient", "SQL Server");
        public static readonly DataProvider OracleDataProvider = new DataProvider("System.Data.OracleClient", "Oracle");
        public static readonly DataProvider OleDBDataProvider = new DataProvider("System.Data.OleDb", "OLE DB");
        public static readonly DataProvider OdbcDataProvider = new DataProvider("System.Data.Odbc", "ODBC");

        public DataProvider(string Name, string DisplayName)
        {
            this.Name = Name;
            this.DisplayName = DisplayName;
        }

        /// <summary>
        /// The private setters fix both values at construction.
        /// </summary>
        public string Name { get; private set; }

        public string DisplayName { get; private set; }
    }
}
