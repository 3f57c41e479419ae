// Stand-in for the project loader WCF service, which is not part of this code: it serves the 014
// contract IProjectLoaderWcf by handing every call on to 015's CNativeProjectLoader on the
// designer database, for the WCF loader of 016.
using System.Data;
using System.ServiceModel;
using Framework.Project.Info;
using Framework.Project.Info.Loader.Native;

namespace ProjectLoaderWcfService
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
	public class CProjectLoaderWcfService : IProjectLoaderWcf
	{
		protected CNativeProjectLoader FLoader;

		public CProjectLoaderWcfService(CNativeProjectLoaderConfiguration Configuration)
		{
			FLoader = new CNativeProjectLoader(Configuration);
		}

		public bool Notify()
		{
			return true;
		}

		public DataTable LoadProjects()
		{
			return FLoader.LoadProjects();
		}

		public DataTable LoadProjectDependencies(int ProjectNo)
		{
			return FLoader.LoadProjectDependencies(ProjectNo);
		}

		public DataTable LoadProvidedCultures(int ProjectNo)
		{
			return FLoader.LoadProvidedCultures(ProjectNo);
		}

		public DataTable LoadModules(int ProjectNo)
		{
			return FLoader.LoadModules(ProjectNo);
		}

		public DataTable LoadLibraries(int ProjectNo)
		{
			return FLoader.LoadLibraries(ProjectNo);
		}

		public DataTable LoadLibraryDependencies(int ProjectNo)
		{
			return FLoader.LoadLibraryDependencies(ProjectNo);
		}

		public DataTable LoadDatabases(int ProjectNo)
		{
			return FLoader.LoadDatabases(ProjectNo);
		}

		public DataTable LoadProvidedDatabaseTypes(int ProjectNo)
		{
			return FLoader.LoadProvidedDatabaseTypes(ProjectNo);
		}

		public DataTable LoadCommands(int ProjectNo)
		{
			return FLoader.LoadCommands(ProjectNo);
		}

		public DataTable LoadDroppedObjects(int ProjectNo)
		{
			return FLoader.LoadDroppedObjects(ProjectNo);
		}

		public DataTable LoadPreviousObjectNames(int ProjectNo)
		{
			return FLoader.LoadPreviousObjectNames(ProjectNo);
		}

		public DataTable LoadTables(int ProjectNo)
		{
			return FLoader.LoadTables(ProjectNo);
		}

		public DataTable LoadTableGroups(int ProjectNo)
		{
			return FLoader.LoadTableGroups(ProjectNo);
		}

		public DataTable LoadFields(int ProjectNo, int TableNo)
		{
			return FLoader.LoadFields(ProjectNo, TableNo);
		}

		public DataTable LoadFieldGroups(int ProjectNo, int TableNo)
		{
			return FLoader.LoadFieldGroups(ProjectNo, TableNo);
		}

		public DataTable LoadGroupedFields(int ProjectNo, int TableNo)
		{
			return FLoader.LoadGroupedFields(ProjectNo, TableNo);
		}

		public DataTable LoadOrderedFields(int ProjectNo, int TableNo)
		{
			return FLoader.LoadOrderedFields(ProjectNo, TableNo);
		}

		public DataTable LoadIndexes(int ProjectNo, int TableNo)
		{
			return FLoader.LoadIndexes(ProjectNo, TableNo);
		}

		public DataTable LoadIndexFields(int ProjectNo, int TableNo)
		{
			return FLoader.LoadIndexFields(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelations(int ProjectNo, int TableNo)
		{
			return FLoader.LoadObjectRelations(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItems(int ProjectNo, int TableNo)
		{
			return FLoader.LoadObjectRelationItems(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItemFieldRelations(int ProjectNo, int TableNo)
		{
			return FLoader.LoadObjectRelationItemFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItemFieldSelections(int ProjectNo, int TableNo)
		{
			return FLoader.LoadObjectRelationItemFieldSelections(ProjectNo, TableNo);
		}

		public DataTable LoadTriggers(int ProjectNo, int TableNo)
		{
			return FLoader.LoadTriggers(ProjectNo, TableNo);
		}

		public DataTable LoadRecordUpdates(int ProjectNo, int TableNo)
		{
			return FLoader.LoadRecordUpdates(ProjectNo, TableNo);
		}

		public DataTable LoadRecordUpdateFieldRelations(int ProjectNo, int TableNo)
		{
			return FLoader.LoadRecordUpdateFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadRecordUpdateFieldAssignments(int ProjectNo, int TableNo)
		{
			return FLoader.LoadRecordUpdateFieldAssignments(ProjectNo, TableNo);
		}

		public DataTable LoadParentTableFieldRelations(int ProjectNo, int TableNo)
		{
			return FLoader.LoadParentTableFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadTableExpressions(int ProjectNo, int TableNo)
		{
			return FLoader.LoadTableExpressions(ProjectNo, TableNo);
		}

		public DataTable LoadDroppedTableObjects(int ProjectNo, int TableNo)
		{
			return FLoader.LoadDroppedTableObjects(ProjectNo, TableNo);
		}

		public DataTable LoadPreviousTableObjectNames(int ProjectNo, int TableNo)
		{
			return FLoader.LoadPreviousTableObjectNames(ProjectNo, TableNo);
		}

		public DataTable LoadViews(int ProjectNo)
		{
			return FLoader.LoadViews(ProjectNo);
		}

		public DataTable LoadViewGroups(int ProjectNo)
		{
			return FLoader.LoadViewGroups(ProjectNo);
		}

		public DataTable LoadViewFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadViewOrderedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViews(int ProjectNo)
		{
			return FLoader.LoadManagedViews(ProjectNo);
		}

		public DataTable LoadManagedViewGroups(int ProjectNo)
		{
			return FLoader.LoadManagedViewGroups(ProjectNo);
		}

		public DataTable LoadManagedViewFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewOrderedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelations(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewObjectRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItems(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewObjectRelationItems(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadManagedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViews(int ProjectNo)
		{
			return FLoader.LoadUnManagedViews(ProjectNo);
		}

		public DataTable LoadUnManagedViewGroups(int ProjectNo)
		{
			return FLoader.LoadUnManagedViewGroups(ProjectNo);
		}

		public DataTable LoadUnManagedViewFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnManagedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnManagedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnManagedViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViewParameters(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnManagedViewParameters(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViews(int ProjectNo)
		{
			return FLoader.LoadUnitedViews(ProjectNo);
		}

		public DataTable LoadUnitedViewGroups(int ProjectNo)
		{
			return FLoader.LoadUnitedViewGroups(ProjectNo);
		}

		public DataTable LoadUnitedViewFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewOrderedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewViews(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewViews(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelations(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewObjectRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItems(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewObjectRelationItems(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
		{
			return FLoader.LoadUnitedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
		}

		public DataTable LoadProcedures(int ProjectNo)
		{
			return FLoader.LoadProcedures(ProjectNo);
		}

		public DataTable LoadProcedureGroups(int ProjectNo)
		{
			return FLoader.LoadProcedureGroups(ProjectNo);
		}

		public DataTable LoadProcedureFields(int ProjectNo, int ProcedureNo)
		{
			return FLoader.LoadProcedureFields(ProjectNo, ProcedureNo);
		}

		public DataTable LoadProcedureFieldGroups(int ProjectNo, int ProcedureNo)
		{
			return FLoader.LoadProcedureFieldGroups(ProjectNo, ProcedureNo);
		}

		public DataTable LoadProcedureGroupedFields(int ProjectNo, int ProcedureNo)
		{
			return FLoader.LoadProcedureGroupedFields(ProjectNo, ProcedureNo);
		}

		public DataTable LoadProcedureParameters(int ProjectNo, int ProcedureNo)
		{
			return FLoader.LoadProcedureParameters(ProjectNo, ProcedureNo);
		}

		public DataTable LoadSqlCommands(int ProjectNo)
		{
			return FLoader.LoadSqlCommands(ProjectNo);
		}

		public DataTable LoadSqlCommandParameters(int ProjectNo, int CommandNo)
		{
			return FLoader.LoadSqlCommandParameters(ProjectNo, CommandNo);
		}

		public DataTable LoadParts(int ProjectNo)
		{
			return FLoader.LoadParts(ProjectNo);
		}

		public DataTable LoadPartGroups(int ProjectNo)
		{
			return FLoader.LoadPartGroups(ProjectNo);
		}

		public DataTable LoadPartTables(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartTables(ProjectNo, PartNo);
		}

		public DataTable LoadPartFields(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartObjectRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItems(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartObjectRelationItems(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItemFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartObjectRelationItemFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItemFieldSelections(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartObjectRelationItemFieldSelections(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdates(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartRecordUpdates(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdateFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartRecordUpdateFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdateFieldAssignments(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartRecordUpdateFieldAssignments(ProjectNo, PartNo);
		}

		public DataTable LoadParentPartTableFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadParentPartTableFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableOrderedFields(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartTableOrderedFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableGroupedFields(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartTableGroupedFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableExpressions(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartTableExpressions(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableRecordTypeForms(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartTableRecordTypeForms(ProjectNo, PartNo);
		}

		public DataTable LoadPartFieldSummaries(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFieldSummaries(ProjectNo, PartNo);
		}

		public DataTable LoadPartFieldSummaryFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFieldSummaryFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartViews(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartViews(ProjectNo, PartNo);
		}

		public DataTable LoadPartViewFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartViewFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartCommands(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartCommands(ProjectNo, PartNo);
		}

		public DataTable LoadPartChildObjects(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartChildObjects(ProjectNo, PartNo);
		}

		public DataTable LoadPartChildObjectFieldRelations(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartChildObjectFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartArrivalTrees(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartArrivalTrees(ProjectNo, PartNo);
		}

		public DataTable LoadPartArrivalTreeItems(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartArrivalTreeItems(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordListFormToolbars(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartRecordListFormToolbars(ProjectNo, PartNo);
		}

		public DataTable LoadPartForms(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartForms(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormTableControls(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormTableControls(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormTableControlFields(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormTableControlFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormChildForms(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormChildForms(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormButtons(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormButtons(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormImages(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormImages(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormToolbars(int ProjectNo, int PartNo)
		{
			return FLoader.LoadPartFormToolbars(ProjectNo, PartNo);
		}

		public DataTable LoadPartManagers(int ProjectNo)
		{
			return FLoader.LoadPartManagers(ProjectNo);
		}

		public DataTable LoadPartManagerGroups(int ProjectNo)
		{
			return FLoader.LoadPartManagerGroups(ProjectNo);
		}

		public DataTable LoadPartManagerFields(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerFieldGroups(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerFieldGroups(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerGroupedFields(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerGroupedFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerOrderedFields(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerOrderedFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelations(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerObjectRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItems(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerObjectRelationItems(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItemFieldRelations(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerObjectRelationItemFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItemFieldSelections(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerObjectRelationItemFieldSelections(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerParts(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerParts(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartFieldRelations(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerPartFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartFieldAssignments(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerPartFieldAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartValueAssignments(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerPartValueAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartDefaultValueAssignments(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerPartDefaultValueAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerCommands(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerCommands(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerChildObjects(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerChildObjects(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerChildObjectFieldRelations(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerChildObjectFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerArrivalTrees(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerArrivalTrees(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerArrivalTreeItems(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerArrivalTreeItems(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerFormToolbars(int ProjectNo, int ManagerNo)
		{
			return FLoader.LoadPartManagerFormToolbars(ProjectNo, ManagerNo);
		}

		public DataTable LoadConstants(int ProjectNo)
		{
			return FLoader.LoadConstants(ProjectNo);
		}

		public DataTable LoadConstantValues(int ProjectNo)
		{
			return FLoader.LoadConstantValues(ProjectNo);
		}

		public DataTable LoadCharacterSets(int ProjectNo)
		{
			return FLoader.LoadCharacterSets(ProjectNo);
		}

		public DataTable LoadTexts(int ProjectNo)
		{
			return FLoader.LoadTexts(ProjectNo);
		}

		public DataTable LoadImages(int ProjectNo)
		{
			return FLoader.LoadImages(ProjectNo);
		}

		public DataTable LoadAppearanceStyles(int ProjectNo)
		{
			return FLoader.LoadAppearanceStyles(ProjectNo);
		}

		public DataTable LoadRegularExpressions(int ProjectNo)
		{
			return FLoader.LoadRegularExpressions(ProjectNo);
		}

		public DataTable LoadReports(int ProjectNo)
		{
			return FLoader.LoadReports(ProjectNo);
		}

		public byte[] LoadReport(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadReport(ProjectNo, ReportNo);
		}

		public DataTable LoadReportDataObjects(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadReportDataObjects(ProjectNo, ReportNo);
		}

		public DataTable LoadReportDataObjectFields(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadReportDataObjectFields(ProjectNo, ReportNo);
		}

		public DataTable LoadParentReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadParentReportDataObjectFieldRelations(ProjectNo, ReportNo);
		}

		public DataTable LoadReportParameters(int ProjectNo, int ReportNo)
		{
			return FLoader.LoadReportParameters(ProjectNo, ReportNo);
		}

		public DataTable LoadReportGroups(int ProjectNo)
		{
			return FLoader.LoadReportGroups(ProjectNo);
		}

		public DataTable LoadDataObjectReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectReports(ProjectNo, ObjectType, ObjectNo);
		}

		public byte[] LoadDataObjectReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
		{
			return FLoader.LoadDataObjectReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
		}

		public DataTable LoadDataObjectRelationedReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedReports(ProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadDataObjectRelationedReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return FLoader.LoadDataObjectRelationedReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
		}

		public DataTable LoadArrivalTrees(int ProjectNo)
		{
			return FLoader.LoadArrivalTrees(ProjectNo);
		}

		public DataTable LoadArrivalTreeItems(int ProjectNo)
		{
			return FLoader.LoadArrivalTreeItems(ProjectNo);
		}

		public DataTable LoadToolbars(int ProjectNo)
		{
			return FLoader.LoadToolbars(ProjectNo);
		}

		public DataTable LoadEditors(int ProjectNo)
		{
			return FLoader.LoadEditors(ProjectNo);
		}

		public DataTable LoadRecordListEditors(int ProjectNo)
		{
			return FLoader.LoadRecordListEditors(ProjectNo);
		}

		public DataTable LoadWebEditors(int ProjectNo)
		{
			return FLoader.LoadWebEditors(ProjectNo);
		}

		public DataTable LoadWebRecordListEditors(int ProjectNo)
		{
			return FLoader.LoadWebRecordListEditors(ProjectNo);
		}

		public DataTable LoadRoles(int ProjectNo)
		{
			return FLoader.LoadRoles(ProjectNo);
		}

		public DataTable LoadSpecialRights(int ProjectNo)
		{
			return FLoader.LoadSpecialRights(ProjectNo);
		}

		public DataTable LoadRightDependencies(int ProjectNo)
		{
			return FLoader.LoadRightDependencies(ProjectNo);
		}
	}
}
