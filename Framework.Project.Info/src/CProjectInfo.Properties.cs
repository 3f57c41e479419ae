/*
 * Holds the settings and content catalogue of one project: plain get/set fields for scripting,
 * culture, version, layout saving, editor styles, security switches, password rules, default
 * access levels and form-design spacing, each starting from a fixed default. Content collections
 * are created lazily on the first read of their property, and each list is handed the matching
 * Load method of this class as its source. The project is tied to its CProjectInfoList container
 * through Projects. Loader and DynamicLoader return null without that container, while Compiler
 * and ScriptClass dereference it directly. Script support builds paths under the application's
 * Scripts folder and wraps code in templates picked by ScriptLanguage.
 */
using System;
using System.ComponentModel;
using Framework.Utils;
using System.IO;
using System.Globalization;
using Framework.Data;
using Framework.Serialization;
using Framework.Globalization;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
	public partial class CProjectInfo : CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
	{
		#region Constructors

		/// <summary>
		/// Leaves every field at its initializer, so Projects is null and the lazy lists are
		/// unbuilt until first read; container-dependent members such as Compiler and ScriptClass
		/// cannot be used until Projects is assigned.
		/// </summary>
		public CProjectInfo()
		{ }

		/// <summary>
		/// Only stores the three values; the constructor itself does not add this object to
		/// Projects, so membership in the container is the caller's job.
		/// </summary>
		public CProjectInfo(CProjectInfoList Projects, int No, string Name) : this()
		{
			this.Projects = Projects;
			this.No = No;
			this.Name = Name;
		}

		/// <summary>
		/// Chains to the three-argument constructor with an empty Name, so the project gets a
		/// number and container but no name.
		/// </summary>
		public CProjectInfo(CProjectInfoList Projects, int No) : this(Projects, No, "")
		{ }

		#endregion

		#region Attributes

		#region Projects

		/// <summary>
		/// Back-reference to the owning container; Loader, DynamicLoader,
		/// IsDependentWithMainProject, Compiler and ScriptClass all read through it.
		/// </summary>
		protected CProjectInfoList FProjects = null;
		/// <summary>
		/// Container of CProjectInfo objects.
		/// </summary>
		public CProjectInfoList Projects
		{
			get { return FProjects; }
			// Plain assignment with no re-parenting: the object is neither removed from an old
			// container nor added to the new one here.
			set { FProjects = value; }
		}

		#endregion

		#region ProjectInfo

		/// <summary>
		/// Returns the instance itself, so code that asks this object for its project info gets the
		/// same object back.
		/// </summary>
		public CProjectInfo ProjectInfo
		{
			get { return this; }
		}

		#endregion

		#region Loader

		/// <summary>
		/// Forwards to the container's loader and yields null rather than throwing when the project
		/// is detached.
		/// </summary>
		public CProjectLoaderBase Loader
		{
			get { if (Projects != null) return Projects.Loader; else return null; }
		}

		#endregion

		#region DynamicLoader

		/// <summary>
		/// Same forwarding as Loader but for the dynamic loader; null when Projects is null.
		/// </summary>
		public CDynamicProjectLoaderBase DynamicLoader
		{
			get { if (Projects != null) return Projects.DynamicLoader; else return null; }
		}

		#endregion

		#region Databases

		#region Attributes

		/// <summary>
		/// A single database reference kept apart from the Databases list; nothing in this class
		/// checks that it belongs to that list.
		/// </summary>
		protected CDatabaseInfo FMasterDatabaseInfo = null;
		public CDatabaseInfo MasterDatabaseInfo
		{
			get { return FMasterDatabaseInfo; }
			set { FMasterDatabaseInfo = value; }
		}

		#endregion

		#region Arrivals

		#region MenuArrivalTreeInfo

		/// <summary>
		/// The menu, toolbar, status bar and navigation bar trees are plain references that start
		/// null; nothing in this class links them to the ArrivalTrees list.
		/// </summary>
		protected CArrivalTreeInfo<CArrivalTreeItemObjectType> FMenuArrivalTreeInfo = null;

		public CArrivalTreeInfo<CArrivalTreeItemObjectType> MenuArrivalTreeInfo
		{
			get { return FMenuArrivalTreeInfo; }
			set { FMenuArrivalTreeInfo = value; }
		}

		#endregion

		#region ToolbarArrivalTreeInfo

		protected CArrivalTreeInfo<CArrivalTreeItemObjectType> FToolbarArrivalTreeInfo = null;

		public CArrivalTreeInfo<CArrivalTreeItemObjectType> ToolbarArrivalTreeInfo
		{
			get { return FToolbarArrivalTreeInfo; }
			set { FToolbarArrivalTreeInfo = value; }
		}

		#endregion

		#region StatusbarArrivalTreeInfo

		protected CArrivalTreeInfo<CArrivalTreeItemObjectType> FStatusbarArrivalTreeInfo = null;

		public CArrivalTreeInfo<CArrivalTreeItemObjectType> StatusbarArrivalTreeInfo
		{
			get { return FStatusbarArrivalTreeInfo; }
			set { FStatusbarArrivalTreeInfo = value; }
		}

		#endregion

		#region NavigationbarArrivalTreeInfo

		protected CArrivalTreeInfo<CArrivalTreeItemObjectType> FNavigationbarArrivalTreeInfo = null;

		public CArrivalTreeInfo<CArrivalTreeItemObjectType> NavigationbarArrivalTreeInfo
		{
			get { return FNavigationbarArrivalTreeInfo; }
			set { FNavigationbarArrivalTreeInfo = value; }
		}

		#endregion

		#endregion

		#endregion

		#region Scripts

		#region ScriptLanguage

		/// <summary>
		/// Defaults to VBNet. Its integer value later indexes the class and method template arrays,
		/// and it also configures the compiler when that compiler is first created.
		/// </summary>
		protected CScriptLanguage FScriptLanguage = CScriptLanguage.VBNet;
		public CScriptLanguage ScriptLanguage
		{
			get { return FScriptLanguage; }
			set { FScriptLanguage = value; }
		}

		#endregion

		#endregion

		#region Configuration management

		#region CultureInfo

		/// <summary>
		/// Starts as the invariant culture; ProvidedCultures is a separate list and is not checked
		/// against this value.
		/// </summary>
		protected CultureInfo FCultureInfo = CultureInfo.InvariantCulture;
		public CultureInfo CultureInfo
		{
			get { return FCultureInfo; }
			set { FCultureInfo = value; }
		}

		#endregion

		#region Version

		/// <summary>
		/// The parameterless System.Version constructor gives 0.0, so a project that never receives
		/// a version reports 0.0.
		/// </summary>
		protected System.Version FVersion = new System.Version();
		public System.Version Version
		{
			get { return FVersion; }
			set { FVersion = value; }
		}

		#endregion

		#region SelectionAmount

		/// <summary>
		/// Stored as given; the setter does no range check, so negative values are accepted.
		/// </summary>
		protected int FSelectionAmount = 0;

		public int SelectionAmount
		{
			get { return FSelectionAmount; }
			set { FSelectionAmount = value; }
		}

		#endregion

		#region SettingsStoreType

		/// <summary>
		/// Initialized with the literal 0, which C# converts implicitly to the enum's zero member.
		/// </summary>
		protected CStoreType FSettingsStoreType = 0;
		public CStoreType SettingsStoreType
		{
			get { return FSettingsStoreType; }
			set { FSettingsStoreType = value; }
		}

		#endregion

		#region SaveFormLocation

		/// <summary>
		/// This run of Save… flags for forms, part forms, record lists and popups all default to
		/// false, so nothing is persisted until a flag is switched on; each is an independent bool
		/// with no cross-checks.
		/// </summary>
		protected bool FSaveFormLocation = false;
		public bool SaveFormLocation
		{
			get { return FSaveFormLocation; }
			set { FSaveFormLocation = value; }
		}

		#endregion

		#region SaveFormSize

		protected bool FSaveFormSize = false;
		public bool SaveFormSize
		{
			get { return FSaveFormSize; }
			set { FSaveFormSize = value; }
		}

		#endregion

		#region SaveFormControlLayouts

		protected bool FSaveFormControlLayouts = false;
		public bool SaveFormControlLayouts
		{
			get { return FSaveFormControlLayouts; }
			set { FSaveFormControlLayouts = value; }
		}

		#endregion

		#region SaveFormGridLayout

		protected bool FSaveFormGridLayout = false;
		public bool SaveFormGridLayout
		{
			get { return FSaveFormGridLayout; }
			set { FSaveFormGridLayout = value; }
		}

		#endregion

		#region SaveFormBarManagerLayout

		protected bool FSaveFormBarManagerLayout = false;
		public bool SaveFormBarManagerLayout
		{
			get { return FSaveFormBarManagerLayout; }
			set { FSaveFormBarManagerLayout = value; }
		}

		#endregion

		#region SavePartFormLocation

		protected bool FSavePartFormLocation = false;
		public bool SavePartFormLocation
		{
			get { return FSavePartFormLocation; }
			set { FSavePartFormLocation = value; }
		}

		#endregion

		#region SavePartFormSize

		protected bool FSavePartFormSize = false;
		public bool SavePartFormSize
		{
			get { return FSavePartFormSize; }
			set { FSavePartFormSize = value; }
		}

		#endregion

		#region SavePartFormControlLayouts

		protected bool FSavePartFormControlLayouts = false;
		public bool SavePartFormControlLayouts
		{
			get { return FSavePartFormControlLayouts; }
			set { FSavePartFormControlLayouts = value; }
		}

		#endregion

		#region SavePartFormGridLayout

		protected bool FSavePartFormGridLayout = false;
		public bool SavePartFormGridLayout
		{
			get { return FSavePartFormGridLayout; }
			set { FSavePartFormGridLayout = value; }
		}

		#endregion

		#region SavePartFormBarManagerLayout

		protected bool FSavePartFormBarManagerLayout = false;
		public bool SavePartFormBarManagerLayout
		{
			get { return FSavePartFormBarManagerLayout; }
			set { FSavePartFormBarManagerLayout = value; }
		}

		#endregion

		#region SaveRecordListFormLocation

		protected bool FSaveRecordListFormLocation = false;
		public bool SaveRecordListFormLocation
		{
			get { return FSaveRecordListFormLocation; }
			set { FSaveRecordListFormLocation = value; }
		}

		#endregion

		#region SaveRecordListFormSize

		protected bool FSaveRecordListFormSize = false;
		public bool SaveRecordListFormSize
		{
			get { return FSaveRecordListFormSize; }
			set { FSaveRecordListFormSize = value; }
		}

		#endregion

		#region SaveRecordListFormControlLayouts

		protected bool FSaveRecordListFormControlLayouts = false;
		public bool SaveRecordListFormControlLayouts
		{
			get { return FSaveRecordListFormControlLayouts; }
			set { FSaveRecordListFormControlLayouts = value; }
		}

		#endregion

		#region SaveRecordListGridLayout

		protected bool FSaveRecordListGridLayout = false;
		public bool SaveRecordListGridLayout
		{
			get { return FSaveRecordListGridLayout; }
			set { FSaveRecordListGridLayout = value; }
		}

		#endregion

		#region SaveRecordListBarManagerLayout

		protected bool FSaveRecordListBarManagerLayout = false;
		public bool SaveRecordListBarManagerLayout
		{
			get { return FSaveRecordListBarManagerLayout; }
			set { FSaveRecordListBarManagerLayout = value; }
		}

		#endregion

		#region SavePopupSize

		protected bool FSavePopupSize = false;
		public bool SavePopupSize
		{
			get { return FSavePopupSize; }
			set { FSavePopupSize = value; }
		}

		#endregion

		#region SetFormSizeToMinimumSize

		/// <summary>
		/// Defaults to false, like the Save… flags above; it is stored independently of them.
		/// </summary>
		protected bool FSetFormSizeToMinimumSize = false;
		public bool SetFormSizeToMinimumSize
		{
			get { return FSetFormSizeToMinimumSize; }
			set { FSetFormSizeToMinimumSize = value; }
		}

		#endregion

		#region NumericFieldsRightAligned

		/// <summary>
		/// Defaults to false; stored as given without interaction with the other layout options.
		/// </summary>
		protected bool FNumericFieldsRightAligned = false;
		public bool NumericFieldsRightAligned
		{
			get { return FNumericFieldsRightAligned; }
			set { FNumericFieldsRightAligned = value; }
		}

		#endregion

		#region EditorStyleInfo

		/// <summary>
		/// The three editor style references (normal, focused, read-only) start null; none of them
		/// is checked against the AppearanceStyles list.
		/// </summary>
		protected CAppearanceStyleInfo FEditorStyleInfo = null;
		public CAppearanceStyleInfo EditorStyleInfo
		{
			get { return FEditorStyleInfo; }
			set { FEditorStyleInfo = value; }
		}

		#endregion

		#region EditorFocusedStyleInfo

		protected CAppearanceStyleInfo FEditorFocusedStyleInfo = null;
		public CAppearanceStyleInfo EditorFocusedStyleInfo
		{
			get { return FEditorFocusedStyleInfo; }
			set { FEditorFocusedStyleInfo = value; }
		}

		#endregion

		#region EditorReadOnlyStyleInfo

		protected CAppearanceStyleInfo FEditorReadOnlyStyleInfo = null;
		public CAppearanceStyleInfo EditorReadOnlyStyleInfo
		{
			get { return FEditorReadOnlyStyleInfo; }
			set { FEditorReadOnlyStyleInfo = value; }
		}

		#endregion

		#endregion

		#region Security

		#region CompanyRightsEnabled

		/// <summary>
		/// The …RightsEnabled switches, AuditEnabled and ActiveUsersEnabled all default to false
		/// and are independent bools; enabling view rights here does not switch on managed,
		/// unmanaged or united view rights.
		/// </summary>
		protected bool FCompanyRightsEnabled = false;
		public bool CompanyRightsEnabled
		{
			get { return FCompanyRightsEnabled; }
			set { FCompanyRightsEnabled = value; }
		}

		#endregion

		#region PeriodRightsEnabled

		protected bool FPeriodRightsEnabled = false;
		public bool PeriodRightsEnabled
		{
			get { return FPeriodRightsEnabled; }
			set { FPeriodRightsEnabled = value; }
		}

		#endregion

		#region CommandRightsEnabled

		protected bool FCommandRightsEnabled = false;
		public bool CommandRightsEnabled
		{
			get { return FCommandRightsEnabled; }
			set { FCommandRightsEnabled = value; }
		}

		#endregion

		#region ReportRightsEnabled

		protected bool FReportRightsEnabled = false;
		public bool ReportRightsEnabled
		{
			get { return FReportRightsEnabled; }
			set { FReportRightsEnabled = value; }
		}

		#endregion

		#region UserReportRightsEnabled

		protected bool FUserReportRightsEnabled = false;
		public bool UserReportRightsEnabled
		{
			get { return FUserReportRightsEnabled; }
			set { FUserReportRightsEnabled = value; }
		}

		#endregion

		#region PartRightsEnabled

		protected bool FPartRightsEnabled = false;
		public bool PartRightsEnabled
		{
			get { return FPartRightsEnabled; }
			set { FPartRightsEnabled = value; }
		}

		#endregion

		#region PartManagerRightsEnabled

		protected bool FPartManagerRightsEnabled = false;
		public bool PartManagerRightsEnabled
		{
			get { return FPartManagerRightsEnabled; }
			set { FPartManagerRightsEnabled = value; }
		}

		#endregion

		#region DataObjectRightsEnabled

		protected bool FDataObjectRightsEnabled = false;
		public bool DataObjectRightsEnabled
		{
			get { return FDataObjectRightsEnabled; }
			set { FDataObjectRightsEnabled = value; }
		}

		#endregion

		#region DataObjectReportRightsEnabled

		protected bool FDataObjectReportRightsEnabled = false;
		public bool DataObjectReportRightsEnabled
		{
			get { return FDataObjectReportRightsEnabled; }
			set { FDataObjectReportRightsEnabled = value; }
		}

		#endregion

		#region DataObjectUserReportRightsEnabled

		protected bool FDataObjectUserReportRightsEnabled = false;
		public bool DataObjectUserReportRightsEnabled
		{
			get { return FDataObjectUserReportRightsEnabled; }
			set { FDataObjectUserReportRightsEnabled = value; }
		}

		#endregion

		#region TableRightsEnabled

		protected bool FTableRightsEnabled = false;
		public bool TableRightsEnabled
		{
			get { return FTableRightsEnabled; }
			set { FTableRightsEnabled = value; }
		}

		#endregion

		#region ViewRightsEnabled

		protected bool FViewRightsEnabled = false;
		public bool ViewRightsEnabled
		{
			get { return FViewRightsEnabled; }
			set { FViewRightsEnabled = value; }
		}

		#endregion

		#region ManagedViewRightsEnabled

		protected bool FManagedViewRightsEnabled = false;
		public bool ManagedViewRightsEnabled
		{
			get { return FManagedViewRightsEnabled; }
			set { FManagedViewRightsEnabled = value; }
		}

		#endregion

		#region UnManagedViewRightsEnabled

		protected bool FUnManagedViewRightsEnabled = false;
		public bool UnManagedViewRightsEnabled
		{
			get { return FUnManagedViewRightsEnabled; }
			set { FUnManagedViewRightsEnabled = value; }
		}

		#endregion

		#region UnitedViewRightsEnabled

		protected bool FUnitedViewRightsEnabled = false;
		public bool UnitedViewRightsEnabled
		{
			get { return FUnitedViewRightsEnabled; }
			set { FUnitedViewRightsEnabled = value; }
		}

		#endregion

		#region ProcedureRightsEnabled

		protected bool FProcedureRightsEnabled = false;
		public bool ProcedureRightsEnabled
		{
			get { return FProcedureRightsEnabled; }
			set { FProcedureRightsEnabled = value; }
		}

		#endregion

		#region AuditEnabled

		protected bool FAuditEnabled = false;
		public bool AuditEnabled
		{
			get { return FAuditEnabled; }
			set { FAuditEnabled = value; }
		}

		#endregion

		#region ActiveUsersEnabled

		protected bool FActiveUsersEnabled = false;
		public bool ActiveUsersEnabled
		{
			get { return FActiveUsersEnabled; }
			set { FActiveUsersEnabled = value; }
		}

		#endregion

		#region MinimumPasswordLength

		/// <summary>
		/// A byte, so the stored length is limited to 0 through 255; the default is 0 and the
		/// setter does not validate the value.
		/// </summary>
		protected byte FMinimumPasswordLength = 0;
		public byte MinimumPasswordLength
		{
			get { return FMinimumPasswordLength; }
			set { FMinimumPasswordLength = value; }
		}

		#endregion

		#region PasswordStrength

		/// <summary>
		/// Defaults to CPasswordStrength.None.
		/// </summary>
		protected CPasswordStrength FPasswordStrength = CPasswordStrength.None;
		public CPasswordStrength PasswordStrength
		{
			get { return FPasswordStrength; }
			set { FPasswordStrength = value; }
		}

		#endregion

		#region RenewedPasswordValidityDuration

		/// <summary>
		/// A short, so values range from -32768 to 32767; the default is 0 and negative values are
		/// not rejected.
		/// </summary>
		protected short FRenewedPasswordValidityDuration = 0;
		public short RenewedPasswordValidityDuration
		{
			get { return FRenewedPasswordValidityDuration; }
			set { FRenewedPasswordValidityDuration = value; }
		}

		#endregion

		#region UnrepeatedPasswordCount

		/// <summary>
		/// Same short range and zero default as the validity duration above, with no validation in
		/// the setter.
		/// </summary>
		protected short FUnrepeatedPasswordCount = 0;
		public short UnrepeatedPasswordCount
		{
			get { return FUnrepeatedPasswordCount; }
			set { FUnrepeatedPasswordCount = value; }
		}

		#endregion

		#region AllowedWrongPasswordEntryCount

		/// <summary>
		/// Short with default 0; stored as given.
		/// </summary>
		protected short FAllowedWrongPasswordEntryCount = 0;
		public short AllowedWrongPasswordEntryCount
		{
			get { return FAllowedWrongPasswordEntryCount; }
			set { FAllowedWrongPasswordEntryCount = value; }
		}

		#endregion

		#region AuthorityPriority

		/// <summary>
		/// Defaults to LowAuthority.
		/// </summary>
		protected CAuthorityPriority FAuthorityPriority = CAuthorityPriority.LowAuthority;

		public CAuthorityPriority AuthorityPriority
		{
			get { return FAuthorityPriority; }
			set { FAuthorityPriority = value; }
		}

		#endregion

		#region ListAccessLevel

		/// <summary>
		/// Starts at the most permissive list level named by the enum, ViewAddEditDelete.
		/// </summary>
		protected CListAccessLevel FListAccessLevel = CListAccessLevel.ViewAddEditDelete;
		public CListAccessLevel ListAccessLevel
		{
			get { return FListAccessLevel; }
			set { FListAccessLevel = value; }
		}

		#endregion

		#region FieldAccessLevel

		/// <summary>
		/// Defaults to ViewEdit.
		/// </summary>
		protected CFieldAccessLevel FFieldAccessLevel = CFieldAccessLevel.ViewEdit;

		public CFieldAccessLevel FieldAccessLevel
		{
			get { return FFieldAccessLevel; }
			set { FFieldAccessLevel = value; }
		}

		#endregion

		#region ObjectAccessible

		/// <summary>
		/// Defaults to Accessible.
		/// </summary>
		protected CObjectAccessible FObjectAccessible = CObjectAccessible.Accessible;

		public CObjectAccessible ObjectAccessible
		{
			get { return FObjectAccessible; }
			set { FObjectAccessible = value; }
		}

		#endregion

		#region OnlyOwnCreatedObjectsAccessible

		/// <summary>
		/// Uses the three-way CDefaultYesNo type but starts at No rather than a default member.
		/// </summary>
		protected CDefaultYesNo FOnlyOwnCreatedObjectsAccessible = CDefaultYesNo.No;

		public CDefaultYesNo OnlyOwnCreatedObjectsAccessible
		{
			get { return FOnlyOwnCreatedObjectsAccessible; }
			set { FOnlyOwnCreatedObjectsAccessible = value; }
		}

		#endregion

		#endregion

		#region Management & Design

		#region FormDesignDefaultPadding

		/// <summary>
		/// Form-design defaults are padding 5, spacing 0, group padding 0, group spacing 2 and
		/// text-to-control distance 5; all are plain ints with no range checks.
		/// </summary>
		protected int FFormDesignDefaultPadding = 5;

		public int FormDesignDefaultPadding
		{
			get { return FFormDesignDefaultPadding; }
			set { FFormDesignDefaultPadding = value; }
		}

		#endregion

		#region FormDesignDefaultSpacing

		protected int FFormDesignDefaultSpacing = 0;

		public int FormDesignDefaultSpacing
		{
			get { return FFormDesignDefaultSpacing; }
			set { FFormDesignDefaultSpacing = value; }
		}

		#endregion

		#region FormDesignDefaultGroupPadding

		protected int FFormDesignDefaultGroupPadding = 0;

		public int FormDesignDefaultGroupPadding
		{
			get { return FFormDesignDefaultGroupPadding; }
			set { FFormDesignDefaultGroupPadding = value; }
		}

		#endregion

		#region FormDesignDefaultGroupSpacing

		/// <summary>
		/// One of only two non-zero form-design defaults besides the padding and text distance
		/// values.
		/// </summary>
		protected int FFormDesignDefaultGroupSpacing = 2;

		public int FormDesignDefaultGroupSpacing
		{
			get { return FFormDesignDefaultGroupSpacing; }
			set { FFormDesignDefaultGroupSpacing = value; }
		}

		#endregion

		#region FormDesignDefaultTextToControlDistance

		protected int FFormDesignDefaultTextToControlDistance = 5;

		public int FormDesignDefaultTextToControlDistance
		{
			get { return FFormDesignDefaultTextToControlDistance; }
			set { FFormDesignDefaultTextToControlDistance = value; }
		}

		#endregion

		#region FormDesignUseAlwaysDefaultSettings

		/// <summary>
		/// A single bool kept beside the numeric defaults; nothing in this class ties it to them.
		/// </summary>
		protected bool FFormDesignUseAlwaysDefaultSettings = false;

		public bool FormDesignUseAlwaysDefaultSettings
		{
			get { return FFormDesignUseAlwaysDefaultSettings; }
			set { FFormDesignUseAlwaysDefaultSettings = value; }
		}

		#endregion
		#endregion

	  #region ProjectDependencies

	  /// <summary>
	  /// Every collection from here on follows one pattern: the field stays null until its getter
	  /// first runs, then a list is built with the matching Load method passed in, and the same
	  /// instance is returned on every later read.
	  /// </summary>
	  protected CNamedObjectList<CProjectInfo> FProjectDependencies = null;
	  public CNamedObjectList<CProjectInfo> ProjectDependencies
	  {
	      get
	      {
	          // The null test makes the list a one-time creation; because there is no setter, a
	          // subclass can only substitute its own list by assigning the protected field before
	          // the first read.
	          if (FProjectDependencies == null) FProjectDependencies = new CNamedObjectList<CProjectInfo>(LoadProjectDependencies);
	          return FProjectDependencies;
	      }
	  }

	  #endregion

	  #region ProvidedCultures

	  /// <summary>
	  /// Uses CAutoLoadList instead of a named-object list because CultureInfo items are not this
	  /// framework's named objects.
	  /// </summary>
	  protected CAutoLoadList<CultureInfo> FProvidedCultures = null;

	  public CAutoLoadList<CultureInfo> ProvidedCultures
	  {
	      get
	      {
	          if (FProvidedCultures == null) FProvidedCultures = new CAutoLoadList<CultureInfo>(LoadProvidedCultures);
	          return FProvidedCultures;
	      }
	  }

	  #endregion

	  #region Modules

	  protected CNamedObjectList<CModuleInfo> FModules = null;
	  public CNamedObjectList<CModuleInfo> Modules
	  {
	      get
	      {
	          if (FModules == null) FModules = new CNamedObjectList<CModuleInfo>(LoadModules);
	          return FModules;
	      }
	  }

	  #endregion

	  #region Libraries

	  /// <summary>
	  /// Libraries, Databases, Tables, Parts, Constants, Reports, SqlCommands and the security
	  /// lists use dedicated list types rather than the generic named-object list, but they follow
	  /// the same lazy creation.
	  /// </summary>
	  protected CLibraryInfoList FLibraries = null;

	  public CLibraryInfoList Libraries
	  {
	      get
	      {
	          if (FLibraries == null) FLibraries = new CLibraryInfoList(LoadLibraries);
	          return FLibraries;
	      }
	  }

	  #endregion

	  #region Commands

	  protected CNamedObjectList<CCommandInfo> FCommands = null;
	  public CNamedObjectList<CCommandInfo> Commands
	  {
	      get
	      {
	          if (FCommands == null) FCommands = new CNamedObjectList<CCommandInfo>(LoadCommands);
	          return FCommands;
	      }
	  }

	  #endregion

	  #region Databases

	  protected CDatabaseInfoList FDatabases = null;
	  public CDatabaseInfoList Databases
	  {
			get
			{
				if (FDatabases == null) FDatabases = new CDatabaseInfoList(LoadDatabases);
				return FDatabases;
			}
	  }

	  #endregion

		#region Tables

		/// <summary>
		/// Tables, views of each kind, procedures, parts, part managers and reports each have a
		/// separate group list built with its own Load…Groups method, so items and their groups are
		/// loaded independently.
		/// </summary>
		protected CTableInfoList FTables = null;
		public CTableInfoList Tables
		{
			get
			{
				if (FTables == null) FTables = new CTableInfoList(LoadTables);
				return FTables;
			}
		}

		#endregion

		#region TableGroups

		protected CGroupInfoList FTableGroups = null;

		public CGroupInfoList TableGroups
		{
			get
			{
				if (FTableGroups == null) FTableGroups = new CGroupInfoList(LoadTableGroups);
				return FTableGroups;
			}
		}

		#endregion

		#region Views

		protected CDataObjectInfoList<CViewInfo> FViews = null;
		public CDataObjectInfoList<CViewInfo> Views
		{
			get
			{
				if (FViews == null) FViews = new CDataObjectInfoList<CViewInfo>(LoadViews);
				return FViews;
			}
		}

		#endregion

		#region ViewGroups

		protected CGroupInfoList FViewGroups = null;

		public CGroupInfoList ViewGroups
		{
			get
			{
				if (FViewGroups == null) FViewGroups = new CGroupInfoList(LoadViewGroups);
				return FViewGroups;
			}
		}

		#endregion

		#region ManagedViews

		protected CDataObjectInfoList<CManagedViewInfo> FManagedViews = null;
		public CDataObjectInfoList<CManagedViewInfo> ManagedViews
		{
			get
			{
				if (FManagedViews == null) FManagedViews = new CDataObjectInfoList<CManagedViewInfo>(LoadManagedViews);
				return FManagedViews;
			}
		}

		#endregion

		#region ManagedViewGroups

		protected CGroupInfoList FManagedViewGroups = null;

		public CGroupInfoList ManagedViewGroups
		{
			get
			{
				if (FManagedViewGroups == null) FManagedViewGroups = new CGroupInfoList(LoadManagedViewGroups);
				return FManagedViewGroups;
			}
		}

		#endregion

		#region UnManagedViews

		protected CDataObjectInfoList<CUnManagedViewInfo> FUnManagedViews = null;
		public CDataObjectInfoList<CUnManagedViewInfo> UnManagedViews
		{
			get
			{
				if (FUnManagedViews == null) FUnManagedViews = new CDataObjectInfoList<CUnManagedViewInfo>(LoadUnManagedViews);
				return FUnManagedViews;
			}
		}

		#endregion

		#region UnManagedViewGroups

		protected CGroupInfoList FUnManagedViewGroups = null;

		public CGroupInfoList UnManagedViewGroups
		{
			get
			{
				if (FUnManagedViewGroups == null) FUnManagedViewGroups = new CGroupInfoList(LoadUnManagedViewGroups);
				return FUnManagedViewGroups;
			}
		}

		#endregion

		#region UnitedViews

		protected CDataObjectInfoList<CUnitedViewInfo> FUnitedViews = null;
		public CDataObjectInfoList<CUnitedViewInfo> UnitedViews
		{
			get
			{
				if (FUnitedViews == null) FUnitedViews = new CDataObjectInfoList<CUnitedViewInfo>(LoadUnitedViews);
				return FUnitedViews;
			}
		}

		#endregion

		#region UnitedViewGroups

		protected CGroupInfoList FUnitedViewGroups = null;

		public CGroupInfoList UnitedViewGroups
		{
			get
			{
				if (FUnitedViewGroups == null) FUnitedViewGroups = new CGroupInfoList(LoadUnitedViewGroups);
				return FUnitedViewGroups;
			}
		}

		#endregion

		#region Procedures

		#region FProcedures

		/// <summary>
		/// Procedures share the generic data-object list type with the view kinds and part
		/// managers.
		/// </summary>
		protected CDataObjectInfoList<CProcedureInfo> FProcedures = null;
		public CDataObjectInfoList<CProcedureInfo> Procedures
		{
			get
			{
				if (FProcedures == null) FProcedures = new CDataObjectInfoList<CProcedureInfo>(LoadProcedures);
				return FProcedures;
			}
		}

		#endregion

		#region ProcedureGroups

		protected CGroupInfoList FProcedureGroups = null;

		public CGroupInfoList ProcedureGroups
		{
			get
			{
				if (FProcedureGroups == null) FProcedureGroups = new CGroupInfoList(LoadProcedureGroups);
				return FProcedureGroups;
			}
		}

		#endregion

		#region FSqlCommands

		/// <summary>
		/// SQL commands sit in the Procedures region but have their own list type and loader.
		/// </summary>
		protected CSqlCommandInfoList FSqlCommands = null;
		public CSqlCommandInfoList SqlCommands
		{
			get
			{
				if (FSqlCommands == null) FSqlCommands = new CSqlCommandInfoList(LoadSqlCommands);
				return FSqlCommands;
			}
		}

		#endregion

		#endregion

		#region Parts

		#region FParts

		/// <summary>
		/// Parts use CPartInfoList, while PartManagers use the generic data-object list.
		/// </summary>
		protected CPartInfoList FParts = null;
		public CPartInfoList Parts
		{
			get
			{
				if (FParts == null) FParts = new CPartInfoList(LoadParts);
				return FParts;
			}
		}

		#endregion

		#region FPartGroups

		protected CGroupInfoList FPartGroups = null;

		public CGroupInfoList PartGroups
		{
			get
			{
				if (FPartGroups == null) FPartGroups = new CGroupInfoList(LoadPartGroups);
				return FPartGroups;
			}
		}

		#endregion

		#region FPartManagers

		protected CDataObjectInfoList<CPartManagerInfo> FPartManagers = null;
		public CDataObjectInfoList<CPartManagerInfo> PartManagers
		{
			get
			{
				if (FPartManagers == null) FPartManagers = new CDataObjectInfoList<CPartManagerInfo>(LoadPartManagers);
				return FPartManagers;
			}
		}

		#endregion

		#region FPartManagerGroups

		protected CGroupInfoList FPartManagerGroups = null;

		public CGroupInfoList PartManagerGroups
		{
			get
			{
				if (FPartManagerGroups == null) FPartManagerGroups = new CGroupInfoList(LoadPartManagerGroups);
				return FPartManagerGroups;
			}
		}

		#endregion

		#endregion

		#region Constants

		/// <summary>
		/// Constants, character sets, texts, images, appearance styles and regular expressions are
		/// each a separate lazily built list.
		/// </summary>
		protected CConstantInfoList FConstants = null;
		public CConstantInfoList Constants
		{
			get
			{
				if (FConstants == null) FConstants = new CConstantInfoList(LoadConstants);
				return FConstants;
			}
		}

		#endregion

		#region CharacterSets

		protected CNamedObjectList<CCharacterSetInfo> FCharacterSets = null;
		public CNamedObjectList<CCharacterSetInfo> CharacterSets
		{
			get
			{
				if (FCharacterSets == null) FCharacterSets = new CNamedObjectList<CCharacterSetInfo>(LoadCharacterSets);
				return FCharacterSets;
			}
		}

		#endregion

		#region Texts

		protected CNamedObjectList<CTextInfo> FTexts = null;
		public CNamedObjectList<CTextInfo> Texts
		{
			get
			{
				if (FTexts == null) FTexts = new CNamedObjectList<CTextInfo>(LoadTexts);
				return FTexts;
			}
		}

		#endregion

		#region Images

		protected CNamedObjectList<CImageInfo> FImages = null;
		public CNamedObjectList<CImageInfo> Images
		{
			get
			{
				if (FImages == null) FImages = new CNamedObjectList<CImageInfo>(LoadImages);
				return FImages;
			}
		}

		#endregion

		#region AppearanceStyles

		protected CNamedObjectList<CAppearanceStyleInfo> FAppearanceStyles = null;
		public CNamedObjectList<CAppearanceStyleInfo> AppearanceStyles
		{
			get
			{
				if (FAppearanceStyles == null) FAppearanceStyles = new CNamedObjectList<CAppearanceStyleInfo>(LoadAppearanceStyles);
				return FAppearanceStyles;
			}
		}

		#endregion

		#region RegularExpressions

		protected CNamedObjectList<CRegularExpressionInfo> FRegularExpressions = null;
		public CNamedObjectList<CRegularExpressionInfo> RegularExpressions
		{
			get
			{
				if (FRegularExpressions == null) FRegularExpressions = new CNamedObjectList<CRegularExpressionInfo>(LoadRegularExpressions);
				return FRegularExpressions;
			}
		}

		#endregion

		#region Reports

		protected CReportInfoList FReports = null;

		public CReportInfoList Reports
		{
			get
			{
				if (FReports == null) FReports = new CReportInfoList(LoadReports);
				return FReports;
			}
		}

		#endregion

		#region FReportGroups

		protected CGroupInfoList FReportGroups = null;

		public CGroupInfoList ReportGroups
		{
			get
			{
				if (FReportGroups == null) FReportGroups = new CGroupInfoList(LoadReportGroups);
				return FReportGroups;
			}
		}

		#endregion

		#region Arrivals

		#region ArrivalTrees

		/// <summary>
		/// Holds every arrival tree of the project; the four bar-specific tree references further
		/// up are set independently of this list.
		/// </summary>
		protected CArrivalTreeInfoList<CArrivalTreeItemObjectType> FArrivalTrees = null;

		public CArrivalTreeInfoList<CArrivalTreeItemObjectType> ArrivalTrees
		{
			get
			{
				if (FArrivalTrees == null) FArrivalTrees = new CArrivalTreeInfoList<CArrivalTreeItemObjectType>(LoadArrivalTrees);
				return FArrivalTrees;
			}
		}

		#endregion

		#region FToolbars

		/// <summary>
		/// Each toolbar entry is typed by the arrival tree type and its item object type, matching
		/// the element type of ArrivalTrees.
		/// </summary>
		protected CNamedObjectList<CToolbarInfo<CArrivalTreeInfo<CArrivalTreeItemObjectType>, CArrivalTreeItemObjectType>> FToolbars = null;
		public CNamedObjectList<CToolbarInfo<CArrivalTreeInfo<CArrivalTreeItemObjectType>, CArrivalTreeItemObjectType>> Toolbars
		{
			get
			{
				if (FToolbars == null) FToolbars = new CNamedObjectList<CToolbarInfo<CArrivalTreeInfo<CArrivalTreeItemObjectType>, CArrivalTreeItemObjectType>>(LoadToolbars);
				return FToolbars;
			}
		}

		#endregion

		#endregion

		#region Screens

		#region Editors

		/// <summary>
		/// The four editor lists (desktop, record list, web and web record list) share the
		/// CEditorInfo element type but each has its own field and loader, so an editor appears in
		/// a list only through that list's loader.
		/// </summary>
		protected CNamedObjectList<CEditorInfo> FEditors = null;
		public CNamedObjectList<CEditorInfo> Editors
		{
			get
			{
				if (FEditors == null) FEditors = new CNamedObjectList<CEditorInfo>(LoadEditors);
				return FEditors;
			}
		}

		#endregion

		#region RecordListEditors

		protected CNamedObjectList<CEditorInfo> FRecordListEditors = null;
		public CNamedObjectList<CEditorInfo> RecordListEditors
		{
			get
			{
				if (FRecordListEditors == null) FRecordListEditors = new CNamedObjectList<CEditorInfo>(LoadRecordListEditors);
				return FRecordListEditors;
			}
		}

		#endregion
		#region WebEditors

		protected CNamedObjectList<CEditorInfo> FWebEditors = null;
		public CNamedObjectList<CEditorInfo> WebEditors
		{
			get
			{
				if (FWebEditors == null) FWebEditors = new CNamedObjectList<CEditorInfo>(LoadWebEditors);
				return FWebEditors;
			}
		}

		#endregion

		#region WebRecordListEditors

		protected CNamedObjectList<CEditorInfo> FWebRecordListEditors = null;
		public CNamedObjectList<CEditorInfo> WebRecordListEditors
		{
			get
			{
				if (FWebRecordListEditors == null) FWebRecordListEditors = new CNamedObjectList<CEditorInfo>(LoadWebRecordListEditors);
				return FWebRecordListEditors;
			}
		}

		#endregion

		#endregion

		#region Security

		#region Roles

		#region Attributes

		/// <summary>
		/// Roles, special rights and right dependencies are the three lazily loaded security lists;
		/// the rights switches above are plain flags and do not depend on them.
		/// </summary>
		protected CRoleInfoList FRoles = null;
		public CRoleInfoList Roles
		{
			get
			{
				if (FRoles == null) FRoles = new CRoleInfoList(LoadRoles);
				return FRoles;
			}
		}

		#endregion

		#endregion

		#region Special rights

		#region Attributes

		protected CSpecialRightInfoList FSpecialRights = null;
		public CSpecialRightInfoList SpecialRights
		{
			get
			{
				if (FSpecialRights == null) FSpecialRights = new CSpecialRightInfoList(LoadSpecialRights);
				return FSpecialRights;
			}
		}

		#endregion

		#endregion

		#region Right dependencies

		#region Attributes

		protected CRightDependencyInfoList FRightDependencies = null;
		public CRightDependencyInfoList RightDependencies
		{
			get
			{
				if (FRightDependencies == null) FRightDependencies = new CRightDependencyInfoList(LoadRightDependencies);
				return FRightDependencies;
			}
		}

		#endregion
		#endregion

		#endregion

		#region General

		/// <summary>
		/// True only when this project is a dependency of its container's main project.
		/// </summary>
		public bool IsDependentWithMainProject
		{
			get
			{
				// The checks short-circuit in order. It is false with no container, false with no
				// main project, and false when this object is the main project. Otherwise it looks
				// this project's No up in the main project's dependencies, which builds that list
				// on first use. Example: the main project lists dependencies numbered 2 and 7 and
				// this project has No 7, so GetByNo(7) is non-null and the result is true.
				return
					(Projects != null) &&
					(Projects.MainProjectInfo != null) &&
					(Projects.MainProjectInfo != this) &&
					(Projects.MainProjectInfo.ProjectDependencies.GetByNo(No) != null);
			}
		}

		#endregion

		#region Compilation

		/// <summary>
		/// Created once and reused by GetScriptFileName and by script code elsewhere.
		/// </summary>
		protected CLocalCompiler FCompiler = null;
		public CLocalCompiler Compiler
		{
			get
			{
				// Dereferences Projects without a null check, so a detached project throws here.
				// ScriptLanguage is read only at creation, so changing it afterwards does not
				// affect an existing compiler.
				if (FCompiler == null) FCompiler = new CLocalCompiler(Projects.ScriptDomain, ScriptLanguage);
				return FCompiler;
			}
		}
		/// <summary>
		/// Built on each read from the helper's prefix for this project followed by ToString(), so
		/// it changes if either input changes.
		/// </summary>
		public string AssemblyName
		{
			get { return CProjectInfoHelper.GetProjectNamePrefix(this) + this.ToString(); }
		}

		/// <summary>
		/// Does double duty: it holds the raw assembly bytes set through Assembly until ScriptClass
		/// replaces them with the result of CScriptHelper.GetScriptClass.
		/// </summary>
		protected object FScriptObject = null;

		/// <summary>
		/// The getter casts with as, so once FScriptObject holds anything other than a byte array
		/// it returns null; setting it stores bytes again and lets ScriptClass convert them anew.
		/// </summary>
		public byte[] Assembly
		{
			get { return FScriptObject as byte[]; }
			set { FScriptObject = value; }
		}

		/// <summary>
		/// Conversion and state check are separate: bytes are turned into the script class whenever
		/// present, but the class is only handed out while the container is in the Default state.
		/// </summary>
		public Type ScriptClass
		{
			get
			{
				// Replaces the bytes with the converted result, so on the next read Assembly is
				// null and the conversion is skipped. Example: after Assembly is set, the first
				// read converts, and later reads only return the cached value. This runs even when
				// the state check below then returns null.
				if (Assembly != null) FScriptObject = CScriptHelper.GetScriptClass(this, Assembly);
				// Dereferences Projects unguarded. In any state other than
				// CProjectInfoState.Default the result is null even though a class may already be
				// cached.
				if (Projects.State == CProjectInfoState.Default) return FScriptObject as Type; else return null;
			}
		}

		/// <summary>
		/// Nests two Path.Combine calls, giving &lt;application base&gt;\Scripts\&lt;Name&gt;; for
		/// a project named Sales that is &lt;application base&gt;\Scripts\Sales.
		/// </summary>
		public string GetScriptsDirectory()
		{ return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts"), Name); }

		/// <summary>
		/// The existence test avoids the DirectoryNotFoundException that Directory.Delete throws
		/// for a missing folder.
		/// </summary>
		public void DeleteScriptsDirectory()
		{
			string tDirName = GetScriptsDirectory();
			// The recursive flag deletes the folder together with every file and subfolder in it.
			if (Directory.Exists(tDirName)) Directory.Delete(tDirName, true);
		}

		/// <summary>
		/// Makes the folder only when it is absent; Directory.CreateDirectory also creates the
		/// intermediate Scripts folder if it does not exist.
		/// </summary>
		public void CreateScriptsDirectory()
		{
			string tDirName = GetScriptsDirectory();
			// The guard is an early skip; CreateDirectory itself does not fail on an existing
			// folder.
			if (!Directory.Exists(tDirName)) Directory.CreateDirectory(tDirName);
		}

		/// <summary>
		/// Joins the object's AssemblyName and the compiler's extension with a dot. Example:
		/// AssemblyName PSales and extension ext give PSales.ext. Reading Compiler here creates the
		/// compiler on first use, so Projects must be set.
		/// </summary>
		public string GetScriptFileName(ICompileableObject Object)
		{ return Object.AssemblyName + "." + Compiler.FileExtension; }

		/// <summary>
		/// Places the file from GetScriptFileName inside this project's scripts folder.
		/// </summary>
		public string GetScriptFullFileName(ICompileableObject Object)
		{ return Path.Combine(GetScriptsDirectory(), GetScriptFileName(Object)); }

		/// <summary>
		/// Picks the class template whose array position equals the integer value of ScriptLanguage
		/// and inserts Script as {0}. Because Script is a format argument rather than the format
		/// string, braces inside the script text are copied through unchanged.
		/// </summary>
		public string GetClassScript(string Script)
		{ return string.Format(CScriptHelper.ClassTemplates[(int)ScriptLanguage], Script); }

		/// <summary>
		/// Uses the method template for the same language index, with MethodName filling {0} and
		/// Script filling {1}.
		/// </summary>
		public string GetMethodScript(string MethodName, string Script)
		{ return string.Format(CScriptHelper.MethodTemplates[(int)ScriptLanguage], MethodName, Script); }

		#endregion

		#endregion
	}
}
