/*
 * Declares the abstract data-access contract that the rights and report objects call to fetch
 * project metadata. Each method takes a project number and, where needed, a user, group, report,
 * company, period, part or manager number. It returns the matching rows as a DataTable, except two
 * report methods that return a byte array. Subclasses choose the data source. Callers such as
 * CPartRightInfo walk the returned rows by column name and dispose the table after use, so an
 * implementation must return a table the caller may dispose.
 */
using System.Data;

using Framework.Utils;

namespace Framework.Project.Info
{
    #region CDynamicProjectLoaderBase

    public abstract class CDynamicProjectLoaderBase : CLoaderBase
    {
        #region Methods

        public abstract DataTable LoadUserReports(int ProjectNo);
        /// <summary>
        /// Returns raw bytes rather than rows; LoadDataObjectUserReport below follows the same
        /// pattern for reports tied to a data object.
        /// </summary>
        public abstract byte[] LoadUserReport(int ProjectNo, int ReportNo);
        public abstract DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo);
        public abstract DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo);
        public abstract DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo);
        public abstract DataTable LoadUserReportParameters(int ProjectNo, int ReportNo);
        public abstract DataTable LoadUserReportGroups(int ProjectNo);
        public abstract DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType,
            int ObjectNo);
        public abstract byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo,
            int ReportNo);
        public abstract DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType,
            int ObjectNo);
        public abstract DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo,
            CReportableObjectType ObjectType, int ObjectNo);

        public abstract DataTable LoadCompanies(int ProjectNo);
        public abstract DataTable LoadCompany(int ProjectNo, int CompanyNo);
        public abstract DataTable LoadPeriods(int ProjectNo);
        public abstract DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo);

        public abstract DataTable LoadUsers(int ProjectNo);
        public abstract DataTable LoadUser(int ProjectNo, int UserNo);
        public abstract DataTable LoadUserGroupUsers(int ProjectNo, int UserNo);
        public abstract DataTable LoadUserRoles(int ProjectNo, int UserNo);
        public abstract DataTable LoadUserGroups(int ProjectNo);
        public abstract DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo);

        /// <summary>
        /// From here on the rights methods are keyed by GroupNo rather than UserNo.
        /// </summary>
        public abstract DataTable LoadCompanyRights(int ProjectNo, int GroupNo);
        public abstract DataTable LoadPeriodRights(int ProjectNo, int GroupNo);

        public abstract DataTable LoadCommandRights(int ProjectNo, int GroupNo);
        public abstract DataTable LoadReportRights(int ProjectNo, int GroupNo);
        public abstract DataTable LoadUserReportRights(int ProjectNo, int GroupNo);

        public abstract DataTable LoadPartRights(int ProjectNo, int GroupNo);
        /// <summary>
        /// CPartRightInfo reads PartTableNo as int and AccessLevel and FieldsAccessLevel as byte
        /// from this table, so implementations must return columns of exactly those storage types.
        /// </summary>
        public abstract DataTable LoadPartTableRights(int ProjectNo, int GroupNo,
            int PartNo);
        /// <summary>
        /// Returns field rights for every table of the part in one result. CPartRightInfo matches
        /// the rows by the int columns PartTableNo and FieldNo and reads AccessLevel as a byte.
        /// </summary>
        public abstract DataTable LoadPartFieldRights(int ProjectNo, int GroupNo,
            int PartNo);
        public abstract DataTable LoadPartFormRights(int ProjectNo, int GroupNo,
            int PartNo);
        /// <summary>
        /// As with field rights, rows for all forms of the part come in one table. They are matched
        /// by the int columns FormNo and ButtonNo, and Accessible is read as a byte.
        /// </summary>
        public abstract DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo,
            int PartNo);
        public abstract DataTable LoadPartCommandRights(int ProjectNo, int GroupNo,
            int PartNo);

        public abstract DataTable LoadPartManagerRights(int ProjectNo, int GroupNo);
        public abstract DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo);

        public abstract DataTable LoadDataObjectRights(int ProjectNo, int GroupNo,
            CReportableObjectType ObjectType);
        /// <summary>
        /// These object-level rights add CompanyNo and PeriodNo, so a right can be scoped to one
        /// company and period, and they carry a separate ObjectProjectNo besides ProjectNo.
        /// </summary>
        public abstract DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo,
            int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        public abstract DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo,
            int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        public abstract DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo,
            int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        public abstract DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo,
            int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);
        public abstract DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo,
            int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo);

        #endregion
    }

    #endregion
}
