/*
 * Serves a page that lists the records of one project object, such as a part, a part table or
 * another data object, in a DevExpress grid. The object, project and table numbers come from the
 * URL path, and the selection options come from the query string. ContentInitialize parses the URL
 * and builds or reuses a server data object. ContentPageRender assembles a window or div container
 * with an optional toolbar, the grid and, in choose mode, a selection panel. ContentFinalize
 * stores the page state in a CRecordListCacheObject keyed by the Base64 page URL. The static web
 * methods (export, refresh, move, layout reset, grid callback, position and selection changes)
 * load that entry back by objectID and return client script or grid HTML.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Framework.IO;
using Framework.Cryptography;
using Framework.Web;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Data;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Extension;
using DevExpress.Web.Mvc;
using DevExpress.Web.Mvc.UI;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxEditors;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Kayıt listesi sayfası.<br />
    /// Kayıt listesi üzerinden yapılan olası çeşitli işlemleri yönetir.
    /// </summary>
    public class CRecordListPage : CDataPage
    {
        #region Const

        /// <summary>
        /// The argument form is a format string whose {0} takes the name of a client callback.
        /// CreateListControl fills it with ChooseCallbackScript, which gives
        /// "PageMethods.DevEx.ChooseRow(s, ChooseCallback);" for the row double-click handler.
        /// ChooseCallback is the client function that RegisterChooseScript defines, so these three
        /// names must stay in step with that script.
        /// </summary>
        public const String ChooseRowScript = "PageMethods.DevEx.ChooseRow";
        public const String ChooseRowScriptWithArgument = "PageMethods.DevEx.ChooseRow(s, {0});";
        public const String ChooseCallbackScript = "ChooseCallback";

        /// <summary>
        /// Image file names for the toolbar. They are always passed through GetResourceUrl before
        /// they are assigned to a menu item. The _Disabled variants are the ones that
        /// SetMenuItemsState and the client state scripts swap in when a command's enabled check
        /// returns false. For example, a list with no rows can show MoveFirst_Disabled.png in place
        /// of MoveFirst.png.
        /// </summary>
        public const String DefaultAddImage = "MenuBar_Link.png";
        public const String DefaultNewImage = "MenuBar_New.png";
        public const String DefaultNewImage_Disabled = "MenuBar_New_Disabled.png";
        public const String DefaultViewImage = "MenuBar_View.png";
        public const String DefaultViewImage_Disabled = "MenuBar_View_Disabled.png";
        public const String DefaultMoveUpImage = "MoveUp.png";
        public const String DefaultMoveUpImage_Disabled = "MoveUp_Disabled.png";
        public const String DefaultMoveDownImage = "MoveDown.png";
        public const String DefaultMoveDownImage_Disabled = "MoveDown_Disabled.png";
        public const String DefaultEditImage = "MenuBar_Edit.png";
        public const String DefaultEditImage_Disabled = "MenuBar_Edit_Disabled.png";
        public const String DefaultDeleteImage = "MenuBar_Delete.png";
        public const String DefaultDeleteImage_Disabled = "MenuBar_Delete_Disabled.png";
        public const String DefaultCopyImage = "MenuBar_Copy.png";
        public const String DefaultCopyImage_Disabled = "MenuBar_Copy_Disabled.png";
        public const String DefaultDeleteAllImage = "RemoveAll.png";
        public const String DefaultRemoveImage = "MenuBar_Minus.png";
        public const String DefaultRemoveAllImage = "Clear.png";
        public const String DefaultCheckImage = "MenuBar_Check.png";
        public const String DefaultCheckImageDisabled = "MenuBar_Check_Disabled.png";
        public const String DefaultCheckAndCloseImage = "MenuBar_CheckAndClose.png";
        public const String DefaultCheckAndCloseImage_Disabled = "MenuBar_CheckAndClose_Disabled.png";
        public const String DefaultSaveImage = "MenuBar_Save.png";
        public const String DefaultSaveImage_Disabled = "MenuBar_Save_Disabled.png";
        public const String DefaultSaveAndCloseImage = "MenuBar_SaveAndClose.png";
        public const String DefaultSaveAndCloseImage_Disabled = "MenuBar_SaveAndClose_Disabled.png";
        public const String DefaultSaveAndNewImage = "MenuBar_Save_New.png";
        public const String DefaultSaveAndNewImage_Disabled = "MenuBar_Save_New_Disabled.png";
        public const String DefaultMoveFirstImage = "MoveFirst.png";
        public const String DefaultMoveFirstImage_Disabled = "MoveFirst_Disabled.png";
        public const String DefaultMovePreviousImage = "MovePrevious.png";
        public const String DefaultMovePreviousImage_Disabled = "MovePrevious_Disabled.png";
        public const String DefaultMoveNextImage = "MoveNext.png";
        public const String DefaultMoveNextImage_Disabled = "MoveNext_Disabled.png";
        public const String DefaultMoveLastImage = "MoveLast.png";
        public const String DefaultMoveLastImage_Disabled = "MoveLast_Disabled.png";
        public const String DefaultChooseImage = "Choose.png";
        public const String DefaultChooseImage_Disabled = "Choose_Disabled.png";
        public const String DefaultRecordInfoImage = "RecordInfo.png";
        public const String DefaultRecordInfoImage_Disabled = "RecordInfo_Disabled.png";
        public const String DefaultCancelImage = "MenuBar_Cancel.png";
        public const String DefaultFindImage = "MenuBar_Search.png";
        public const String DefaultFilterImage = "MenuBar_Filter.png";
        public const String DefaultPrintPreviewImage = "MenuBar_PrintPreview.png";
        public const String DefaultPrintImage = "MenuBar_Print.png";
        public const String DefaultPageSettingsImage = "MenuBar_PageSetup.png";
        public const String DefaultReportsImage = "BO_Reports.png";
        public const String DefaultCloseImage = "MenuBar_Exit.png";
        public const String DefaultCloseImage2 = "pcCloseButton.png";
        public const String DefaultRefreshImage = "MenuBar_Refresh.png";
        public const String DefaultRefreshImage_Disabled = "MenuBar_Refresh_Disabled.png";
        public const String DefaultFirstImage = "MenuBar_First.png";
        public const String DefaultPreviousImage = "MenuBar_Prev.png";
        public const String DefaultPreviousImage_Disabled = "MenuBar_Prev_Disabled.png";
        public const String DefaultNextImage = "MenuBar_Next.png";
        public const String DefaultNextImage_Disabled = "MenuBar_Next_Disabled.png";
        public const String DefaultLastImage = "MenuBar_Last.png";
        public const String DefaultSelectAllImage = "SelectAll.png";
        public const String DefaultUnSelectAllImage = "UnSelectAll.png";
        public const String DefaultExportImage = "Export.png";

        /// <summary>
        /// GetUrl writes FormMode, SimpleSelect, MultiSelect and ChooseScript into the query
        /// string, and ParseUrl reads them back under the same names, so a rename must be made on
        /// both sides. ShowSelection is read only when the parameter is present. ListParameterName
        /// is not a query key. It is the fixed second path segment, as in /Part/List/3/12/1/.
        /// </summary>
        public const String FormModeParameterName = "FormMode";
        public const String SimpleSelectParameterName = "SimpleSelect";
        public const String MultiSelectParameterName = "MultiSelect";
        public const String ChooseScriptParameterName = "ChooseScript";
        public const String ShowSelectionPanelParameterName = "ShowSelection";
        public const String ListParameterName = "List";
        /// <summary>
        /// RefreshRecords and GridCallbackHandler search the rendered grid output for
        /// DxCallbackResultHtmlStr to decide whether to splice in the height script. The button,
        /// message and caption strings are label keys. GetLabelFromMemory translates them, or they
        /// are used as typed when translation is off.
        /// </summary>
        public const String DxCallbackResultHtmlStr = "DXHTML";
        public const String DxCallbackStr = "/*DX*/";
        public const String ChooseBtnString = "Choose";
        public const String CancelBtnString = "Cancel";
        public const String PleaseSelectRecord = "Please Select Record !";
        public const String Customization_FieldChooser = "Field Chooser";

        /// <summary>
        /// These heights are static and mutable, so a change affects every page.
        /// menuStandart_Height sets the inline toolbar height and is also added to the window
        /// height in GetPageWidthAndHeightValue. SelectionPanelHeight is subtracted from the grid
        /// height on the client when the selection panel is shown.
        /// </summary>
        public static int menuStandart_Height = 25;
        public static int SelectionPanelHeight = 30;

        /// <summary>
        /// The grid's server name is also the global client variable that every script reaches
        /// through window['gvGridView'], through GetGridScript or the select-all scripts. The
        /// settings Name must therefore stay gridName.
        /// </summary>
        protected const String gridName = "gvGridView";
        protected static String containerExtension = CViewDxComponentBase.containerExtensionName;

        /// <summary>
        /// This is the pager page size used only when the grid does not have a static height. The
        /// value 10 matches the first of the page-size choices offered in that branch.
        /// </summary>
        public static int Page_Default_Record_Size = 10;

        /// <summary>
        /// Every web method sleeps this many milliseconds before it works, and the value is added
        /// to the export loading-pane delay. At 0 there is no sleep and no extra delay. The value
        /// is static and shared by all requests.
        /// </summary>
        public static int WaitMiliSecond = 0;

        #endregion

        #region Member Variables

        /// <summary>
        /// ParseUrl fills the project and object fields from the URL, and BuildDataObject fills
        /// _recordList. Everything that runs after them reads these fields. _partTableNo defaults
        /// to 1, which ParseUrl treats as the part itself and not as one of its extra tables.
        /// </summary>
        protected Int32 _projectNo;
        protected CProjectInfo _projectInfo;
        protected CProjectObjectType _objectType;
        protected Int32 _objectNo;
        protected CNumberedObject _objectInfo;
        protected Boolean _newRecord;
        protected CServerDataObject _recordList;
        protected Int32 _partTableNo = 1;
        /// <summary>
        /// mainControl is the root container. CreateTORDAZAWindow sets it to the window for the
        /// Normal display type or to a div for MdiChild. The menu, the grid container, the
        /// selection panel and the panel script are appended to its ChildrenList in that order.
        /// CreateMenuComponent, CreateListControl and CachingObjects use it, so it must be set
        /// before them.
        /// </summary>
        protected CViewComponentBaseContainer mainControl = null;
        protected TORDAZAWindow tordazaWnd = null;
        /// <summary>
        /// With a static height, the grid scrolls vertically and its height is set in the browser
        /// by DxGridSetHeight. Otherwise the grid pages its rows. Layout customization is off by
        /// default. Both flags are exposed through the virtual properties at the end of the class.
        /// </summary>
        protected Boolean _gridStaticHeight = true;
        protected Boolean _gridLayoutCustomization = false;

        /// <summary>
        /// Each menu item stays null unless CreateMenusAndToolbarSubItems creates it for the
        /// current form settings and selection mode. SetMenuItemsState, SetMenuClientScript and the
        /// translation step test each one for null before they touch it.
        /// </summary>
        public Menu menuStandart = null;
        public MenuItem miChoose = null;
        public MenuItem miCancel = null;
        public MenuItem miFind = null;
        public MenuItem miTextFind = null;
        public MenuItem miFilter = null;
        public MenuItem miTextFilter = null;
        public MenuItem miFilters = null;
        public MenuItem miActiveFilter = null;
        public MenuItem miPrintPreview = null;
        public MenuItem miPrint = null;
        public MenuItem miPageSettings = null;
        public MenuItem miActiveReport = null;
        public MenuItem miExport = null;
        public MenuItem miPdfExport = null;
        public MenuItem miXlsExport = null;
        public MenuItem miXlsxExport = null;
        public MenuItem miRtfExport = null;
        public MenuItem miCsvExport = null;
        public MenuItem miTableExport = null;
        public MenuItem miClose = null;
        public MenuItem miRefresh = null;
        public MenuItem miMoveFirst = null;
        public MenuItem miPrevious = null;
        public MenuItem miNext = null;
        public MenuItem miMoveLast = null;
        public MenuItem miSelectAll = null;
        public MenuItem miUnSelectAll = null;
        public MenuItem miRecordInfo = null;

        /// <summary>
        /// These defaults describe plain list mode. ParseUrl overwrites the mode, the selection
        /// flags and the scripts from the query string. CachingObjects copies the flags into the
        /// cache entry so the static methods can read them without a page instance.
        /// </summary>
        public CRecordListFormMode FormMode = CRecordListFormMode.List;
        public Boolean SimpleSelectionMode = false;
        public Boolean MultiSelect = false;
        public Boolean CanSingleSelect = true;
        public Boolean ShowSelectionPanel = true;
        public CConditionInfo ObjectFilter = null;
        public String ChooseScript = "";
        public String CloseScript = "";
        /// <summary>
        /// CreateListControl fills the grid container, extension and settings. CacheObject holds
        /// either the entry that BuildDataObject found in the cache or the new one that
        /// CachingObjects creates, and on a cache hit its grid and settings are reused.
        /// </summary>
        public CViewDxComponentBase gridContainer = null;
        public CGridViewExtension gvGridView = null;
        public CGridViewSettings gvGridViewSettings = null;
        public CRecordListCacheObject CacheObject = null;

        #endregion

        #region Constrcutor & Destructor

        /// <summary>
        /// Varsayılan constructor.
        /// </summary>
        public CRecordListPage()
        {
            // The page lifecycle is wired as four handlers, all of them virtual methods, so a
            // subclass can change any single step. ContentInitialize builds the data,
            // ContentPageRender builds the markup, BeforeRender emits the grid-height script and
            // ContentFinalize stores the cache entry.
            onContentInitialize = new CPageBaseEventHandler(ContentInitialize);
            onContentFinalize = new CPageBaseEventHandler(ContentFinalize);
            onContentPageRender = new CPageBaseEventHandler(ContentPageRender);
            onBeforeRender = new CPageBaseEventHandler(BeforeRender);
        }

        /// <summary>
        /// Dispose metodu.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Kayıt listesi sayfasının url'ini verir.
        /// </summary>
        public static String GetUrl(String VirtualPath,
            CArrivalTreeItemObjectType arrivalObjectType,
            Int32 ProjectNo, Int32 ObjectNo, Int32 PartTableNo = 1,
            CRecordListFormMode FormMode = CRecordListFormMode.List,
            Boolean SimpleSelect = false, Boolean MultiSelect = false, String ChooseScript = "")
        {
            // Worked example: for a Part with project 3, object 12, table 2 in list mode, the
            // segments are Part, List, 3, 12, 2. The joined path is /Part/List/3/12/2/, which is
            // then prefixed by the virtual path. In Choose mode the query string follows. For a
            // Part with a table number of 0, no fifth segment is written.
            List<String> aUrlCode = new List<String>();

            // When the application is available, its virtual path replaces the argument.
            if (Application != null)
                VirtualPath = Application.VirtualPath;

            // The enum name becomes the first path segment, and ParseUrl parses it back with
            // Enum.Parse, so renaming a member breaks existing links.
            String arrivalObjectTypeStr = Enum.GetName(typeof(CArrivalTreeItemObjectType), arrivalObjectType);
            aUrlCode.Add(arrivalObjectTypeStr);
            aUrlCode.Add(ListParameterName);
            aUrlCode.Add(Convert.ToString(ProjectNo));
            aUrlCode.Add(Convert.ToString(ObjectNo));

            // A Parts URL adds the table number only when it is at least 1; every other type
            // always gets 1, so ParseUrl can always read five segments.
            if (arrivalObjectType == CArrivalTreeItemObjectType.Part && PartTableNo >= 1)
                aUrlCode.Add(Convert.ToString(PartTableNo));
            else if (arrivalObjectType != CArrivalTreeItemObjectType.Part)
                aUrlCode.Add(Convert.ToString(1));

            // The segments are joined with the first character of CUrlRoutingModule.SLASH and
            // wrapped in that separator on both ends. Every path therefore starts and ends with a
            // slash, which the splits with RemoveEmptyEntries in ParseUrl and
            // GetPageWidthAndHeightValue ignore.
            String url = CUrlRoutingModule.SLASH + aUrlCode.ToCustomString(CUrlRoutingModule.SLASH.ToCharArray()[0]) +
                CUrlRoutingModule.SLASH;

            // The virtual path is joined only when it is non-empty, so with no application and an
            // empty argument the bare routed path is returned.
            if (!String.IsNullOrEmpty(VirtualPath))
                url = GetUrlWithVirtualPath(url, VirtualPath);

            if (FormMode == CRecordListFormMode.Choose)
            {
                // Only selection mode adds query parameters. Booleans are lowercased, and the
                // choose script is encrypted because it is executed on the client.
                url = CWebHelper.GetUrlWithQueryString(url,
                    new String[] { FormModeParameterName, SimpleSelectParameterName, MultiSelectParameterName, ChooseScriptParameterName },
                    new object[] { Convert.ToInt32(FormMode), Convert.ToString(SimpleSelect).ToLower(), Convert.ToString(MultiSelect).ToLower(), Helper.Encrypt(ChooseScript) });
            }

            return url;
        }

        /// <summary>
        /// Builds the client script that opens the list page in a modal window sized from FormInfo.
        /// The URL is always built from Application.VirtualPath, so this method needs a running
        /// application, unlike GetUrl.
        /// </summary>
        public static String GetShowFormScript(CArrivalTreeItemObjectType arrivalObjectType,
            Int32 ProjectNo, Int32 ObjectNo, Int32 PartTableNo = 1, CFormInfo FormInfo = null,
            CRecordListFormMode FormMode = CRecordListFormMode.List,
            Boolean SimpleSelect = false, Boolean MultiSelect = false, String ChooseScript = "",
            Boolean isUseMasterPage = false, Boolean isModal = true)
        {
            String url = "";
            Size tmpFormSize;
            // An 800x650 window is used when there is no form info or its size is empty.
            if (FormInfo == null || FormInfo.Size.IsEmpty)
                tmpFormSize = new Size(800, 650);
            else
                tmpFormSize = FormInfo.Size;

            Int32 width = tmpFormSize.Width;
            Int32 height = tmpFormSize.Height;

            // The selection options are forwarded unchanged. In Choose mode, GetUrl encrypts
            // ChooseScript into the query string, and ParseUrl decrypts it again on the opened
            // page.
            url = GetUrl(Application.VirtualPath, arrivalObjectType, ProjectNo, ObjectNo, PartTableNo,
                FormMode, SimpleSelect, MultiSelect, ChooseScript);

            return OpenModalWindow(url, width, height);
        }

        /// <summary>
        /// Finds the window size for a part list URL that still includes the virtual path. For
        /// example, "/app/Part/List/3/12/1/" splits into app, Part, List, 3, 12, 1, so project 3
        /// and object 12 are read. Find is set to true only when the project, the part and the
        /// part's form info all exist. Otherwise Find stays false and both sizes stay -1.
        /// </summary>
        public static void GetPageWidthAndHeightValue(String urlWithVirtualPath,
            out Boolean Find, out Int32 Width, out Int32 Height)
        {
            Find = false;
            Width = -1;
            Height = -1;

            var splitLastUrl = urlWithVirtualPath.Split("/".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);

            // Index 3 here corresponds to index 2 in ParseUrl because this URL still starts with
            // the virtual path segment.
            Int32 ProjectNo = Convert.ToInt32(splitLastUrl[3]);
            CProjectInfo projectInfo = ProjectAdapter.Projects.GetByNo(ProjectNo);

            if (projectInfo == null)
                return;

            Int32 ObjectNo = Convert.ToInt32(splitLastUrl[4]);
            // The object number is looked up among parts only, whatever the type segment says. The
            // table segment is not read, and the size always comes from the part's main table
            // form.
            CPartInfo partInfo = projectInfo.Parts.GetByNo(ObjectNo);

            if (partInfo == null)
                return;

            CPartFormInfo partFormInfo = partInfo.MainTableInfo.ControlInfo.TableFormInfo;

            if (partFormInfo == null)
                return;

            Find = true;
            Width = partFormInfo.LayoutControlSize.Width;
            // The window header height is added, plus the menu height when the part form has a
            // toolbar; for example 400 + header + 25.
            Height = partFormInfo.LayoutControlSize.Height + CPartPage.tordazaWnd_HeaderHeight;

            if (partFormInfo.CreateToolbar)
                Height += menuStandart_Height;
        }

        public override String GetStartupScript()
        {
            return base.GetStartupScript();
        }

        /// <summary>
        /// The same name is given to both the window and the MdiChild div container. A subclass can
        /// override it when two list containers must coexist on one page.
        /// </summary>
        public virtual String GetTORDAZAWindowName()
        {
            return "TORDAZAWindow";
        }

        /// <summary>
        /// ParseUrl must come first, because BuildDataObject needs _objectInfo, FormMode and the
        /// cache key that depends on the full URL.
        /// </summary>
        public virtual void ContentInitialize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            ParseUrl();
            BuildDataObject();
        }

        /// <summary>
        /// Stores the page state in the application cache so the static AJAX methods can find the
        /// grid and data object of this page later.
        /// </summary>
        public virtual void ContentFinalize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            CachingObjects();
        }

        public virtual void ContentPageRender(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // The request is used only to tell full page loads from AJAX requests. Only full loads
            // clear the collected script and CSS lists before the page registers its own.
            HttpRequest request = HttpContext.Current.Request;

            // Geliştirme 1.0 Begin - SayfaReload İşleminde ajax update panel'den sayfayı açarsa static lerin üzerine eklenmemesi, açıkken sayfayı aç kapa ile yapılırsa eklenmesi gerektiği için
            if (!request.IsAjaxRequest())
            {
                CExtensionsFactoryExtension.ClearScriptAll();
                CExtensionsFactoryExtension.ClearCssAll();
            }
            // Geliştirme 1.0 End - SayfaReload İşleminde ajax update panel'den sayfayı açarsa static lerin üzerine eklenmemesi, açıkken sayfayı aç kapa ile yapılırsa eklenmesi gerektiği için

            CreateTORDAZAWindow();
            // This order matters: the window or container must exist before the menu is added to
            // it, menu items must exist before their state and click scripts are set, and the grid
            // must exist before the export handlers read its column count.
            CreateMenuComponent();
            CreateMenusAndToolbarSubItems();
            SetMenuItemsState();
            CreateListControl();
            SetMenuClientScript();
            CreateSelectionButtons();
            String updateHtml = "";
            // During a Dx callback no full HTML is produced; the callback methods return the grid
            // markup themselves.
            if (!_dxCallback)
                updateHtml = mainControl.ToHtmlStringWithInitScript();
            ConvertHtmlStringToFrameworkObject(updateHtml, baseElement);
        }

        protected virtual void ParseUrl()
        {
            // The expected path is type/List/project/object/table; for example Parts/List/3/12/1.
            // This layout matches what GetUrl builds.
            var splitLastUrl = urlWithOutVirtualPath.Split("/".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);

            CArrivalTreeItemObjectType arrivalObjectType =
                (CArrivalTreeItemObjectType)Enum.Parse(typeof(CArrivalTreeItemObjectType), splitLastUrl[0]);
            // The first segment must exactly match a CArrivalTreeItemObjectType member name, or
            // Enum.Parse throws before any not-found handling. The arrival type is then mapped to
            // the project object type that picks the lookup branch below.
            _objectType = CProjectInfoHelper.GetProjectObjectType(arrivalObjectType);
            _newRecord = false;
            _projectNo = Convert.ToInt32(splitLastUrl[2]);
            _projectInfo = ProjectAdapter.Projects.GetByNo(_projectNo);

            // An unknown project sets the not-found handler, and parsing then stops.
            if (_projectInfo == null)
            {
                SetPageNotFoundPageHandler();
                return;
            }

            // For /Part/List/3/12/2/, index 3 gives object 12 and index 4 gives table 2, so the
            // branch below resolves table 2 of part 12 in project 3.
            _objectNo = Convert.ToInt32(splitLastUrl[3]);
            _partTableNo = Convert.ToInt32(splitLastUrl[4]);
            _objectInfo = null;

            // Table number 1 is the part itself; higher numbers select one of the part's extra
            // tables.
            if (_objectType == CProjectObjectType.Part && _partTableNo == 1)
                _objectInfo = _projectInfo.Parts.GetByNo(_objectNo);
            else if (_objectType == CProjectObjectType.Part && _partTableNo > 1)
                _objectInfo = _projectInfo.Parts.GetByNo(_objectNo).Tables.GetByNo(_partTableNo);
            else if (_objectType == CProjectObjectType.PartManager)
                _objectInfo = _projectInfo.PartManagers.GetByNo(_objectNo);
            else if (_objectType == CProjectObjectType.Report)
                _objectInfo = _projectInfo.Reports.GetByNo(_objectNo);
            else if (_objectType == CProjectObjectType.Command)
                _objectInfo = _projectInfo.Commands.GetByNo(_objectNo);
            else
                _objectInfo = _projectInfo.GetObjectInfo(CProjectInfoHelper.GetFieldOwnerObjectType(_objectType), _objectNo);

            if (_objectInfo == null)
            {
                SetPageNotFoundPageHandler();
            }

            // Selection options come only from the query string that GetUrl adds in selection
            // mode; when they are absent the defaults apply.
            FormMode = (CRecordListFormMode)Application.GetParameter<Int32>(FormModeParameterName);
            SimpleSelectionMode = Convert.ToBoolean(Application.GetParameter<Boolean>(SimpleSelectParameterName));
            MultiSelect = Convert.ToBoolean(Application.GetParameter<Boolean>(MultiSelectParameterName));
            // The choose script travels encrypted and is decrypted here, then embedded verbatim in
            // ChooseCallback.
            ChooseScript = Helper.Decrypt(Application.GetParameter<String>(ChooseScriptParameterName));
            CloseScript = Helper.Decrypt(Application.GetParameter<String>(CloseScriptParameterName));

            // ShowSelectionPanel keeps its default of true unless the parameter is present, so
            // callers must pass ShowSelection=false explicitly to hide the panel.
            if (Application.IsExistParameter(ShowSelectionPanelParameterName))
                ShowSelectionPanel = Application.GetParameter<Boolean>(ShowSelectionPanelParameterName);

            // RegisterChooseScript embeds ChooseScript, so it must run after ChooseScript is
            // decrypted above.
            RegisterChooseScript();
        }

        // Ekranı açtıktan sonra javascript hatası olmaması için js kodları direk olarak verildi. Dil Tanımıda düzenlendi
        protected virtual void RegisterChooseScript()
        {
            // The message is escaped with CorrectEvaluationScript because it sits inside single
            // quotes. ChooseScript is appended as JavaScript source, so it must be complete
            // statements.
            ScriptElement scriptBlock1 = new ScriptElement();
            // ChooseCallback stores the client selection on the server before running the caller's
            // choose script, so that script can read the result.
            scriptBlock1.ScriptCode = " PageMethods.SelectRecordMessage = '" + Helper.CorrectEvaluationScript(GetLabelFromMemory(PleaseSelectRecord))
                + "'; function ChooseCallback() { PageMethods.showLoadingPane(); " +
                "PageMethods.SetChooseResult(PageMethods.DevEx.Selection.List); " +
                ChooseScript + " }; ";
            // Placing the block in the head defines ChooseCallback and the message on the page for
            // the Choose menu item, the Choose button and the row double-click handler that name
            // it.
            headElement.AddElements(scriptBlock1);
        }

        /// <summary>
        /// This is an override point. Returning false makes every request build a new data object,
        /// and because GettingObjectsFromCache then stays false, CachingObjects stores a new cache
        /// object each time.
        /// </summary>
        protected virtual Boolean IsGetCacheObject()
        {
            return true;
        }

        protected virtual void BuildDataObject()
        {
            // The list is cached, and its page methods and grid callbacks find it, under its own URL
            // (Base64), as the callbacks post it.
            objectID = Helper.ToBase64String(urlWithVirtualPathWithParameters);
            if (IsGetCacheObject())
            {
                CacheObject = Application.GetCache<CRecordListCacheObject>(objectID);

                if (CacheObject != null)
                {
                    _recordList = CacheObject.DataObject;

                    // A full page request reloads the cached rows. A Dx callback such as sort or
                    // paging reuses the loaded rows, so grid operations do not hit the database
                    // again.
                    if (!_dxCallback)
                        _recordList.Refresh();

                    // PageMethods.objectID is the key that every menu click script passes to the
                    // web methods. On a cache hit the script is registered here, and on a miss
                    // CachingObjects registers it.
                    RegisterClientScript("PageMethods.testID = '" + _recordList.ID.ToString() +
                        "'; PageMethods.objectID = '" + ObjectID + "';");

                    // This flag tells CachingObjects to update the existing cache object instead
                    // of creating a new one.
                    GettingObjectsFromCache = true;
                    return;
                }
            }

            // The access check runs only when a new data object is built.
            String ErrorMessage = Helper.CheckIsAccessible(_objectInfo, true, true);

            if (!String.IsNullOrEmpty(ErrorMessage))
                CPageBase.SetPageNotAuthorizePageHandler();

            // The type tests run in this order and the first match wins, so a part takes the part
            // branch even if it also matches a later type.
            if (_objectInfo is CPartInfo)
            {
                CPartInfo partInfo = _objectInfo as CPartInfo;
                CServerPartRecordList partRecordList =
                    CServerPartRecordList.Create(Application.ProjectAdapter, partInfo, ObjectFilter);

                // The required filter items and default values are filled into InitialFilter and
                // DefaultValues before LoadRecords, so the first load is already restricted by
                // them.
                CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, partInfo.ProjectInfo,
                    partInfo.MainTableInfo, partInfo.MainTableInfo.Fields, partRecordList.InitialFilter, partRecordList.DefaultValues);
                // When a filter part is present and not skipped, records are not loaded here, so
                // the list starts empty until the filter part supplies its criteria.
                if (partInfo.FilterPartInfo == null || partInfo.SkipFilterPart)
                    partRecordList.LoadRecords();
                _recordList = partRecordList;
            }
            else if (_objectInfo is CPartTableInfo)
            {
                CPartTableInfo partTableInfo = _objectInfo as CPartTableInfo;
                CServerDataObject partTableRecordList =
                    CServerDataObject.CreateRecordList(Application.ProjectAdapter, partTableInfo, ObjectFilter);

                CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, partTableInfo.ProjectInfo,
                    partTableInfo, partTableInfo.Fields, partTableRecordList.InitialFilter, partTableRecordList.DefaultValues);
                if (partTableRecordList != null)
                    partTableRecordList.LoadRecords();
                _recordList = partTableRecordList;
            }
            else if (_objectInfo is CDataObjectInfo)
            {
                CDataObjectInfo dataObjectInfo = _objectInfo as CDataObjectInfo;
                CServerDataObject recordList =
                    CServerDataObject.Create(Application.ProjectAdapter, dataObjectInfo, dataObjectInfo.RecordListFields, ObjectFilter);

                CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, dataObjectInfo.ProjectInfo,
                    dataObjectInfo, dataObjectInfo.Fields, recordList.InitialFilter, recordList.DefaultValues);
                if (dataObjectInfo.FilterPartInfo == null || dataObjectInfo.SkipFilterPart)
                    recordList.LoadRecords();
                _recordList = recordList;
            }
        }

        // CachingObjects metodu sayfanın post işleminden sonra çalışıyor. Bu sebeple azgın bir düzenmelez sonucu değişiklikler
        // sonradan gerçekleşiyor buda cache objesini etkiliyor.
        // editor ile onvaluechanged e event yazıldığı zaman reload işlemleride önceki değer getiriyor.
        public void CachingObjects()
        {
            // With caching disabled nothing is stored, and the AJAX web methods, which all read
            // the cache, return the error-and-redirect script.
            if (Application.CachingEnabled)
            {
                // On a cache hit the same CacheObject instance is updated and stored again.
                // Otherwise a new one is created, so the data object is not shared between
                // entries.
                if (!GettingObjectsFromCache)
                    CacheObject = new CRecordListCacheObject();

                // All fields are copied on every finalize, so the entry always holds the grid,
                // settings, caption and menu id of the latest render.
                CacheObject.ObjectInfo = _objectInfo;
                CacheObject.DataObject = _recordList;
                CacheObject.gvGridView = gvGridView;
                CacheObject.gvGridViewSettings = gvGridViewSettings;
                CacheObject.WindowCaption = PageTitle;
                // UpdateId is the grid container's id, which MovePosition and ResetGridLayout use
                // as the setInnerHtml target. contentUpdateId is the id given to the rebuilt grid
                // container in the callbacks and the element whose height GetSetGridHeightScript
                // measures.
                CacheObject.UpdateId = gridContainer.Id;
                // A CenterPanel page refreshes its container by name, while a window refreshes its
                // content element.
                CacheObject.contentUpdateId = mainControl.GetType().IsAssignableFrom(typeof(DivComponent)) ? mainControl.Name : mainControl.ContentId;
                if (menuStandart != null)
                    CacheObject.WindowMenuId = menuStandart.Name;
                else
                    CacheObject.WindowMenuId = "";
                CacheObject.FormMode = FormMode;
                CacheObject.SimpleSelectionMode = SimpleSelectionMode;
                CacheObject.MultiSelect = MultiSelect;
                CacheObject.CanSingleSelect = CanSingleSelect;
                CacheObject.ShowSelectionPanel = ShowSelectionPanel;
                // This uses _recordList unconditionally, so BuildDataObject must have produced a
                // data object before finalization.
                CacheObject.DisplayType = _recordList.FormInfo.DisplayType;

                // The entry is stored under the same Base64 URL key that BuildDataObject looks up
                // and that the grid callback route sends back.
                Application.SetCache(ObjectID, CacheObject);

                // The id script is registered only for a newly created entry, because on a cache
                // hit BuildDataObject has already registered it.
                if (!GettingObjectsFromCache)
                    RegisterClientScript("PageMethods.testID = '" + _recordList.ID.ToString() +
                        "'; PageMethods.objectID = '" + objectID + "';");
            }
        }

        /// <summary>
        /// Stores whatever the client sends, which ChooseCallback fills from
        /// PageMethods.DevEx.Selection.List, in Application.ChooseResult so the caller's choose
        /// script can read it. It returns the script that hides the loading pane that
        /// ChooseCallback showed.
        /// </summary>
        [CWebMethod]
        public static String SetChooseResult(object Value)
        {
            Application.ChooseResult = Value;

            return hideLoadingPaneScript;
        }

        /// <summary>
        /// Runs the base notification first and returns its script. With no cache entry it returns
        /// the warning-and-redirect script. With no data object the client is sent back to the
        /// decoded page URL. Otherwise the filter part, when there is one, is notified as well.
        /// </summary>
        [CWebMethod]
        public static new String Notify(String objectID)
        {
            String script = CDataPage.Notify(objectID);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);

            CNumberedObject objectInfo = CacheObject.ObjectInfo;
            CServerDataObject recordList = CacheObject.DataObject;
            CGridViewExtension gvGridView = CacheObject.gvGridView;
            CGridViewSettings gvGridViewSettings = CacheObject.gvGridViewSettings;
            String WindowCaption = CacheObject.WindowCaption;
            String WindowMenuId = CacheObject.WindowMenuId;
            String UpdateId = CacheObject.UpdateId;
            String contentUpdateId = CacheObject.contentUpdateId;
            CRecordListFormMode FormMode = CacheObject.FormMode;
            Boolean SimpleSelectionMode = CacheObject.SimpleSelectionMode;
            Boolean MultiSelect = CacheObject.MultiSelect;
            Boolean CanSingleSelect = CacheObject.CanSingleSelect;
            Boolean ShowSelectionPanel = CacheObject.ShowSelectionPanel;
            CFormDisplayType DisplayType = CacheObject.DisplayType;

            if (recordList == null)
                return DocumentLocationScript.Replace("{0}", GetObjectUrlForScript(objectID));
            else
            {
                if (recordList.FilterPart != null)
                    Application.Notify(recordList.FilterPart);

                return script;
            }
        }

        /// <summary>
        /// Passes the client's current URL to the project adapter to be saved for the user's layout
        /// settings. The empty string it returns means no client action.
        /// </summary>
        [CWebMethod]
        public static String SaveLayoutUrlSettings(String lastUrl)
        {
            String result = "";
            CNativeProjectAdapter projectAdapter = ProjectAdapter;
            projectAdapter.SaveUserProjectLayoutSettingsUrlToDb(lastUrl);
            return result;
        }

        /// <summary>
        /// The Normal display type builds a window with an icon, a title and the FormInfo size.
        /// MdiChild builds a div container with the same name. tordazaWnd is assigned before
        /// PageTitle is set, because the PageTitle setter copies the caption to the window only
        /// when tordazaWnd is not null.
        /// </summary>
        public virtual void CreateTORDAZAWindow()
        {
            if (_recordList.FormInfo.DisplayType == CFormDisplayType.Normal)
            {
                tordazaWnd = new TORDAZAWindow(HtmlVirtualHelper.ViewContext, new ClientSideObjectWriterFactory());
                mainControl = tordazaWnd;
                Type WindowType = typeof(TORDAZAWindow);
                tordazaWnd.HtmlAttributes[ThirdPartyComponentClassName] = CTelerikComponentRequiredJsList.ComponentTypeToTPCCN[WindowType];
                AddComponentFilesToList(tordazaWnd);

                // A matching arrival tree item supplies the icon and the title. The icon URL is a
                // framework resource whose query value is the image caption.
                CArrivalTreeItemInfo aTreeItemInfo = GetTreeItemFromArrivalTrees();
                if (aTreeItemInfo != null && aTreeItemInfo.ImageInfo != null)
                {
                    tordazaWnd.imageUrl = CHttpApplication.FrameworkResourcePrefix + "?" + CFrameworkResourceModule.QueryKeyName + "=" + aTreeItemInfo.ImageInfo.Caption;
                }

                if (aTreeItemInfo != null)
                {
                    PageTitle = Application.MultiLanguageEnabled ? GetLabelFromMemory(aTreeItemInfo.Caption) :
                                                                   aTreeItemInfo.Caption;
                }
                else
                {
                    // When the translated caption is empty, the untranslated object caption is
                    // used, so the title is not blank for a missing label.
                    PageTitle = Application.MultiLanguageEnabled ? GetLabelFromMemory(_recordList.ObjectInfo.Caption) :
                                                                   _recordList.ObjectInfo.Caption;

                    if (String.IsNullOrEmpty(PageTitle))
                        PageTitle = _recordList.ObjectInfo.Caption;
                }

                tordazaWnd.Name = GetTORDAZAWindowName();
                tordazaWnd.width = _recordList.FormInfo.Size.Width;
                tordazaWnd.height = _recordList.FormInfo.Size.Height;
            }
            else if (_recordList.FormInfo.DisplayType == CFormDisplayType.MdiChild)
            {
                DivComponentBuilder divContainer = Application.HtmlVirtualHelper.Telerik().TORDAZADivContainer();
                mainControl = divContainer.ToComponent();
                mainControl.Name = GetTORDAZAWindowName();
            }
        }

        /// <summary>
        /// The menu is created only when the form asks for a toolbar. Its Name is stored as
        /// WindowMenuId, and GetSetGridHeightScript measures the element with that id. The 1px
        /// bottom margin set here is read back by that script and added into the grid height.
        /// </summary>
        public virtual void CreateMenuComponent()
        {
            if (_recordList.FormInfo.CreateToolbar)
            {
                var menu = HtmlVirtualHelper.Telerik().Menu().OpenOnClick(false).Orientation(MenuOrientation.Horizontal);
                menuStandart = menu.ToComponent();
                // With open and close durations of 0, the Export submenu appears and disappears
                // without animation.
                menuStandart.Effects.OpenDuration = 0;
                menuStandart.Effects.CloseDuration = 0;

                menuStandart.HtmlAttributes["style"] = "height: " + menuStandart_Height.ToString() + "px; margin-bottom: 1px;";
                menuStandart.Name = "TORDAZAMenu";

                Type MenuType = typeof(Menu);
                menuStandart.HtmlAttributes[ThirdPartyComponentClassName] = CTelerikComponentRequiredJsList.ComponentTypeToTPCCN[MenuType];
                // The same MenuMainAttributeValue is passed to EnableMenuScript and
                // DisableMenuScript in the state scripts that later address these items on the
                // client.
                menuStandart.HtmlAttributes[MenuMainAttributeValue] = MenuMainAttributeValue;
                mainControl.ChildrenList.Add(menuStandart);
                AddComponentFilesToList(menuStandart);
            }
        }

        /// <summary>
        /// Items are added in this fixed order: Choose, Select All and Unselect All, Refresh, First
        /// and Last, Record Info, Export, then Close. The HTML ids set here are the ones that
        /// GetMenuItemsStateScript and PositionChanged look up with jQuery, so they must match
        /// exactly.
        /// </summary>
        public virtual void CreateMenusAndToolbarSubItems()
        {
            if (_recordList.FormInfo.CreateToolbar)
            {
                if (FormMode == CRecordListFormMode.Choose)
                {
                    miChoose = new MenuItem();
                    miChoose.Text = ChooseBtnString;
                    miChoose.HtmlAttributes["id"] = "miChoose";
                    // The Choose item starts with the refresh image; SetMenuItemsState replaces it
                    // with the choose image.
                    miChoose.ImageUrl = GetResourceUrl(DefaultRefreshImage);
                    menuStandart.Items.Add(miChoose);
                }

                // Bulk selection items appear only in multi-select mode. Their click scripts call
                // the client grid's SelectRows and UnselectRows.
                if (MultiSelect)
                {
                    miSelectAll = new MenuItem();
                    miSelectAll.Text = "SelectAll";
                    miSelectAll.HtmlAttributes["id"] = "miSelectAll";
                    miSelectAll.ImageUrl = GetResourceUrl(DefaultSelectAllImage);
                    menuStandart.Items.Add(miSelectAll);

                    miUnSelectAll = new MenuItem();
                    miUnSelectAll.Text = "UnSelectAll";
                    miUnSelectAll.HtmlAttributes["id"] = "miUnSelectAll";
                    miUnSelectAll.ImageUrl = GetResourceUrl(DefaultUnSelectAllImage);
                    menuStandart.Items.Add(miUnSelectAll);
                }

                // Refresh, navigation, export and close are hidden in multi-select and
                // simple-select modes so the selection window offers only selection actions.
                if (_recordList.BarManagerItems.Refresh &&
                  !_recordList.Offline &&
                  !MultiSelect && !SimpleSelectionMode)
                {
                    miRefresh = new MenuItem();
                    miRefresh.Text = "Refresh";
                    miRefresh.HtmlAttributes["id"] = "miRefresh";
                    miRefresh.ImageUrl = GetResourceUrl(DefaultRefreshImage);
                    menuStandart.Items.Add(miRefresh);
                }

                // Navigation adds only First and Last. miPrevious and miNext stay null, so
                // SetMenuItemsState skips them, and the client state script's existence checks
                // skip their ids.
                if (_recordList.BarManagerItems.Navigation &&
                    !MultiSelect && !SimpleSelectionMode)
                {
                    miMoveFirst = new MenuItem();
                    miMoveFirst.Text = "";
                    miMoveFirst.HtmlAttributes["id"] = "miMoveFirst";
                    miMoveFirst.ImageUrl = GetResourceUrl(DefaultMoveFirstImage);
                    menuStandart.Items.Add(miMoveFirst);

                    miMoveLast = new MenuItem();
                    miMoveLast.Text = "";
                    miMoveLast.HtmlAttributes["id"] = "miMoveLast";
                    miMoveLast.ImageUrl = GetResourceUrl(DefaultMoveLastImage);
                    menuStandart.Items.Add(miMoveLast);
                }

                // Record Info needs a key field, because its click script passes the focused row's
                // key value to ShowRecordInfoPage.
                if (_recordList.BarManagerItems.RecordInfo &&
                    _recordList.ObjectInfo.KeyFieldInfo != null)
                {
                    miRecordInfo = new MenuItem();
                    miRecordInfo.Text = "";
                    miRecordInfo.HtmlAttributes["id"] = "miRecordInfo";
                    miRecordInfo.ImageUrl = GetResourceUrl(DefaultRecordInfoImage);
                    menuStandart.Items.Add(miRecordInfo);
                }

                // The export parent and its five sub items are always created together, so
                // SetMenuClientScript can set every sub item once it sees that miExport is not
                // null.
                if (_recordList.BarManagerItems.Export &&
                    !MultiSelect && !SimpleSelectionMode)
                {
                    miExport = new MenuItem();
                    miExport.Text = "";
                    miExport.HtmlAttributes["id"] = "miExport";
                    miExport.ImageUrl = GetResourceUrl(DefaultExportImage);

                    miPdfExport = new MenuItem();
                    miPdfExport.Text = " Pdf File ";
                    miPdfExport.HtmlAttributes["id"] = "miPdfExport";

                    miXlsExport = new MenuItem();
                    miXlsExport.Text = " Xls File ";
                    miXlsExport.HtmlAttributes["id"] = "miXlsExport";

                    miXlsxExport = new MenuItem();
                    miXlsxExport.Text = " Xlsx File ";
                    miXlsxExport.HtmlAttributes["id"] = "miXlsxExport";

                    miCsvExport = new MenuItem();
                    miCsvExport.Text = " Csv File ";
                    miCsvExport.HtmlAttributes["id"] = "miCsvExport";

                    miRtfExport = new MenuItem();
                    miRtfExport.Text = " Rtf File ";
                    miRtfExport.HtmlAttributes["id"] = "miRtfExport";

                    miExport.Items.Add(miPdfExport);
                    miExport.Items.Add(miXlsExport);
                    miExport.Items.Add(miXlsxExport);
                    miExport.Items.Add(miCsvExport);
                    miExport.Items.Add(miRtfExport);

                    menuStandart.Items.Add(miExport);
                }

                if (_recordList.BarManagerItems.Close &&
                    !MultiSelect && !SimpleSelectionMode)
                {
                    miClose = new MenuItem();
                    miClose.Text = "Close";
                    miClose.HtmlAttributes["id"] = "miClose";
                    miClose.ImageUrl = GetResourceUrl(DefaultCloseImage);
                    menuStandart.Items.Add(miClose);
                }

                // Labels are translated after all items exist, and only the ones that were
                // actually created.
                if (Application.MultiLanguageEnabled)
                {
                    if (miChoose != null) miChoose.Text = GetLabelFromMemory(miChoose.Text);
                    if (miSelectAll != null) miSelectAll.Text = GetLabelFromMemory(miSelectAll.Text);
                    if (miUnSelectAll != null) miUnSelectAll.Text = GetLabelFromMemory(miUnSelectAll.Text);
                    if (miRefresh != null) miRefresh.Text = GetLabelFromMemory(miRefresh.Text);
                    if (miPdfExport != null) miPdfExport.Text = GetLabelFromMemory(miPdfExport.Text);
                    if (miRtfExport != null) miRtfExport.Text = GetLabelFromMemory(miRtfExport.Text);
                    if (miXlsExport != null) miXlsExport.Text = GetLabelFromMemory(miXlsExport.Text);
                    if (miXlsxExport != null) miXlsxExport.Text = GetLabelFromMemory(miXlsxExport.Text);
                    if (miCsvExport != null) miCsvExport.Text = GetLabelFromMemory(miCsvExport.Text);
                    if (miClose != null) miClose.Text = GetLabelFromMemory(miClose.Text);
                }
            }
        }

        public virtual void CreateListControl()
        {
            // A new container is created even when the grid comes from the cache, because only the
            // grid and its settings are cached and not their wrapper.
            gridContainer = CreateDxMvcComponentContainer();

            // On a full request with a cached page, the cached grid and settings are reused, so
            // the layout and event handlers wired below are not attached again. Dx callbacks
            // always build fresh settings.
            if (CacheObject != null && !_dxCallback)
            {
                gvGridViewSettings = CacheObject.gvGridViewSettings;
                gvGridView = CacheObject.gvGridView;

                // The earlier choice is cleared so a reopened selection window starts with nothing
                // selected.
                if (FormMode == CRecordListFormMode.Choose && (MultiSelect || Application.GridRowChooseButtonEnabled))
                    gvGridView.GetControl().Selection.UnselectAll();
            }
            else
            {
                gvGridViewSettings = new CGridViewSettings();
                gvGridViewSettings.Name = gridName;
                gvGridViewSettings.Theme = Application.ThemeName_DevEx;

                // With no key field, no KeyFieldName is set, and key-based operations such as
                // SelectRowByKey and focused-row key reads cannot identify rows.
                if (_recordList.ObjectInfo.KeyFieldInfo != null)
                    gvGridViewSettings.KeyFieldName = _recordList.ObjectInfo.KeyFieldInfo.Name;

                if (_objectInfo is CPartInfo)
                {
                    CPartInfo partInfo = _objectInfo as CPartInfo;

                    // The filter row and its menu are turned on only for parts whose grid info
                    // allows filtering and shows the filter panel. Part tables and other data
                    // objects get no filter row here.
                    if (partInfo.GridInfo.AllowFilter)
                    {
                        if (partInfo.GridInfo.ShowFilterPanel)
                        {
                            gvGridViewSettings.Settings.ShowFilterRow = true;
                            gvGridViewSettings.Settings.ShowFilterRowMenu = true;
                        }
                    }
                }

                gvGridViewSettings.HtmlDataCellPrepared += GridHtmlDataCellPreparedHandler;
                gvGridViewSettings.AutoFilterCellEditorCreate += GridAutoFilterCellEditorCreateHandler;

                // gvGridViewSettings var olan alanlari ekleme yeri..
                Helper.PrepareGrid(gvGridViewSettings, _recordList.BindingSource, _recordList.GridInfo, _recordList.Fields.SuitableRecordListEditorFields);

                // A select column is added in multi-select or simple-select mode, or when the
                // application enables row choose buttons.
                if (FormMode == CRecordListFormMode.Choose &&
                    (MultiSelect || SimpleSelectionMode || Application.GridRowChooseButtonEnabled))
                {
                    // The select column is created with both single and multiple selection
                    // allowed. The selection behavior set just below decides how rows are actually
                    // picked.
                    Boolean CanSingleSelect = true;
                    Boolean CanMultiSelect = true;
                    Helper.CreateAndAddSelectColumn(this, gvGridViewSettings, CanSingleSelect, CanMultiSelect);
                }

                if (FormMode == CRecordListFormMode.Choose)
                {
                    // Simple selection selects a single row with a click; the other modes select
                    // only through the select column.
                    if (SimpleSelectionMode)
                    {
                        gvGridViewSettings.SettingsBehavior.AllowSelectByRowClick = true;
                        gvGridViewSettings.SettingsBehavior.AllowSelectSingleRowOnly = true;
                    }
                    else
                    {
                        gvGridViewSettings.SettingsBehavior.AllowSelectSingleRowOnly = false;
                        gvGridViewSettings.SettingsBehavior.AllowSelectByRowClick = false;
                    }
                }

                // Grid Yükseklik ayarı..
                if (_gridStaticHeight)
                {
                    gvGridViewSettings.Settings.ShowVerticalScrollBar = true;
                    // A VerticalScrollableHeight of zero leaves the real height to be set on the
                    // client by DxGridSetHeight, which is emitted in BeforeRender.
                    gvGridViewSettings.Settings.VerticalScrollableHeight = 0;
                }
                else
                {
                    gvGridViewSettings.Settings.ShowVerticalScrollBar = false;
                    gvGridViewSettings.SettingsPager.PageSizeItemSettings.Visible = true;
                    // These are the page sizes offered in the pager dropdown when the grid pages
                    // instead of scrolling. Page_Default_Record_Size picks the starting one.
                    gvGridViewSettings.SettingsPager.PageSizeItemSettings.Items = new String[] { "10", "20", "50", "100", "200", "250" };
                    gvGridViewSettings.SettingsPager.PageSize = Page_Default_Record_Size;
                    gvGridViewSettings.SettingsPager.PageSizeItemSettings.Caption = GetLabelFromMemory("Records Per Page :");
                }

                if (_gridLayoutCustomization)
                {
                    // Cookies stay off in both branches; the Store flags only choose which parts
                    // SaveClientLayout includes, and persistence is handled by the database calls
                    // below.
                    gvGridViewSettings.SettingsCookies.Enabled = false;
                    gvGridViewSettings.SettingsCookies.StoreColumnsVisiblePosition = true;
                    gvGridViewSettings.SettingsCookies.StoreColumnsWidth = true;
                    gvGridViewSettings.SettingsCookies.StoreFiltering = true;
                    gvGridViewSettings.SettingsCookies.StoreGroupingAndSorting = true;
                    gvGridViewSettings.SettingsCookies.StorePaging = true;
                    gvGridViewSettings.SettingsBehavior.EnableCustomizationWindow = true;
                    gvGridViewSettings.SettingsText.CustomizationWindowCaption = GetLabelFromMemory(Customization_FieldChooser);
                }   
                else
                {
                    gvGridViewSettings.SettingsCookies.Enabled = false;
                    gvGridViewSettings.SettingsCookies.StoreColumnsVisiblePosition = false;
                    gvGridViewSettings.SettingsCookies.StoreColumnsWidth = false;
                    gvGridViewSettings.SettingsCookies.StoreFiltering = false;
                    gvGridViewSettings.SettingsCookies.StoreGroupingAndSorting = false;
                    gvGridViewSettings.SettingsCookies.StorePaging = false;
                }

                // Grid üzerine row seçilmek istenildiğinde MultiSelect false olan Grid'lerden çift tıklandığında Parent ekranın fonksiyonu için;

                if (FormMode == CRecordListFormMode.Choose && SimpleSelectionMode)
                    gvGridViewSettings.ClientSideEvents.RowDblClick =
                                    "function(s, e) {" + String.Format(ChooseRowScriptWithArgument, ChooseCallbackScript) + " }";

                // This runs after PrepareGrid so the default focus handler is joined to any
                // FocusedRowChanged script already present.
                SetGridOrTreeFocusedRowChangeScript();

                // The callback route carries the first URL segment, the last segment and the full
                // URL with parameters as Base64, so a callback can reach the same page and cache
                // entry.
                gvGridViewSettings.CallbackRouteValues = new { 
                    objectInfoType = CUrlRoutingModule.GetSegmentWithOutStartEndSlash(urlWithVirtualPath, 1),
                    objectInfoID = CUrlRoutingModule.GetSegmentWithOutStartEndSlash(urlWithVirtualPath, CUrlRoutingModule.GetSegmentCount(urlWithVirtualPath), 1),
                    key = Helper.ToBase64String(urlWithVirtualPathWithParameters)
                };

                // On load, the data object's column order is applied to the grid. On pre-render,
                // the focused row is synchronized with the record list's current position.
                gvGridViewSettings.Load += new EventHandler(GridLoadHandler);

                gvGridViewSettings.PreRender += new EventHandler(GridPreRender);

                // Client Script işlemi sırası grid düzenle combobox hatası engelleme 
                if (FormMode == CRecordListFormMode.Choose && (MultiSelect || Application.GridRowChooseButtonEnabled))
                    gvGridViewSettings.ClientSideEvents.SelectionChanged = GetGridSelectionChangeScript();

                // The hooks let a subclass change the settings before the extension is created,
                // and adjust the extension before the default layout is captured. Changes made in
                // AfterCreateListControl therefore become part of the saved default layout.
                BeforeCreateListControl(gvGridViewSettings);

                gvGridView = new CGridViewExtension(gvGridViewSettings, Application.HtmlVirtualHelper_ViewContext);

                AfterCreateListControl(gvGridView);

                // Bu işlem en sonda yapılmalı. Tüm ek ayarlar yapıldıktan sonra ClientLayout alınmalı. 
                if (_gridLayoutCustomization)
                {
                    // Gridin öntanımlı ayarlarını hafızaya alma(LastUrl göre gönderiliyor request bitince de set edilecek..)
                    // Sadece default ayarlar hafızaya alınmalı.
                    String layoutSettings = gvGridView.GetControl().SaveClientLayout();

                    // The default layout is kept per URL in the session, and a later visit
                    // overwrites it. ResetGridLayout reads this entry back.
                    if (!Application.SessionVariables.GridSettingsByUrl.ContainsKey(urlWithVirtualPath))
                        Application.SessionVariables.GridSettingsByUrl.Add(urlWithVirtualPath, layoutSettings);
                    else
                        Application.SessionVariables.GridSettingsByUrl[urlWithVirtualPath] = layoutSettings;

                    // requestten sonra kullanılacak şekilde hafızaya alındı..

                    // kaydedilmiş grid ayarlarını alma.
                    String gridLayoutSettings = ProjectAdapter.LoadGridSettingsFromDb(urlWithVirtualPath);

                    // Öntanımlı ayarlar ile modifikasyon ayarları varsa grid üzerinde load edilsin.
                    try
                    {
                        // A stored layout that no longer fits the current columns can throw. The
                        // failure is logged and the grid keeps its defaults, so the page still
                        // opens.
                        if (!String.IsNullOrEmpty(gridLayoutSettings))
                            gvGridView.GetControl().LoadClientLayout(gridLayoutSettings);
                    }
                    catch (Exception ex)
                    {
                        CPageBase.Log("Kullanıcı Adı: " + ProjectAdapter.UserInfo.Name + 
                            ", Grid ayarları yüklenirken hata oluştu, hata mesajı: " + ex.Message +
                            " \r\n Url: " + urlWithVirtualPath);
                    }
                }
            }

            // Binding runs on both the cached and the fresh path, so the grid always shows the
            // current BindingSource.
            gvGridView.Bind(_recordList.BindingSource);

            // This registers the GridView script and style files for output. It runs on both the
            // cached and the fresh path.
            AddComponentFilesToList(ExtensionType.GridView);

            // The filter row menu is forced on again on the control because cached settings may
            // come from an earlier build.
            if (gvGridViewSettings.Settings.ShowFilterRow)
            {
                gvGridView.GetControl().Settings.ShowFilterRowMenu = true;
                AddCustomExtensionTypeForFilterMenu();
            }

            // The container id is the grid name, and CachingObjects stores it as UpdateId.
            gridContainer.DxControl = gvGridView;
            gridContainer.Id = gvGridViewSettings.Name;
            mainControl.ChildrenList.Add(gridContainer);
        }

        protected virtual void AddCustomExtensionTypeForFilterMenu()
        {
            // Yeni tipler eklenmesi gerekiyorsa override edilerek eklenebilir.
        }

        protected virtual void BeforeCreateListControl(GridViewSettings gvGridViewSettings)
        {
            
        }

        protected virtual void AfterCreateListControl(CGridViewExtension gvGridView)
        {

        }

        /// <summary>
        /// The grid's sort is rebuilt from the data object. For example, entries {Name ascending →
        /// 0, Date descending → 1} sort by Name and then by Date. A field with no matching data
        /// column is skipped. When OrderedColumns is null the existing sort is left as is.
        /// </summary>
        protected virtual void GridLoadHandler(Object sender, EventArgs e)
        {
            if (_recordList.OrderedColumns != null)
            {
                gvGridView.GetControl().ClearSort();
                GridViewDataColumn orderedColumn;

                foreach (KeyValuePair<COrderedFieldInfo, Int32> item in _recordList.OrderedColumns)
                {
                    orderedColumn = gvGridView.GetControl().Columns[item.Key.FieldInfo.Name] as GridViewDataColumn;
                    if (orderedColumn != null)
                    {
                        orderedColumn.SortOrder = Framework.Project.DevExpressHelper.CProjectDevExpressHelper.GetColumnSortOrder(item.Key.OrderType);
                        orderedColumn.SortIndex = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The panel holds two 90px buttons positioned absolutely at the bottom right: Choose 120px
        /// from the right edge and Cancel 10px from it. Each button is rendered to HTML with
        /// GetHtml(true), and the two strings become the round panel's content. Cancel closes the
        /// modal window for this objectID.
        /// </summary>
        public virtual void CreateSelectionButtons()
        {
            if (FormMode == CRecordListFormMode.Choose &&
                (SimpleSelectionMode || MultiSelect) && ShowSelectionPanel)
            {
                // The panel is only built when the grid allows a focused row, and Choose starts
                // disabled when the list is empty.
                if (gvGridView != null && gvGridViewSettings.SettingsBehavior.AllowFocusedRow)
                {
                    CViewDxComponentBase container = CreateDxMvcComponentContainer();

                    RoundPanelSettings rPanel = new RoundPanelSettings();
                    rPanel.Name = "lstPanel";
                    rPanel.Theme = Application.ThemeName_DevEx;
                    rPanel.ShowHeader = false;
                    rPanel.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                    rPanel.Style["margin-top"] = "1px";
                    rPanel.Style["padding-right"] = "3px";

                    RoundPanelExtension extRPanel = new RoundPanelExtension(rPanel);
                    CViewDxComponentBase buttonContainer1 = CreateDxMvcComponentContainer();

                    ButtonSettings btnChoose = new ButtonSettings();
                    btnChoose.Name = "btnChoose";
                    btnChoose.Theme = Application.ThemeName_DevEx;
                    btnChoose.Text = GetLabelFromMemory(ChooseBtnString) ;
                    btnChoose.Width = 90;
                    btnChoose.Enabled = !(_recordList.IsEmpty);
                    btnChoose.ClientSideEvents.Click = "function(s, e) {PageMethods.DevEx.ChooseRow(" + GetGridScript() + ",ChooseCallback )}";
                    btnChoose.Style["position"] = "absolute";
                    btnChoose.Style["right"] = "120px";
                    btnChoose.Style["padding-bottom"] = "2px";
                    // The bottom offset is 2px for Internet Explorer and Chrome and 3px for other
                    // browsers.
                    if (Application.IsBrowserIE || Application.IsBrowserChrome)
                        btnChoose.Style["bottom"] = "2px";
                    else
                        btnChoose.Style["bottom"] = "3px";
                    ButtonExtension btnEChoose = Application.HtmlVirtualHelper.DevExpress().Button(btnChoose);
                    buttonContainer1.DxControl = btnEChoose;
                    buttonContainer1.Id = btnChoose.Name + CViewDxComponentBase.containerExtensionName;
                    String buttonContainerHtml1 = buttonContainer1.GetHtml(true);

                    CViewDxComponentBase buttonContainer2 = CreateDxMvcComponentContainer();

                    ButtonSettings btnCancel = new ButtonSettings();
                    btnCancel.Name = "btnCancel";
                    btnCancel.Theme = Application.ThemeName_DevEx;
                    btnCancel.Text = GetLabelFromMemory(CancelBtnString);
                    btnCancel.Width = 90;
                    btnCancel.Enabled = true;
                    btnCancel.ClientSideEvents.Click = "function(s, e) {" + CloseModalWindow(objectID) + "}";
                    btnCancel.Style["position"] = "absolute";
                    btnCancel.Style["right"] = "10px";
                    btnCancel.Style["padding-bottom"] = "2px";
                    if (Application.IsBrowserIE || Application.IsBrowserChrome)
                        btnCancel.Style["bottom"] = "2px";
                    else
                        btnCancel.Style["bottom"] = "3px";
                    ButtonExtension btnECancel = Application.HtmlVirtualHelper.DevExpress().Button(btnCancel);
                    buttonContainer2.DxControl = btnECancel;
                    buttonContainer2.Id = btnCancel.Name + CViewDxComponentBase.containerExtensionName;
                    String buttonContainerHtml2 = buttonContainer2.GetHtml(true);

                    rPanel.SetContent(buttonContainerHtml1 + buttonContainerHtml2);

                    container.DxControl = extRPanel;
                    container.Id = rPanel.Name + CViewDxComponentBase.containerExtensionName;

                    mainControl.ChildrenList.Add(container);

                    ScriptComponent panelScript = new ScriptComponent(HtmlVirtualHelper.ViewContext, new ClientSideObjectWriterFactory());
                    panelScript.Name = "panelScript";
                    // The panel's content element gets extra bottom padding because the buttons
                    // are absolutely positioned at its bottom edge.
                    panelScript.ScriptCode = "$('#" + rPanel.Name + "_RPC').css('padding-bottom', '13px')";
                    mainControl.ChildrenList.Add(panelScript);

                    AddComponentFilesToList(ExtensionType.RoundPanel);
                    AddComponentFilesToList(ExtensionType.Button);
                }
            }
        }

        /// <summary>
        /// The record list's Tag is expected to hold the parent form's data object. For each active
        /// parent row, the relation field values are searched in the list's default view. The
        /// matching row's key, read from the selection object's key field, is then selected in the
        /// grid. When the Tag is not a CDataObjectBase, nothing is selected.
        /// </summary>
        protected void ListLoadHandler(Object sender, EventArgs e)
        {
            // In multi-select with a relation, rows already related to the parent record are
            // preselected by matching their relation field values.
            if (FormMode == CRecordListFormMode.Choose && MultiSelect && _recordList.RelationedRelationItemInfo != null)
            {
                CDataObjectBase formRecordObject = _recordList.Tag as CDataObjectBase;

                if (formRecordObject != null)
                {
                    Int32 result;

                    foreach (DataRowView rowView in formRecordObject.ActiveView)
                    {
                        result = CDataSearch.Search(_recordList.Table.DefaultView,
                            _recordList.RelationedRelationItemInfo.FieldRelations.RelationFields.Fields,
                            CProjectDataHelper.GetFieldValues(_recordList.RelationedRelationItemInfo.FieldRelations.RelationedFields.Fields, rowView));

                        // Search returns -1 when there is no match, and that row is skipped.
                        if (result != -1)
                            SelectByKeyValue(_recordList.Table.DefaultView[result][_recordList.RelationedRelationItemInfo.SelectionObjectInfo.KeyFieldInfo.Name]);
                    }
                }
            }
        }

        /// <summary>
        /// These helpers do nothing while the grid extension has not been created.
        /// </summary>
        protected void SelectByKeyValue(object KeyValue)
        {
            if (gvGridView != null)
                gvGridView.GetControl().Selection.SelectRowByKey(KeyValue);
        }

        protected void UnSelectAll()
        {
            if (gvGridView != null)
                gvGridView.GetControl().Selection.UnselectAll();
        }

        protected void SelectAll()
        {
            if (gvGridView != null)
                gvGridView.GetControl().Selection.SelectAll();
        }

        /// <summary>
        /// Returns a client expression with a leading space, for example " window['gvGridView']",
        /// which can be concatenated directly into the scripts.
        /// </summary>
        public static String GetGridScript()
        {
            return " window['" + gridName + "']";
        }

        /// <summary>
        /// This calls the DxGridSetHeight function that BeforeRender defines. The callback methods
        /// append it so the grid is resized after its HTML is replaced.
        /// </summary>
        public static String GetSetGridHeightScript()
        {
            return " DxGridSetHeight(); ";
        }

        public static String GetSetGridHeightScript(CDataObjectBase recordList, String objectID)
        {
            String keyString = "";
            // With no cache entry for objectID, an empty string is returned, so DxGridSetHeight
            // gets an empty body and does nothing.
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject != null)
            {
                CServerDataObject dataObject = CacheObject.DataObject;
                String updateId = CacheObject.contentUpdateId;
                CGridViewExtension gvGridView = CacheObject.gvGridView;
                CFormDisplayType DisplayType = CacheObject.DisplayType;

                String pager_top = "";
                // The pager height is subtracted only when the pager is visible; otherwise
                // pager_top stays empty and drops out of the expression.
                if (gvGridView.GetControl().SettingsPager.Visible)
                    pager_top = " - $('#" + gvGridView.GetControl().ID + "_DXPagerBottom').height()";

                String selPanel = "0";
                // The selection panel is only rendered under this same condition in
                // CreateSelectionButtons, so both checks must change together or the grid height
                // will be off by SelectionPanelHeight.
                if (CacheObject.FormMode == CRecordListFormMode.Choose &&
                                (CacheObject.SimpleSelectionMode || CacheObject.MultiSelect) && CacheObject.ShowSelectionPanel)
                    selPanel = Convert.ToString(SelectionPanelHeight);

                String WindowMenuIdHeightStr = "";
                String menuMarginBottom = "";
                
                // With no toolbar both the menu height and its margin count as zero, so the
                // expression stays valid JavaScript.
                if (!String.IsNullOrEmpty(CacheObject.WindowMenuId))
                {
                    WindowMenuIdHeightStr = " $('#" + CacheObject.WindowMenuId + "').height() ";
                    menuMarginBottom = " parseInt($('#" + CacheObject.WindowMenuId + "').css('margin-bottom').split('px')[0]) ";
                }
                else
                {
                    WindowMenuIdHeightStr = " 0 ";
                    menuMarginBottom = "0";
                }

                // Worked example: with a container 600px high, a 25px menu with a 1px bottom
                // margin, a 20px pager and the 30px selection panel, the grid height is 600 - 25 -
                // 20 - 30 + 1 + 1 = 527px. The heights are measured in the browser, so this script
                // must run after the menu and pager are rendered.
                keyString = GetGridScript() + ".SetHeight( $('#" + updateId + "').height() - " + WindowMenuIdHeightStr +
                    (!String.IsNullOrEmpty(pager_top) ? pager_top : "") + " - " + selPanel +
                     " + " + menuMarginBottom + " + 1); " +
                    GetGridScript() + ".callbackUrl = '" + GetObjectUrlForScript(objectID) + "'; " +
                    GetGridScript() + ".isMultiSelect = " + Convert.ToString(CacheObject.MultiSelect).ToLower() + "; " +
                    GetGridScript() + ".isSimpleSelect = " + Convert.ToString(CacheObject.SimpleSelectionMode).ToLower() + "; ";
            }

            return keyString;
        }

        private static String GetObjectUrlForScript(String objectID)
        {
            // The objectID is a Base64 form of the page URL, so it is decoded here and the decoded
            // text is checked before it is used as a location.
            String url = Helper.FromBase64String(objectID);
            Uri uri;

            // For example, a relative path such as "/app/Part/List/3/12/1/" is kept. An absolute
            // URL with a scheme other than http or https, text with control characters, or text
            // that is not a URI becomes empty. The result is then escaped with
            // JavaScriptStringEncode so it can sit inside a single-quoted JavaScript literal.
            if (url == null || url.Any(Char.IsControl) ||
                !Uri.TryCreate(url.Trim(), UriKind.RelativeOrAbsolute, out uri) ||
                (uri.IsAbsoluteUri && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                url = "";

            return HttpUtility.JavaScriptStringEncode(url);
        }

        /// <summary>
        /// This is the variant used when the grid does not have a static height. It sets only the
        /// callback URL and the selection flags and does not call SetHeight.
        /// </summary>
        public static String GetSetGridCallBackUrlScript(String objectID)
        {
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);
            String keyString;

            keyString = GetGridScript() + ".callbackUrl = '" + GetObjectUrlForScript(objectID) + "'; " +
                GetGridScript() + ".isMultiSelect = " + Convert.ToString(CacheObject.MultiSelect).ToLower() + "; " +
                GetGridScript() + ".isSimpleSelect = " + Convert.ToString(CacheObject.SimpleSelectionMode).ToLower() + "; ";

            return keyString;
        }

        /// <summary>
        /// Returns a script that asks the client grid to refresh itself. The result depends only on
        /// the grid name.
        /// </summary>
        public static String GetGridRefreshScript(CDataObjectBase recordList)
        {
            return GetGridScript() + ".Refresh(); ";
        }

        /// <summary>
        /// Nothing is emitted when no cache entry exists for objectID, for example with caching
        /// disabled. Otherwise DxGridSetHeight is defined and called at once, and the callbacks
        /// call it again later by name.
        /// </summary>
        public virtual void BeforeRender(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            CRecordListCacheObject cCacheObject = Application.GetRecordListCacheObject(objectID);

            if (cCacheObject != null)
            {
                ScriptElement script = new ScriptElement();

                if (_gridStaticHeight)
                {
                    // With a static height the grid is sized in the browser. Otherwise only the
                    // callback URL and the selection flags are set.
                    script.ScriptCode = "function DxGridSetHeight() { " + GetSetGridHeightScript(_recordList, objectID) + " }; DxGridSetHeight(); ";
                }
                else
                {
                    script.ScriptCode = "function DxGridSetHeight() { " + GetSetGridCallBackUrlScript(objectID) + " }; DxGridSetHeight(); ";
                }

                bodyElement.AddElements(script);
            }
        }

        /// <summary>
        /// Each data cell is passed to the helper with the record list, the cache key and the
        /// cell's editor, field, key and value, so cell rendering can depend on the row's data.
        /// </summary>
        protected virtual void GridHtmlDataCellPreparedHandler(Object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            Helper.PrepareHtmlDataCell(_recordList, ObjectID, e.Cell, e.DataColumn.PropertiesEdit, e.DataColumn.FieldName, e.KeyValue, e.CellValue);
        }

        /// <summary>
        /// Only relation editors are replaced in the filter row. Fields missing from
        /// _recordList.Fields keep their original editor. The new editor is also set on the column,
        /// which must be a CGridViewCustomDataColumn.
        /// </summary>
        protected virtual void GridAutoFilterCellEditorCreateHandler(Object sender, ASPxGridViewEditorCreateEventArgs e)
        {
            if (e.EditorProperties is CObjectRelationEditorProperties || e.EditorProperties is CObjectRelationDropDownEditorProperties || e.EditorProperties is CObjectRelationComboBoxEditorProperties)
            {
                CFieldInfo fieldInfo = _recordList.Fields[e.Column.FieldName];
                if (fieldInfo != null)
                {
                    CDataType dataType = fieldInfo.DataType;
                    // MultiSelection editors do not work in filter cells, so a single Select
                    // editor is used for filtering.
                    if (dataType == CDataType.MultiSelection) // Filterlarda MultiSelection calismadigi icin Select yapiyoruz..
                        dataType = CDataType.Select;
                    e.EditorProperties = Helper.CreateGridEditor(dataType);
                    (e.Column as CGridViewCustomDataColumn).PropertiesEdit = e.EditorProperties;
                }
            }
        }

        /// <summary>
        /// The default script is returned whether or not it was attached. When AllowFocusedRow is
        /// false, no focus handler is added.
        /// </summary>
        public String SetGridOrTreeFocusedRowChangeScript()
        {
            String defaultScript = "function (s, e) {  PageMethods.DevEx.FocusChanged(s, e); }";

            // The default focus handler is joined to any existing handler rather than replacing
            // it.
            if (gvGridViewSettings.SettingsBehavior.AllowFocusedRow)
            {
                String result = Helper.JoinClientSideEventScripts(
                    gvGridViewSettings.ClientSideEvents.FocusedRowChanged, defaultScript);

                gvGridViewSettings.ClientSideEvents.FocusedRowChanged = result;
            }

            return defaultScript;
        }

        /// <summary>
        /// Returns the name of the client function assigned to the grid's SelectionChanged event in
        /// choose mode. A subclass can override it to use another function.
        /// </summary>
        public virtual String GetGridSelectionChangeScript()
        {
            return "PageMethods.DevEx.SelectionChangedEvent";
        }

        /// <summary>
        /// Must run after CreateMenusAndToolbarSubItems. All six enabled flags are computed even
        /// when their items do not exist. Each existing item gets its Enabled state and the
        /// matching normal or _Disabled image, which also replaces the Choose item's starting
        /// refresh image.
        /// </summary>
        public virtual void SetMenuItemsState()
        {
            Boolean RowExists = _recordList.RowExists;

            Boolean chooseEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Choose, _recordList, RowExists);

            Boolean moveFirstEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.First, _recordList, RowExists);

            Boolean movePreviousEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                   CRecordListFormStandardCommandType.Previous, _recordList, RowExists);

            Boolean moveNextEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Next, _recordList, RowExists);

            Boolean moveLastEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                   CRecordListFormStandardCommandType.Last, _recordList, RowExists);

            Boolean recordInfoEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.RecordInfo, _recordList, RowExists);

            if (miChoose != null)
            {
                miChoose.Enabled = chooseEnabled;
                miChoose.ImageUrl = chooseEnabled ? GetResourceUrl(DefaultChooseImage) : GetResourceUrl(DefaultChooseImage_Disabled);
            }

            if (miMoveFirst != null)
            {
                miMoveFirst.Enabled = moveFirstEnabled;
                miMoveFirst.ImageUrl = moveFirstEnabled ? GetResourceUrl(DefaultMoveFirstImage) : GetResourceUrl(DefaultMoveFirstImage_Disabled);
            }

            if (miPrevious != null)
            {
                miPrevious.Enabled = movePreviousEnabled;
                miPrevious.ImageUrl = movePreviousEnabled ? GetResourceUrl(DefaultMovePreviousImage) : GetResourceUrl(DefaultMovePreviousImage_Disabled);
            }

            if (miNext != null)
            {
                miNext.Enabled = moveNextEnabled;
                miNext.ImageUrl = moveNextEnabled ? GetResourceUrl(DefaultMoveNextImage) : GetResourceUrl(DefaultMoveNextImage_Disabled);
            }

            if (miMoveLast != null)
            {
                miMoveLast.Enabled = moveLastEnabled;
                miMoveLast.ImageUrl = moveLastEnabled ? GetResourceUrl(DefaultMoveLastImage) : GetResourceUrl(DefaultMoveLastImage_Disabled);
            }

            if (miRecordInfo != null)
            {
                miRecordInfo.Enabled = recordInfoEnabled;
                miRecordInfo.ImageUrl = recordInfoEnabled ? GetResourceUrl(DefaultRecordInfoImage) : GetResourceUrl(DefaultRecordInfoImage_Disabled);
            }
        }

        // Bu method ajax callback lerde de kullanıldığı için gerekli data bilgileri parametre olarak veriliyor..
        public static String GetMenuItemsStateScript(CDataObjectBase _recordList)
        {
            // This is the static counterpart of SetMenuItemsState, used by MovePosition and
            // PositionChanged. Each of the six commands becomes a fragment like " if
            // ($('#miChoose').get(0) != null) { … }". The fragments are joined with ';', and a
            // final ';' is added.
            List<String> menuCommands = new List<String>();

            Boolean RowExists = _recordList.RowExists;

            Boolean chooseEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Choose, _recordList, RowExists);

            Boolean moveFirstEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.First, _recordList, RowExists);

            Boolean movePreviousEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Previous, _recordList, RowExists);

            Boolean moveNextEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Next, _recordList, RowExists);

            Boolean moveLastEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                    CRecordListFormStandardCommandType.Last, _recordList, RowExists);

            Boolean recordInfoEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.RecordInfo, _recordList, RowExists);

            // Choose Button..
            String menuItemState_Choose = " if ($('#miChoose').get(0) != null) { " +
                (chooseEnabled ? EnableMenuScript(MenuMainAttributeValue, "miChoose", GetResourceUrl(DefaultChooseImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miChoose", GetResourceUrl(DefaultChooseImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_Choose);

            // First Button
            String menuItemState_First = " if ($('#miMoveFirst').get(0) != null) { " +
                (moveFirstEnabled ? EnableMenuScript(MenuMainAttributeValue, "miMoveFirst", GetResourceUrl(DefaultMoveFirstImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miMoveFirst", GetResourceUrl(DefaultMoveFirstImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_First);

            // Previous Button
            String menuItemState_Previous = " if ($('#miPrevious').get(0) != null) { " +
                (movePreviousEnabled ? EnableMenuScript(MenuMainAttributeValue, "miPrevious", GetResourceUrl(DefaultMovePreviousImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miPrevious", GetResourceUrl(DefaultMovePreviousImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_Previous);

            // Next Button
            String menuItemState_Next = " if ($('#miNext').get(0) != null) { " +
                (moveNextEnabled ? EnableMenuScript(MenuMainAttributeValue, "miNext", GetResourceUrl(DefaultMoveNextImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miNext", GetResourceUrl(DefaultMoveNextImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_Next);

            // Last Button
            String menuItemState_Last = " if ($('#miMoveLast').get(0) != null) { " +
                (moveLastEnabled ? EnableMenuScript(MenuMainAttributeValue, "miMoveLast", GetResourceUrl(DefaultMoveLastImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miMoveLast", GetResourceUrl(DefaultMoveLastImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_Last);

            // RecordInfo Button
            String menuItemState_RecordInfo = " if ($('#miRecordInfo').get(0) != null) { " +
                (recordInfoEnabled ? EnableMenuScript(MenuMainAttributeValue, "miRecordInfo", GetResourceUrl(DefaultRecordInfoImage)) :
                DisableMenuScript(MenuMainAttributeValue, "miRecordInfo", GetResourceUrl(DefaultRecordInfoImage_Disabled))) + " }";
            menuCommands.Add(menuItemState_RecordInfo);

            // Each command checks for its menu element first, so items that were not created are
            // skipped on the client.
            String result = menuCommands.ToCustomString(';') + ";";

            menuCommands.Clear();
            menuCommands = null;

            return result;
        }

        /// <summary>
        /// Every web-method click script passes PageMethods.objectID, which BuildDataObject or
        /// CachingObjects registers, so the server finds this page's cache entry. Refresh and
        /// Choose do not show the loading pane here: RefreshRecords leaves it alone, and
        /// ChooseCallback shows it itself.
        /// </summary>
        public virtual void SetMenuClientScript()
        {
            // Refresh Button..
            if (miRefresh != null) miRefresh.HtmlAttributes["onclick"] = " PageMethods.RefreshRecords(PageMethods.objectID); ";
            if (miChoose != null) miChoose.HtmlAttributes["onclick"] = "PageMethods.DevEx.ChooseRow( " + GetGridScript() + ",ChooseCallback ); ";

            // RecordInfo
            if (miRecordInfo != null) miRecordInfo.HtmlAttributes["onclick"] = " if ( " + GetGridScript() + ".IsDataRow(" + GetGridScript() + ".GetFocusedRowIndex()))" + " { PageMethods.showLoadingPane(); PageMethods.ShowRecordInfoPage(PageMethods.objectID, PageMethods.DevEx.GetFocusedRowKeyValue(" + GetGridScript() + ")) }";
            
            // Select ALL
            if (miSelectAll != null) miSelectAll.HtmlAttributes["onclick"] = String.Format("window.{0}.SelectRows();", gridName);

            // UnSelect ALL
            if (miUnSelectAll != null) miUnSelectAll.HtmlAttributes["onclick"] = String.Format("window.{0}.UnselectRows();", gridName);

            // First Button
            if (miMoveFirst != null) miMoveFirst.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.MovePosition(PageMethods.objectID, " + ((Int32)CRecordDirection.First).ToString() + " ); ";
            
            // Last Button
            if (miMoveLast != null) miMoveLast.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.MovePosition(PageMethods.objectID, " + ((Int32)CRecordDirection.Last).ToString() + " ); ";

            // Export
            if (miExport != null)
            {
                // The record and column counts are taken at render time. The loading-pane delay
                // therefore reflects the rows shown when the page was built, not the rows present
                // when the user clicks.
                miPdfExport.HtmlAttributes["onclick"] =
                    "PageMethods.showLoadingPane(); PageMethods.ExportToPdf(PageMethods.objectID); " +
                        GetHideLoadingPanelAfterExportScript(_recordList.ActiveCount, gvGridViewSettings.Columns.Count);

                miXlsExport.HtmlAttributes["onclick"] =
                    "PageMethods.showLoadingPane(); PageMethods.ExportToXls(PageMethods.objectID); " +
                        GetHideLoadingPanelAfterExportScript(_recordList.ActiveCount, gvGridViewSettings.Columns.Count);

                miXlsxExport.HtmlAttributes["onclick"] =
                    "PageMethods.showLoadingPane(); PageMethods.ExportToXlsx(PageMethods.objectID); " +
                        GetHideLoadingPanelAfterExportScript(_recordList.ActiveCount, gvGridViewSettings.Columns.Count);

                miRtfExport.HtmlAttributes["onclick"] =
                    "PageMethods.showLoadingPane(); PageMethods.ExportToRtf(PageMethods.objectID); " +
                        GetHideLoadingPanelAfterExportScript(_recordList.ActiveCount, gvGridViewSettings.Columns.Count);

                miCsvExport.HtmlAttributes["onclick"] =
                    "PageMethods.showLoadingPane(); PageMethods.ExportToCsv(PageMethods.objectID); " +
                        GetHideLoadingPanelAfterExportScript(_recordList.ActiveCount, gvGridViewSettings.Columns.Count);
            }

            // Close navigates the whole document to the application's main page instead of closing
            // a window.
            if (miClose != null)
                miClose.HtmlAttributes["onclick"] = String.Format(DocumentLocationScript,
                    CPageBase.GetJoiningUrl(CPageBase.GetUrlBasePath(),
                        CPageBase.GetUrlWithVirtualPath(CPageBase.Application.MainPageUrlName)));
        }

        /// <summary>
        /// The caption text is used as the lookup key for the dialog's OK label in the login page
        /// section. The redirect goes to the checked, decoded URL of objectID, which becomes an
        /// empty location when the URL fails the check.
        /// </summary>
        public static String GetAjaxProcessErrorScript(String objectID)
        {
            String caption = "Warning...";
            String text = "When processing your request an error occurred, process redirecting to List Page !";
            String OK = GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, caption);

            String DocLocationStr = DocumentLocationScript.Replace("{0}", GetObjectUrlForScript(objectID));
            return hideLoadingPaneScript + PageMethods_showDialogScript(OK, text, PageMethodDialogType.warning, 3, DocLocationStr);
        }

        /// <summary>
        /// Same as the overload above, but the caller's message replaces the fixed error text in
        /// the dialog.
        /// </summary>
        public static String GetAjaxProcessErrorScript(String objectID, String message)
        {
            String caption = "Warning...";
            String text = message;
            String OK = GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, caption);

            String DocLocationStr = DocumentLocationScript.Replace("{0}", GetObjectUrlForScript(objectID));
            return hideLoadingPaneScript + PageMethods_showDialogScript(OK, text, PageMethodDialogType.warning, 3, DocLocationStr);
        }

        public static string PaqeMethods_GetDxRunScriptId(string script)
        {
            String dxScriptId = "";

            // The shared htmlDocument is reused; only the ids of top-level elements that start
            // with the Dx run-script tag are collected.
            Application.htmlDocument.LoadHtml(script);
            var aScript = Application.htmlDocument.DocumentNode.SelectNodes("*");

            // Matching ids are concatenated with no separator. An empty string is returned when no
            // top-level element has one.
            if (aScript != null && aScript.Count > 0)
            {
                for (Int32 i = 0; i < aScript.Count; i++)
                {
                    if (!String.IsNullOrEmpty(aScript[i].Id))
                        if (aScript[i].Id.StartsWith(DxRunScriptStartTag))
                            dxScriptId += aScript[i].Id;
                }
            }

            return dxScriptId;
        }

        public static void SeparateHtmlAndJavascript(String updateHtmlAndScript, out String updateHtml,
            out String updateScript)
        {
            // The two tags bound the script blocks. RemoveSubStrRecursive returns the remaining
            // HTML and the removed script part through out parameters.
            String startTag = "<script";
            String endTag = "</script>";

            updateHtmlAndScript.RemoveSubStrRecursive(startTag, endTag, out updateHtml, out updateScript);
        }

        public static String GetScriptFromScriptTag(string scriptWithTag)
        {
            String result = "";

            Application.htmlDocument.LoadHtml(scriptWithTag);
            var aScript = Application.htmlDocument.DocumentNode.SelectNodes("*");

            if (aScript != null && aScript.Count > 0)
            {
                for (Int32 i = 0; i < aScript.Count; i++)
                {
                    // Only each top-level element's first child text is taken, so this expects
                    // script elements whose body is one text node.
                    if (aScript[i].ChildNodes[0].InnerText != "") result += aScript[i].ChildNodes[0].InnerText;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a call of the form " PageMethods.setInnerHtml('id','html', 'script', 'scriptId'
        /// ); ". The HTML and the script bodies are escaped separately, so quotes inside them do
        /// not end the string literals.
        /// </summary>
        public static String PageMethods_GetInnerUpdateScript(String elementId, String updateHtmlAndScript, String scriptId)
        {
            String html;
            String script;
            String result = "";
            SeparateHtmlAndJavascript(updateHtmlAndScript, out html, out script);

            script = GetScriptFromScriptTag(script);

            result = " PageMethods.setInnerHtml('" + elementId + "','" + Helper.CorrectEvaluationScript(html) +
                "', '" + Helper.CorrectEvaluationScript(script) + "', '" + scriptId + "' ); ";

            return result;
        }

        /// <summary>
        /// This overload wraps nothing in a setInnerHtml call. It returns the escaped HTML followed
        /// directly by the escaped script text.
        /// </summary>
        protected static String PageMethods_GetInnerUpdateScript(String updateHtmlAndScript)
        {
            String result = "";
            String updateHtml = "";
            String updateScript = "";

            SeparateHtmlAndJavascript(updateHtmlAndScript, out updateHtml, out updateScript);

            result = Helper.CorrectEvaluationScript(updateHtml) + Helper.CorrectEvaluationScript(updateScript);

            return result;
        }

        /// <summary>
        /// The HTML is passed whole, with its script tags, through the v2 escaping, and the script
        /// argument is left empty.
        /// </summary>
        public static String PageMethods_GetInnerUpdateScript_WithOutSeparate(String elementId, String updateHtmlAndScript)
        {
            String result = "";

            result = " PageMethods.setInnerHtml('" + elementId + "','" + Helper.CorrectEvaluationScript_v2(updateHtmlAndScript) +
                "',  '' ); ";

            return result;
        }

        /// <summary>
        /// Returns the separated script part as RemoveSubStrRecursive produced it, without the text
        /// extraction that GetScriptFromScriptTag applies.
        /// </summary>
        protected static String PageMethods_GetOnlyScriptFromHtml(String updateHtmlAndScript)
        {
            String updateHtml = "";
            String updateScript = "";

            SeparateHtmlAndJavascript(updateHtmlAndScript, out updateHtml, out updateScript);

            return updateScript;
        }

        [CWebMethod]
        public static String ExportToPdf(String objectID)
        {
            // WaitMiliSecond is a global delay shared by every web method; at zero there is no
            // wait.
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            // A missing cache entry, for example after the session or cache expired, returns a
            // warning dialog that redirects back to the list page.
            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                String WindowCaption = CacheObject.WindowCaption;
                // The grid is written to a temporary file, and the client receives that file's
                // resource path.
                return CFrameworkResourceModule.GetFrameworkResourceTempPathWithFileName(
                    CGridViewExtension.WritePdfToResponseTo(CacheObject.gvGridView, WindowCaption));
            }
        }

        /// <summary>
        /// Follows the same flow as ExportToPdf, using the Xls writer with the window caption.
        /// </summary>
        [CWebMethod]
        public static String ExportToXls(String objectID)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                String WindowCaption = CacheObject.WindowCaption;
                return CFrameworkResourceModule.GetFrameworkResourceTempPathWithFileName(
                    CGridViewExtension.WriteXlsToResponseTo(CacheObject.gvGridView, WindowCaption));
            }
        }
        
        [CWebMethod]
        public static String ExportToXlsx(String objectID)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                String WindowCaption = CacheObject.WindowCaption;
                return CFrameworkResourceModule.GetFrameworkResourceTempPathWithFileName(
                    CGridViewExtension.WriteXlsxToResponseTo(CacheObject.gvGridView, WindowCaption));
            }
        }

        [CWebMethod]
        public static String ExportToRtf(String objectID)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                String WindowCaption = CacheObject.WindowCaption;
                return CFrameworkResourceModule.GetFrameworkResourceTempPathWithFileName(
                    CGridViewExtension.WriteRtfToResponseTo(CacheObject.gvGridView, WindowCaption));
            }
        }

        [CWebMethod]
        public static String ExportToCsv(String objectID)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                String WindowCaption = CacheObject.WindowCaption;
                return CFrameworkResourceModule.GetFrameworkResourceTempPathWithFileName(
                    CGridViewExtension.WriteCsvToResponseTo(CacheObject.gvGridView, WindowCaption));
            }
        }

        [CWebMethod()]
        [CDxCallbackMethod("gvGridView")]
        public static String RefreshRecords(String objectID)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                CServerDataObject recordList = CacheObject.DataObject;
                CGridViewSettings gvGridViewSettings = CacheObject.gvGridViewSettings;
                CGridViewExtension gvGridView = CacheObject.gvGridView;

                // The settings are read only for the grid name. Refreshing and rendering work on
                // the cached grid extension itself.
                String name = gvGridViewSettings.Name;

                // The cached data object is refreshed before DataBind so the grid renders the
                // reloaded rows, and the focused row is restored afterwards.
                CacheObject.DataObject.Refresh();

                gvGridView.GetControl().DataBind();
                CProjectGridViewHelper.SetFocusedRow(gvGridView.GetControl(), recordList);
                ((CMVCxGridView)gvGridView.GetControl()).LayoutChange();

                // A fresh container wraps the cached grid under contentUpdateId. GetHtml(false)
                // gives the markup and script that are returned to the client as is, without a
                // setInnerHtml wrapper.
                CViewDxComponentBase innerGridContainer = CreateDxMvcComponentContainer();

                innerGridContainer.DxControl = gvGridView;
                // Update Container Html Alındı - Ajax Request Cevabı 
                innerGridContainer.Id = CacheObject.contentUpdateId;

                String updateHtmlAndScript = innerGridContainer.GetHtml(false);

                // The grid-height script is only injected when the output is a Dx callback result,
                // and it goes before the first closing script tag so it runs with that callback
                // script.
                if (updateHtmlAndScript.Contains(DxCallbackResultHtmlStr))

                    updateHtmlAndScript = updateHtmlAndScript.InsertBeforeSubStr("</script>", GetSetTimeoutScript("", Helper.CorrectEvaluationScript(GetSetGridHeightScript()), 1));

                return updateHtmlAndScript;
            }
        }

        /// <summary>
        /// Uses the grid passed as sender, so the focused row follows the record list's current
        /// position on every render, including callbacks.
        /// </summary>
        public void GridPreRender(object sender, EventArgs e)
        {
            MVCxGridView gvGridView = (MVCxGridView)sender;
            CProjectGridViewHelper.SetFocusedRow(gvGridView, _recordList);
        }

        [CWebMethod]
        public static String MovePosition(String objectID, CRecordDirection Direction)
        {
            if (WaitMiliSecond != 0)
                System.Threading.Thread.Sleep(WaitMiliSecond);

            HtmlHelper Html = Application.HtmlVirtualHelper;
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                CServerDataObject recordList = CacheObject.DataObject;
                CGridViewExtension gvGridView = CacheObject.gvGridView;

                // The record pointer moves on the server and the grid focus follows it. The
                // returned script replaces the grid HTML, then re-sizes the grid and refreshes the
                // menu states after a 1 ms timeout.
                recordList.MovePosition(Direction);
                CProjectGridViewHelper.SetFocusedRow(gvGridView.GetControl(), recordList);
                ((CMVCxGridView)gvGridView.GetControl()).LayoutChange();

                CViewDxComponentBase innerGridContainer = CreateDxMvcComponentContainer();
                innerGridContainer.DxControl = gvGridView;
                innerGridContainer.Id = CacheObject.contentUpdateId;

                String updateHtmlAndScript = "";

                updateHtmlAndScript += innerGridContainer.GetHtml(false);

                // The grid's script id attribute is passed so the client can tell which Dx run
                // script belongs to the replaced grid. The whole result is the setInnerHtml call
                // followed by a window.setTimeout with a 1 ms delay.
                updateHtmlAndScript = PageMethods_GetInnerUpdateScript(CacheObject.UpdateId, updateHtmlAndScript, gvGridView.GetControl().Attributes[CViewDxComponentBase.scriptIdName]);
                // The loading pane shown by the client click handler is hidden only at the end of
                // this script.
                String updateScript = GetSetGridHeightScript() + DxUpdateInitializeScript + GetMenuItemsStateScript(recordList) + hideLoadingPaneScript;
                updateHtmlAndScript += GetSetTimeoutScript("", Helper.CorrectEvaluationScript(updateScript), 1);
                return updateHtmlAndScript;
            }
        }

        [CWebMethod()]
        public static String ResetGridLayout(String objectID)
        {
            HtmlHelper Html = Application.HtmlVirtualHelper;
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                CServerDataObject recordList = CacheObject.DataObject;
                CGridViewExtension gvGridView = CacheObject.gvGridView;
                CGridViewSettings gridViewSettings = CacheObject.gvGridViewSettings;

                CViewDxComponentBase innerGridContainer = CreateDxMvcComponentContainer();
                innerGridContainer.DxControl = gvGridView;
                innerGridContainer.Id = CacheObject.contentUpdateId;

                // The current handler supplies the page URL, which is the key used for both the
                // session default layout and the database entry.
                String urlkey = (HttpContext.Current.CurrentHandler as CPageBase).urlWithVirtualPath;
                // The indexer throws when no default layout was stored for this URL, which happens
                // only when CreateListControl ran with layout customization on for the same URL in
                // this session.
                String layoutSettings = Application.SessionVariables.GridSettingsByUrl[urlkey];

                // Ön tanımlı settingsi yüket
                gvGridView.GetControl().LoadClientLayout(layoutSettings);

                // DB'den(ProjectAdapter) Grid Settingsi Sil
                ProjectAdapter.DeleteGridSettingsFromDb(urlkey);

                // Script Yapısı
                String updateHtmlAndScript = "";

                updateHtmlAndScript += innerGridContainer.GetHtml(false);
                updateHtmlAndScript = PageMethods_GetInnerUpdateScript(CacheObject.UpdateId, updateHtmlAndScript, gvGridView.GetControl().Attributes[CViewDxComponentBase.scriptIdName]);
                // The reset script resizes the grid, runs aspxCAInit only when that client
                // function is defined, and hides the loading pane.
                String resetScript = 
                    GetSetGridHeightScript() + 
                    " if ( (typeof (aspxCAInit) != \"undefined\") && (typeof (aspxCAInit) != \"null\" ) )  { aspxCAInit(); }; PageMethods.hideLoadingPane();";

                updateHtmlAndScript += GetSetTimeoutScript("", Helper.CorrectEvaluationScript(resetScript), 1);

                return updateHtmlAndScript;
            }
        }

        [CDxCallbackMethod("gvGridView")]
        [CWebMethod()]
        public static String GridCallbackHandler(String objectID)
        {
            HtmlHelper Html = Application.HtmlVirtualHelper;
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {

                CServerDataObject recordList = CacheObject.DataObject;
                CGridViewExtension gvGridView = CacheObject.gvGridView;

                CViewDxComponentBase innerGridContainer = CreateDxMvcComponentContainer();

                innerGridContainer.DxControl = gvGridView;
                innerGridContainer.Id = CacheObject.contentUpdateId;

                String updateHtmlAndScript = innerGridContainer.GetHtml(false);

                // The URL key and the customization flag are read from the page instance handling
                // the current request, since this static method has no other page state.
                CRecordListPage pageInstance = HttpContext.Current.CurrentHandler as CRecordListPage;
                String urlkey = pageInstance.urlWithVirtualPath;

                // Every grid callback (sort, filter, resize and so on) saves the whole current
                // client layout for this URL, so the stored layout always reflects the user's last
                // grid operation.
                if (pageInstance.GridLayoutCustomization)
                {
                    // Client Layout Alınıp Kaydediliyor...  
                    String layoutSettings = gvGridView.GetControl().SaveClientLayout();

                    // An empty layout string is never written, so the database entry is never
                    // overwritten with nothing.
                    if (!String.IsNullOrEmpty(layoutSettings))
                        ProjectAdapter.SaveGridSettingsToDb(urlkey, layoutSettings);
                }

                if (updateHtmlAndScript.Contains(DxCallbackResultHtmlStr))
                    updateHtmlAndScript = updateHtmlAndScript.InsertBeforeSubStr("</script>", GetSetTimeoutScript("", Helper.CorrectEvaluationScript(GetSetGridHeightScript()), 1));

                return updateHtmlAndScript;
            }
        }

        [CWebMethod]
        public static String PositionChanged(String objectID, object keyValue)
        {
            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                CServerDataObject recordList = CacheObject.DataObject;

                if (!recordList.FormInfo.CreateToolbar)
                    return "";

                // When the key cannot be located, nothing is returned and the menu keeps its
                // current state.
                if (keyValue != null)
                    if (!recordList.LocateRecordByCorrectedKeyValue(keyValue))
                        return "";

                // A null key means no row is focused; the full menu state script is returned, and
                // RowExists decides what is enabled.
                if (keyValue == null)
                    return GetMenuItemsStateScript(recordList);
                else
                {
                    // Without the navigation bar item, or with neither a menu nor a toolbar, the
                    // method returns an empty script, because only First and Last are updated
                    // below.
                    if (!recordList.BarManagerItems.Navigation || (!recordList.FormInfo.CreateMenu && !recordList.FormInfo.CreateToolbar))
                        return "";

                    Boolean RowExists = recordList.RowExists;
                    List<String> menuCommands = new List<String>();

                    Boolean moveFirstEnabled = RowExists;
                    Boolean moveLastEnabled = RowExists;

                    if (recordList.FormInfo.CreateToolbar)
                    {
                        moveFirstEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                            CRecordListFormStandardCommandType.First, recordList, RowExists);

                        moveLastEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                                CRecordListFormStandardCommandType.Last, recordList, RowExists);
                    }

                    // First Button..
                    String menuItemState_First = moveFirstEnabled ?
                        EnableMenuScript(MenuMainAttributeValue, "miMoveFirst", GetResourceUrl(DefaultMoveFirstImage)) :
                        DisableMenuScript(MenuMainAttributeValue, "miMoveFirst", GetResourceUrl(DefaultMoveFirstImage_Disabled));
                    menuCommands.Add(menuItemState_First);

                    // Last Button..
                    String menuItemState_Last = moveLastEnabled ?
                        EnableMenuScript(MenuMainAttributeValue, "miMoveLast", GetResourceUrl(DefaultMoveLastImage)) :
                        DisableMenuScript(MenuMainAttributeValue, "miMoveLast", GetResourceUrl(DefaultMoveLastImage_Disabled));
                    menuCommands.Add(menuItemState_Last);

                    // The two fragments are joined with ';' and carry no existence checks. For
                    // example, when RowExists is true and both checks pass, the result is the
                    // enable script for miMoveFirst, then ';', then the enable script for
                    // miMoveLast.
                    String result = menuCommands.ToCustomString(';');

                    menuCommands.Clear();
                    menuCommands = null;

                    return result;
                }
            }
        }

        [CWebMethod]
        public static String SelectionChanged(String objectID, String rowIDList)
        {
            String status = "";

            CRecordListCacheObject CacheObject = Application.GetRecordListCacheObject(objectID);

            if (CacheObject == null)
                return GetAjaxProcessErrorScript(objectID);
            else
            {
                CServerDataObject recordList = CacheObject.DataObject;
                CGridViewExtension gvGridView = CacheObject.gvGridView;

                // An empty list means the client has nothing selected, so the server selection is
                // cleared too.
                if (String.IsNullOrEmpty(rowIDList))
                {
                    gvGridView.GetControl().Selection.UnselectAll();
                    return status;
                }
                else
                {
                    // Keys arrive as one comma-separated string, so a key value that itself
                    // contains a comma is split into parts. The selection is cleared first so the
                    // server mirrors exactly the client's list.
                    String[] key = rowIDList.Split(",".ToCharArray());

                    gvGridView.GetControl().Selection.UnselectAll();

                    // Each key is passed as a string. For example, "5,7,9" selects the rows whose
                    // keys match "5", "7" and "9", and the status returned is always empty.
                    foreach (String keyValue in key)
                        gvGridView.GetControl().Selection.SelectRowByKey(keyValue);
                }

                return status;
            }
        }

        [CWebMethod]
        public static String ShowRecordInfoPage(String objectID, Object keyValue)
        {
            Boolean isReadOnlyForm = true;

            // Opens the record info form read-only for the given key, then hides the loading pane
            // that the Record Info click script showed.
            return CRecordInfoPage.GetShowFormScript(objectID, isReadOnlyForm, keyValue) + hideLoadingPaneScript;
        }

        public static String GetHideLoadingPanelAfterExportScript(Int32 RecordCount, Int32 ColumnCount)
        {
            // The delay grows with the size of the export. For example, 300 records × 10 columns /
            // 3 + 0 gives a 1000 ms delay before the loading pane is hidden. Integer division
            // truncates, so a very small grid gives a near-zero delay.
            return GetHideLoadingPanelAfterNMilliSecondsScript(RecordCount * ColumnCount / 3 + WaitMiliSecond);
        }

        /// <summary>
        /// Hides the loading pane after Value milliseconds by wrapping the hide script in
        /// window.setTimeout.
        /// </summary>
        public static String GetHideLoadingPanelAfterNMilliSecondsScript(Int32 Value)
        {
            return GetSetTimeoutScript("", hideLoadingPaneScript, Value);
        }

        public static String GetSetTimeoutScript(String Prefix, String Script, Int32 Timeout)
        {
            // Script is placed inside single quotes without escaping, so callers pass it through
            // Helper.CorrectEvaluationScript first, or pass a script that contains no single
            // quote.
            return String.Format("{0}window.setTimeout('{1}', {2});", Prefix, Script, Timeout);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sayfa başlığını okur veya ayarlar.
        /// </summary>
        public override String PageTitle
        {
            get
            {
                return base.PageTitle;
            }
            set
            {
                // The stored title is later copied into the cache entry as WindowCaption, which
                // the export methods use as the document caption.
                base.PageTitle = value;

                // The caption is copied to the window only when the page is displayed as a window.
                if (tordazaWnd != null )
                {
                    tordazaWnd.caption = value;
                }
            }
        }

        /// <summary>
        /// Nesnelerin önbellekten alınıp alınmadığı bilgisi.
        /// </summary>
        public Boolean GettingObjectsFromCache = false;

        /// <summary>
        /// Sabit tutulacak grid yüksekliği true ise, aksi takdirde false.
        /// </summary>
        public virtual Boolean GridStaticHeight
        {
            // CreateListControl and BeforeRender read this flag, so it must be set before
            // ContentPageRender to take effect.
            get
            {
                return _gridStaticHeight;
            }
            set
            {
                _gridStaticHeight = value;
            }
        }

        /// <summary>
        /// Grid ayarlarını kaydedebilme özelliğini aktden/pasif eder. Bu özellik aktif ise Customize Grid işlemi yapılabilir.
        /// </summary>
        public virtual Boolean GridLayoutCustomization
        {
            // GridCallbackHandler reads this flag from the current page instance on every grid
            // callback to decide whether to save the layout. CreateListControl reads it to enable
            // the customization window and load a saved layout.
            get
            {
                return _gridLayoutCustomization;
            }
            set
            {
                _gridLayoutCustomization = value;
            }
        }

        #endregion
    }
}
