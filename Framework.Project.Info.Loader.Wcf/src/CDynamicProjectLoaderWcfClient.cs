/*
 * Calls a remote WCF service through the IDynamicProjectLoaderWcf contract. Each method passes its
 * arguments unchanged to the operation of the same name on ClientBase's Channel and returns the
 * service's DataTable or byte array as received. The class keeps no state of its own; the binding
 * and endpoint given to the constructor decide how calls travel. ClientBase opens the channel on
 * the first call if it is not already open. Any call can throw WCF communication or fault
 * exceptions, and once the channel is faulted, later calls on the same instance fail as well.
 */
using System.Data;

using System.ServiceModel;

namespace Framework.Project.Info.Loader.Wcf
{
  /// <summary>
  /// Implements the contract itself so callers can hold it as IDynamicProjectLoaderWcf, while
  /// ClientBase supplies the proxy channel behind each method.
  /// </summary>
  public class CDynamicProjectLoaderWcfClient : ClientBase<IDynamicProjectLoaderWcf>, IDynamicProjectLoaderWcf
  {
    /// <summary>
    /// Both arguments go straight to ClientBase, and no connection is made here.
    /// CWcfDynamicProjectLoader passes its compressed CustomBinding and its DNS-identity endpoint
    /// address through this constructor.
    /// </summary>
    public CDynamicProjectLoaderWcfClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
      : base(binding, remoteAddress)
    { 
    }

    #region IDynamicProjectLoaderWcf Members

    /// <summary>
    /// Returns whatever boolean the service reports. CWcfDynamicProjectLoader wraps this method in
    /// a delegate and hands it to the timer that CWcfHelper.CreateNotifyTimer builds, so it is
    /// called repeatedly while the channel factory stays open.
    /// </summary>
    public bool Notify()
    {
      return Channel.Notify();
    }

    #endregion

    #region IUserReportLoader Members

    /// <summary>
    /// The user-report operations in this region select rows by ProjectNo and, where present,
    /// ReportNo. Most return a DataTable whose columns are set by the service, not by this class.
    /// </summary>
    public DataTable LoadUserReports(int ProjectNo)
    {
      return Channel.LoadUserReports(ProjectNo);
    }

    /// <summary>
    /// Returns the report content as a raw byte array; the client neither interprets it nor checks
    /// its length.
    /// </summary>
    public byte[] LoadUserReport(int ProjectNo, int ReportNo)
    {
      return Channel.LoadUserReport(ProjectNo, ReportNo);
    }

    public DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo)
    {
      return Channel.LoadUserReportDataObjects(ProjectNo, ReportNo);
    }

