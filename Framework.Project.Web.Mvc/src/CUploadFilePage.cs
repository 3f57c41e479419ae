/*
 * Builds a modal file-upload dialog: a window holding a table with a file-name label, a DevExpress
 * upload control and two information labels, plus Upload and Cancel buttons. ContentInitialize
 * resolves the allowed extensions, size limit and unload script from preset fields, then from
 * application parameters passed through Decrypt, then from application-wide defaults.
 * ContentPageRender reads those values to set the upload validation and label texts, calls
 * ContentFinalize to attach the client scripts, renders the window to HTML and converts it into
 * framework elements under the body element. On the client, choosing a file enables Upload and
 * clicking it uploads. A finished upload alerts its error text or runs
 * GetFileUploadCompleteScript, which by default closes the modal window.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc.Html;
using System.Web.Mvc;
using System.Web;
using System.Data.Common;
using System.Drawing;
using System.Data.OleDb;
using Telerik.Web.Mvc;
using DevExpress.XtraCharts.Web;
using DevExpress.XtraCharts;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxUploadControl;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.Mvc.UI;
using DevExpress.Web.ASPxHtmlEditor;
using DevExpress.Web.Mvc;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using DevExpress.Web.ASPxGridView.Export;
using System.Web.UI.HtmlControls;
using System.Xml.Schema;
using System.Xml.XPath;
using Framework.Data;
using Framework.Drawing;
using Framework.Project.Data;
using Framework.Logging;
using Framework.Project.Common;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc;
using Framework.Utils;
using Framework.Cryptography;
using Framework.IO;
using Framework.Web;
using Framework.Web.UI;
using Framework.Project.Adapter.Native;
using Framework.Project.Adapter;
using Framework.Globalization;
using Framework.Serialization;
using Framework.Project.Info;
using Framework.Project.Data.Web.UI;
using Framework.Project.Web.Mvc.Html;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Subclasses change what happens after an upload by overriding GetFileUploadCompleteScript or
    /// the server-side ucFile_FileUploadComplete hook. They can preset the public settings before
    /// initialization so that the parameter lookup is skipped.
    /// </summary>
    public class CUploadFilePage : CDataEditorPage
    {
        #region Constants ...

        /// <summary>
        /// Pixel size of the dialog window built in ContentPageRender.
        /// </summary>
        public const int FormWidth = 700;
        public const int FormHeight = 200;
        /// <summary>
        /// Appended to the body's style attribute in AfterBuildBody.
        /// </summary>
        public const string BackGroundColor = "#E4E4E4";
        /// <summary>
        /// Names of the application parameters read in ContentInitialize; each value is passed
        /// through a decrypt helper before use.
        /// </summary>
        public const string OnUnloadScriptParameterName = "OnUnloadScript";
        public const string AllowedFileExtensionsParameterName = "AllowedFileExtensions";
        public const string MaxFileSizeParameterName = "MaxFileSize";

        #endregion

        #region Variables ...

        /// <summary>
        /// Backing field of TordazaWnd; ContentPageRender assigns it through the property and later
        /// adds controls through this field, so both refer to the same window.
        /// </summary>
        TORDAZAWindow _tordazaWnd = null;

        /// <summary>
        /// English texts passed through GetLabelFromMemory before being shown, for the caption,
        /// labels, validation messages and buttons.
        /// </summary>
        string strwindowCaption = "Load File";
        string strFileNameCaption = "File Name:";
        string strUploadControlFileDoesNotExistErrorText = "The uploading file doesn't exist !";
        string strUploadControlGeneralErrorText = "This error doesn't relate to the upload component !";
        string strUploadControlMaxFileSizeErrorText = "File size exceeds the maximum allowed size !";
        string strUploadControlNotAllowedFileExtensionErrorText = "This file type isn't allowed !";
        string strAll = "All";
        string strUnlimited = "Unlimited";
        string strUpload = "Upload";
        string strCancel = "Cancel";

        #endregion

        #region Properties ...
        
        /// <summary>
        /// An empty string, or zero for MaxFileSize, means not set: ContentInitialize then fills
        /// the value from parameters or application defaults.
        /// </summary>
        public string OnUnloadScript = "";
        public string FileUploadCompleteScript = "";
        public string AllowedFileExtensions = "";
        public int MaxFileSize = 0;
        public TORDAZATable tblTable = null;
        public CViewDxAspNetComponentBase lblFileName = null;
        public CViewDxAspNetComponentBase lblAllowedFileExtensions = null;
        public CViewDxAspNetComponentBase lblMaxFileSize = null;
        public CViewDxAspNetComponentBase ucFile = null;
        public CViewDxAspNetComponentBase btnUpload = null;
        public CViewDxAspNetComponentBase btnCancel = null;

        #endregion

        #region Methods ...

        #region Constructor

        public CUploadFilePage() : base()
        {
            // Hooks the two content steps into the base page. ContentPageRender reads the settings
            // that ContentInitialize resolves, so it depends on initialization having run first.
            onContentInitialize = new CPageBaseEventHandler(ContentInitialize);
            onContentPageRender = new CPageBaseEventHandler(ContentPageRender);

            this.SectionName = this.SectionName;
            // Later becomes the window caption, after passing through GetLabelFromMemory.
            this.PageTitle = strwindowCaption;
        }

        #endregion

        public override string GetStartupScript() { return base.GetStartupScript(); }

        public override void AfterBuildBody(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            base.AfterBuildBody(sender, e, baseElement);

            // Set Background color ...
            string s = "";
            // Keeps any existing inline style and appends the background colour to it, rather than
            // replacing the attribute.
            if (baseElement.Attributes.ContainsKey("style")) s = baseElement.Attributes["style"];
            baseElement.Attributes["style"] = s + " background-color: " + BackGroundColor;
        }

        protected virtual void ContentInitialize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // The page is opened as a modal window named by its own URL (Base64, CDataPage.OpenModalWindow); Cancel closes that.
            objectID = Helper.ToBase64String(urlWithVirtualPathWithParameters);
            // A non-empty preset value wins. Otherwise the named parameter is decrypted, and for
            // the extensions a still-empty result falls back to the application setting.
            if (string.IsNullOrEmpty(OnUnloadScript)) OnUnloadScript = CPageBase.Helper.Decrypt(CPageBase.Application.GetParameter<string>(OnUnloadScriptParameterName));
            if (string.IsNullOrEmpty(AllowedFileExtensions)) AllowedFileExtensions = CPageBase.Helper.Decrypt(CPageBase.Application.GetParameter<string>(AllowedFileExtensionsParameterName));
            if (string.IsNullOrEmpty(AllowedFileExtensions)) AllowedFileExtensions = CPageBase.Application.AllowedFileExtensions;
            // Zero means unset, so a parameter that yields 0 leaves the application's MaxFileSize
            // as the last fallback.
            if (MaxFileSize == 0) MaxFileSize = CPageBase.Helper.DecryptInteger(CPageBase.Application.GetParameter<string>(MaxFileSizeParameterName));
            if (MaxFileSize == 0) MaxFileSize = CPageBase.Application.MaxFileSize;
        }

        protected virtual void ContentPageRender(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // Exposes this page's ObjectID to client code through the PageMethods object.
            RegisterClientScript(" PageMethods.objectID = '" + ObjectID + "';");

            var html = CPageBase.Application.HtmlVirtualHelper;

            #region Window

            // The window must be assigned before the controls are added to it below, through
            // _tordazaWnd.
            TordazaWnd = new TORDAZAWindow(html.ViewContext, new ClientSideObjectWriterFactory());
            TordazaWnd.caption = GetLabelFromMemory(PageTitle);
            TordazaWnd.Name = "TORDAZAWindow_RecordInfo";
            TordazaWnd.width = FormWidth;
            TordazaWnd.height = FormHeight;
            TordazaWnd.HtmlAttributes[ThirdPartyComponentClassName] = "tTORDAZAWindow";
            // Registers the window's component files with the page so they are emitted with the
            // rendered output.
            AddComponentFilesToList(TordazaWnd);

            #endregion

            #region Controls ...

            #region File Name Label ...

            DevExpress.Web.ASPxEditors.ASPxLabel dxCtrllblFileName = new ASPxLabel();
            dxCtrllblFileName.ID = "lblFileName";
            dxCtrllblFileName.Text = GetLabelFromMemory(strFileNameCaption);
            dxCtrllblFileName.Width = Unit.Percentage(100);

            // ContentFinalize casts each container's DxControl back to ASPxLabel,
            // ASPxUploadControl or ASPxButton, so these containers must keep holding those
            // concrete types.
            lblFileName = CreateDxAspNetComponentContainer(dxCtrllblFileName);

            #endregion

            #region File Upload Control ...

            DevExpress.Web.ASPxUploadControl.ASPxUploadControl dxCtrlFile = new ASPxUploadControl();
            dxCtrlFile.ID = "ucFile";
            dxCtrlFile.Width = Unit.Percentage(100);
            
            // The comma-separated setting becomes the control's list; for example ".jpg,.png"
            // yields the two entries ".jpg" and ".png". When the setting is empty, the control's
            // own default is left in place.
            if (!string.IsNullOrEmpty(AllowedFileExtensions)) dxCtrlFile.ValidationSettings.AllowedFileExtensions = AllowedFileExtensions.Split(',');
            // A zero limit leaves the control's default unchanged.
            if (MaxFileSize != 0) dxCtrlFile.ValidationSettings.MaxFileSize = MaxFileSize;
            dxCtrlFile.ValidationSettings.FileDoesNotExistErrorText = GetLabelFromMemory(strUploadControlFileDoesNotExistErrorText);
            dxCtrlFile.ValidationSettings.GeneralErrorText = GetLabelFromMemory(strUploadControlGeneralErrorText);
            dxCtrlFile.ValidationSettings.MaxFileSizeErrorText = GetLabelFromMemory(strUploadControlMaxFileSizeErrorText);
            dxCtrlFile.ValidationSettings.NotAllowedFileExtensionErrorText = GetLabelFromMemory(strUploadControlNotAllowedFileExtensionErrorText);
            // Server-side completion is routed to a virtual handler that is empty here, so
            // subclasses can process the uploaded file.
            dxCtrlFile.FileUploadComplete += new EventHandler<FileUploadCompleteEventArgs>(ucFile_FileUploadComplete);
            ucFile = CreateDxAspNetComponentContainer(dxCtrlFile);

            #endregion

            #region Allowed File Extensions Label ...

            DevExpress.Web.ASPxEditors.ASPxLabel dxCtrllblAllowedFileExtensions = new ASPxLabel();
            dxCtrllblAllowedFileExtensions.ID = "lblAllowedFileExtensions";
            // Shows the translated word for "All" when no extension list was resolved.
            dxCtrllblAllowedFileExtensions.Text = Properties.Resources.strAllowedFileExtensions + " = " + (string.IsNullOrEmpty(AllowedFileExtensions) ? GetLabelFromMemory(strAll) : AllowedFileExtensions);
            dxCtrllblAllowedFileExtensions.Width = Unit.Percentage(100);

            lblAllowedFileExtensions = CreateDxAspNetComponentContainer(dxCtrllblAllowedFileExtensions);

            #endregion

            #region Max File Size Label ..

            DevExpress.Web.ASPxEditors.ASPxLabel dxCtrllblMaxFileSize = new ASPxLabel();
            dxCtrllblMaxFileSize.ID = "lblMaxFileSize";
            // Reads the limit back from the control rather than the field, so the label shows the
            // value the control enforces, or the "Unlimited" text when that value is 0.
            dxCtrllblMaxFileSize.Text = Properties.Resources.strMaxFileSize + " = " + (dxCtrlFile.ValidationSettings.MaxFileSize == 0 ? GetLabelFromMemory(strUnlimited) : CIOHelper.GetMemorySizeText(dxCtrlFile.ValidationSettings.MaxFileSize));
            dxCtrllblMaxFileSize.Width = Unit.Percentage(100);

            lblMaxFileSize = CreateDxAspNetComponentContainer(dxCtrllblMaxFileSize);

            #endregion

            #region Upload Button ...
                
            DevExpress.Web.ASPxEditors.ASPxButton dxCtrlbtnUpload = new ASPxButton();
            dxCtrlbtnUpload.ID = "btnUpload";
            dxCtrlbtnUpload.Text = GetLabelFromMemory(strUpload);
            dxCtrlbtnUpload.Width = 80;
            // Starts disabled; the TextChanged script from ContentFinalize enables it only while
            // the upload control's text is non-empty.
            dxCtrlbtnUpload.ClientEnabled = false;
            dxCtrlbtnUpload.AutoPostBack = false;
            dxCtrlbtnUpload.EnableClientSideAPI = true;
            // Both buttons are 80px wide and pinned 10px from the bottom. Cancel spans 10–90px
            // from the right edge and Upload 100–180px, which leaves a 10px gap between them.
            dxCtrlbtnUpload.Style[HtmlTextWriterStyle.Position] = "absolute";
            dxCtrlbtnUpload.Style["right"] = "100px";
            dxCtrlbtnUpload.Style["bottom"] = "10px";

            btnUpload = CreateDxAspNetComponentContainer(dxCtrlbtnUpload);

            #endregion

            #region Cancel Button ...

            DevExpress.Web.ASPxEditors.ASPxButton dxCtrlbtnCancel = new ASPxButton();
            dxCtrlbtnCancel.ID = "btnCancel";
            dxCtrlbtnCancel.Text = GetLabelFromMemory(strCancel);
            dxCtrlbtnCancel.Width = 80;
            dxCtrlbtnCancel.AutoPostBack = false;
            dxCtrlbtnCancel.EnableClientSideAPI = true;
            dxCtrlbtnCancel.Style[HtmlTextWriterStyle.Position] = "absolute";
            dxCtrlbtnCancel.Style["right"] = "10px";
            dxCtrlbtnCancel.Style["bottom"] = "10px";
            dxCtrlbtnCancel.ClientSideEvents.Click = "function (s, e) { " + CloseModalWindow(objectID) + " } ";

            btnCancel = CreateDxAspNetComponentContainer(dxCtrlbtnCancel);

            #endregion

            #endregion

            #region Table ...

            tblTable = TORDAZATable.CreateTable(html.ViewContext, 3, 3);
            tblTable.Width = Unit.Percentage(100);

            // Row one pairs the file-name label (25%) with the upload control (75%). Rows two and
            // three each hold one label spanning both columns.
            TORDAZATableRow row = new TORDAZATableRow(html.ViewContext, new ClientSideObjectWriterFactory());

            TORDAZATableCell cell = new TORDAZATableCell(html.ViewContext, new ClientSideObjectWriterFactory());
            cell.Width = Unit.Percentage(25);
            AddControl(cell, lblFileName);
            row.ChildrenList.Add(cell);

            cell = new TORDAZATableCell(html.ViewContext, new ClientSideObjectWriterFactory());
            cell.Width = Unit.Percentage(75);
            AddControl(cell, ucFile);
            row.ChildrenList.Add(cell);

            tblTable.ChildrenList.Add(row);

            row = new TORDAZATableRow(html.ViewContext, new ClientSideObjectWriterFactory());
            tblTable.ChildrenList.Add(row);

            cell = new TORDAZATableCell(html.ViewContext, new ClientSideObjectWriterFactory());
            cell.ColumnSpan = 2;
            AddControl(cell, lblAllowedFileExtensions);
            row.ChildrenList.Add(cell);

            row = new TORDAZATableRow(html.ViewContext, new ClientSideObjectWriterFactory());
            tblTable.ChildrenList.Add(row);

            cell = new TORDAZATableCell(html.ViewContext, new ClientSideObjectWriterFactory());
            cell.ColumnSpan = 2;
            AddControl(cell, lblMaxFileSize);
            row.ChildrenList.Add(cell);
            
            #endregion

            #region Added Controls to Window ...

            // The table and both buttons become children of the window, so they are included when
            // the window is rendered to HTML below.
            AddControl(_tordazaWnd, tblTable);
            AddControl(_tordazaWnd, btnUpload);
            AddControl(_tordazaWnd, btnCancel);

            #endregion

            // The client events are set before the window is rendered to HTML with its init script,
            // then converted into framework elements under baseElement.
            ContentFinalize(sender, e, baseElement);
            string sb = TordazaWnd.ToHtmlStringWithInitScript(null);
            ConvertHtmlStringToFrameworkObject(sb, baseElement, true);

            // Adds the DevExpress style and script code for the three control kinds used here
            // (label, upload control and button) into baseElement, alongside the converted window
            // markup.
            DxExtensionStyleAndScriptCodeAddToInnerElement(new ExtensionType[] { ExtensionType.Label, ExtensionType.UploadControl, ExtensionType.Button }, baseElement);
        }
        
        /// <summary>
        /// Called by ContentPageRender once it has built ucFile and btnUpload (their DxControl is
        /// null until then) and before it renders them, so the events are written with the
        /// controls. The scripts reach the controls through window.&lt;ClientID&gt;, so each
        /// ClientID must be read after the controls are built.
        /// </summary>
        protected virtual void ContentFinalize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            ((DevExpress.Web.ASPxUploadControl.ASPxUploadControl)ucFile.DxControl).ClientSideEvents.TextChanged = "function(s, e) { window." + ((DevExpress.Web.ASPxEditors.ASPxButton)btnUpload.DxControl).ClientID + ".SetEnabled(window." + ((DevExpress.Web.ASPxUploadControl.ASPxUploadControl)ucFile.DxControl).ClientID + ".GetText() != ''); }";
            ((DevExpress.Web.ASPxUploadControl.ASPxUploadControl)ucFile.DxControl).ClientSideEvents.FileUploadStart = "function(s, e) {PageMethods.showLoadingPane();}";
            ((DevExpress.Web.ASPxUploadControl.ASPxUploadControl)ucFile.DxControl).ClientSideEvents.FileUploadComplete = "function(s, e) {PageMethods.hideLoadingPane(); window." + ((DevExpress.Web.ASPxEditors.ASPxButton)btnUpload.DxControl).ClientID + ".SetEnabled(false); if (e.errorText) alert(e.errorText); else {" + GetFileUploadCompleteScript() + "}}";
            ((DevExpress.Web.ASPxEditors.ASPxButton)btnUpload.DxControl).ClientSideEvents.Click = "function(s, e) { window." + ((DevExpress.Web.ASPxUploadControl.ASPxUploadControl)ucFile.DxControl).ClientID + ".UploadFile();}";
            ((DevExpress.Web.ASPxEditors.ASPxButton)btnCancel.DxControl).ClientSideEvents.Click = "function(s, e) { " + CloseModalWindow(ObjectID) + " }";
        }

        #endregion

        #region Properties

        /// <summary>
        /// ContentPageRender assigns the new window through this property, and derived pages can
        /// reach the same window through it.
        /// </summary>
        public TORDAZAWindow TordazaWnd { get { return _tordazaWnd; } set { _tordazaWnd = value; } }
        
        #endregion

        #region Events ...

        /// <summary>
        /// Empty by default; it is attached to the upload control's server-side FileUploadComplete
        /// event in ContentPageRender.
        /// </summary>
        protected virtual void ucFile_FileUploadComplete(object sender, FileUploadCompleteEventArgs e) { }

        /// <summary>
        /// The page-specific unload script runs after whatever the base page returns.
        /// </summary>
        public override string GetOnUnloadScript() { return base.GetOnUnloadScript() + OnUnloadScript; }

        public virtual string GetFileUploadCompleteScript()
        {
            // Inserted into the client FileUploadComplete script and run only when the upload
            // reports no error text. By default it closes the modal window identified by ObjectID.
            return CloseModalWindow(ObjectID);
        }

        #endregion 
    }
}
