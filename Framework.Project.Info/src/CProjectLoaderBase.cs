/*
 * Declares every read a concrete loader must supply to fill in a project's metadata. Each read
 * returns the rows for one kind of object as a DataTable, except the two report reads, which
 * return byte arrays. Every read is scoped by a project number. Reads for the members of one
 * object also take that object's number: a table, view, procedure, command, part, manager or
 * report. The class declares no fields or logic of its own, so call order and caching are left to
 * subclasses and callers.
 */
using System.Data;

namespace Framework.Project.Info
{
  /// <summary>
  /// Every member is abstract, so a subclass must override all of the reads below before it can be
  /// instantiated.
  /// </summary>
  public abstract class CProjectLoaderBase: CLoaderBase
  {
    #region Projects

    /// <summary>
    /// Project-level reads take only the project number, so each result covers the whole project at
    /// once, for example every module or library rather than one at a time.
    /// </summary>
    public abstract DataTable LoadProjects();
    public abstract DataTable LoadProjectDependencies(int ProjectNo);
    public abstract DataTable LoadProvidedCultures(int ProjectNo);
    public abstract DataTable LoadModules(int ProjectNo);
    public abstract DataTable LoadLibraries(int ProjectNo);
    /// <summary>
    /// Library dependencies are keyed by project, not by library, so one table holds the
    /// dependencies of all libraries, and rows have to be matched to their library from the row
    /// data.
    /// </summary>
    public abstract DataTable LoadLibraryDependencies(int ProjectNo);
    public abstract DataTable LoadCommands(int ProjectNo);
    public abstract DataTable LoadDatabases(int ProjectNo);
    public abstract DataTable LoadProvidedDatabaseTypes(int ProjectNo);
    /// <summary>
    /// Dropped objects and previous names are read here for the whole project;
    /// LoadDroppedTableObjects and LoadPreviousTableObjectNames are the per-table counterparts.
    /// </summary>
    public abstract DataTable LoadDroppedObjects(int ProjectNo);
    public abstract DataTable LoadPreviousObjectNames(int ProjectNo);

    #endregion Projects

    #region Tables

    /// <summary>
    /// Only the table list and table groups are project-level; every other read in this region also
    /// takes a TableNo, so fields, indexes, relations, triggers and the rest are fetched one table
    /// at a time.
    /// </summary>
    public abstract DataTable LoadTables(int ProjectNo);
    public abstract DataTable LoadTableGroups(int ProjectNo);
    public abstract DataTable LoadFields(int ProjectNo, int TableNo);
    public abstract DataTable LoadFieldGroups(int ProjectNo, int TableNo);
    public abstract DataTable LoadGroupedFields(int ProjectNo, int TableNo);
    public abstract DataTable LoadOrderedFields(int ProjectNo, int TableNo);
    public abstract DataTable LoadIndexes(int ProjectNo, int TableNo);
    /// <summary>
    /// Index fields take the table number, not an index number, so a single call returns the fields
    /// of every index on that table.
    /// </summary>
    public abstract DataTable LoadIndexFields(int ProjectNo, int TableNo);
    /// <summary>
    /// Object relations come as four separate tables: the relations, their items, and each item's
    /// field relations and field selections. The same four-way split recurs for managed views,
    /// united views, parts and part managers.
    /// </summary>
    public abstract DataTable LoadObjectRelations(int ProjectNo, int TableNo);
    public abstract DataTable LoadObjectRelationItems(int ProjectNo, int TableNo);
    public abstract DataTable LoadObjectRelationItemFieldRelations(int ProjectNo, int TableNo);
    public abstract DataTable LoadObjectRelationItemFieldSelections(int ProjectNo, int TableNo);
    public abstract DataTable LoadTriggers(int ProjectNo, int TableNo);
    /// <summary>
    /// Record updates are split likewise into the updates, their field relations and their field
    /// assignments, and the same trio is repeated per part.
    /// </summary>
    public abstract DataTable LoadRecordUpdates(int ProjectNo, int TableNo);
    public abstract DataTable LoadRecordUpdateFieldRelations(int ProjectNo, int TableNo);
    public abstract DataTable LoadRecordUpdateFieldAssignments(int ProjectNo, int TableNo);
    public abstract DataTable LoadParentTableFieldRelations(int ProjectNo, int TableNo);
    public abstract DataTable LoadTableExpressions(int ProjectNo, int TableNo);
    public abstract DataTable LoadDroppedTableObjects(int ProjectNo, int TableNo);
    public abstract DataTable LoadPreviousTableObjectNames(int ProjectNo, int TableNo);

    #endregion Tables

    #region Views

    /// <summary>
    /// Views come in four families, each with its own set of reads that take a ViewNo. Nothing in
    /// the signatures tells the families apart, so a view number is passed to the reads of the
    /// family it was listed by.
    /// </summary>
    public abstract DataTable LoadViews(int ProjectNo);
    public abstract DataTable LoadViewGroups(int ProjectNo);
    /// <summary>
    /// Plain views have fields, field groups, ordered and grouped fields, but unlike managed and
    /// united views they have no object relation reads.
    /// </summary>
    public abstract DataTable LoadViewFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadViewFieldGroups(int ProjectNo, int ViewNo);
    public abstract DataTable LoadViewOrderedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadViewGroupedFields(int ProjectNo, int ViewNo);