    public DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo)
    {
      return Channel.LoadUserReportDataObjectFields(ProjectNo, ReportNo);
    }

    public DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
    {
      return Channel.LoadParentUserReportDataObjectFieldRelations(ProjectNo, ReportNo);
    }

    public DataTable LoadUserReportParameters(int ProjectNo, int ReportNo)
    {
      return Channel.LoadUserReportParameters(ProjectNo, ReportNo);
    }

    public DataTable LoadUserReportGroups(int ProjectNo)
    {
      return Channel.LoadUserReportGroups(ProjectNo);
    }

    /// <summary>
    /// From here on, a data object is identified by the pair ObjectType and ObjectNo within
    /// ProjectNo, and both values are sent to the service unchanged.
    /// </summary>
    public DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectUserReports(ProjectNo, ObjectType, ObjectNo);
    }

    public byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
    {
      return Channel.LoadDataObjectUserReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
    }

    public DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectRelationedUserReports(ProjectNo, ObjectType, ObjectNo);
    }

    public DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectRelationedUserReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
    }

    #endregion

    #region ICompanyInfoLoader Members

    /// <summary>
    /// Company and period lookups. LoadPeriod needs CompanyNo as well as PeriodNo, because both
    /// values are passed to the service to select the period.
    /// </summary>
    public DataTable LoadCompanies(int ProjectNo)
    {
      return Channel.LoadCompanies(ProjectNo);
    }

    public DataTable LoadCompany(int ProjectNo, int CompanyNo)
    {
      return Channel.LoadCompany(ProjectNo, CompanyNo);
    }

    public DataTable LoadPeriods(int ProjectNo)
    {
      return Channel.LoadPeriods(ProjectNo);
    }

    public DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo)
    {
      return Channel.LoadPeriod(ProjectNo, CompanyNo, PeriodNo);
    }

    #endregion

    #region ISecurityInfoLoader Members

    /// <summary>
    /// The security operations select by ProjectNo plus a user, group, part or manager number. Each
    /// one makes its own round trip to the service.
    /// </summary>
    public DataTable LoadUsers(int ProjectNo)
    {
      return Channel.LoadUsers(ProjectNo);
    }

    public DataTable LoadUser(int ProjectNo, int UserNo)
    {
      return Channel.LoadUser(ProjectNo, UserNo);
    }

    public DataTable LoadUserGroupUsers(int ProjectNo, int UserNo)
    {
      return Channel.LoadUserGroupUsers(ProjectNo, UserNo);
    }

    public DataTable LoadUserRoles(int ProjectNo, int UserNo)
    {
      return Channel.LoadUserRoles(ProjectNo, UserNo);
    }

    public DataTable LoadUserGroups(int ProjectNo)
    {
      return Channel.LoadUserGroups(ProjectNo);
    }

    public DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo)
    {
      return Channel.LoadUserGroupRoles(ProjectNo, GroupNo);
    }

    /// <summary>
    /// The rights queries in this block are keyed by GroupNo, not by user. A caller finds a user's
    /// groups first (for example through LoadUserGroupUsers) and then asks for each group's rights.
    /// </summary>
    public DataTable LoadCompanyRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadCompanyRights(ProjectNo, GroupNo);
    }

    public DataTable LoadPeriodRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadPeriodRights(ProjectNo, GroupNo);
    }

    public DataTable LoadCommandRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadCommandRights(ProjectNo, GroupNo);
    }

    public DataTable LoadReportRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadReportRights(ProjectNo, GroupNo);
    }

    public DataTable LoadUserReportRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadUserReportRights(ProjectNo, GroupNo);
    }

    public DataTable LoadPartRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadPartRights(ProjectNo, GroupNo);
    }

    /// <summary>
    /// PartNo narrows the rights to one part. Passing a GroupNo where a PartNo belongs still
    /// compiles, because every parameter is an int, so the argument order must match the contract.
    /// </summary>
    public DataTable LoadPartTableRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Channel.LoadPartTableRights(ProjectNo, GroupNo, PartNo);
    }

    public DataTable LoadPartFieldRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Channel.LoadPartFieldRights(ProjectNo, GroupNo, PartNo);
    }

    public DataTable LoadPartFormRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Channel.LoadPartFormRights(ProjectNo, GroupNo, PartNo);
    }

    public DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Channel.LoadPartFormButtonRights(ProjectNo, GroupNo, PartNo);
    }

    public DataTable LoadPartCommandRights(int ProjectNo, int GroupNo, int PartNo)
    {
      return Channel.LoadPartCommandRights(ProjectNo, GroupNo, PartNo);
    }

    public DataTable LoadPartManagerRights(int ProjectNo, int GroupNo)
    {
      return Channel.LoadPartManagerRights(ProjectNo, GroupNo);
    }

    public DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo)
    {
      return Channel.LoadPartManagerCommandRights(ProjectNo, GroupNo, ManagerNo);
    }

    public DataTable LoadDataObjectRights(int ProjectNo, int GroupNo, CReportableObjectType ObjectType)
    {
      return Channel.LoadDataObjectRights(ProjectNo, GroupNo, ObjectType);
    }

    /// <summary>
    /// Seven positional arguments, six of them ints. ProjectNo and ObjectProjectNo are separate
    /// values, and swapping any two ints compiles silently, so the order here must stay identical
    /// to the contract's.
    /// </summary>
    public DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectFieldRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectRelationedReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    public DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
    {
      return Channel.LoadDataObjectRelationedUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
    }

    #endregion
  }
}
