/*
 * Loads a project's metadata from Loader into its collections and links the items that refer to
 * each other by number. Load calls each collection's Load in a fixed order and then runs the
 * project integrity check. Each protected handler has an event signature and fills one collection
 * from a DataTable selected by the project number No. Every handler that reads from Loader returns
 * at once when Loader is null, clears its collection before filling it, and clears it again before
 * rethrowing on any failure. Rows that refer to other items are resolved through GetByNo, and an
 * unresolved number throws a CProjectException.
 */
using System;
using System.Data;
using System.Globalization;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Utils;

namespace Framework.Project.Info
{
	#region CProjectInfo
    public partial class CProjectInfo
    {
        /// <summary>
        /// Order matters where rows are resolved against another collection: Modules and Libraries
        /// come before Commands, and the integrity check runs only after every collection has been
        /// loaded.
        /// </summary>
        public void Load()
        {
            ProjectDependencies.Load();
            ProvidedCultures.Load();
            Modules.Load();
            Libraries.Load();
            Commands.Load();
            Databases.Load();
            Tables.Load();
            TableGroups.Load();
            Views.Load();
            ViewGroups.Load();
            ManagedViews.Load();
            ManagedViewGroups.Load();
            UnManagedViews.Load();
            UnManagedViewGroups.Load();
            UnitedViews.Load();
            UnitedViewGroups.Load();
            Procedures.Load();
            ProcedureGroups.Load();
            SqlCommands.Load();
            Parts.Load();
            PartGroups.Load();
            PartManagers.Load();
            PartManagerGroups.Load();
            Constants.Load();
            CharacterSets.Load();
            Texts.Load();
            Images.Load();
            AppearanceStyles.Load();
            RegularExpressions.Load();
            Reports.Load();
            ReportGroups.Load();
            ArrivalTrees.Load();
            Toolbars.Load();
            Editors.Load();
            RecordListEditors.Load();
            WebEditors.Load();
            WebRecordListEditors.Load();
            Roles.Load();
            SpecialRights.Load();
            RightDependencies.Load();
            Projects.CallOnCheckProjectIntegrity();
        }

        /// <summary>
        /// Fills ProjectDependencies with the projects this project depends on; each
        /// DependentProjectNo must already be present in Projects.
        /// </summary>
        protected void LoadProjectDependencies(object Sender, EventArgs e)
        {
            // Without a Loader nothing is cleared or loaded, so whatever the collection already
            // holds stays as it is.
            if (Loader == null) return;
            try
            {
                // Clearing first makes a repeated load replace the previous entries instead of
                // appending to them.
                ClearProjectDependencies();
                using (DataTable AProjectsTable = Loader.LoadProjectDependencies(No))
                {
                    CProjectInfo DependentProjectInfo;
                    foreach (DataRowView AProjectsRow in AProjectsTable.DefaultView)
                    {
                        // The (int) unbox requires the column to hold an Int32. Another numeric
                        // type or DBNull throws InvalidCastException, which the catch handles like
                        // any other failure.
                        DependentProjectInfo = Projects.GetByNo((int)AProjectsRow["DependentProjectNo"]);
                        if (DependentProjectInfo == null) throw new CProjectException("Proje bağımlılığına ait proje bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DependentProjectNo = " + AProjectsRow["DependentProjectNo"]);
                        ProjectDependencies.Add(DependentProjectInfo);
                    }
                }
            }
            catch (Exception Error)
            {
                // Any failure, whether an unresolved number or a bad cast, clears the partially
                // built list before the exception is passed on.
                ClearProjectDependencies();
                throw Error;
            }
        }

        protected void LoadProvidedCultures(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearProvidedCultures();
                using (DataTable ACulturesTable = Loader.LoadProvidedCultures(No))
                {
                    // Each CultureNo is passed as a culture identifier to
                    // CultureInfo.GetCultureInfo, which throws for an identifier the runtime does
                    // not know and so aborts the whole list.
                    foreach (DataRowView ACulturesRow in ACulturesTable.DefaultView) ProvidedCultures.Add(CultureInfo.GetCultureInfo((int)ACulturesRow["CultureNo"]));
                }
            }
            catch (Exception Error)
            {
                ClearProvidedCultures();
                throw Error;
            }
        }