    #endregion Views

    #region ManagedViews

    /// <summary>
    /// Managed views repeat every plain view read and add the four object relation reads.
    /// </summary>
    public abstract DataTable LoadManagedViews(int ProjectNo);
    public abstract DataTable LoadManagedViewGroups(int ProjectNo);
    public abstract DataTable LoadManagedViewFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewFieldGroups(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewGroupedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewOrderedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewObjectRelations(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewObjectRelationItems(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo);
    public abstract DataTable LoadManagedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo);

    #endregion ManagedViews

    #region UnManagedViews

    /// <summary>
    /// Unmanaged views have no ordered-field or object relation reads; instead they add parameters.
    /// </summary>
    public abstract DataTable LoadUnManagedViews(int ProjectNo);
    public abstract DataTable LoadUnManagedViewGroups(int ProjectNo);
    public abstract DataTable LoadUnManagedViewFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnManagedViewFieldGroups(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnManagedViewGroupedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnManagedViewParameters(int ProjectNo, int ViewNo);

    #endregion UnManagedViews

    #region UnitedViews

    /// <summary>
    /// United views have the full managed view set plus LoadUnitedViewViews, which is keyed by the
    /// united view's own number.
    /// </summary>
    public abstract DataTable LoadUnitedViews(int ProjectNo);
    public abstract DataTable LoadUnitedViewGroups(int ProjectNo);
    public abstract DataTable LoadUnitedViewFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewFieldGroups(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewGroupedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewOrderedFields(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewViews(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewObjectRelations(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewObjectRelationItems(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewObjectRelationItemFieldRelations(int ProjectNo, int ViewNo);
    public abstract DataTable LoadUnitedViewObjectRelationItemFieldSelections(int ProjectNo, int ViewNo);

    #endregion UnitedViews

    #region Procedures

    /// <summary>
    /// Procedures follow the unmanaged view pattern: a list and groups per project, then fields,
    /// field groups, grouped fields and parameters per procedure, with no ordered fields.
    /// </summary>
    public abstract DataTable LoadProcedures(int ProjectNo);
    public abstract DataTable LoadProcedureGroups(int ProjectNo);
    public abstract DataTable LoadProcedureFields(int ProjectNo, int ProcedureNo);
    public abstract DataTable LoadProcedureFieldGroups(int ProjectNo, int ProcedureNo);
    public abstract DataTable LoadProcedureGroupedFields(int ProjectNo, int ProcedureNo);
    public abstract DataTable LoadProcedureParameters(int ProjectNo, int ProcedureNo);

    #endregion Procedures

    #region SqlCommands

    /// <summary>
    /// SQL commands have only a project-level list and per-command parameters, keyed by CommandNo.
    /// </summary>
    public abstract DataTable LoadSqlCommands(int ProjectNo);
    public abstract DataTable LoadSqlCommandParameters(int ProjectNo, int CommandNo);

    #endregion SqlCommands

    #region Parts

    /// <summary>
    /// Parts and part groups are listed per project; every other part read takes a PartNo and
    /// returns the rows for all items of that part in one table.
    /// </summary>
    public abstract DataTable LoadParts(int ProjectNo);
    public abstract DataTable LoadPartGroups(int ProjectNo);
    public abstract DataTable LoadPartTables(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFields(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartObjectRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartObjectRelationItems(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartObjectRelationItemFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartObjectRelationItemFieldSelections(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartRecordUpdates(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartRecordUpdateFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartRecordUpdateFieldAssignments(int ProjectNo, int PartNo);
    public abstract DataTable LoadParentPartTableFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartTableOrderedFields(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartTableGroupedFields(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartTableExpressions(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartTableRecordTypeForms(int ProjectNo, int PartNo);
    /// <summary>
    /// Field summaries and their field relations are a pair of tables read for the same part.
    /// </summary>
    public abstract DataTable LoadPartFieldSummaries(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFieldSummaryFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartViews(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartViewFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartCommands(int ProjectNo, int PartNo);
    /// <summary>
    /// Child objects and arrival trees each come as a list plus a dependent table (field relations
    /// or items); part managers repeat this pairing.
    /// </summary>
    public abstract DataTable LoadPartChildObjects(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartChildObjectFieldRelations(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartArrivalTrees(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartArrivalTreeItems(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartRecordListFormToolbars(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartForms(int ProjectNo, int PartNo);
    /// <summary>
    /// Form table controls, their fields, child forms, buttons, images and toolbars are keyed by
    /// part rather than by form, so each call returns the rows for every form of that part.
    /// </summary>
    public abstract DataTable LoadPartFormTableControls(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFormTableControlFields(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFormChildForms(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFormButtons(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFormImages(int ProjectNo, int PartNo);
    public abstract DataTable LoadPartFormToolbars(int ProjectNo, int PartNo);

    #endregion Parts

    #region PartManagers

    /// <summary>
    /// Part managers carry the view-style reads (fields, field groups, grouped and ordered fields,
    /// object relations) and add reads for the parts they hold, all keyed by ManagerNo.
    /// </summary>
    public abstract DataTable LoadPartManagers(int ProjectNo);
    public abstract DataTable LoadPartManagerGroups(int ProjectNo);
    public abstract DataTable LoadPartManagerFields(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerFieldGroups(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerGroupedFields(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerOrderedFields(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerObjectRelations(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerObjectRelationItems(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerObjectRelationItemFieldRelations(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerObjectRelationItemFieldSelections(int ProjectNo, int ManagerNo);
    /// <summary>
    /// A manager's parts come with field relations and three kinds of assignments, field, value and
    /// default value, and each is a separate table for the same ManagerNo.
    /// </summary>
    public abstract DataTable LoadPartManagerParts(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerPartFieldRelations(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerPartFieldAssignments(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerPartValueAssignments(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerPartDefaultValueAssignments(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerCommands(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerChildObjects(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerChildObjectFieldRelations(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerArrivalTrees(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerArrivalTreeItems(int ProjectNo, int ManagerNo);
    public abstract DataTable LoadPartManagerFormToolbars(int ProjectNo, int ManagerNo);

    #endregion PartManagers

    #region Resources

    /// <summary>
    /// All resource reads are project-wide; constants and their values are separate tables, so each
    /// value row has to be paired with its constant from the row data.
    /// </summary>
    public abstract DataTable LoadConstants(int ProjectNo);
    public abstract DataTable LoadConstantValues(int ProjectNo);
    public abstract DataTable LoadCharacterSets(int ProjectNo);
    public abstract DataTable LoadTexts(int ProjectNo);
    public abstract DataTable LoadImages(int ProjectNo);
    public abstract DataTable LoadAppearanceStyles(int ProjectNo);
    public abstract DataTable LoadRegularExpressions(int ProjectNo);

    #endregion Resources

    #region Reports

    /// <summary>
    /// The report list and report groups are read per project, while a report's data objects, their
    /// fields, parent field relations and parameters are read per ReportNo.
    /// </summary>
    public abstract DataTable LoadReports(int ProjectNo);
    /// <summary>
    /// Returns the report itself as a byte array instead of a table, picked out by project and
    /// report number.
    /// </summary>
    public abstract byte[] LoadReport(int ProjectNo, int ReportNo);
    public abstract DataTable LoadReportDataObjects(int ProjectNo, int ReportNo);
    public abstract DataTable LoadReportDataObjectFields(int ProjectNo, int ReportNo);
    public abstract DataTable LoadParentReportDataObjectFieldRelations(int ProjectNo, int ReportNo);
    public abstract DataTable LoadReportParameters(int ProjectNo, int ReportNo);
    public abstract DataTable LoadReportGroups(int ProjectNo);
    /// <summary>
    /// Reports tied to a data object are addressed by the object's kind plus its number, so the
    /// same ObjectNo can mean different objects under different CReportableObjectType values.
    /// </summary>
    public abstract DataTable LoadDataObjectReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);
    /// <summary>
    /// Like LoadReport, this returns bytes, but the report is found through its owning object as
    /// well as its own number.
    /// </summary>
    public abstract byte[] LoadDataObjectReport(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo, int ReportNo);
    /// <summary>
    /// Related reports and their field relations take no report number, so one call covers every
    /// report related to the object.
    /// </summary>
    public abstract DataTable LoadDataObjectRelationedReports(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);
    public abstract DataTable LoadDataObjectRelationedReportFieldRelations(int ProjectNo, CReportableObjectType ObjectType, int ObjectNo);

    #endregion Reports

    #region Navigation

    /// <summary>
    /// Project-level navigation reads take no tree number, so LoadArrivalTreeItems returns the
    /// items of every arrival tree in the project in one table; the per-part and per-manager tree
    /// reads are separate.
    /// </summary>
    public abstract DataTable LoadArrivalTrees(int ProjectNo);
    public abstract DataTable LoadArrivalTreeItems(int ProjectNo);
    public abstract DataTable LoadToolbars(int ProjectNo);

    #endregion Navigation

    #region Editors

    /// <summary>
    /// Editors are spread over four project-wide tables, so loading every kind takes four separate
    /// calls.
    /// </summary>
    public abstract DataTable LoadEditors(int ProjectNo);
    public abstract DataTable LoadRecordListEditors(int ProjectNo);
    public abstract DataTable LoadWebEditors(int ProjectNo);
    public abstract DataTable LoadWebRecordListEditors(int ProjectNo);

    #endregion Editors

    #region Rights

    /// <summary>
    /// Roles, special rights and right dependencies are each one project-wide table, and none of
    /// them is filtered by role.
    /// </summary>
    public abstract DataTable LoadRoles(int ProjectNo);
    public abstract DataTable LoadSpecialRights(int ProjectNo);
    public abstract DataTable LoadRightDependencies(int ProjectNo);

    #endregion Rights
  }
}
