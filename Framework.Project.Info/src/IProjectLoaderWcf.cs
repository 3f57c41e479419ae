/*
 * Declares the request-reply WCF contract through which a client requests project data as
 * DataTables, one operation per kind of item, plus two operations that return Byte[]. Every Load
 * operation except LoadProjects takes ProjectNo first. Detail operations add TableNo, ViewNo,
 * ProcedureNo, CommandNo, PartNo, ManagerNo or ReportNo, and the data-object report operations add
 * a CReportableObjectType and ObjectNo. The interface holds no state and enforces no call order,
 * so any order a client relies on comes from the implementation and its callers. On the wire the
 * contract is named IProjectLoaderService, so renaming the interface leaves client bindings
 * unchanged.
 */
using System;
using System.Data;
using System.ServiceModel;

namespace Framework.Project.Info
{
    /// <summary>
    /// SessionMode.Allowed: over a binding with sessions (the reliable session of CWcfHelper) every
    /// call from one client proxy runs in the same session; Mono's WCF has none and goes without.
    /// </summary>
    [ServiceContract(Name = "IProjectLoaderService", SessionMode = SessionMode.Allowed)]
    public interface IProjectLoaderWcf
    {
		/// <summary>
		/// Besides LoadProjects this is the only operation with no parameters, and the only one
		/// returning bool; without IsOneWay the client waits for that bool, and an unhandled
		/// service exception reaches it as a fault instead of a result.
		/// </summary>
		[OperationContract]
		bool Notify();

		/// <summary>
		/// Each DataTable travels as a serialized copy, so client-side edits never reach the
		/// service; an implementation must give every returned table a non-empty TableName, because
		/// WCF cannot serialize an unnamed DataTable.
		/// </summary>
		[OperationContract]
        DataTable LoadProjects();

		/// <summary>
		/// An operation taking only ProjectNo yields one project-wide table; the contract puts no
		/// range on the number, so what an unknown project returns is left to the implementation.
		/// </summary>
		[OperationContract]
        DataTable LoadProjectDependencies(int ProjectNo);

		[OperationContract]
        DataTable LoadProvidedCultures(int ProjectNo);

		[OperationContract]
        DataTable LoadModules(int ProjectNo);

		[OperationContract]
        DataTable LoadLibraries(int ProjectNo);

		[OperationContract]
        DataTable LoadLibraryDependencies(int ProjectNo);

		[OperationContract]
        DataTable LoadDatabases(int ProjectNo);

		[OperationContract]
        DataTable LoadProvidedDatabaseTypes(int ProjectNo);

		[OperationContract]
        DataTable LoadCommands(int ProjectNo);

		/// <summary>
		/// Dropped objects and previous object names have table-level twins,
		/// LoadDroppedTableObjects and LoadPreviousTableObjectNames, keyed by TableNo.
		/// </summary>
		[OperationContract]
        DataTable LoadDroppedObjects(int ProjectNo);

		[OperationContract]
        DataTable LoadPreviousObjectNames(int ProjectNo);

		[OperationContract]
        DataTable LoadTables(int ProjectNo);

		[OperationContract]
        DataTable LoadTableGroups(int ProjectNo);