        protected void LoadModules(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearModules();
                using (DataTable AModulesTable = Loader.LoadModules(No))
                {
                    CModuleInfo AModuleInfo;
                    foreach (DataRowView AModulesRow in AModulesTable.DefaultView)
                    {
                        AModuleInfo = new CModuleInfo();
                        AModuleInfo.No = (int)AModulesRow["ModuleNo"];
                        AModuleInfo.Name = (string)AModulesRow["ModuleName"];
                        // Caption and Explanation are stored through the Value property of the
                        // cultural text holders; DBNull in either column fails the string cast.
                        AModuleInfo.CulturalCaptions.Value = (string)AModulesRow["Caption"];
                        AModuleInfo.CulturalExplanations.Value = (string)AModulesRow["Explanation"];
                        Modules.Add(AModuleInfo);
                    }
                }
            }
            catch (Exception Error)
            {
                ClearModules();
                throw Error;
            }
        }

        protected void LoadLibraries(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearLibraries();
                // PrevLibraryInfo is assigned only while it is still null, so after the first row
                // it always holds the first library of the table.
                CLibraryInfo PrevLibraryInfo = null;
                using (DataTable ALibrariesTable = Loader.LoadLibraries(No))
                {
                    CLibraryInfo LibraryInfo;
                    foreach (DataRowView ALibrariesRow in ALibrariesTable.DefaultView)
                    {
                        LibraryInfo = new CLibraryInfo();
                        LibraryInfo.No = (int)ALibrariesRow["LibraryNo"];
                        LibraryInfo.Name = (string)ALibrariesRow["LibraryName"];
                        LibraryInfo.CulturalCaptions.Value = (string)ALibrariesRow["Caption"];
                        LibraryInfo.CulturalExplanations.Value = (string)ALibrariesRow["Explanation"];
                        LibraryInfo.FileName = (string)ALibrariesRow["FileName"];
                        Libraries.Add(LibraryInfo);
                        // Only the first library gets LoadLibraryDependencies as its loader. That
                        // handler reads every dependency row of the project and adds each one to
                        // its own library, so one run fills every library. Each later library's
                        // OwnerCallOnLoadItems is set to the first library's CallOnLoadItems.
                        if (PrevLibraryInfo == null)
                        {
                            PrevLibraryInfo = LibraryInfo;
                            LibraryInfo.Dependencies.OnLoadItems = LoadLibraryDependencies;
                        }
                        else
                        {
                            LibraryInfo.Dependencies.OwnerCallOnLoadItems = new CNoParamDelegate(PrevLibraryInfo.Dependencies.CallOnLoadItems);
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                ClearLibraries();
                throw Error;
            }
        }

        /// <summary>
        /// Both LibraryNo and DependentLibraryNo must resolve in Libraries; the dependent library
        /// is added to the Dependencies of the library named by LibraryNo.
        /// </summary>
        protected void LoadLibraryDependencies(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearLibraryDependencies();
                using (DataTable ALibraryDependenciesTable = Loader.LoadLibraryDependencies(No))
                {
                    CLibraryInfo LibraryInfo;
                    CLibraryInfo DependentLibraryInfo;
                    foreach (DataRowView ALibraryDependenciesRow in ALibraryDependenciesTable.DefaultView)
                    {
                        LibraryInfo = Libraries.GetByNo((int)ALibraryDependenciesRow["LibraryNo"]);
                        if (LibraryInfo == null) throw new CProjectException("İstemci kütüphane bağımlılığının ait olduğu istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "LibraryNo = " + ALibraryDependenciesRow["LibraryNo"] + Environment.NewLine + "DependentLibraryNo = " + ALibraryDependenciesRow["DependentLibraryNo"]);
                        DependentLibraryInfo = Libraries.GetByNo((int)ALibraryDependenciesRow["DependentLibraryNo"]);
                        if (DependentLibraryInfo == null) throw new CProjectException("Bağımlı bulunan istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "LibraryName = " + LibraryInfo.Name + Environment.NewLine + "DependentLibraryNo = " + ALibraryDependenciesRow["DependentLibraryNo"]);
                        LibraryInfo.Dependencies.Add(DependentLibraryInfo);
                    }
                }
            }
            catch (Exception Error)
            {
                ClearLibraryDependencies();
                throw Error;
            }
        }

        protected void LoadCommands(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearCommands();
                using (DataTable ACommandsTable = Loader.LoadCommands(No))
                {
                    CCommandInfo CommandInfo;
                    foreach (DataRowView ACommandsRow in ACommandsTable.DefaultView)
                    {
                        CommandInfo = new CCommandInfo(this);
                        CommandInfo.No = (int)ACommandsRow["CommandNo"];
                        CommandInfo.Name = (string)ACommandsRow["CommandName"];
                        CommandInfo.CulturalCaptions.Value = (string)ACommandsRow["Caption"];
                        CommandInfo.CulturalExplanations.Value = (string)ACommandsRow["Explanation"];
                        // A ModuleNo of 0 means the command has no module. Any other number must
                        // resolve in Modules, which Load loads before Commands.
                        if ((int)ACommandsRow["ModuleNo"] != 0)
                        {
                            CommandInfo.ModuleInfo = Modules.GetByNo((int)ACommandsRow["ModuleNo"]);
                            if (CommandInfo.ModuleInfo == null) throw new CProjectException("Komuta ait modül bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + CommandInfo.Name + Environment.NewLine + "ModuleNo = " + ACommandsRow["ModuleNo"]);
                        }
                        if ((int)ACommandsRow["ClientLibraryNo"] != 0)
                        {
                            CommandInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)ACommandsRow["ClientLibraryNo"]);
                            if (CommandInfo.ClientClassInfo.LibraryInfo == null) throw new CProjectException("İstemci komutuna ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + CommandInfo.Name + Environment.NewLine + "ClientLibraryNo = " + ACommandsRow["ClientLibraryNo"]);
                        }
                        // The class name is stored even when ClientLibraryNo is 0 and no library
                        // is attached; the web class below follows the same rule.
                        CommandInfo.ClientClassInfo.ClassName = (string)ACommandsRow["ClientClassName"];
                        if ((int)ACommandsRow["WebLibraryNo"] != 0)
                        {
                            CommandInfo.WebClassInfo.LibraryInfo = Libraries.GetByNo((int)ACommandsRow["WebLibraryNo"]);
                            if (CommandInfo.WebClassInfo.LibraryInfo == null) throw new CProjectException("Komuta ait web kütüphanesi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + CommandInfo.Name + Environment.NewLine + "WebLibraryNo = " + ACommandsRow["WebLibraryNo"]);
                        }
                        CommandInfo.WebClassInfo.ClassName = (string)ACommandsRow["WebClassName"];
                        CommandInfo.Accessible = (bool)ACommandsRow["Accessible"];
                        Commands.Add(CommandInfo);
                    }
                }
            }
            catch (Exception Error)
            {
                ClearCommands();
                throw Error;
            }
        }

        /// <summary>
        /// Fills Databases and then links data file owners. Each CDatabaseInfo receives the five
        /// handlers below for its provided types, tables, views, procedures and dropped objects.
        /// </summary>
        protected void LoadDatabases(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearDatabases();
                using (DataTable ADatabasesTable = Loader.LoadDatabases(No))
                {
                    CDatabaseInfo DatabaseInfo;
                    foreach (DataRowView ADatabasesRow in ADatabasesTable.DefaultView)
                    {
                        DatabaseInfo = new CDatabaseInfo(this, LoadProvidedDatabaseTypes, LoadDatabaseTables, LoadDatabaseViews, LoadDatabaseProcedures, LoadDroppedObjects);
                        DatabaseInfo.No = (int)ADatabasesRow["DatabaseNo"];
                        DatabaseInfo.Name = (string)ADatabasesRow["DatabaseName"];
                        DatabaseInfo.CulturalCaptions.Value = (string)ADatabasesRow["Caption"];
                        DatabaseInfo.CulturalExplanations.Value = (string)ADatabasesRow["Explanation"];
                        DatabaseInfo.CreateForeignKeysForParentTableRelations = (bool)ADatabasesRow["CreateForeignKeysForParentTableRelations"];
                        DatabaseInfo.CreateForeignKeysForObjectRelations = (bool)ADatabasesRow["CreateForeignKeysForObjectRelations"];
                        DatabaseInfo.DataFileOwner = (bool)ADatabasesRow["DataFileOwner"];
                        // The owner number is only recorded here; PrepareDatabases resolves it to
                        // an object once all rows are in.
                        DatabaseInfo.DataFileOwnerDatabaseNo = (int)ADatabasesRow["DataFileOwnerDatabaseNo"];
                        // DatabaseType is unboxed as a byte before the enum cast, so the column
                        // must hold exactly a byte; an Int32 value would throw
                        // InvalidCastException.
                        DatabaseInfo.DatabaseType = (CDatabaseType)(byte)ADatabasesRow["DatabaseType"];
                        DatabaseInfo.Version = Framework.Utils.CConversion.ToVersion((string)ADatabasesRow["Version"]);
                        Databases.Add(DatabaseInfo);
                    }
                }
                // Owners are resolved only after the loop, so a database may name an owner that
                // appears later in the table. A missing owner throws here and, through the catch,
                // clears Databases as well.
                PrepareDatabases();
            }
            catch (Exception Error)
            {
                ClearDatabases();
                throw Error;
            }
        }

        public void PrepareDatabases()
        {
            foreach (CDatabaseInfo ADatabaseInfo in Databases)
            {
                // A DataFileOwnerDatabaseNo of 0 means no owner and leaves DataFileOwnerDatabase
                // untouched. A value of 4 resolves only if a database numbered 4 is in Databases;
                // otherwise a CProjectException names both.
                if (ADatabaseInfo.DataFileOwnerDatabaseNo != 0)
                {
                    ADatabaseInfo.DataFileOwnerDatabase = Databases.GetByNo(ADatabaseInfo.DataFileOwnerDatabaseNo);
                    if (ADatabaseInfo.DataFileOwnerDatabase == null) throw new CProjectException("Veritabanına ait veri dosyası sahibi veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DatabaseName = " + ADatabaseInfo.Name + Environment.NewLine + "DataFileOwnerDatabaseNo = " + ADatabaseInfo.DataFileOwnerDatabaseNo);
                }
            }
        }

        /// <summary>
        /// Reads the provided database types for the whole project at once and adds each one to the
        /// database named by its DatabaseNo, so one run serves every CDatabaseInfo.
        /// </summary>
        protected void LoadProvidedDatabaseTypes(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearProvidedDatabaseTypes();
                using (DataTable ADatabaseTypesTable = Loader.LoadProvidedDatabaseTypes(No))
                {
                    CDatabaseType ADatabaseType;
                    CDatabaseInfo DatabaseInfo;
                    foreach (DataRowView ADatabaseTypesRow in ADatabaseTypesTable.DefaultView)
                    {
                        ADatabaseType = (CDatabaseType)(byte)ADatabaseTypesRow["DatabaseType"];
                        DatabaseInfo = Databases.GetByNo((int)ADatabaseTypesRow["DatabaseNo"]);
                        if (DatabaseInfo == null) throw new CProjectException("Desteklenen veritabanı türüne ait veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DatabaseType = " + ADatabaseType + Environment.NewLine + "DatabaseNo = " + ADatabaseTypesRow["DatabaseNo"]);
                        DatabaseInfo.ProvidedDatabaseTypes.Add(ADatabaseType);
                    }
                }
            }
            catch (Exception Error)
            {
                ClearProvidedDatabaseTypes();
                throw Error;
            }
        }

        /// <summary>
        /// There is no Loader check because this only regroups what Tables already holds, adding
        /// each table to its own DatabaseInfo.Tables. A table whose DatabaseInfo is null throws
        /// NullReferenceException, which clears the grouping before it is rethrown.
        /// </summary>
        protected void LoadDatabaseTables(object Sender, EventArgs e)
        {
            try
            {
                ClearDatabaseTables();
                foreach (CTableInfo TableInfo in Tables) TableInfo.DatabaseInfo.Tables.Add(TableInfo);
            }
            catch (Exception Error)
            {
                ClearDatabaseTables();
                throw Error;
            }
        }

        /// <summary>
        /// Same pattern as the tables handler, grouping Views under each view's DatabaseInfo.
        /// </summary>
        protected void LoadDatabaseViews(object Sender, EventArgs e)
        {
            try
            {
                ClearDatabaseViews();
                foreach (CViewInfo ViewInfo in Views) ViewInfo.DatabaseInfo.Views.Add(ViewInfo);
            }
            catch (Exception Error)
            {
                ClearDatabaseViews();
                throw Error;
            }
        }

        /// <summary>
        /// Same pattern again, grouping Procedures under each procedure's DatabaseInfo.
        /// </summary>
        protected void LoadDatabaseProcedures(object Sender, EventArgs e)
        {
            try
            {
                ClearDatabaseProcedures();
                foreach (CProcedureInfo ProcedureInfo in Procedures) ProcedureInfo.DatabaseInfo.Procedures.Add(ProcedureInfo);
            }
            catch (Exception Error)
            {
                ClearDatabaseProcedures();
                throw Error;
            }
        }

        /// <summary>
        /// Reads the dropped object names for the whole project and files each name under its
        /// database, in the list for its object type.
        /// </summary>
        protected void LoadDroppedObjects(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            try
            {
                ClearDroppedObjects();
                using (DataTable ADroppedObjectsTable = Loader.LoadDroppedObjects(No))
                {
                    CDatabaseObjectType ObjectType;
                    string ObjectName;
                    CDatabaseInfo DatabaseInfo;
                    foreach (DataRowView ADroppedObjectsRow in ADroppedObjectsTable.DefaultView)
                    {
                        ObjectType = (CDatabaseObjectType)(byte)ADroppedObjectsRow["ObjectType"];
                        ObjectName = (string)ADroppedObjectsRow["ObjectName"];
                        DatabaseInfo = Databases.GetByNo((int)ADroppedObjectsRow["DatabaseNo"]);
                        // The database lookup is checked before the type switch, so a row of an
                        // unlisted type still fails when its database is missing.
                        if (DatabaseInfo == null) throw new CProjectException("Silinmiş nesneye ait veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectType = " + ObjectType + Environment.NewLine + "ObjectName = " + ObjectName + Environment.NewLine + "DatabaseNo = " + ADroppedObjectsRow["DatabaseNo"]);
                        // Only Table, View and Procedure are recorded. There is no default case,
                        // so rows of any other CDatabaseObjectType are skipped without error.
                        switch (ObjectType)
                        {
                            case CDatabaseObjectType.Table: DatabaseInfo.DroppedTables.Add(ObjectName); break;
                            case CDatabaseObjectType.View: DatabaseInfo.DroppedViews.Add(ObjectName); break;
                            case CDatabaseObjectType.Procedure: DatabaseInfo.DroppedProcedures.Add(ObjectName); break;
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                ClearDroppedObjects();
                throw Error;
            }
        }
    }
    #endregion
}
