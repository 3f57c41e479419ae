/*
 * Holds the set of project descriptions read through a project loader and builds each CProjectInfo
 * from one row of the loader's project table. The combined database list and the designer-project
 * lookups for audit and active-user tables and parts are filled lazily on first use and cached.
 * Clearing the list drops those caches along with every project's contents, so they are looked up
 * again after a reload. The class also keeps a lazily created separate AppDomain for scripts,
 * relays the integrity-check and after-compile callbacks, and can build project infos in a new
 * list that is not this one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Security.Principal;

using Framework;
using Framework.Utils;
using Framework.Globalization;
using Framework.Data;
using Framework.Data.Sql;

namespace Framework.Project.Info
{
	public class CProjectInfoList : CNamedObjectList<CProjectInfo>
	{
		/// <summary>
		/// Source of the project rows read by LoadProjects; with no loader set, loading adds
		/// nothing.
		/// </summary>
		protected CProjectLoaderBase FLoader = null;
		protected CDynamicProjectLoaderBase FDynamicLoader = null;
		protected CProjectInfo FMainProjectInfo = null;
		protected CProjectInfo FDesignerProjectInfo = null;
		protected CDatabaseInfoList FDatabases = null;
		protected CTableInfo FAuditDatasTable = null;
		protected CPartInfo FAuditDatasPart = null;
		protected CFieldInfoList FAuditDatasFields = null;

		protected CTableInfo FActiveUsersTable = null;
		protected CTableInfo FActiveRecordsTable = null;
		protected CPartInfo FActiveUsersPart = null;
		
		protected CProjectInfoState FState = CProjectInfoState.Default;

		protected EventHandler FOnCheckProjectIntegrity = null;
		protected CCompileEventHandler FAfterCompile = null;
		/// <summary>
		/// The object and flag below are only stored here for callers; nothing in this class reads
		/// them.
		/// </summary>
		protected ICompileableObject FLastCompiledObject = null;
		protected bool FCompileFromFirstObject = true;
		
		protected System.AppDomain FScriptDomain = null;
		protected string FProjectFilter = "";

		/// <summary>
		/// Registers LoadProjects as this list's item loader and gives the combined database list
		/// LoadDatabases as its own loader, so neither is filled until something asks for it.
		/// </summary>
		public CProjectInfoList()
			: base()
		{
			OnLoadItems = new EventHandler(LoadProjects);
			FDatabases = new CDatabaseInfoList(new EventHandler(LoadDatabases));
		}
		/// <summary>
		/// Chains to the parameterless constructor first so the loader callbacks are wired before
		/// the loaders are assigned.
		/// </summary>
		public CProjectInfoList(CProjectLoaderBase Loader, CDynamicProjectLoaderBase DynamicLoader, string Filter = "")
			: this()
		{
			this.Loader = Loader;
			this.DynamicLoader = DynamicLoader;
			FProjectFilter = Filter;
		}
		/// <summary>
		/// Releases the script domain if it is still alive when the list is finalized.
		/// </summary>
		~CProjectInfoList()
		{
			UnloadScriptDomain();
		}

		public CProjectLoaderBase Loader
		{
			get { return FLoader; }
			set { FLoader = value; }
		}
		public CDynamicProjectLoaderBase DynamicLoader
		{
			get { return FDynamicLoader; }
			set { FDynamicLoader = value; }
		}
		public CProjectInfo MainProjectInfo
		{
			get { return FMainProjectInfo; }
			set { FMainProjectInfo = value; }
		}
		public CProjectInfo DesignerProjectInfo
		{
			get { return FDesignerProjectInfo; }
			set { FDesignerProjectInfo = value; }
		}
		public CDatabaseInfoList Databases
		{
			get { return FDatabases; }
		}
		/// <summary>
		/// Two-level lookup that returns null when the named project is not in this list, rather
		/// than passing a null project on to the database lookup.
		/// </summary>
		public CDatabaseInfo this[string ProjectName, string DatabaseName]
		{
			get
			{
				CProjectInfo ProjectInfo = this[ProjectName];
				if (ProjectInfo != null)
					return ProjectInfo.Databases[DatabaseName];
				return null;
			}
		}
		public CTableInfo AuditDatasTable
		{
			// Resolved from the designer project on first access and cached; while
			// DesignerProjectInfo is null, or the table is not found, this stays null and the
			// lookup runs again on the next access.
			get
			{
				if ((FAuditDatasTable == null) && (DesignerProjectInfo != null))
					FAuditDatasTable = DesignerProjectInfo.Tables["AuditDatas"];
				return FAuditDatasTable;
			}
		}
		public CPartInfo AuditDatasPart
		{
			// Same caching as AuditDatasTable, but looked up among the designer project's parts.
			get
			{
				if ((FAuditDatasPart == null) && (DesignerProjectInfo != null))
					FAuditDatasPart = DesignerProjectInfo.Parts["AuditDatas"];
				return FAuditDatasPart;
			}
		}
		public CFieldInfoList AuditDatasFields
		{
			// The list is created only once the audit table resolves, so LoadAuditDatasFields can
			// rely on AuditDatasTable being non-null; its contents are filled by that loader.
			get
			{
				if ((FAuditDatasFields == null) && (AuditDatasTable != null))
					FAuditDatasFields = new CFieldInfoList(new EventHandler(LoadAuditDatasFields));
				return FAuditDatasFields;
			}
		}



		public CTableInfo ActiveUsersTable
		{
			// These three lookups follow the same lazy pattern against the designer project and
			// are reset by OnClear.
			get
			{
				if ((FActiveUsersTable == null) && (DesignerProjectInfo != null))
					FActiveUsersTable = DesignerProjectInfo.Tables["ActiveUsers"];
				return FActiveUsersTable;
			}
		}
		public CTableInfo ActiveRecordsTable
		{
			get
			{
				if ((FActiveRecordsTable == null) && (DesignerProjectInfo != null))
					FActiveRecordsTable = DesignerProjectInfo.Tables["ActiveRecords"];
				return FActiveRecordsTable;
			}
		}
		public CPartInfo ActiveUsersPart
		{
			get
			{
				if ((FActiveUsersPart == null) && (DesignerProjectInfo != null))
					FActiveUsersPart = DesignerProjectInfo.Parts["ActiveUsers"];
				return FActiveUsersPart;
			}
		}
		public CProjectInfoState State
		{
			get { return FState; }
			set { FState = value; }
		}
		public EventHandler OnCheckProjectIntegrity
		{
			get { return FOnCheckProjectIntegrity; }
			set { FOnCheckProjectIntegrity = value; }
		}
		public CCompileEventHandler AfterCompile
		{
			get { return FAfterCompile; }
			set { FAfterCompile = value; }
		}
		public ICompileableObject LastCompiledObject
		{
			get { return FLastCompiledObject; }
			set { FLastCompiledObject = value; }
		}
		public bool CompileFromFirstObject
		{
			get { return FCompileFromFirstObject; }
			set { FCompileFromFirstObject = value; }
		}
		/// <summary>
		/// Callers that keep the returned domain must not use it after UnloadScriptDomain, since a
		/// later access creates a new one.
		/// </summary>
		public System.AppDomain ScriptDomain
		{
			get
			{
				// The domain is created lazily on first access and lives until UnloadScriptDomain
				// or finalization. It takes this domain's setup, so it finds the framework
				// assemblies where this application does (a site's bin folder).
				if (FScriptDomain == null)
					FScriptDomain = System.AppDomain.CreateDomain("ScriptDomain", null, System.AppDomain.CurrentDomain.SetupInformation);
				return FScriptDomain;
			}
		}

		public void UnloadScriptDomain()
		{
			if (FScriptDomain != null)
			{
				// Unload runs asynchronously through the delegate's BeginInvoke, so this method
				// returns before the domain is gone; the field is nulled right away, so the next
				// ScriptDomain access creates a fresh domain instead of returning the one being
				// unloaded.
				new Action<System.AppDomain>(System.AppDomain.Unload).BeginInvoke(FScriptDomain, null, null);
				FScriptDomain = null;
			}
		}
		/// <summary>
		/// Asks each project in list order to compile its own objects.
		/// </summary>
		public void CompileAll()
		{
			foreach (CProjectInfo p in this)
				p.CompileAll();
		}

		/// <summary>
		/// Loads this list first so the projects exist, then lets each project load its own
		/// contents.
		/// </summary>
		public override void Load()
		{
			base.Load();
			foreach (CProjectInfo p in this)
				p.Load();
		}

		/// <summary>
		/// Item loader for this list: turns each row of the loader's project table, in DefaultView
		/// order, into a CProjectInfo and adds it.
		/// </summary>
		protected void LoadProjects(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;
			try
			{
				using (DataTable Projects = Loader.LoadProjects())
				{
					foreach (DataRowView Item in Projects.DefaultView)
					{
						CProjectInfo Project = new CProjectInfo(this, (int)Item["ProjectNo"]);
						Project.Name = (string)Item["ProjectName"];
						Project.CulturalCaptions.Value = (string)Item["Caption"];
						Project.CulturalExplanations.Value = (string)Item["Explanation"];
						// A number of 0 means the project has no such reference; any other number
						// must resolve within the project's own collections or the load stops with
						// a CProjectException that names the column and its value.
						if ((int)Item["MasterDatabaseNo"] != 0)
						{
							Project.MasterDatabaseInfo = Project.Databases.GetByNo((int)Item["MasterDatabaseNo"]);
							if (Project.MasterDatabaseInfo == null)
								throw new CProjectException("Projeye ait ana veritabanı bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"MasterDatabaseNo = " + Item["MasterDatabaseNo"]);
						}
						if ((int)Item["MenuArrivalTreeNo"] != 0)
						{
							Project.MenuArrivalTreeInfo = Project.ArrivalTrees.GetByNo((int)Item["MenuArrivalTreeNo"]);
							if (Project.MenuArrivalTreeInfo == null)
								throw new CProjectException("Projeye ait menü erişim ağacı bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"MenuArrivalTreeNo = " + Item["MenuArrivalTreeNo"]);
						}
						if ((int)Item["ToolbarArrivalTreeNo"] != 0)
						{
							Project.ToolbarArrivalTreeInfo = Project.ArrivalTrees.GetByNo((int)Item["ToolbarArrivalTreeNo"]);
							if (Project.ToolbarArrivalTreeInfo == null)
								throw new CProjectException("Projeye ait araç çubuğu erişim ağacı bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"ToolbarArrivalTreeNo = " + Item["ToolbarArrivalTreeNo"]);
						}
						if ((int)Item["StatusbarArrivalTreeNo"] != 0)
						{
							Project.StatusbarArrivalTreeInfo = Project.ArrivalTrees.GetByNo((int)Item["StatusbarArrivalTreeNo"]);
							if (Project.StatusbarArrivalTreeInfo == null)
								throw new CProjectException("Projeye ait durum çubuğu erişim ağacı bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"StatusbarArrivalTreeNo = " + Item["StatusbarArrivalTreeNo"]);
						}
						if ((int)Item["NavigationbarArrivalTreeNo"] != 0)
						{
							Project.NavigationbarArrivalTreeInfo = Project.ArrivalTrees.GetByNo((int)Item["NavigationbarArrivalTreeNo"]);
							if (Project.NavigationbarArrivalTreeInfo == null)
								throw new CProjectException("Projeye ait gezinti çubuğu erişim ağacı bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"NavigationbarArrivalTreeNo = " + Item["NavigationbarArrivalTreeNo"]);
						}
						// Enum columns are stored as bytes and cast straight across, so the stored
						// number is the enum value.
						Project.ScriptLanguage = (CScriptLanguage)(byte)Item["ScriptLanguage"];
						// A positive CultureNo is used as a culture identifier; 0 or a negative
						// value falls back to the invariant culture.
						Project.CultureInfo = (int)Item["CultureNo"] > 0 ? CultureInfo.GetCultureInfo((int)Item["CultureNo"]) : CultureInfo.InvariantCulture;
						Project.Version = CConversion.ToVersion((string)Item["Version"]);
						Project.SelectionAmount = (int)Item["SelectionAmount"];
						Project.SettingsStoreType = (CStoreType)(byte)Item["SettingsStoreType"];
						Project.SaveFormLocation = (bool)Item["SaveFormLocation"];
						Project.SaveFormSize = (bool)Item["SaveFormSize"];
						Project.SaveFormControlLayouts = (bool)Item["SaveFormControlLayouts"];
						Project.SaveFormGridLayout = (bool)Item["SaveFormGridLayout"];
						Project.SaveFormBarManagerLayout = (bool)Item["SaveFormBarManagerLayout"];
						Project.SavePartFormLocation = (bool)Item["SavePartFormLocation"];
						Project.SavePartFormSize = (bool)Item["SavePartFormSize"];
						Project.SavePartFormControlLayouts = (bool)Item["SavePartFormControlLayouts"];
						Project.SavePartFormGridLayout = (bool)Item["SavePartFormGridLayout"];
						Project.SavePartFormBarManagerLayout = (bool)Item["SavePartFormBarManagerLayout"];
						Project.SaveRecordListFormLocation = (bool)Item["SaveRecordListFormLocation"];
						Project.SaveRecordListFormSize = (bool)Item["SaveRecordListFormSize"];
						Project.SaveRecordListFormControlLayouts = (bool)Item["SaveRecordListFormControlLayouts"];
						Project.SaveRecordListGridLayout = (bool)Item["SaveRecordListGridLayout"];
						Project.SaveRecordListBarManagerLayout = (bool)Item["SaveRecordListBarManagerLayout"];
						Project.SavePopupSize = (bool)Item["SavePopupSize"];
						Project.SetFormSizeToMinimumSize = (bool)Item["SetFormSizeToMinimumSize"];
						Project.NumericFieldsRightAligned = (bool)Item["NumericFieldsRightAligned"];
						// The three editor styles follow the same 0-means-none rule, resolved
						// against the project's appearance styles.
						if ((int)Item["EditorStyleNo"] != 0)
						{
							Project.EditorStyleInfo = Project.AppearanceStyles.GetByNo((int)Item["EditorStyleNo"]);
							if (Project.EditorStyleInfo == null)
								throw new CProjectException("Projeye ait editör görünüm biçimi bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"EditorStyleNo = " + Item["EditorStyleNo"]);
						}
						if ((int)Item["EditorFocusedStyleNo"] != 0)
						{
							Project.EditorFocusedStyleInfo = Project.AppearanceStyles.GetByNo((int)Item["EditorFocusedStyleNo"]);
							if (Project.EditorFocusedStyleInfo == null)
								throw new CProjectException("Projeye ait odaklanmış editör görünüm biçimi bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"EditorFocusedStyleNo = " + Item["EditorFocusedStyleNo"]);
						}
						if ((int)Item["EditorReadOnlyStyleNo"] != 0)
						{
							Project.EditorReadOnlyStyleInfo = Project.AppearanceStyles.GetByNo((int)Item["EditorReadOnlyStyleNo"]);
							if (Project.EditorReadOnlyStyleInfo == null)
								throw new CProjectException("Projeye ait yalnızca okunabilir editör görünüm biçimi bulunamadı !" + Environment.NewLine +
									Project.GetIdentifierMessage() + Environment.NewLine +
									"EditorReadOnlyStyleNo = " + Item["EditorReadOnlyStyleNo"]);
						}
						Project.CompanyRightsEnabled = (bool)Item["CompanyRightsEnabled"];
						Project.PeriodRightsEnabled = (bool)Item["PeriodRightsEnabled"];
						Project.CommandRightsEnabled = (bool)Item["CommandRightsEnabled"];
						Project.ReportRightsEnabled = (bool)Item["ReportRightsEnabled"];
						Project.UserReportRightsEnabled = (bool)Item["UserReportRightsEnabled"];
						Project.PartRightsEnabled = (bool)Item["PartRightsEnabled"];
						Project.PartManagerRightsEnabled = (bool)Item["PartManagerRightsEnabled"];
						Project.DataObjectRightsEnabled = (bool)Item["DataObjectRightsEnabled"];
						Project.DataObjectReportRightsEnabled = (bool)Item["DataObjectReportRightsEnabled"];
						Project.DataObjectUserReportRightsEnabled = (bool)Item["DataObjectUserReportRightsEnabled"];
						Project.TableRightsEnabled = (bool)Item["TableRightsEnabled"];
						Project.ViewRightsEnabled = (bool)Item["ViewRightsEnabled"];
						Project.ManagedViewRightsEnabled = (bool)Item["ManagedViewRightsEnabled"];
						Project.UnManagedViewRightsEnabled = (bool)Item["UnManagedViewRightsEnabled"];
						Project.UnitedViewRightsEnabled = (bool)Item["UnitedViewRightsEnabled"];
						Project.ProcedureRightsEnabled = (bool)Item["ProcedureRightsEnabled"];
						Project.AuditEnabled = (bool)Item["AuditEnabled"];
						Project.ActiveUsersEnabled = (bool)Item["ActiveUsersEnabled"];
						// The password settings are stored as byte or short columns and must unbox
						// to exactly those types.
						Project.MinimumPasswordLength = (byte)Item["MinimumPasswordLength"];
						Project.PasswordStrength = (CPasswordStrength)(byte)Item["PasswordStrength"];
						Project.RenewedPasswordValidityDuration = (short)Item["RenewedPasswordValidityDuration"];
						Project.UnrepeatedPasswordCount = (short)Item["UnrepeatedPasswordCount"];
						Project.AllowedWrongPasswordEntryCount = (short)Item["AllowedWrongPasswordEntryCount"];
						Project.AuthorityPriority = (CAuthorityPriority)(byte)Item["AuthorityPriority"];
						// Unlike the enums above, these four are shifted by one: a stored 0
						// becomes enum value 1 and a stored 2 becomes 3.
						Project.ListAccessLevel = (CListAccessLevel)((byte)Item["ListAccessLevel"] + 1);
						Project.FieldAccessLevel = (CFieldAccessLevel)((byte)Item["FieldAccessLevel"] + 1);
						Project.ObjectAccessible = (CObjectAccessible)((byte)Item["ObjectAccessible"] + 1);
						Project.OnlyOwnCreatedObjectsAccessible = (CDefaultYesNo)((byte)Item["OnlyOwnCreatedObjectsAccessible"] + 1);
						Project.FormDesignDefaultPadding = (int)Item["FormDesignDefaultPadding"];
						Project.FormDesignDefaultSpacing = (int)Item["FormDesignDefaultSpacing"];
						Project.FormDesignDefaultGroupPadding = (int)Item["FormDesignDefaultGroupPadding"];
						Project.FormDesignDefaultGroupSpacing = (int)Item["FormDesignDefaultGroupSpacing"];
						Project.FormDesignDefaultTextToControlDistance = (int)Item["FormDesignDefaultTextToControlDistance"];
						Project.FormDesignUseAlwaysDefaultSettings = (bool)Item["FormDesignUseAlwaysDefaultSettings"];
						// The project's assembly is read from the row's Assembly field by the
						// script helper.
						Project.Assembly = CScriptHelper.GetAssemblyFromField(Item, "Assembly");
						// A project is added only after all its references resolve, so a row that
						// fails leaves no half-built entry.
						Add(Project);
					}
				}
			}
			catch (Exception E)
			{
				// Any failure empties the whole list through Clear, so a partial load is never
				// left behind, and the error is passed on to the caller.
				Clear();
				throw E;
			}
		}
		/// <summary>
		/// Loader for the combined Databases list: gathers every project's databases in list order;
		/// it enumerates this list, so the projects are loaded first.
		/// </summary>
		protected void LoadDatabases(object Sender, EventArgs e)
		{
			try
			{
				// Clearing first keeps a reload from adding each database a second time.
				ClearDatabases();
				foreach (CProjectInfo ProjectInfo in this)
					Databases.AddRange(ProjectInfo.Databases.ToArray());
			}
			catch (Exception E)
			{
				// On failure the combined list is emptied again before the error is passed on.
				ClearDatabases();
				throw E;
			}
		}
		/// <summary>
		/// Loader for AuditDatasFields: takes a fixed set of 19 columns from the audit table by
		/// name, in this order.
		/// </summary>
		protected void LoadAuditDatasFields(object Sender, EventArgs e)
		{
			FAuditDatasFields.AddRange(new CFieldInfo[] {
				AuditDatasTable["DateTime"],
				AuditDatasTable["ProcessType"],
				AuditDatasTable["ProjectNo"],
				AuditDatasTable["UserNo"],
				AuditDatasTable["ComputerName"],
				AuditDatasTable["ComputerUserName"],
				AuditDatasTable["LocalIPAddress"],
				AuditDatasTable["RemoteIPAddress"],
				AuditDatasTable["MACAddress"],
				AuditDatasTable["SessionID"],
				AuditDatasTable["ObjectProjectNo"],
				AuditDatasTable["ObjectType"],
				AuditDatasTable["ObjectNo"],
				AuditDatasTable["SubObjectNo"],
				AuditDatasTable["KeyValue"],
				AuditDatasTable["Explanation"],
				AuditDatasTable["Filter"],
				AuditDatasTable["Parameters"],
				AuditDatasTable["Data"]
			});
			// The audit table's key field is then taken out, so it is never in the resulting list
			// even if it is one of the names above.
			AuditDatasFields.Remove(AuditDatasTable.KeyFieldInfo);
		}

        /// <summary>
        /// Drops every cached designer lookup so they are resolved again after a reload;
        /// MainProjectInfo is left as it is. Each project is cleared before the base class empties
        /// the list, while the projects are still reachable through List.
        /// </summary>
        protected override void OnClear()
		{
			FDesignerProjectInfo = null;
			FAuditDatasTable = null;
			FAuditDatasPart = null;
			FAuditDatasFields = null;
			FActiveUsersTable = null;
			FActiveRecordsTable = null;
			FActiveUsersPart = null;
			ClearDatabases();
			foreach (CProjectInfo Project in List)
				Project.Clear();
			base.OnClear();
		}
		/// <summary>
		/// Empties the combined list only; each project's own database list is left untouched.
		/// </summary>
		public void ClearDatabases()
		{
			Databases.Clear();
		}
		/// <summary>
		/// Raises the integrity-check callback with this list as sender, and does nothing when none
		/// is set.
		/// </summary>
		public void CallOnCheckProjectIntegrity()
		{
			if (OnCheckProjectIntegrity != null)
				OnCheckProjectIntegrity(this, EventArgs.Empty);
		}
		/// <summary>
		/// Passes the compile event on with the caller's sender and arguments unchanged, and does
		/// nothing when no handler is set.
		/// </summary>
		public void CallAfterCompile(object sender, CCompileEventArgs e)
		{
			if (AfterCompile != null)
				AfterCompile(sender, e);
		}

		/// <summary>
		/// Builds a new list that shares this list's loaders but carries its own State and an empty
		/// filter, so the project is read apart from this list's contents and caches. When the
		/// number is not found there, a new project bound to that list is returned without being
		/// added to it.
		/// </summary>
		public CProjectInfo CreateIndependentProjectInfo(int ProjectNo, CProjectInfoState State = CProjectInfoState.Default)
		{
			CProjectInfoList PIL = new CProjectInfoList(Loader, DynamicLoader, "");
			PIL.State = State;
			CProjectInfo PI = PIL.GetByNo(ProjectNo);
			if (PI == null)
				PI = new CProjectInfo(PIL, ProjectNo);
			return PI;
		}
		/// <summary>
		/// The dynamic list wraps this list; when it has no entry for the number, the dynamic
		/// project is built around a project info from a separate new list, made by
		/// CreateIndependentProjectInfo.
		/// </summary>
		public CDynamicProjectInfo CreateIndependentDynamicProjectInfo(int ProjectNo)
		{
			CDynamicProjectInfoList DPIL = new CDynamicProjectInfoList(this);
			CDynamicProjectInfo DPI = DPIL.GetByNo(ProjectNo);
			if (DPI == null)
				DPI = new CDynamicProjectInfo(DPIL, CreateIndependentProjectInfo(ProjectNo));
			return DPI;
		}
	}
}
