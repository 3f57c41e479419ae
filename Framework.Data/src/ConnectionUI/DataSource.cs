/*
 * Describes a kind of database by an internal name and a display name, with the providers that can
 * reach it and an optional default provider. The five shared instances start with empty Providers
 * lists and no DefaultProvider, and nothing here fills them.
 */
using System.Collections.Generic;

namespace Framework.Data.ConnectionUI
{
    /// <summary>
    /// A kind of database that one or more providers can reach.
    /// </summary>
    public class DataSource
    {
        public static readonly DataSource SqlDataSource = new DataSource("MicrosoftSqlServer", "Microsoft SQL Server");
        public static readonly DataSource SqlFileDataSource = new DataSource("MicrosoftSqlServerFile", "Microsoft SQL Server Database File");
        public static readonly DataSource AccessDataSource = new DataSource("MicrosoftAccess", "Microsoft Access Database File");
        public static readonly DataSource OracleDataSource = new DataSource("Oracle", "Oracle Database");
        public static readonly DataSource OdbcDataSource = new DataSource("Odbc", "ODBC Data Source");

        public DataSource(string Name, string DisplayName)
        {
            this.Name = Name;
            this.DisplayName = DisplayName;
            // The Providers setter is private, so the list can't be replaced, but the list itself
            // stays mutable and is filled through Add.
            this.Providers = new List<DataProvider>();
        }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public List<DataProvider> Providers { get; private set; }

        /// <summary>
        /// DefaultProvider is not checked against Providers, so any provider, or null, may be set.
        /// </summary>
        public DataProvider DefaultProvider { get; set; }
    }
}
