using System.Data.Common;

namespace Framework.Data.ConnectionUI.SqlCeDataProvider
{
    /// <summary>
    /// SQL Server Compact; its provider is reached by the invariant name in
    /// CDbProviderFactory.DbProviderFactoryNames.
    /// </summary>
    public static class SqlCe
    {
        public static readonly DataProvider SqlCeDataProvider = new DataProvider(CDbProviderFactory.DbProviderFactoryNames[(int)CDataProviderType.SqlCe], "SQL Server Compact");
        public static readonly DataSource SqlCeDataSource = new DataSource("MicrosoftSqlServerCompact", "Microsoft SQL Server Compact");

        /// <summary>
        /// A generic builder: the Compact provider is not part of the framework.
        /// </summary>
        public static DbConnectionStringBuilder ConnectionStringBuilder
        {
            get { return new DbConnectionStringBuilder(); }
        }
    }
}
