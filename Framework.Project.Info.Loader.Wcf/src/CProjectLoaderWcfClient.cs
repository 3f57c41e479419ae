/*
 * Forwards every project-loading request over a WCF channel to a remote service and returns
 * whatever the service replies. Most calls return a DataTable result set; two return a byte array
 * and one returns a bool. The constructor fixes the binding and endpoint, and ClientBase opens the
 * connection the first time a call reaches Channel, so no explicit Open is needed. Each operation
 * is a one-line pass-through: arguments reach the service unchanged, and any communication,
 * timeout or service exception from the channel propagates to the caller. The client keeps no
 * state beyond its channel and enforces no call order, so the caller decides which sets to load
 * and when.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Framework.Project.Info.Loader.Wcf
{
	/// <summary>
	/// Implements the same contract it calls, so a caller holding an IProjectLoaderWcf can use this
	/// remote client or any other implementation without change. Because it derives from
	/// ClientBase, an instance whose channel has failed cannot be reused. After a communication
	/// error, abort it and build a new client with the same binding and address.
	/// </summary>
	public class CProjectLoaderWcfClient : ClientBase<IProjectLoaderWcf>, IProjectLoaderWcf
	{
		/// <summary>
		/// The binding and address must match what the service exposes. Nothing is contacted here;
		/// the connection is made on the first call.
		/// </summary>
		public CProjectLoaderWcfClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		/// <summary>
		/// Takes no arguments and returns the service's bool unchanged, so nothing project-specific
		/// is needed to call it.
		/// </summary>
		public bool Notify()
		{
			// The first access to Channel on a new client opens the connection. Setup cost and any
			// endpoint or security error therefore surface on whichever call comes first, not in
			// the constructor.
			return Channel.Notify();
		}

		/// <summary>
		/// This is the one load that takes no project number. Every other load below needs at least
		/// ProjectNo.
		/// </summary>
		public DataTable LoadProjects()
		{
			// The DataTable is rebuilt from the reply message. Editing it changes nothing on the
			// service side, and each call produces a fresh table.
			return Channel.LoadProjects();
		}

		/// <summary>
		/// From here on, ProjectNo passes through untouched. The client does no range or existence
		/// check, so a zero, negative or unknown number is answered however the service decides.
		/// </summary>
		public DataTable LoadProjectDependencies(int ProjectNo)
		{
			return Channel.LoadProjectDependencies(ProjectNo);
		}

		public DataTable LoadProvidedCultures(int ProjectNo)
		{
			return Channel.LoadProvidedCultures(ProjectNo);
		}

		public DataTable LoadModules(int ProjectNo)
		{
			return Channel.LoadModules(ProjectNo);
		}

		public DataTable LoadLibraries(int ProjectNo)
		{
			return Channel.LoadLibraries(ProjectNo);
		}

		public DataTable LoadLibraryDependencies(int ProjectNo)
		{
			return Channel.LoadLibraryDependencies(ProjectNo);
		}

		public DataTable LoadCommands(int ProjectNo)
		{
			return Channel.LoadCommands(ProjectNo);
		}

		/// <summary>
		/// Each project-scoped set is its own round trip. A caller that needs databases, database
		/// types, dropped objects and previous names makes four separate calls.
		/// </summary>
		public DataTable LoadDatabases(int ProjectNo)
		{
			return Channel.LoadDatabases(ProjectNo);
		}

		public DataTable LoadProvidedDatabaseTypes(int ProjectNo)
		{
			return Channel.LoadProvidedDatabaseTypes(ProjectNo);
		}

		/// <summary>
		/// The table-scoped calls LoadDroppedTableObjects and LoadPreviousTableObjectNames have
		/// matching names but take a TableNo as well. These two take only ProjectNo.
		/// </summary>
		public DataTable LoadDroppedObjects(int ProjectNo)
		{
			return Channel.LoadDroppedObjects(ProjectNo);
		}

		public DataTable LoadPreviousObjectNames(int ProjectNo)
		{
			return Channel.LoadPreviousObjectNames(ProjectNo);
		}

		/// <summary>
		/// The table-scoped loads below need a TableNo. This client neither looks it up nor checks
		/// it against the project.
		/// </summary>
		public DataTable LoadTables(int ProjectNo)
		{
			return Channel.LoadTables(ProjectNo);
		}

		public DataTable LoadTableGroups(int ProjectNo)
		{
			return Channel.LoadTableGroups(ProjectNo);
		}

		/// <summary>
		/// Every load from here through LoadPreviousTableObjectNames takes the pair (ProjectNo,
		/// TableNo) and sends both values unchanged. Each returns a single DataTable, so assembling
		/// one table's full description takes one round trip per set.
		/// </summary>
		public DataTable LoadFields(int ProjectNo, int TableNo)
		{
			return Channel.LoadFields(ProjectNo, TableNo);
		}

		public DataTable LoadFieldGroups(int ProjectNo, int TableNo)
		{
			return Channel.LoadFieldGroups(ProjectNo, TableNo);
		}

		public DataTable LoadGroupedFields(int ProjectNo, int TableNo)
		{
			return Channel.LoadGroupedFields(ProjectNo, TableNo);
		}

		public DataTable LoadOrderedFields(int ProjectNo, int TableNo)
		{
			return Channel.LoadOrderedFields(ProjectNo, TableNo);
		}

		public DataTable LoadIndexes(int ProjectNo, int TableNo)
		{
			return Channel.LoadIndexes(ProjectNo, TableNo);
		}

		public DataTable LoadIndexFields(int ProjectNo, int TableNo)
		{
			return Channel.LoadIndexFields(ProjectNo, TableNo);
		}

		/// <summary>
		/// Object relations arrive as four separate sets: relations, items, item field relations
		/// and item field selections. The client returns them separately and never combines them.
		/// The same four-call pattern recurs for managed views, united views, parts and part
		/// managers.
		/// </summary>
		public DataTable LoadObjectRelations(int ProjectNo, int TableNo)
		{
			return Channel.LoadObjectRelations(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItems(int ProjectNo, int TableNo)
		{
			return Channel.LoadObjectRelationItems(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItemFieldRelations(int ProjectNo, int TableNo)
		{
			return Channel.LoadObjectRelationItemFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadObjectRelationItemFieldSelections(int ProjectNo, int TableNo)
		{
			return Channel.LoadObjectRelationItemFieldSelections(ProjectNo, TableNo);
		}

		public DataTable LoadTriggers(int ProjectNo, int TableNo)
		{
			return Channel.LoadTriggers(ProjectNo, TableNo);
		}

		/// <summary>
		/// Record updates are split into three sets: updates, field relations and field
		/// assignments. The part-scoped family repeats this at LoadPartRecordUpdates.
		/// </summary>
		public DataTable LoadRecordUpdates(int ProjectNo, int TableNo)
		{
			return Channel.LoadRecordUpdates(ProjectNo, TableNo);
		}

		public DataTable LoadRecordUpdateFieldRelations(int ProjectNo, int TableNo)
		{
			return Channel.LoadRecordUpdateFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadRecordUpdateFieldAssignments(int ProjectNo, int TableNo)
		{
			return Channel.LoadRecordUpdateFieldAssignments(ProjectNo, TableNo);
		}

		public DataTable LoadParentTableFieldRelations(int ProjectNo, int TableNo)
		{
			return Channel.LoadParentTableFieldRelations(ProjectNo, TableNo);
		}

		public DataTable LoadTableExpressions(int ProjectNo, int TableNo)
		{
			return Channel.LoadTableExpressions(ProjectNo, TableNo);
		}

		public DataTable LoadDroppedTableObjects(int ProjectNo, int TableNo)
		{
			return Channel.LoadDroppedTableObjects(ProjectNo, TableNo);
		}

		public DataTable LoadPreviousTableObjectNames(int ProjectNo, int TableNo)
		{
			return Channel.LoadPreviousTableObjectNames(ProjectNo, TableNo);
		}

		/// <summary>
		/// View and view-group lists take only ProjectNo. The per-view loads that follow take
		/// ViewNo as their second argument.
		/// </summary>
		public DataTable LoadViews(int ProjectNo)
		{
			return Channel.LoadViews(ProjectNo);
		}

		public DataTable LoadViewGroups(int ProjectNo)
		{
			return Channel.LoadViewGroups(ProjectNo);
		}

		public DataTable LoadViewFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return Channel.LoadViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadViewOrderedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadViewGroupedFields(ProjectNo, ViewNo);
		}

		/// <summary>
		/// Managed views form their own family. They use the same (ProjectNo, ViewNo) shape as
		/// plain views, so which family a view number is read against depends only on which method
		/// is called.
		/// </summary>
		public DataTable LoadManagedViews(int ProjectNo)
		{
			return Channel.LoadManagedViews(ProjectNo);
		}

		public DataTable LoadManagedViewGroups(int ProjectNo)
		{
			return Channel.LoadManagedViewGroups(ProjectNo);
		}

		public DataTable LoadManagedViewFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewOrderedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelations(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewObjectRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItems(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewObjectRelationItems(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadManagedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
		{
			return Channel.LoadManagedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
		}

		/// <summary>
		/// The unmanaged-view family has the same list, group and field loads as the other view
		/// families.
		/// </summary>
		public DataTable LoadUnManagedViews(int ProjectNo)
		{
			return Channel.LoadUnManagedViews(ProjectNo);
		}

		public DataTable LoadUnManagedViewGroups(int ProjectNo)
		{
			return Channel.LoadUnManagedViewGroups(ProjectNo);
		}

		public DataTable LoadUnManagedViewFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnManagedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnManagedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadUnManagedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnManagedViewGroupedFields(ProjectNo, ViewNo);
		}

		/// <summary>
		/// Unmanaged views have a parameters load and, in this client, no ordered-field or
		/// object-relation loads, unlike the managed and united families.
		/// </summary>
		public DataTable LoadUnManagedViewParameters(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnManagedViewParameters(ProjectNo, ViewNo);
		}

		/// <summary>
		/// United views repeat the full view pattern and add LoadUnitedViewViews plus the four
		/// object-relation loads.
		/// </summary>
		public DataTable LoadUnitedViews(int ProjectNo)
		{
			return Channel.LoadUnitedViews(ProjectNo);
		}

		public DataTable LoadUnitedViewGroups(int ProjectNo)
		{
			return Channel.LoadUnitedViewGroups(ProjectNo);
		}

		public DataTable LoadUnitedViewFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewFieldGroups(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewFieldGroups(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewGroupedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewGroupedFields(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewOrderedFields(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewOrderedFields(ProjectNo, ViewNo);
		}

		/// <summary>
		/// This is the only view family with a call that lists other views belonging to one view,
		/// keyed by the same ViewNo.
		/// </summary>
		public DataTable LoadUnitedViewViews(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewViews(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelations(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewObjectRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItems(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewObjectRelationItems(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewObjectRelationItemFieldRelations(ProjectNo, ViewNo);
		}

		public DataTable LoadUnitedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo)
		{
			return Channel.LoadUnitedViewObjectRelationItemFieldSelections(ProjectNo, ViewNo);
		}

		/// <summary>
		/// Procedure and procedure-group lists are project-scoped. The procedure loads that follow
		/// take ProcedureNo as their second argument.
		/// </summary>
		public DataTable LoadProcedures(int ProjectNo)
		{
			return Channel.LoadProcedures(ProjectNo);
		}

		public DataTable LoadProcedureGroups(int ProjectNo)
		{
			return Channel.LoadProcedureGroups(ProjectNo);
		}

		public DataTable LoadProcedureFields(int ProjectNo, int ProcedureNo)
		{
			return Channel.LoadProcedureFields(ProjectNo, ProcedureNo);
		}

		public DataTable LoadProcedureFieldGroups(int ProjectNo, int ProcedureNo)
		{
			return Channel.LoadProcedureFieldGroups(ProjectNo, ProcedureNo);
		}

		public DataTable LoadProcedureGroupedFields(int ProjectNo, int ProcedureNo)
		{
			return Channel.LoadProcedureGroupedFields(ProjectNo, ProcedureNo);
		}

		/// <summary>
		/// Parameters are loaded separately from procedure fields, so a caller needs both calls to
		/// describe a procedure's inputs and outputs.
		/// </summary>
		public DataTable LoadProcedureParameters(int ProjectNo, int ProcedureNo)
		{
			return Channel.LoadProcedureParameters(ProjectNo, ProcedureNo);
		}

		/// <summary>
		/// SQL commands follow the same list-then-detail shape. The project-level list comes first,
		/// then parameters per CommandNo.
		/// </summary>
		public DataTable LoadSqlCommands(int ProjectNo)
		{
			return Channel.LoadSqlCommands(ProjectNo);
		}

		public DataTable LoadSqlCommandParameters(int ProjectNo, int CommandNo)
		{
			return Channel.LoadSqlCommandParameters(ProjectNo, CommandNo);
		}

		/// <summary>
		/// Part and part-group lists take only ProjectNo. Every part load from LoadPartTables
		/// through LoadPartFormToolbars takes PartNo as its second argument.
		/// </summary>
		public DataTable LoadParts(int ProjectNo)
		{
			return Channel.LoadParts(ProjectNo);
		}

		public DataTable LoadPartGroups(int ProjectNo)
		{
			return Channel.LoadPartGroups(ProjectNo);
		}

		public DataTable LoadPartTables(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartTables(ProjectNo, PartNo);
		}

		public DataTable LoadPartFields(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartObjectRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItems(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartObjectRelationItems(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItemFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartObjectRelationItemFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartObjectRelationItemFieldSelections(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartObjectRelationItemFieldSelections(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdates(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartRecordUpdates(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdateFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartRecordUpdateFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordUpdateFieldAssignments(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartRecordUpdateFieldAssignments(ProjectNo, PartNo);
		}

		/// <summary>
		/// This is the part-level counterpart of LoadParentTableFieldRelations. It is keyed by
		/// PartNo instead of TableNo, so the two cannot be called interchangeably.
		/// </summary>
		public DataTable LoadParentPartTableFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadParentPartTableFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableOrderedFields(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartTableOrderedFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableGroupedFields(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartTableGroupedFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableExpressions(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartTableExpressions(ProjectNo, PartNo);
		}

		public DataTable LoadPartTableRecordTypeForms(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartTableRecordTypeForms(ProjectNo, PartNo);
		}

		/// <summary>
		/// Field summaries and their field relations come back as two sets that the caller has to
		/// match up.
		/// </summary>
		public DataTable LoadPartFieldSummaries(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFieldSummaries(ProjectNo, PartNo);
		}

		public DataTable LoadPartFieldSummaryFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFieldSummaryFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartViews(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartViews(ProjectNo, PartNo);
		}

		public DataTable LoadPartViewFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartViewFieldRelations(ProjectNo, PartNo);
		}

		public DataTable LoadPartCommands(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartCommands(ProjectNo, PartNo);
		}

		public DataTable LoadPartChildObjects(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartChildObjects(ProjectNo, PartNo);
		}

		public DataTable LoadPartChildObjectFieldRelations(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartChildObjectFieldRelations(ProjectNo, PartNo);
		}

		/// <summary>
		/// Arrival trees exist at three levels in this client: per part here, per part manager at
		/// LoadPartManagerArrivalTrees, and project-wide at LoadArrivalTrees.
		/// </summary>
		public DataTable LoadPartArrivalTrees(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartArrivalTrees(ProjectNo, PartNo);
		}

		public DataTable LoadPartArrivalTreeItems(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartArrivalTreeItems(ProjectNo, PartNo);
		}

		public DataTable LoadPartRecordListFormToolbars(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartRecordListFormToolbars(ProjectNo, PartNo);
		}

		/// <summary>
		/// Form data is spread over several sets: forms, table controls, control fields, child
		/// forms, buttons, images and toolbars. Each is fetched with the same (ProjectNo, PartNo)
		/// pair.
		/// </summary>
		public DataTable LoadPartForms(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartForms(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormTableControls(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormTableControls(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormTableControlFields(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormTableControlFields(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormChildForms(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormChildForms(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormButtons(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormButtons(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormImages(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormImages(ProjectNo, PartNo);
		}

		public DataTable LoadPartFormToolbars(int ProjectNo, int PartNo)
		{
			return Channel.LoadPartFormToolbars(ProjectNo, PartNo);
		}

		/// <summary>
		/// Part managers are listed per project. The loads from LoadPartManagerFields to
		/// LoadPartManagerFormToolbars take ManagerNo as their second argument.
		/// </summary>
		public DataTable LoadPartManagers(int ProjectNo)
		{
			return Channel.LoadPartManagers(ProjectNo);
		}

		public DataTable LoadPartManagerGroups(int ProjectNo)
		{
			return Channel.LoadPartManagerGroups(ProjectNo);
		}

		public DataTable LoadPartManagerFields(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerFieldGroups(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerFieldGroups(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerGroupedFields(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerGroupedFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerOrderedFields(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerOrderedFields(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelations(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerObjectRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItems(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerObjectRelationItems(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItemFieldRelations(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerObjectRelationItemFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerObjectRelationItemFieldSelections(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerObjectRelationItemFieldSelections(ProjectNo, ManagerNo);
		}

		/// <summary>
		/// A manager's parts come with four companion sets: field relations, field assignments,
		/// value assignments and default value assignments. Each is a separate call keyed by
		/// ManagerNo.
		/// </summary>
		public DataTable LoadPartManagerParts(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerParts(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartFieldRelations(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerPartFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartFieldAssignments(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerPartFieldAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartValueAssignments(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerPartValueAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerPartDefaultValueAssignments(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerPartDefaultValueAssignments(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerCommands(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerCommands(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerChildObjects(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerChildObjects(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerChildObjectFieldRelations(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerChildObjectFieldRelations(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerArrivalTrees(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerArrivalTrees(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerArrivalTreeItems(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerArrivalTreeItems(ProjectNo, ManagerNo);
		}

		public DataTable LoadPartManagerFormToolbars(int ProjectNo, int ManagerNo)
		{
			return Channel.LoadPartManagerFormToolbars(ProjectNo, ManagerNo);
		}

		/// <summary>
		/// From here the loads are project-scoped again, covering constants, character sets, texts,
		/// images, styles and regular expressions, each keyed only by ProjectNo.
		/// </summary>
		public DataTable LoadConstants(int ProjectNo)
		{
			return Channel.LoadConstants(ProjectNo);
		}

		/// <summary>
		/// Constant values are fetched for the whole project at once, not per constant, so the
		/// caller matches them to the rows from LoadConstants.
		/// </summary>
		public DataTable LoadConstantValues(int ProjectNo)
		{
			return Channel.LoadConstantValues(ProjectNo);
		}

		public DataTable LoadCharacterSets(int ProjectNo)
		{
			return Channel.LoadCharacterSets(ProjectNo);
		}

		public DataTable LoadTexts(int ProjectNo)
		{
			return Channel.LoadTexts(ProjectNo);
		}

		public DataTable LoadImages(int ProjectNo)
		{
			return Channel.LoadImages(ProjectNo);
		}

		public DataTable LoadAppearanceStyles(int ProjectNo)
		{
			return Channel.LoadAppearanceStyles(ProjectNo);
		}

		public DataTable LoadRegularExpressions(int ProjectNo)
		{
			return Channel.LoadRegularExpressions(ProjectNo);
		}

		/// <summary>
		/// The report list is project-scoped. The report body and its details are fetched per
		/// ReportNo below.
		/// </summary>
		public DataTable LoadReports(int ProjectNo)
		{
			return Channel.LoadReports(ProjectNo);
		}

		/// <summary>
		/// Returns raw bytes rather than a DataTable. The client does not interpret them, and
		/// whatever array the service sends, whether empty or null, reaches the caller as is.
		/// </summary>
		public byte[] LoadReport(int ProjectNo, int ReportNo)
		{
			return Channel.LoadReport(ProjectNo, ReportNo);
		}

		public DataTable LoadReportDataObjects(int ProjectNo, int ReportNo)
		{
			return Channel.LoadReportDataObjects(ProjectNo, ReportNo);
		}

		public DataTable LoadReportDataObjectFields(int ProjectNo, int ReportNo)
		{
			return Channel.LoadReportDataObjectFields(ProjectNo, ReportNo);
		}

		public DataTable LoadParentReportDataObjectFieldRelations(int ProjectNo, int ReportNo)
		{
			return Channel.LoadParentReportDataObjectFieldRelations(ProjectNo, ReportNo);
		}

		public DataTable LoadReportParameters(int ProjectNo, int ReportNo)
		{
			return Channel.LoadReportParameters(ProjectNo, ReportNo);
		}

		/// <summary>
		/// Report groups are project-scoped even though they appear after the per-report loads.
		/// </summary>
		public DataTable LoadReportGroups(int ProjectNo)
		{
			return Channel.LoadReportGroups(ProjectNo);
		}

		/// <summary>
		/// These loads are keyed by (ProjectNo, ObjectType, ObjectNo) rather than one object
		/// number, so a single set of methods covers every kind of reportable object.
		/// CReportableObjectType travels in the message and must be a type the contract's
		/// serializer can carry.
		/// </summary>
		public DataTable LoadDataObjectReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return Channel.LoadDataObjectReports(ProjectNo, ObjectType, ObjectNo);
		}

		/// <summary>
		/// This is the second call that returns raw bytes. Its four-part key adds ReportNo to the
		/// object key, and the array is passed through without inspection.
		/// </summary>
		public byte[] LoadDataObjectReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo)
		{
			return Channel.LoadDataObjectReport(ProjectNo, ObjectType, ObjectNo, ReportNo);
		}

		public DataTable LoadDataObjectRelationedReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return Channel.LoadDataObjectRelationedReports(ProjectNo, ObjectType, ObjectNo);
		}

		/// <summary>
		/// Related reports and their field relations share the same three-part key but come back as
		/// two separate tables.
		/// </summary>
		public DataTable LoadDataObjectRelationedReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo)
		{
			return Channel.LoadDataObjectRelationedReportFieldRelations(ProjectNo, ObjectType, ObjectNo);
		}

		/// <summary>
		/// These are the project-wide arrival trees and items. Both take only ProjectNo, unlike the
		/// part and manager variants above.
		/// </summary>
		public DataTable LoadArrivalTrees(int ProjectNo)
		{
			return Channel.LoadArrivalTrees(ProjectNo);
		}

		public DataTable LoadArrivalTreeItems(int ProjectNo)
		{
			return Channel.LoadArrivalTreeItems(ProjectNo);
		}

		public DataTable LoadToolbars(int ProjectNo)
		{
			return Channel.LoadToolbars(ProjectNo);
		}

		/// <summary>
		/// Four editor sets are loaded separately: editors, record list editors, web editors and
		/// web record list editors. Each takes only ProjectNo.
		/// </summary>
		public DataTable LoadEditors(int ProjectNo)
		{
			return Channel.LoadEditors(ProjectNo);
		}

		public DataTable LoadRecordListEditors(int ProjectNo)
		{
			return Channel.LoadRecordListEditors(ProjectNo);
		}

		public DataTable LoadWebEditors(int ProjectNo)
		{
			return Channel.LoadWebEditors(ProjectNo);
		}

		public DataTable LoadWebRecordListEditors(int ProjectNo)
		{
			return Channel.LoadWebRecordListEditors(ProjectNo);
		}

		/// <summary>
		/// Roles, special rights and right dependencies are three independent project-scoped calls.
		/// Any link between their rows is left to the caller.
		/// </summary>
		public DataTable LoadRoles(int ProjectNo)
		{
			return Channel.LoadRoles(ProjectNo);
		}

		public DataTable LoadSpecialRights(int ProjectNo)
		{
			return Channel.LoadSpecialRights(ProjectNo);
		}

		public DataTable LoadRightDependencies(int ProjectNo)
		{
			return Channel.LoadRightDependencies(ProjectNo);
		}
	}
}
