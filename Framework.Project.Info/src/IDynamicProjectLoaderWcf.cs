/*
 * WCF service contract through which clients load a project's runtime data: user reports and their
 * data objects, companies and periods, users and groups, and rights for each group. Notify returns
 * a bool and the two report loaders return byte arrays; every other operation returns a DataTable.
 * Every operation except Notify takes ProjectNo first, and most narrow the result further by
 * GroupNo, PartNo, ReportNo or an object key. Operation names on the wire default to the method
 * names, so renaming a method or adding an overload breaks existing clients.
 */
using Framework.Project.Info;
using System.Data;
using System.ServiceModel;
namespace Framework.Project.Info {
    /// <summary>
    /// SessionMode.Allowed: a session where the binding has one (not on Mono's WCF). The Name sets
    /// the contract name seen by clients.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Allowed, Name="IDynamicProjectLoaderService")]
        public interface IDynamicProjectLoaderWcf {
        /// <summary>
        /// Takes no arguments and returns a bool.
        /// </summary>
        [OperationContract]
        bool Notify();
        /// <summary>
        /// User report operations: the list for a project comes first, then one report's bytes and
        /// its data objects, fields, parent field relations and parameters, each looked up by
        /// ReportNo.
        /// </summary>
        [OperationContract]
        DataTable LoadUserReports(int ProjectNo);
        [OperationContract]
        byte[] LoadUserReport(int ProjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadUserReportParameters(int ProjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadUserReportGroups(int ProjectNo);
        /// <summary>
        /// Reports attached to a data object are keyed by CReportableObjectType and ObjectNo; WCF
        /// sends that enum by member name, so renaming its members breaks clients.
        /// </summary>
        [OperationContract]
        DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo);
        [OperationContract]
        DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        /// <summary>
        /// Company and period lookups; note that LoadPeriod takes CompanyNo as well as PeriodNo.
        /// </summary>
        [OperationContract]
        DataTable LoadCompanies(int ProjectNo);
        [OperationContract]
        DataTable LoadCompany(int ProjectNo, int CompanyNo);
        [OperationContract]
        DataTable LoadPeriods(int ProjectNo);
        [OperationContract]
        DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo);
        /// <summary>
        /// User lookups; LoadUserGroupUsers and LoadUserRoles take a UserNo, not a GroupNo.
        /// </summary>
        [OperationContract]
        DataTable LoadUsers(int ProjectNo);
        [OperationContract]
        DataTable LoadUser(int ProjectNo, int UserNo);
        [OperationContract]
        DataTable LoadUserGroupUsers(int ProjectNo, int UserNo);
        [OperationContract]
        DataTable LoadUserRoles(int ProjectNo, int UserNo);
        /// <summary>
        /// Lists the user groups, then returns the roles for one GroupNo.
        /// </summary>
        [OperationContract]
        DataTable LoadUserGroups(int ProjectNo);
        [OperationContract]
        DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo);
        /// <summary>
        /// Rights per user group, each passing GroupNo right after ProjectNo.
        /// </summary>
        [OperationContract]
        DataTable LoadCompanyRights(int ProjectNo, int GroupNo);
        [OperationContract]
        DataTable LoadPeriodRights(int ProjectNo, int GroupNo);
        [OperationContract]
        DataTable LoadCommandRights(int ProjectNo, int GroupNo);
        [OperationContract]
        DataTable LoadReportRights(int ProjectNo, int GroupNo);
        [OperationContract]
        DataTable LoadUserReportRights(int ProjectNo, int GroupNo);
        [OperationContract]
        DataTable LoadPartRights(int ProjectNo, int GroupNo);
        /// <summary>
        /// Part-scoped rights add a PartNo after GroupNo.
        /// </summary>
        [OperationContract]
        DataTable LoadPartTableRights(int ProjectNo, int GroupNo, int PartNo);
        [OperationContract]
        DataTable LoadPartFieldRights(int ProjectNo, int GroupNo, int PartNo);
        [OperationContract]
        DataTable LoadPartFormRights(int ProjectNo, int GroupNo, int PartNo);
        [OperationContract]
        DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo, int PartNo);
        [OperationContract]
        DataTable LoadPartCommandRights(int ProjectNo, int GroupNo, int PartNo);
        [OperationContract]
        DataTable LoadPartManagerRights(int ProjectNo, int GroupNo);
        /// <summary>
        /// Part manager command rights narrow the result by ManagerNo.
        /// </summary>
        [OperationContract]
        DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo);
        /// <summary>
        /// Data object rights for a group, filtered only by CReportableObjectType.
        /// </summary>
        [OperationContract]
        DataTable LoadDataObjectRights(int ProjectNo, int GroupNo, CReportableObjectType ObjectType);
        /// <summary>
        /// The following five operations share seven parameters: ProjectNo, GroupNo, CompanyNo,
        /// PeriodNo, and then the object's own ObjectProjectNo, ObjectType and ObjectNo.
        /// ObjectProjectNo is passed separately from the leading ProjectNo.
        /// </summary>
        [OperationContract]
        DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        [OperationContract]
        DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
    }
}