		/// <summary>
		/// Table-level operations add TableNo as a second key; WCF maps parameters by name, so
		/// renaming ProjectNo or TableNo changes the message and breaks clients built from the old
		/// contract.
		/// </summary>
		[OperationContract]
        DataTable LoadFields(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadFieldGroups(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadGroupedFields(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadOrderedFields(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadIndexes(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadIndexFields(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadObjectRelations(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadObjectRelationItems(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadObjectRelationItemFieldRelations(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadObjectRelationItemFieldSelections(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadTriggers(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadRecordUpdates(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadRecordUpdateFieldRelations(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadRecordUpdateFieldAssignments(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadParentTableFieldRelations(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadTableExpressions(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadDroppedTableObjects(int ProjectNo, int TableNo);

		[OperationContract]
        DataTable LoadPreviousTableObjectNames(int ProjectNo, int TableNo);

		/// <summary>
		/// Views come as this general set and three further families (managed, unmanaged, united),
		/// each with its own list, group and per-view field operations keyed by ViewNo.
		/// </summary>
		[OperationContract]
        DataTable LoadViews(int ProjectNo);

		[OperationContract]
        DataTable LoadViewGroups(int ProjectNo);

		/// <summary>
		/// ViewNo has the same name in all four view families; which family a number is read
		/// against is decided by the operation called, not by the number.
		/// </summary>
		[OperationContract]
        DataTable LoadViewFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadViewFieldGroups(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadViewOrderedFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadViewGroupedFields(int ProjectNo, int ViewNo);

		/// <summary>
		/// Managed views also expose object relations, their items and those items' field relations
		/// and field selections, the same four-level set used for tables, united views, parts and
		/// part managers.
		/// </summary>
		[OperationContract]
        DataTable LoadManagedViews(int ProjectNo);

		[OperationContract]
        DataTable LoadManagedViewGroups(int ProjectNo);

		[OperationContract]
        DataTable LoadManagedViewFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewFieldGroups(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewGroupedFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewOrderedFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewObjectRelations(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewObjectRelationItems(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadManagedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo);

		/// <summary>
		/// Unmanaged views have no ordered-field or object-relation operations, but they are the
		/// only view family with a parameter operation.
		/// </summary>
		[OperationContract]
        DataTable LoadUnManagedViews(int ProjectNo);

		[OperationContract]
        DataTable LoadUnManagedViewGroups(int ProjectNo);

		[OperationContract]
        DataTable LoadUnManagedViewFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnManagedViewFieldGroups(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnManagedViewGroupedFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnManagedViewParameters(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViews(int ProjectNo);

		[OperationContract]
        DataTable LoadUnitedViewGroups(int ProjectNo);

		[OperationContract]
        DataTable LoadUnitedViewFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewFieldGroups(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewGroupedFields(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewOrderedFields(int ProjectNo, int ViewNo);

		/// <summary>
		/// Only united views have an operation that returns views for a given ViewNo.
		/// </summary>
		[OperationContract]
        DataTable LoadUnitedViewViews(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewObjectRelations(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewObjectRelationItems(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo);

		[OperationContract]
        DataTable LoadUnitedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo);

		/// <summary>
		/// Procedures follow the same list, group and per-item field pattern, keyed by ProcedureNo.
		/// </summary>
		[OperationContract]
        DataTable LoadProcedures(int ProjectNo);

		[OperationContract]
        DataTable LoadProcedureGroups(int ProjectNo);

		[OperationContract]
        DataTable LoadProcedureFields(int ProjectNo, int ProcedureNo);

		[OperationContract]
        DataTable LoadProcedureFieldGroups(int ProjectNo, int ProcedureNo);

		[OperationContract]
        DataTable LoadProcedureGroupedFields(int ProjectNo, int ProcedureNo);

		[OperationContract]
        DataTable LoadProcedureParameters(int ProjectNo, int ProcedureNo);

		/// <summary>
		/// SQL commands are a list separate from LoadCommands, LoadPartCommands and
		/// LoadPartManagerCommands, and only they have a per-item parameter operation, keyed by
		/// CommandNo.
		/// </summary>
		[OperationContract]
        DataTable LoadSqlCommands(int ProjectNo);

		[OperationContract]
        DataTable LoadSqlCommandParameters(int ProjectNo, int CommandNo);

		/// <summary>
		/// Parts have the largest set of per-item operations, all keyed by PartNo, so gathering one
		/// part means calling each of them with the same pair of numbers.
		/// </summary>
		[OperationContract]
        DataTable LoadParts(int ProjectNo);

		[OperationContract]
        DataTable LoadPartGroups(int ProjectNo);

		/// <summary>
		/// LoadPartFields is keyed by PartNo, so a part's field rows come in one call instead of
		/// one call per table as with LoadFields.
		/// </summary>
		[OperationContract]
        DataTable LoadPartTables(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFields(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartObjectRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartObjectRelationItems(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartObjectRelationItemFieldRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartObjectRelationItemFieldSelections(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartRecordUpdates(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartRecordUpdateFieldRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartRecordUpdateFieldAssignments(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadParentPartTableFieldRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartTableOrderedFields(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartTableGroupedFields(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartTableExpressions(int ProjectNo, int PartNo);

		/// <summary>
		/// Record type forms and field summaries exist only at part level; no table or view
		/// operation returns them.
		/// </summary>
		[OperationContract]
        DataTable LoadPartTableRecordTypeForms(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFieldSummaries(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFieldSummaryFieldRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartViews(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartViewFieldRelations(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartCommands(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartChildObjects(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartChildObjectFieldRelations(int ProjectNo, int PartNo);

		/// <summary>
		/// Part arrival trees and their items are keyed by PartNo, while LoadArrivalTrees and
		/// LoadArrivalTreeItems take only ProjectNo.
		/// </summary>
		[OperationContract]
        DataTable LoadPartArrivalTrees(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartArrivalTreeItems(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartRecordListFormToolbars(int ProjectNo, int PartNo);

		/// <summary>
		/// A part's forms are split across separate tables for forms, table controls, table control
		/// fields, child forms, buttons, images and toolbars.
		/// </summary>
		[OperationContract]
        DataTable LoadPartForms(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormTableControls(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormTableControlFields(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormChildForms(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormButtons(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormImages(int ProjectNo, int PartNo);

		[OperationContract]
        DataTable LoadPartFormToolbars(int ProjectNo, int PartNo);

		/// <summary>
		/// Part managers, keyed by ManagerNo, carry view-like operations (fields, groups, ordered
		/// fields, object relations) and part links with field, value and default value
		/// assignments.
		/// </summary>
		[OperationContract]
        DataTable LoadPartManagers(int ProjectNo);

		[OperationContract]
        DataTable LoadPartManagerGroups(int ProjectNo);

		[OperationContract]
        DataTable LoadPartManagerFields(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerFieldGroups(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerGroupedFields(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerOrderedFields(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerObjectRelations(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerObjectRelationItems(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerObjectRelationItemFieldRelations(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerObjectRelationItemFieldSelections(int ProjectNo, int ManagerNo);

		/// <summary>
		/// Only part managers list parts for a given number; the four part-link operations that
		/// follow take the same ManagerNo.
		/// </summary>
		[OperationContract]
        DataTable LoadPartManagerParts(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerPartFieldRelations(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerPartFieldAssignments(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerPartValueAssignments(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerPartDefaultValueAssignments(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerCommands(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerChildObjects(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerChildObjectFieldRelations(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerArrivalTrees(int ProjectNo, int ManagerNo);

		[OperationContract]
        DataTable LoadPartManagerArrivalTreeItems(int ProjectNo, int ManagerNo);

		/// <summary>
		/// Part managers have form toolbars but, unlike parts, no form operation in this contract.
		/// </summary>
		[OperationContract]
        DataTable LoadPartManagerFormToolbars(int ProjectNo, int ManagerNo);

		/// <summary>
		/// These resources are project-wide; constant values, for instance, come for the whole
		/// project in one table rather than per constant.
		/// </summary>
		[OperationContract]
        DataTable LoadConstants(int ProjectNo);

		[OperationContract]
        DataTable LoadConstantValues(int ProjectNo);

		[OperationContract]
        DataTable LoadCharacterSets(int ProjectNo);

		[OperationContract]
        DataTable LoadTexts(int ProjectNo);

		[OperationContract]
        DataTable LoadImages(int ProjectNo);

		[OperationContract]
        DataTable LoadAppearanceStyles(int ProjectNo);

		[OperationContract]
        DataTable LoadRegularExpressions(int ProjectNo);

		/// <summary>
		/// Report lists and groups are project-wide, while report bytes, data objects, fields,
		/// parent relations and parameters are per ReportNo.
		/// </summary>
		[OperationContract]
        DataTable LoadReports(int ProjectNo);

		/// <summary>
		/// Returns a byte array instead of a table; text encodings carry it as base64, and an array
		/// larger than the binding's message size quota fails as a communication error.
		/// </summary>
		[OperationContract]
        Byte[] LoadReport(int ProjectNo, int ReportNo);

		[OperationContract]
        DataTable LoadReportDataObjects(int ProjectNo, int ReportNo);

		[OperationContract]
        DataTable LoadReportDataObjectFields(int ProjectNo, int ReportNo);

		[OperationContract]
        DataTable LoadParentReportDataObjectFieldRelations(int ProjectNo, int ReportNo);

		[OperationContract]
        DataTable LoadReportParameters(int ProjectNo, int ReportNo);

		[OperationContract]
        DataTable LoadReportGroups(int ProjectNo);

		/// <summary>
		/// These operations take a CReportableObjectType plus ObjectNo in place of one
		/// kind-specific number; the enum is serialized by member name, so both sides need the same
		/// members and an unnamed value fails to serialize.
		/// </summary>
		[OperationContract]
        DataTable LoadDataObjectReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);

		/// <summary>
		/// With four keys this takes the most arguments of any operation, and like LoadReport it
		/// returns bytes rather than a table.
		/// </summary>
		[OperationContract]
        Byte[] LoadDataObjectReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo);

		/// <summary>
		/// Relationed reports and their field relations use the same three-part key as
		/// LoadDataObjectReports, without a ReportNo.
		/// </summary>
		[OperationContract]
        DataTable LoadDataObjectRelationedReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);

		[OperationContract]
        DataTable LoadDataObjectRelationedReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);

		/// <summary>
		/// Arrival trees, their items, toolbars and the editor lists are project-wide; items for
		/// every tree come in one table, not per tree.
		/// </summary>
		[OperationContract]
        DataTable LoadArrivalTrees(int ProjectNo);

		[OperationContract]
        DataTable LoadArrivalTreeItems(int ProjectNo);

		[OperationContract]
        DataTable LoadToolbars(int ProjectNo);

		/// <summary>
		/// Editors come as four lists: plain, record list, web and web record list.
		/// </summary>
		[OperationContract]
        DataTable LoadEditors(int ProjectNo);

		[OperationContract]
        DataTable LoadRecordListEditors(int ProjectNo);

		[OperationContract]
        DataTable LoadWebEditors(int ProjectNo);

		[OperationContract]
        DataTable LoadWebRecordListEditors(int ProjectNo);

		/// <summary>
		/// Roles, special rights and right dependencies are all project-wide.
		/// </summary>
		[OperationContract]
        DataTable LoadRoles(int ProjectNo);

		[OperationContract]
        DataTable LoadSpecialRights(int ProjectNo);

		/// <summary>
		/// Every operation name here is distinct; WCF rejects overloaded names in one contract
		/// unless OperationContract sets Name, so a new operation needs its own name.
		/// </summary>
		[OperationContract]
        DataTable LoadRightDependencies(int ProjectNo);
	}
}
