// Stand-in for the project loader WCF service, which is not part of this code: it serves the 014
// contract IDynamicProjectLoaderWcf by handing every call on to 015's CNativeDynamicProjectLoader
// on the dynamic database (users, groups, rights, companies), for the WCF loader of 016.
using System.Data;
using System.ServiceModel;
using Framework.Project.Info;
using Framework.Project.Info.Loader.Native;

namespace ProjectLoaderWcfService
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
	public class CDynamicProjectLoaderWcfService : IDynamicProjectLoaderWcf
	{
		protected CNativeDynamicProjectLoader FLoader;

		public CDynamicProjectLoaderWcfService(CNativeDynamicProjectLoaderConfiguration Configuration)
		{
			FLoader = new CNativeDynamicProjectLoader(Configuration);
		}

		public bool Notify()
		{
			return true;
		}

		public DataTable LoadUserReports(int ProjectNo)
		{
			return FLoader.LoadUserReports(ProjectNo);
		}

		public byte[] LoadUserReport(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadUserReport(ProjectNo, ReportNo);
		}

		public DataTable LoadUserReportDataObjects(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadUserReportDataObjects(ProjectNo, ReportNo);
		}

		public DataTable LoadUserReportDataObjectFields(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadUserReportDataObjectFields(ProjectNo, ReportNo);
		}

		public DataTable LoadParentUserReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadParentUserReportDataObjectFieldRelations(ProjectNo, ReportNo);
		}

		public DataTable LoadUserReportParameters(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadUserReportParameters(ProjectNo, ReportNo);
		}

		public DataTable LoadUserReportGroups(int ProjectNo)
		{
			return FLoader.LoadUserReportGroups(ProjectNo);
		}

		public DataTable LoadDataObjectUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectUserReports(ProjectNo, ObjectType, ObjectNo);
		}

		public byte[] LoadDataObjectUserReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
		{
			return FLoader.LoadDataObjectUserReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
		}

		public DataTable LoadDataObjectRelationedUserReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedUserReports(ProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectRelationedUserReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedUserReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadCompanies(int ProjectNo)
		{
			return FLoader.LoadCompanies(ProjectNo);
		}

		public DataTable LoadCompany(int ProjectNo, int CompanyNo)
		{
			return FLoader.LoadCompany(ProjectNo, CompanyNo);
		}

		public DataTable LoadPeriods(int ProjectNo)
		{
			return FLoader.LoadPeriods(ProjectNo);
		}

		public DataTable LoadPeriod(int ProjectNo, int CompanyNo, int PeriodNo)
		{
			return FLoader.LoadPeriod(ProjectNo, CompanyNo, PeriodNo);
		}

		public DataTable LoadUsers(int ProjectNo)
		{
			return FLoader.LoadUsers(ProjectNo);
		}

		public DataTable LoadUser(int ProjectNo, int UserNo)
		{
			return FLoader.LoadUser(ProjectNo, UserNo);
		}

		public DataTable LoadUserGroupUsers(int ProjectNo, int UserNo)
		{
			return FLoader.LoadUserGroupUsers(ProjectNo, UserNo);
		}

		public DataTable LoadUserRoles(int ProjectNo, int UserNo)
		{
			return FLoader.LoadUserRoles(ProjectNo, UserNo);
		}

		public DataTable LoadUserGroups(int ProjectNo)
		{
			return FLoader.LoadUserGroups(ProjectNo);
		}

		public DataTable LoadUserGroupRoles(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadUserGroupRoles(ProjectNo, GroupNo);
		}

		public DataTable LoadCompanyRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadCompanyRights(ProjectNo, GroupNo);
		}

		public DataTable LoadPeriodRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadPeriodRights(ProjectNo, GroupNo);
		}

		public DataTable LoadCommandRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadCommandRights(ProjectNo, GroupNo);
		}

		public DataTable LoadReportRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadReportRights(ProjectNo, GroupNo);
		}

		public DataTable LoadUserReportRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadUserReportRights(ProjectNo, GroupNo);
		}

		public DataTable LoadPartRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadPartRights(ProjectNo, GroupNo);
		}

		public DataTable LoadPartTableRights(int ProjectNo, int GroupNo, int PartNo)
		{
			return FLoader.LoadPartTableRights(ProjectNo, GroupNo, PartNo);
		}

		public DataTable LoadPartFieldRights(int ProjectNo, int GroupNo, int PartNo)
		{
			return FLoader.LoadPartFieldRights(ProjectNo, GroupNo, PartNo);
		}

		public DataTable LoadPartFormRights(int ProjectNo, int GroupNo, int PartNo)
		{
			return FLoader.LoadPartFormRights(ProjectNo, GroupNo, PartNo);
		}

		public DataTable LoadPartFormButtonRights(int ProjectNo, int GroupNo, int PartNo)
		{
			return FLoader.LoadPartFormButtonRights(ProjectNo, GroupNo, PartNo);
		}

		public DataTable LoadPartCommandRights(int ProjectNo, int GroupNo, int PartNo)
		{
			return FLoader.LoadPartCommandRights(ProjectNo, GroupNo, PartNo);
		}

		public DataTable LoadPartManagerRights(int ProjectNo, int GroupNo)
		{
			return FLoader.LoadPartManagerRights(ProjectNo, GroupNo);
		}

		public DataTable LoadPartManagerCommandRights(int ProjectNo, int GroupNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerCommandRights(ProjectNo, GroupNo, ManagerNo);
		}

		public DataTable LoadDataObjectRights(int ProjectNo, int GroupNo, CReportableObjectType ObjectType)
		{
			return FLoader.LoadDataObjectRights(ProjectNo, GroupNo, ObjectType);
		}

		public DataTable LoadDataObjectFieldRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectFieldRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectRelationedReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectRelationedUserReportRights(int ProjectNo, int GroupNo, int CompanyNo, int PeriodNo, int ObjectProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedUserReportRights(ProjectNo, GroupNo, CompanyNo, PeriodNo, ObjectProjectNo, ObjectType, ObjectNo);
		}
	}
}
