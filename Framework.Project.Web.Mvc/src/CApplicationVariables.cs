/*
 * Holds application-wide web settings as public, mutable fields with defaults: theme names and
 * theme resource lists, page types, per-page and per-form flags, grid page sizes, UI switches,
 * route paths, output and upload options, and license counters. The class has no methods, so
 * nothing validates or synchronizes these values, and code holding the instance reads and writes
 * the fields directly. Per-item dictionaries sit beside single default fields of the same kind,
 * such as GridPageSizes next to DefaultGridPageSize. Every dictionary starts empty. Each
 * dictionary matches keys by its key type's own equality.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web;

using DevExpress.Web.ASPxClasses;

using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
	public class CApplicationVariables :CDefaultTypeObject<CApplicationVariables>
	{
		//------------------------ Performance ------------------------
		public Int32 SessionCount = 0;
        /// <summary>
        /// Starts null, so anything that reads it before an application object is assigned must
        /// handle null.
        /// </summary>
        public CWebProjectApplication ProjectApplication = null;
		// ------------------------------ Theme -------------------------
		public string DefaultTheme = "Office2010Silver";
		/// <summary>
		/// Starts with the same value as DefaultTheme, but the two are separate strings, so
		/// changing one leaves the other unchanged.
		/// </summary>
		public string ThemeName_DevEx = "Office2010Silver";
		public string ThemeName_Telerik = "Office2010Blue";
		/// <summary>
		/// The default string comparer is ordinal and case-sensitive, so theme names that differ
		/// only in case become separate entries. Assigning through the indexer replaces an existing
		/// list, while Add throws on a duplicate key.
		/// </summary>
		public Dictionary<string, List<CControlSkinIDAndCssClass>> ThemeControlSkinIDs = new Dictionary<string, List<CControlSkinIDAndCssClass>>();
		/// <summary>
		/// Each key holds exactly one LinkElement. Registering a second stylesheet under the same
		/// key replaces the first or throws, depending on whether the indexer or Add is used.
		/// </summary>
		public Dictionary<string, LinkElement> ThemeCssList = new Dictionary<string, LinkElement>();
		public Dictionary<string, ScriptElement> ThemeJsList = new Dictionary<string, ScriptElement>();


		//------------------------ Application Properties ------------------------
        public System.Type MainPage = typeof(CMainPage);
        /// <summary>
        /// Like MainPage, this stores a Type, not a page instance, so assigning another page class
        /// only changes the type referenced here.
        /// </summary>
        public System.Type LoginPage = typeof(CLoginPage);
        public string ResourceDllName = @"Framework.Project.Web.Mvc.AResource.dll";
		public Dictionary<string, CHttpHandlerRouteProp> Handlers = new Dictionary<string, CHttpHandlerRouteProp>();
		public Dictionary<System.Type, string> HandlerFileNames = new Dictionary<Type, string>();
		public Dictionary<System.Type, string> PageMasterPages = new Dictionary<Type, string>();
		/// <summary>
		/// Matching uses CFormInfo's Equals and GetHashCode, which compare references unless that
		/// type overrides them, so a separately built but equal-looking CFormInfo may not find the
		/// entry.
		/// </summary>
		public Dictionary<CFormInfo, string> FormMasterPages = new Dictionary<CFormInfo, string>();
		/// <summary>
		/// Type keys match by exact runtime type, so a subclass of a page is a different key from
		/// its base page and needs its own entry.
		/// </summary>
		public Dictionary<System.Type, bool> RequiresAuthenticationPages = new Dictionary<Type, bool>();
		public Dictionary<CFormInfo, bool> RequiresAuthenticationForms = new Dictionary<CFormInfo, bool>();
		public Dictionary<System.Type, bool> PopupPages = new Dictionary<Type, bool>();
		public Dictionary<CFormInfo, bool> PopupForms = new Dictionary<CFormInfo, bool>();
		public Dictionary<CPartFormInfo, bool> ModifiedWarningPartForms = new Dictionary<CPartFormInfo, bool>();
		public Dictionary<System.Type, bool> ScrollablePages = new Dictionary<Type, bool>();
		public Dictionary<CFormInfo, bool> ScrollableForms = new Dictionary<CFormInfo, bool>();
		public Dictionary<CPartInfo, bool> SavePartChildTablesInstantlyParts = new Dictionary<CPartInfo, bool>();
		public Dictionary<CFormInfo, Int32> GridPageSizes = new Dictionary<CFormInfo, Int32>();
		public Dictionary<CFormInfo, Int32> ChooseGridPageSizes = new Dictionary<CFormInfo, Int32>();
		public Dictionary<CFormInfo, Int32> SimpleGridPageSizes = new Dictionary<CFormInfo, Int32>();
		public Dictionary<CPartFormTableControlInfo, Int32> PartPageGridPageSizes = new Dictionary<CPartFormTableControlInfo, Int32>();
		public Int32 AsyncPostBackTimeout = 300;
		/// <summary>
		/// Defaults are 10 for grids, 15 for choose grids, 15 for simple grids and 10 for part page
		/// grids, each sitting beside a per-item dictionary of the same kind.
		/// </summary>
		public Int32 DefaultGridPageSize = 10;
		public Int32 DefaultChooseGridPageSize = 15;
		public Int32 DefaultSimpleGridPageSize = 15;
		public Int32 DefaultPartPageGridPageSize = 10;
		public bool SetOrderedFieldsAsSortedColumn = false;
		public int RadWindowExtraWidth = 20;
		public int RadWindowExtraHeight = 50;
		public int DialogExtraWidth = 5;
		public int DialogExtraHeight = 5;
		public int PartPageExtraWidth = 30;
		public int PartPageExtraHeight = 30;
		public Double PartPageWidthFactor = 1;
		public Double PartPageHeightFactor = 1;
		public bool PartPagePixelSizeMode = false;
        public bool ShowPageScrollbars = true;
        public bool ShowPopupPageScrollbars = true;
		public bool WindowManagerEnabled = true;
		public bool GridRowButtonsEnabled = true;
		public bool ShowNewButtonInGridHeader = true;
		public bool ShowNewButtonInGridEmptyRow = false;
		public bool ShowNewButtonInGridRowButtons = false;
		public bool GridRowChooseButtonEnabled = false;
		/// <summary>
		/// Fully qualified because, inside this class, the plain name ButtonType refers to the
		/// CButtonType field below, and that field's type is not this enum.
		/// </summary>
		public System.Web.UI.WebControls.ButtonType GridRowButtonType = System.Web.UI.WebControls.ButtonType.Image;
		public bool GridRowButtonsAsLastColumn = false;
		public bool SetSelectColumnsDefaultWidth = true;
		public Int32 SelectColumnsDefaultWidth = 30;
		public bool SetCommandColumnsDefaultWidth = true;
		public Int32 CommandColumnsDefaultWidth = 80;
		public bool ShowDataAsToolTipOnGridDataCells = false;
		public bool ShowImageEditorImageInPopup = true;
		public bool SelectAllTextWhenMaskedEditorGotFocus = true;
		public bool UseCommonPopupCalendar = true;
		public String SaveNotificationScript = "";
		public String ChooseItemText = "";
		public String EmptyDataRowText = "";
		public String RecordListEmptyDataRowText = "";
		public String GridHeaderNewButtonSkinID = "";
		public String GridNewButtonSkinID = "";
		public String GridViewButtonSkinID = "";
		public String GridOpenButtonSkinID = "";
		public String GridDeleteButtonSkinID = "";
		public String GridChooseButtonSkinID = "";
		public String GridMoveUpButtonSkinID = "";
		public String GridMoveDownButtonSkinID = "";
        public bool PartMainFormsAreNotPopup = false;
        public bool PopupPagesAreModal = false;
        public bool RememberMeEnabled = true;
        public bool MultiLanguageEnabled = true;
        public String MultiLanguageKeyword = "Common";
		public String ProjectWebPageTitleName = "TORDAZA Framework";
		public bool NativeEditors = false;
		public bool AutoResizeEditorsWithContainer = true;
		public bool SingleColumnObjectRelationComboBox = true;
		public bool CreateThemeControl = true;
		public bool TreeNodeDoubleClickMode = false;
        /// <summary>
        /// This field shares its name with the WebControls enum, which is why GridRowButtonType
        /// must spell the enum out in full.
        /// </summary>
        public CButtonType ButtonType = CButtonType.Button;
		public bool DeleteUnCheckedRow = true;
		public bool RejectUnSavedPart = false;
		public bool CheckUnSavedPartOnTabChange = false;
		public bool SavePartChildTablesInstantly = false;
        /// <summary>
        /// Unlike the other text settings, which default to empty strings, this one starts null, so
        /// readers must handle both null and empty.
        /// </summary>
        public String PageIcon = null;
        public String GoogleAnalyticsID = "";

		//------------------------ Page Routes ------------------------
		public String MasterPageName = "";
		/// <summary>
		/// Route names in this group start and end with a slash, and the main page is the bare root
		/// "/".
		/// </summary>
		public String MainPageUrlName = "/";
		public String PingPageUrlName = "/ping/";
		public String LoginPageUrlName = "/login/";
		public String ChangePasswordPageUrlName = "/changepassword/";
		public String PartRecordListPageUrlName = @"/Part/List/";
		public String PartPageEditRecordUrlName = "/Part/Edit/";
		public String PartPageCopyRecordUrlName = "/Part/Copy/";
		public String PartPageNewRecordUrlName = "/Part/New/";
		public String RecordInfoPageUrlName = "/Part/RecordInfo/";
		public String PartImageHandlerUrlName = "/Part/ImageHandler/";
        /// <summary>
        /// Despite the FileName suffix, it holds a slash-delimited route in the same form as the
        /// URL names around it.
        /// </summary>
        public String PartPdfHandlerFileName = "/Part/PdfHandler/";
		public String PartUploadImagePageUrlName = "/Part/UploadImage/";
		public String PartSettingsPageUrlName = "/Part/Settings/";
		public String PartFileHandlerUrlName = "/Part/File/";
		/// <summary>
		/// From here down, route names default to empty strings instead of slash-delimited paths.
		/// </summary>
		public String EmptyImageHandlerUrlName = "";
		public String PartManagerPageUrlName = "";
		public String ChooseConstantValuesPageUrlName = "";
		public String BlankPageUrlName = "";
		public String InformationsPageUrlName = "";
		public String XtraReportPageUrlName = "";
		public String CrystalReportPageUrlName = "";
		public String GridReportPageUrlName = "";
		public String DataObjectXtraReportPageUrlName = "";
		public String DataObjectCrystalReportPageUrlName = "";
		public String DataObjectGridReportPageUrlName = "";
		public String RecordListChoosePageUrlName = "";
		public String ErrorPageUrlName = "";
		public String PartPageGridControlUrlName = "";
		public String ImageHandlerUrlName = "";
		public String ProjectImageHandlerUrlName = "";
		public String DataObjectImageHandlerUrlName = "";
		public String DataImageHandlerUrlName = "";
		/// <summary>
		/// A Stack returns the most recently pushed URL first and has no size limit of its own, so
		/// the bound held in NotExistUrlListCount has to be applied by whatever code pushes
		/// entries.
		/// </summary>
		public Stack<String> NotExistUrlList = new Stack<String>();
		public Int32 NotExistUrlListCount = 100;

		//------------------------ Resourse Controls ------------------------
		public HtmlVersion HtmlVersion = HtmlVersion.XHtml_v1;
		public bool HtmlIsMinify = true;
		public bool JsIsMinify = true;
		public bool CssIsMinify = true;
		public bool IsRequiredAuthentication = true;
		public String VirtualPath = "";
		public bool NotLoadAllProjects = false;
		public bool IsDeleteResourceFilesWhenAppStart = false;
		public bool IsExternalApplication = false;
		public bool IsMobileApplication = false;

        public System.Type PageNotFoundPageHandler = typeof(CPageNotFoundPage);
        /// <summary>
        /// One comma-separated string with leading dots and no spaces, so code that checks an
        /// extension must split it on commas and compare whole entries.
        /// </summary>
        public String AllowedFileExtensions = ".jpg,.jpeg,.gif,.png,.bmp,.ico";
        public Int32 MaxFileSize = 0;
        public Int32 MaxImageWidth = 0;
        public Int32 MaxImageHeight = 0;

		// ------------------------------ License Control -------------------------
		public bool LicenseCheckDomain = true;
		public bool IsLicenseControlActive = false;
		public String LicenseSupportEMailAddress = "";
		public Int32 LicensedActiveUserCount = 0;
		public Int32 LicenseFileInfoUserCount = 0;
		/// <summary>
		/// Session keys use the default ordinal, case-sensitive string comparison, and each key
		/// maps to one DateTime that is replaced when the same key is set again.
		/// </summary>
		public Dictionary<String, DateTime> LicensedSessionList = new Dictionary<string, DateTime>();
		public Int32 ExpireMiliSecondDuration = 15;
	}
}
