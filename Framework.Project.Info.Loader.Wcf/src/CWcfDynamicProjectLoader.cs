/*
 * Supplies project metadata (user reports, companies, periods, users and rights) by forwarding
 * every Load override to a CDynamicProjectLoaderWcfClient that talks to a remote service. The
 * constructor builds a compressed binding and a DNS-identity endpoint from the configuration.
 * Initialize creates the client and subscribes to its channel factory's Opened and Closed events.
 * Those events create and dispose a timer that calls Notify while the factory is open. Client is
 * null until Initialize runs, and SetCredentials must run before the first Load call opens the
 * channel.
 */
using System;
 
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Framework.Utils;
using Framework.Net.Wcf;

namespace Framework.Project.Info.Loader.Wcf
{
  public class CWcfDynamicProjectLoader : CDynamicProjectLoaderBase
  {
    /// <summary>
    /// Base HTTP binding. The client uses FCustomBinding, not this field, so changes made to it
    /// after construction do not reach the client.
    /// </summary>
    protected WSHttpBinding FBinding = null;
    /// <summary>
    /// Built from FBinding's elements with compression added; this is the binding the client is
    /// created with.
    /// </summary>
    protected CustomBinding FCustomBinding = null;
    protected EndpointAddress FAddress = null;
    /// <summary>
    /// Replaced each time Initialize runs, and null before the first call to Initialize.
    /// </summary>
    protected CDynamicProjectLoaderWcfClient FClient = null;
    /// <summary>
    /// Exists only while the client's channel factory is open; set in ChannelFactoryOpenedHandler
    /// and cleared in ChannelFactoryClosedHandler.
    /// </summary>
    protected Timer FNotifyTimer = null;

    public CWcfDynamicProjectLoader(CWcfDynamicProjectLoaderConfiguration Configuration)
      : base()
    {
      // The assert only runs in debug builds. In release builds a null configuration fails a few
      // lines below, at Configuration.Address, with a NullReferenceException.
      Debug.Assert(Configuration != null);
      // Stored in the base class's field; the Configuration property reads it back through an
      // as-cast.
      this.FConfiguration = Configuration;
      FBinding = CWcfHelper.CreateMaxWSHttpBinding();
      FCustomBinding = new CustomBinding(FBinding);
      // Compression is applied to the CustomBinding only, after it has been built from FBinding.
      CWcfHelper.SetCompression(FCustomBinding);

      // new Uri throws UriFormatException if Address is malformed. The DNS identity makes WCF
      // check that the service presents an identity matching IdentityName.
      FAddress = new EndpointAddress(new Uri(Configuration.Address), EndpointIdentity.CreateDnsIdentity(Configuration.IdentityName));
    }

    public CWcfDynamicProjectLoaderConfiguration Configuration
    {
      get
      {
        // Returns null if the base field holds a configuration of another type.
        return this.FConfiguration as CWcfDynamicProjectLoaderConfiguration;
      }
    }

    public WSHttpBinding Binding
    {
      get
      {
        return FBinding;
      }
    }

    public CustomBinding CustomBinding
    {
      get
      {
        return FCustomBinding;
      }
    }

    public EndpointAddress Address
    {
      get
      {
        return FAddress;
      }
    }

    public CDynamicProjectLoaderWcfClient Client
    {
      get
      {
        return FClient;
      }
    }

    public Timer NotifyTimer
    {
      get
      {
        return FNotifyTimer;
      }
    }

    /// <summary>
    /// The base class runs first, then a new client replaces FClient, so the endpoint is the same
    /// across calls but the channel and credentials are new.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      FClient = new CDynamicProjectLoaderWcfClient(this.CustomBinding, this.Address);
      // Accepts the service certificate if it is in the TrustedPeople store or chains to a trusted
      // root.
      FClient.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.PeerOrChainTrust;
      // The handlers are attached before anything opens the factory, so the timer is created as
      // soon as the first call or an explicit Open occurs.
      FClient.ChannelFactory.Opened += new EventHandler(ChannelFactoryOpenedHandler);
      FClient.ChannelFactory.Closed += new EventHandler(ChannelFactoryClosedHandler);
    }

    /// <summary>
    /// Close is wrapped because closing a faulted channel throws; the client is then aborted so
    /// shutdown always completes.
    /// </summary>
    public override void UnInitialize()
    {
      base.UnInitialize();
      try
      {
        this.Client.Close();
      }
      catch
      {
        this.Client.Abort();
      }
    }

    /// <summary>
    /// WCF client credentials become read-only once the channel factory leaves the Created state.
    /// In any other state the loader is reinitialized first, to get a fresh client whose
    /// credentials can still be set. Initialize must have run, or Client is null.
    /// </summary>
    public void SetCredentials(string UserName, string Password)
    {
      if (Client.State != CommunicationState.Created)
        this.ReInitialize();
      CProjectInfoHelper.SetCredentials(this.Client.ClientCredentials, UserName, Password);
    }

    private void ChannelFactoryOpenedHandler(object sender, EventArgs e)
    {
      // Runs when the factory opens. The timer gets the client's binding, the interval from
      // CProjectInfoHelper.NotifyInterval, and Client.Notify as the callback.
      FNotifyTimer = CWcfHelper.CreateNotifyTimer(this.Client.Endpoint.Binding, CProjectInfoHelper.NotifyInterval, new CNoParamBoolDelegate(this.Client.Notify));
    }

