/*
 * Maps the CDataSourceType and CDataProviderType enums to their DataSource and DataProvider
 * objects, and from those to ADO.NET provider factories and connection string builders. Forward
 * lookups use the enum's integer value as the index into the DataSources and DataProviders arrays.
 * Reverse lookups scan those arrays for a position. Array order must therefore match enum
 * declaration order. CDbConnectionInfo reaches GetDbProviderFactory through its stored
 * CDataProviderType.
 */
using System;
using System.Linq;
using System.Data.Common;
using Framework.Utils;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using Framework.Data.ConnectionUI.SqlCeDataProvider;
using Framework.Data.ConnectionUI.MysqlDataProvider;
using Framework.Data.ConnectionUI;

namespace Framework.Data {
  public static class CDbConnectionProvider {
    // DataSource for OleDB

    #region provider definitions from *.Net 

    public static DataSource OleDbDataSource = new DataSource("Microsoft OLE DB Data Source", "Microsoft OLE DB Data Source");

    #endregion

    // supported DataSources
    public static DataSource[] DataSources = new DataSource[] {
       DataSource.SqlDataSource, DataSource.SqlFileDataSource, DataSource.AccessDataSource,
       DataSource.OracleDataSource, OleDbDataSource, DataSource.OdbcDataSource,
       SqlCe.SqlCeDataSource,
       MysqlConnection.MysqlDataSource
    };

    // supported DataProviders
    public static DataProvider[] DataProviders = new DataProvider[] {
      DataProvider.SqlDataProvider, DataProvider.OracleDataProvider, DataProvider.OleDBDataProvider, DataProvider.OdbcDataProvider, 
      SqlCe.SqlCeDataProvider, MysqlConnection.MysqlDataProvider, 
    };

    /// <summary>
    /// Static field initializers run before this body, so the OleDbDataSource already stored in
    /// DataSources is the same instance that receives these providers and its default.
    /// </summary>
    static CDbConnectionProvider() {
      OleDbDataSource.Providers.Add(DataProvider.OleDBDataProvider);
      OleDbDataSource.Providers.Add(DataProvider.SqlDataProvider);
      OleDbDataSource.Providers.Add(DataProvider.OracleDataProvider); ;
      OleDbDataSource.DefaultProvider = DataProvider.OleDBDataProvider;
    }

    /// <summary>
    /// The enum value cast to int is the array index; for example CDataSourceType.SqlCe (6) yields
    /// SqlCe.SqlCeDataSource. A value outside the enum's range throws IndexOutOfRangeException.
    /// </summary>
    public static DataSource GetDataSource(CDataSourceType DataSource){
      return DataSources[(int)DataSource];
    }

    public static DataProvider GetDataProvider(CDataProviderType DataProvider){
      return DataProviders[(int)DataProvider];
    }

    /// <summary>
    /// Matches by reference and casts the found position back to the enum; a source not in the
    /// array falls back to OleDb.
    /// </summary>
    public static CDataSourceType GetDataSourceType(DataSource DataSource) {
      for (int i = 0; i < DataSources.Length;i++ )
        if (DataSource == DataSources[i])
          return (CDataSourceType)i;
      return CDataSourceType.OleDb;
    }

    /// <summary>
    /// Names are matched with CUtils.InvariantCompare; an unknown name maps to OleDb rather than
    /// failing.
    /// </summary>
    public static CDataSourceType GetDataSourceType(string Name) {
      for (int i = 0; i < DataSources.Length; i++)
        if (CUtils.InvariantCompare(Name, DataSources[i].Name))
          return (CDataSourceType)i;
      return CDataSourceType.OleDb;
    }

    /// <summary>
    /// Same reference scan as for data sources; for example MysqlConnection.MysqlDataProvider sits
    /// at index 5 and returns CDataProviderType.Mysql, while an unknown provider yields OleDb.
    /// </summary>
    public static CDataProviderType GetDataProviderType(DataProvider DataProvider) {
      for (int i = 0; i < DataProviders.Length; i++)
        if (DataProvider == DataProviders[i])
          return (CDataProviderType)i;
      return CDataProviderType.OleDb;
    }

    public static CDataProviderType GetDataProviderType(string Name) {
      for (int i = 0; i < DataProviders.Length; i++)
        if (CUtils.InvariantCompare(Name, DataProviders[i].Name))
          return (CDataProviderType)i;
      return CDataProviderType.OleDb;
    }

    /// <summary>
    /// The provider's Name is passed as the invariant name to DbProviderFactories, which throws if
    /// no factory is registered under it.
    /// </summary>
    public static DbProviderFactory GetDbProviderFactory(DataProvider DataProvider){
      return DbProviderFactories.GetFactory(DataProvider.Name);
    }

    /// <summary>
    /// The enum is resolved to its DataProvider first, so an out-of-range value fails in
    /// GetDataProvider before any factory lookup.
    /// </summary>
    public static DbProviderFactory GetDbProviderFactory(CDataProviderType DataProvider) {
      return GetDbProviderFactory(GetDataProvider(DataProvider));
    }

    /// <summary>
    /// Any CDataProviderType value not tested below gets a plain DbConnectionStringBuilder with no
    /// provider-specific keys.
    /// </summary>
    public static DbConnectionStringBuilder CreateConnectionStringBuilder(CDataProviderType DataProvider){
      // Oracle has no builder here and throws NotSupportedException; Mysql and SqlCe take the
      // builder from those classes.
      if (DataProvider == CDataProviderType.Sql)
        return new SqlConnectionStringBuilder();
      else if (DataProvider == CDataProviderType.Oracle)
        throw new System.NotSupportedException();
      else if (DataProvider == CDataProviderType.OleDb)
        return new OleDbConnectionStringBuilder();
      else if (DataProvider == CDataProviderType.Odbc)
        return new OdbcConnectionStringBuilder();
      else if (DataProvider == CDataProviderType.Mysql)
        return MysqlConnection.ConnectionStringBuilder;
      else if (DataProvider == CDataProviderType.SqlCe)
        return SqlCe.ConnectionStringBuilder;
      else
        return new DbConnectionStringBuilder();
    }
  }

}
