using System;
using System.Linq;
using Framework.IO;
using Framework.Serialization;
using Framework.Cryptography;
using System.Data.Common;

namespace Framework.Data {
  #region public enums

  /// <summary>
  /// Numeric values are indexes into CDbConnectionProvider.DataSources: Sql = 0 up to Mysql = 7. Do
  /// not reorder or insert without changing that array.
  /// </summary>
  public enum CDataSourceType { Sql, 
    SqlFile,
    Access,
    Oracle,
    OleDb,
    Odbc,
    SqlCe,
    Mysql
  }

  /// <summary>
  /// Numeric values are indexes into CDbConnectionProvider.DataProviders: Sql = 0 up to Mysql = 5.
  /// </summary>
  public enum CDataProviderType { Sql, 
    Oracle,
    OleDb,
    Odbc,
    SqlCe,
    Mysql
  }

  #endregion

  /// <summary>
  /// Represents a Database Connection
  /// </summary>
  public class CDbConnectionInfo {
    // DataSource to connect to
    protected CDataSourceType FDataSource = CDataSourceType.Sql;
    // DataProvider to create the connection with
    protected CDataProviderType FDataProvider = CDataProviderType.Sql;
    // Connectionstring that holds all connection parameters
    protected string FConnectionString = "";

    /// <summary>
    /// Initializes an empty CDbConnectionInfo instance
    /// </summary>
    public CDbConnectionInfo(){}

    /// <summary>
    /// Initializes an instance with DataSource, DataProvider and ConnectionString
    /// </summary>
    /// <param name="DataSource"></param>
    /// <param name="DataProvider"></param>
    /// <param name="ConnectionString"></param>
    public CDbConnectionInfo(CDataSourceType DataSource, CDataProviderType DataProvider, string ConnectionString){
      // Assigned through the properties so a subclass overriding nothing still sees the same
      // fields as the default constructor sets.
      this.DataSource = DataSource;
      this.DataProvider = DataProvider;
      this.ConnectionString = ConnectionString;
    }

    #region properties

    /// <summary>
    /// Gets or Sets the DataSource to connect to
    /// </summary>
    public CDataSourceType DataSource {
      get { return FDataSource; }
      set { FDataSource = value; }
    }

    /// <summary>
    /// Gets or Sets the DataProvider to connect to
    /// </summary>
    public CDataProviderType DataProvider {
      get { return FDataProvider; }
      set { FDataProvider = value; }
    }

    /// <summary>
    /// Gets or Sets the ConnectionString
    /// </summary>
    public string ConnectionString {
      get { return FConnectionString; }
      set { FConnectionString = value; }
    }
    #endregion

    #region Factory methods
    
    /// <summary>
    /// Returns the DbProviderFactory for DataProvider Type
    /// </summary>
    /// <returns></returns>
    public System.Data.Common.DbProviderFactory GetDbProviderFactory(){
      // Throws if the provider's invariant name is not registered on this machine.
      return CDbConnectionProvider.GetDbProviderFactory(DataProvider);
    }

    /// <summary>
    /// Creates a DbConnection from the DbProviderFactory for DataProvider type.
    /// You need to open the connection yourself!
    /// </summary>
    /// <returns></returns>
    public DbConnection CreateConnection(){
      // The connection string is assigned but the connection is not opened; the caller owns and
      // must dispose the result.
      DbConnection Result = GetDbProviderFactory().CreateConnection();
      Result.ConnectionString = ConnectionString;
      return Result;
    }

    #endregion

    #region copy methods

    /// <summary>
    /// Copies all properties from this instance to Value
    /// </summary>
    /// <param name="Value"></param>
    /// <returns></returns>
    public CDbConnectionInfo CopyTo(CDbConnectionInfo Value){
      // All three values are plain copies; Value must not be null.
      Value.DataSource = DataSource;
      Value.DataProvider = DataProvider;
      Value.ConnectionString = ConnectionString;
      return Value;
    }

    /// <summary>
    /// Copies all properties from this instance to a new CDbConnectionInfo instance
    /// </summary>
    /// <returns></returns>
    public CDbConnectionInfo Copy() {
      return CopyTo(new CDbConnectionInfo());
    }

    #endregion

  }

}
