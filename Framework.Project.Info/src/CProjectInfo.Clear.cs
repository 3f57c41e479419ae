/*
 * Empties every collection a project holds, with one method per collection and Clear running them
 * all. Each method first checks its backing field for null, so a collection that was never created
 * is skipped. When items own nested collections, the nested ones are emptied first, while the
 * outer list still holds the items to walk, and the outer list is emptied after. Clear relies on
 * this order within the calls it makes.
 */
using Framework.Utils;
using Framework.Data;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public partial class CProjectInfo : CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
    {
        #region Methods

        /// <summary>
        /// The call order matters where one method walks lists that a later call empties.
        /// </summary>
        public void Clear()
        {
            ClearToolbars();
            ClearArrivalTrees();

            ClearParts();
            ClearPartGroups();
            ClearPartManagers();
            ClearPartManagerGroups();

            // Must run before ClearTables, ClearViews and ClearProcedures, because it walks
            // FTables, FViews and FProcedures and would find nothing to clear after they are
            // emptied.
            ClearPreviousObjectNames();

            ClearTables();
            ClearTableGroups();

            ClearViews();
            ClearViewGroups();

            ClearManagedViews();
            ClearManagedViewGroups();

            ClearUnManagedViews();
            ClearUnManagedViewGroups();

            ClearUnitedViews();
            ClearUnitedViewGroups();

            ClearProcedures();
            ClearProcedureGroups();

            ClearSqlCommands();

            // Empties each database's nested lists and then the database list itself.
            ClearDatabases();

            ClearCommands();

            ClearLibraries();
            ClearModules();
            ClearConstants();
            ClearCharacterSets();
            ClearTexts();
            ClearImages();
            ClearAppearanceStyles();
            ClearRegularExpressions();
            ClearReportGroups();
            ClearReports();

            ClearProvidedCultures();
            ClearProjectDependencies();
            ClearEditors();
            ClearRecordListEditors();
            ClearWebEditors();
            ClearWebRecordListEditors();

            ClearRightDependencies();
            ClearSpecialRights();
            ClearRoles();
        }

        /// <summary>
        /// Empties only the Tables of each dependent project and leaves the rest of those projects
        /// as they are.
        /// </summary>
        public void ClearProjectTableDependencies()
        {
            if (FProjectDependencies != null)
                foreach (CProjectInfo ProjectInfo in FProjectDependencies.List)
                    ProjectInfo.Tables.Clear();
        }

        public void ClearProjectDependencies()
        {
            // Runs while FProjectDependencies still lists the projects, because the loop in
            // ClearProjectTableDependencies needs them.
            ClearProjectTableDependencies();
            if (FProjectDependencies != null)
                FProjectDependencies.Clear();
        }

        public void ClearProvidedCultures()
        {
            if (FProvidedCultures != null)
                FProvidedCultures.Clear();
        }

        public void ClearModules()
        {
            if (FModules != null)
                FModules.Clear();
        }

        public void ClearLibraries()
        {
            // Each library's dependencies are cleared before the library list, which would
            // otherwise leave nothing to walk.
            ClearLibraryDependencies();
            if (FLibraries != null)
                FLibraries.Clear();
        }

        public void ClearLibraryDependencies()
        {
            if (FLibraries != null)
                foreach (CLibraryInfo LibraryInfo in FLibraries.List)
                    LibraryInfo.ClearDependencies();
        }

        public void ClearCommands()
        {
            if (FCommands != null)
                FCommands.Clear();
        }

        public void ClearDatabases()
        {
            // The tables, views, procedures and dropped objects of each database are emptied while
            // FDatabases still lists the databases; the list itself is cleared last.
            ClearDatabaseTables();
            ClearDatabaseViews();
            ClearDatabaseProcedures();
            ClearDroppedObjects();
            if (FDatabases != null)
                FDatabases.Clear();
        }

        /// <summary>
        /// Neither Clear nor ClearDatabases calls this, so it must be called separately to empty
        /// each database's provided database types.
        /// </summary>
        public void ClearProvidedDatabaseTypes()
        {
            if (FDatabases != null)
                foreach (CDatabaseInfo DatabaseInfo in FDatabases.List)
                    DatabaseInfo.ProvidedDatabaseTypes.Clear();
        }

        public void ClearDatabaseTables()
        {
            if (FDatabases != null)
                foreach (CDatabaseInfo DatabaseInfo in FDatabases.List)
                    DatabaseInfo.Tables.Clear();
        }

        public void ClearDatabaseViews()
        {
            if (FDatabases != null)
                foreach (CDatabaseInfo DatabaseInfo in FDatabases.List)
                    DatabaseInfo.Views.Clear();
        }

        public void ClearDatabaseProcedures()
        {
            if (FDatabases != null)
                foreach (CDatabaseInfo DatabaseInfo in FDatabases.List)
                    DatabaseInfo.Procedures.Clear();
        }

        public void ClearDroppedObjects()
        {
            if (FDatabases != null)
                foreach (CDatabaseInfo DatabaseInfo in FDatabases.List)
                {
                    // Dropped tables, views and procedures are each emptied for every database.
                    DatabaseInfo.DroppedTables.Clear();
                    DatabaseInfo.DroppedViews.Clear();
                    DatabaseInfo.DroppedProcedures.Clear();
                }
        }

        public void ClearPreviousObjectNames()
        {
            // The three lists are checked separately, so any of them may be null without affecting
            // the others.
            if (FTables != null)
                foreach (CTableInfo TableInfo in FTables.List)
                    TableInfo.PreviousNames.Clear();
            if (FViews != null)
                foreach (CViewInfo ViewInfo in FViews.List)
                    ViewInfo.PreviousNames.Clear();
            if (FProcedures != null)
                foreach (CProcedureInfo ProcedureInfo in FProcedures.List)
                    ProcedureInfo.PreviousNames.Clear();
        }

        public void ClearTables()
        {
            if (FTables != null)
            {
                // Each table's own Clear runs before the list is emptied, so the table's inner
                // data is reset too; the view, procedure, command, part and report methods below
                // follow the same pattern.
                foreach (CTableInfo TableInfo in FTables.List)
                    TableInfo.Clear();
                FTables.Clear();
            }
        }

        public void ClearTableGroups()
        {
            if (FTableGroups != null)
                FTableGroups.Clear();
        }

        public void ClearViews()
        {
            if (FViews != null)
            {
                foreach (CViewInfo ViewInfo in FViews.List)
                    ViewInfo.Clear();
                FViews.Clear();
            }
        }

        public void ClearViewGroups()
        {
            if (FViewGroups != null)
                FViewGroups.Clear();
        }

        public void ClearManagedViews()
        {
            if (FManagedViews != null)
            {
                // Managed views follow the same per-item Clear before the list is emptied.
                foreach (CManagedViewInfo ManagedViewInfo in FManagedViews.List)
                    ManagedViewInfo.Clear();
                FManagedViews.Clear();
            }
        }

        public void ClearManagedViewGroups()
        {
            if (FManagedViewGroups != null)
                FManagedViewGroups.Clear();
        }

        public void ClearUnManagedViews()
        {
            if (FUnManagedViews != null)
            {
                foreach (CUnManagedViewInfo UnManagedViewInfo in FUnManagedViews.List)
                    UnManagedViewInfo.Clear();
                FUnManagedViews.Clear();
            }
        }

        public void ClearUnManagedViewGroups()
        {
            if (FUnManagedViewGroups != null)
                FUnManagedViewGroups.Clear();
        }

        public void ClearUnitedViews()
        {
            if (FUnitedViews != null)
            {
                foreach (CUnitedViewInfo UnitedViewInfo in FUnitedViews.List)
                    UnitedViewInfo.Clear();
                FUnitedViews.Clear();
            }
        }

        public void ClearUnitedViewGroups()
        {
            if (FUnitedViewGroups != null)
                FUnitedViewGroups.Clear();
        }

        public void ClearProcedures()
        {
            if (FProcedures != null)
            {
                foreach (CProcedureInfo ProcedureInfo in FProcedures.List)
                    ProcedureInfo.Clear();
                FProcedures.Clear();
            }
        }

        public void ClearProcedureGroups()
        {
            if (FProcedureGroups != null)
                FProcedureGroups.Clear();
        }

        public void ClearSqlCommands()
        {
            if (FSqlCommands != null)
            {
                foreach (CSqlCommandInfo SqlCommandInfo in FSqlCommands.List)
                    SqlCommandInfo.Clear();
                FSqlCommands.Clear();
            }
        }

        public void ClearParts()
        {
            if (FParts != null)
            {
                foreach (CPartInfo PartInfo in FParts.List)
                    PartInfo.Clear();
                FParts.Clear();
            }
        }
        
        public void ClearPartGroups()
        {
            if (FPartGroups != null)
                FPartGroups.Clear();
        }

        public void ClearPartManagers()
        {
            if (FPartManagers != null)
            {
                foreach (CPartManagerInfo PartManagerInfo in FPartManagers.List)
                    PartManagerInfo.Clear();
                FPartManagers.Clear();
            }
        }

        public void ClearPartManagerGroups()
        {
            if (FPartManagerGroups != null)
                FPartManagerGroups.Clear();
        }

        public void ClearConstants()
        {
            // Each constant's values are emptied first, while FConstants still lists the
            // constants.
            ClearConstantValues();
            if (FConstants != null)
                FConstants.Clear();
        }

        public void ClearConstantValues()
        {
            if (FConstants != null)
                foreach (CConstantInfo ConstantInfo in FConstants.List)
                    ConstantInfo.Values.Clear();
        }

        public void ClearCharacterSets()
        {
            if (FCharacterSets != null)
                FCharacterSets.Clear();
        }

        public void ClearTexts()
        {
            if (FTexts != null)
                FTexts.Clear();
        }

        public void ClearImages()
        {
            if (FImages != null)
                FImages.Clear();
        }

        public void ClearAppearanceStyles()
        {
            if (FAppearanceStyles != null)
                FAppearanceStyles.Clear();
        }

        public void ClearRegularExpressions()
        {
            if (FRegularExpressions != null)
                FRegularExpressions.Clear();
        }

        public void ClearReports()
        {
            if (FReports != null)
            {
                // Each report's own Clear runs before the report list is emptied.
                foreach (CReportInfo ReportInfo in FReports.List)
                    ReportInfo.Clear();
                FReports.Clear();
            }
        }

        public void ClearReportGroups()
        {
            if (FReportGroups != null)
                FReportGroups.Clear();
        }

        public void ClearArrivalTrees()
        {
            // Each tree's items are emptied before the tree list itself.
            ClearArrivalTreeItems();
            if (FArrivalTrees != null)
                FArrivalTrees.Clear();
        }

        public void ClearArrivalTreeItems()
        {
            // Each entry is cast to CArrivalTreeInfo<CArrivalTreeItemObjectType>, so an entry of
            // another type would throw InvalidCastException.
            if (FArrivalTrees != null)
                foreach (CArrivalTreeInfo<CArrivalTreeItemObjectType> ArrivalTreeInfo in FArrivalTrees.List)
                    ArrivalTreeInfo.Items.Clear();
        }

        public void ClearToolbars()
        {
            if (FToolbars != null)
                FToolbars.Clear();
        }

        public void ClearEditors()
        {
            if (FEditors != null)
                FEditors.Clear();
        }

        public void ClearRecordListEditors()
        {
            if (FRecordListEditors != null)
                FRecordListEditors.Clear();
        }

        public void ClearWebEditors()
        {
            if (FWebEditors != null)
                FWebEditors.Clear();
        }

        public void ClearWebRecordListEditors()
        {
            if (FWebRecordListEditors != null)
                FWebRecordListEditors.Clear();
        }

        /// <summary>
        /// Right dependencies, special rights and roles are emptied last in Clear, after every
        /// other collection.
        /// </summary>
        public void ClearRightDependencies()
        {
            if (FRightDependencies != null)
                FRightDependencies.Clear();
        }

        public void ClearSpecialRights()
        {
            if (FSpecialRights != null)
                FSpecialRights.Clear();
        }

        public void ClearRoles()
        {
            if (FRoles != null)
                FRoles.Clear();
        }
        
        #endregion
    }
}