    private void ChannelFactoryClosedHandler(object sender, EventArgs e)
    {
      // The null check turns a repeated close into a no-op. Setting the field to null afterwards
      // lets the next Opened event create a new timer.
      if (FNotifyTimer != null)
      {
        FNotifyTimer.Dispose();
        FNotifyTimer = null;
      }
    }

    #region IUserReportLoader Members

    /// <summary>
    /// Every override below forwards its arguments unchanged to Client and returns its result. WCF
    /// exceptions propagate to the caller, and a call made before Initialize throws because Client
    /// is null.
    /// </summary>
    public override DataTable LoadUserReports(int ProjectNo)
    {
      return Client.LoadUserReports(ProjectNo);
    }

    public override byte[] LoadUserReport(int ProjectNo, int ReportNo)
    {
      return Client.LoadUserReport(ProjectNo, ReportNo);
    }

    public override DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo)
    {
      return Client.LoadUserReportDataObjects(ProjectNo, ReportNo);
    }

    public override DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo)
    {
      return Client.LoadUserReportDataObjectFields(ProjectNo, ReportNo);
    }

    public override DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
    {
      return Client.LoadParentUserReportDataObjectFieldRelations(ProjectNo, ReportNo);
    }

    public override DataTable LoadUserReportParameters(int ProjectNo, int ReportNo)
    {
      return Client.LoadUserReportParameters(ProjectNo, ReportNo);
    }

    public override DataTable LoadUserReportGroups(int ProjectNo)
    {
      return Client.LoadUserReportGroups(ProjectNo);
    }

    public override DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectUserReports(ProjectNo, ObjectType, ObjectNo);
    }

    public override byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
    {
      return Client.LoadDataObjectUserReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
    }

    public override DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectRelationedUserReports(ProjectNo, ObjectType, ObjectNo);
    }

    public override DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectRelationedUserReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
    }

    #endregion

    #region ICompanyInfoLoader Members

    /// <summary>
    /// Company and period data come from the same client, so they share its channel and
    /// credentials.
    /// </summary>
    public override DataTable LoadCompanies(int ProjectNo)
    {
      return Client.LoadCompanies(ProjectNo);
    }

    public override DataTable LoadCompany(int ProjectNo, int CompanyNo)
    {
      return Client.LoadCompany(ProjectNo, CompanyNo);
    }

    public override DataTable LoadPeriods(int ProjectNo)
    {
      return Client.LoadPeriods(ProjectNo);
    }

    public override DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo)
    {
      return Client.LoadPeriod(ProjectNo, CompanyNo, PeriodNo);
    }

    #endregion

    #region ISecurityInfoLoader Members

    /// <summary>
    /// Security lookups. Rights are queried per group, and a caller reaches a user's groups through
    /// LoadUserGroupUsers.
    /// </summary>
    public override DataTable LoadUsers(int ProjectNo)
    {
      return Client.LoadUsers(ProjectNo);
    }

    public override DataTable LoadUser(int ProjectNo, int UserNo)
    {
      return Client.LoadUser(ProjectNo, UserNo);
    }

    public override DataTable LoadUserGroupUsers(int ProjectNo, int UserNo)
    {
      return Client.LoadUserGroupUsers(ProjectNo, UserNo);
    }

    public override DataTable LoadUserRoles(int ProjectNo, int UserNo)
    {
      return Client.LoadUserRoles(ProjectNo, UserNo);
    }

    public override DataTable LoadUserGroups(int ProjectNo)
    {
      return Client.LoadUserGroups(ProjectNo);
    }

    public override DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo)
    {
      return Client.LoadUserGroupRoles(ProjectNo, GroupNo);
    }

    public override DataTable LoadCompanyRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadCompanyRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadPeriodRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadPeriodRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadCommandRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadCommandRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadReportRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadReportRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadUserReportRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadUserReportRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadPartRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadPartRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadPartTableRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Client.LoadPartTableRights(ProjectNo, GroupNo, PartNo);
    }

    public override DataTable LoadPartFieldRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Client.LoadPartFieldRights(ProjectNo, GroupNo, PartNo);
    }

    public override DataTable LoadPartFormRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Client.LoadPartFormRights(ProjectNo, GroupNo, PartNo);
    }

    public override DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Client.LoadPartFormButtonRights(ProjectNo, GroupNo, PartNo);
    }

    public override DataTable LoadPartCommandRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Client.LoadPartCommandRights(ProjectNo, GroupNo, PartNo);
    }

    public override DataTable LoadPartManagerRights(int ProjectNo, int GroupNo)
    {
      return Client.LoadPartManagerRights(ProjectNo, GroupNo);
    }

    public override DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo)
    {
      return Client.LoadPartManagerCommandRights(ProjectNo, GroupNo, ManagerNo);
    }

    public override DataTable LoadDataObjectRights(int ProjectNo, int GroupNo, CReportableObjectType ObjectType)
    {
      return Client.LoadDataObjectRights(ProjectNo, GroupNo, ObjectType);
    }

    /// <summary>
    /// ProjectNo and ObjectProjectNo are distinct arguments, and all but ObjectType are ints, so
    /// they are passed in exactly the declared order.
    /// </summary>
    public override DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectFieldRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public override DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public override DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectRelationedReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public override DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public override DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Client.LoadDataObjectRelationedUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    #endregion
  }
}
