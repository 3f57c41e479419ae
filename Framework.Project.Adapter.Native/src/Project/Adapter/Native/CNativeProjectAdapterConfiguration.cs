/*
 * Holds the connection settings a native project adapter is built with, and fills in any that
 * callers leave out. A process-wide static CServerConnectionInformation supplies the server
 * address, login and database-name suffix whenever Create gets no server info. Create then derives
 * the data, loader and dynamic loader connections from that server info and hands everything to
 * the constructor. The constructor keeps the given values and falls back to its own empty access
 * info and list only where null is passed, and the read-only properties expose the result.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

using Framework.Utils;
using Framework.Serialization;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Info.Loader.Native;

namespace Framework.Project.Adapter.Native
{
  /// <summary>
  /// Plain record of four names; each defaults to an empty string rather than null.
  /// </summary>
  public class CDatabaseAccessInfo
  {
    public string ProjectDesignName = "";
    public string DatabaseDesignName = "";
    public string DatabaseName = "";
    public string UserName = "";

    public CDatabaseAccessInfo() {}
    public CDatabaseAccessInfo(string ProjectDesignName, string DatabaseDesignName, string DatabaseName, string UserName)
    {
      this.ProjectDesignName = ProjectDesignName;
      this.DatabaseDesignName = DatabaseDesignName;
      this.DatabaseName = DatabaseName;
      this.UserName = UserName;
    }
  }
  

  /// <summary>
  /// Defaults that Create copies into a new CDbServerConnectionInfo when the caller passes none.
  /// </summary>
  public class CServerConnectionInformation
  {
    public string ServerAddress = ".";
    public bool TrustedConnection = true;
    public string UserName = "sa";
    public string Password = "";
    /// <summary>
    /// Stored without a separator, because Create adds the leading "_": "Test" becomes "_Test".
    /// </summary>
    public string DbNameSuffix = "";

    public string Database = "";
    
    public int Port = 0;

    public CServerConnectionInformation(){}
  }


  public class CNativeProjectAdapterConfiguration : CProjectAdapterConfigurationBase
  {
    /// <summary>
    /// Created on the first Create call if still null; assigning it beforehand changes the defaults
    /// for every later Create call in the process.
    /// </summary>
    public static CServerConnectionInformation ServerConnectionInformation;

    public static CNativeProjectAdapterConfiguration Create(
      int ProjectNo,
      CDbServerConnectionInfo ServerConnectionInfo, CDbConnectionInfo ConnectionInfo, CDatabaseType DatabaseType, string DatabaseName,
      CDbConnectionInfo LoaderConnectionInfo, CDbConnectionInfo DynamicLoaderConnectionInfo,
      bool CachingEnabled = false, bool NotLoadAllProjects = false)
    {
      if ( ServerConnectionInformation == null )
        ServerConnectionInformation = new CServerConnectionInformation();

      // Only a missing server info is built from the static defaults; a passed one keeps its own
      // address and login.
      if ( ServerConnectionInfo == null )
      {
        ServerConnectionInfo = new CDbServerConnectionInfo();
        ServerConnectionInfo.ServerAddress = ServerConnectionInformation.ServerAddress;
        ServerConnectionInfo.TrustedConnection = ServerConnectionInformation.TrustedConnection;
        ServerConnectionInfo.UserName = ServerConnectionInformation.UserName;
        ServerConnectionInfo.Password = ServerConnectionInformation.Password;
      }

      // The suffix is applied even to a passed server info, overwriting its DbNameSuffix whenever
      // the static suffix is non-empty; with an empty static suffix the given value is left alone.
      if ( !CUtils.IsNullOrEmptyString(ServerConnectionInformation.DbNameSuffix) )
        ServerConnectionInfo.DbNameSuffix = "_" + ServerConnectionInformation.DbNameSuffix;

      // When no data connection is given, it is built for DatabaseName on the server, and
      // DatabaseType is set to MSSqlServer whatever the caller passed.
      if ( ConnectionInfo == null )
      {
        ConnectionInfo = CDataHelper.GetMSSqlServerConnectionInfo(ServerConnectionInfo, DatabaseName);
        DatabaseType = CDatabaseType.MSSqlServer;
      }

      // Loader connections default to the fixed database names "ProjectDesigner" and
      // "ChangeableDatas" on the same server info, so the suffix set above travels with them.
      if ( LoaderConnectionInfo == null )
        LoaderConnectionInfo = CDataHelper.GetMSSqlServerConnectionInfo(ServerConnectionInfo, "ProjectDesigner");

      if ( DynamicLoaderConnectionInfo == null )
        DynamicLoaderConnectionInfo = CDataHelper.GetMSSqlServerConnectionInfo(ServerConnectionInfo, "ChangeableDatas");

      // Default access infos are requested here with no explicit access info or list, so the
      // constructor keeps its own empty defaults for both.
      return new CNativeProjectAdapterConfiguration(ProjectNo, CachingEnabled,
        new CNativeProjectLoaderConfiguration(LoaderConnectionInfo),
        new CNativeDynamicProjectLoaderConfiguration(DynamicLoaderConnectionInfo),
        ServerConnectionInfo, ConnectionInfo, DatabaseType, true, null, null, NotLoadAllProjects);
	  }

    /// <summary>
    /// These initial instances are replaced by whatever the constructor receives, including null
    /// for the connection infos.
    /// </summary>
    protected CDbServerConnectionInfo FServerConnectionInfo = new CDbServerConnectionInfo();
    protected CDbConnectionInfo FConnectionInfo = new CDbConnectionInfo();
    protected CDatabaseType FDatabaseType = CDatabaseType.MSSqlServer;
    
    protected CDatabaseAccessInfo FDatabaseAccessInfo = new CDatabaseAccessInfo();
    protected List<CDatabaseAccessInfo> FDatabaseAccessInfos = new List<CDatabaseAccessInfo>();

    protected bool FCreateDefaultDatabaseAccessInfos = false;

    public CNativeProjectAdapterConfiguration(int ProjectNo, bool CachingEnabled,
      CConfigurationBase ProjectLoaderConfiguration, CConfigurationBase DynamicProjectLoaderConfiguration,
      CDbServerConnectionInfo ServerConnectionInfo, CDbConnectionInfo ConnectionInfo, CDatabaseType DatabaseType,
      bool CreateDefaultDatabaseAccessInfos, CDatabaseAccessInfo DatabaseAccessInfo, List<CDatabaseAccessInfo> DatabaseAccessInfos, bool NotLoadAllProjects = false)
      : base(ProjectNo, CachingEnabled, NotLoadAllProjects, ProjectLoaderConfiguration, DynamicProjectLoaderConfiguration)
    {
      FServerConnectionInfo = ServerConnectionInfo;
      FConnectionInfo = ConnectionInfo;
      FDatabaseType = DatabaseType;
      FCreateDefaultDatabaseAccessInfos = CreateDefaultDatabaseAccessInfos;

      // A null argument keeps the field's default empty instance, so after construction neither
      // property returns null.
      if ( DatabaseAccessInfo != null )
        FDatabaseAccessInfo = DatabaseAccessInfo;

      if ( DatabaseAccessInfos != null )
        FDatabaseAccessInfos = DatabaseAccessInfos;
    }
    
    public CDbServerConnectionInfo ServerConnectionInfo { get{ return FServerConnectionInfo; } }
    public CDbConnectionInfo ConnectionInfo { get{ return FConnectionInfo; } }
    public CDatabaseType DatabaseType { get{ return FDatabaseType; } }

    /// <summary>
    /// Unlike the other properties, the single access info can be replaced after construction; the
    /// list is handed out by reference, so callers can add to it in place.
    /// </summary>
    public CDatabaseAccessInfo DatabaseAccessInfo { get{ return FDatabaseAccessInfo; } set{ FDatabaseAccessInfo = value; } }
    public List<CDatabaseAccessInfo> DatabaseAccessInfos { get{ return FDatabaseAccessInfos; } }
    public bool CreateDefaultDatabaseAccessInfos { get{ return FCreateDefaultDatabaseAccessInfos; } }
  }
}
