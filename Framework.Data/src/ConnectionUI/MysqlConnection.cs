using System.Data.Common;

namespace Framework.Data.ConnectionUI.MysqlDataProvider
{
    /// <summary>
    /// MySql, reached through the provider registered with DbProviderFactories under
    /// "MySql.Data.MySqlClient".
    /// </summary>
    public static class MysqlConnection
    {
        public static readonly DataProvider MysqlDataProvider = new DataProvider(CDbProviderFactory.DbProviderFactoryNames[(int)CDataProviderType.Mysql], "MySql");
        public static readonly DataSource MysqlDataSource = new DataSource("MySql", "MySql Database");

        /// <summary>
        /// A new builder of the registered MySql provider.
        /// </summary>
        public static DbConnectionStringBuilder ConnectionStringBuilder
        {
            get { return DbProviderFactories.GetFactory(MysqlDataProvider.Name).CreateConnectionStringBuilder(); }
        }
    }
}
