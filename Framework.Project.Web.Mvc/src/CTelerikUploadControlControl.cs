/*
 * Wraps a Telerik MVC asynchronous upload widget in a single-cell DevExpress table-based control.
 * The constructor configures the widget: a unique client name, style, multiple files, automatic
 * upload, save and remove URLs on the current page, and labels localized through the active page.
 * CreateCells renders the widget to HTML and splits off its script. It then emits four blocks in
 * order: the markup, the widget's init script, an optional success handler and a settings script.
 * The settings script uses the client object created by the init script, so it must come after it.
 * The constructor reads the current request's handler, so the control can only be built while a
 * CDataPage is handling the request.
 */
using Framework.Project.Info;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Framework.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses;
using System.IO;
using Framework.Project.Web.Extension;
using Framework.Drawing;
using DevExpress.Web;
using System.Web.UI.HtmlControls;
using Telerik.Web.Mvc;


namespace Framework.Project.Web.Mvc
{
    public class CTelerikUploadControlControl : TableBasedControl
    {
        public Telerik.Web.Mvc.UI.Upload RealEditor { get { return FEditor; } }

        public CTelerikUploadControlControl(CTelerikUploadControl Editor)
            : base(Editor)
        {
            CHttpApplication application = CHttpApplication.Current;
            System.Web.Mvc.HtmlHelper helper = application.HtmlVirtualHelper;

            // The widget is built from the application's shared HtmlHelper view context and a URL
            // generator resolved from Telerik's DI container, not from a page of its own.
            FEditor = new Telerik.Web.Mvc.UI.Upload(helper.ViewContext,
                    new Telerik.Web.Mvc.UI.ClientSideObjectWriterFactory(),
                    Telerik.Web.Mvc.Infrastructure.DI.Current.Resolve<Telerik.Web.Mvc.UrlGenerator>());

            // The static counter gives each instance in the process a new name, such as
            // "uploader100" then "uploader101". CreateCells uses that name in the jQuery selector
            // and in the success function's name.
            FEditor.Name = clientName + Convert.ToString(clientID);
            clientID++;

            this.Width = Unit.Percentage(100);
            
            // Keeps any existing style and appends the width, which is "100%" after the assignment
            // above.
            if (FEditor.HtmlAttributes.ContainsKey("style"))
                FEditor.HtmlAttributes["style"] = FEditor.HtmlAttributes["style"] + "; width: "+Width.ToString();
            else
                FEditor.HtmlAttributes["style"] = "width: " + Width.ToString();

            FEditor.HtmlAttributes["style"] = FEditor.HtmlAttributes["style"] + "; overflow: auto; ";

            FEditor.ShowFileList = true;

            FEditor.Multiple = true;
            FEditor.Async.AutoUpload = true;
            // Save and Remove post back to the current page URL with DXUploadingCallback set to
            // the widget name and TORDAZAProcessName set to "Append" or "Remove", so the page can
            // tell which uploader and which operation a request is for.
            FEditor.Async.Save = CWebHelper.GetUrlWithQueryString(this.ActivePage.urlWithVirtualPath, new string[] { "DXUploadingCallback", "TORDAZAProcessName" }, new string[] { FEditor.Name, "Append" });
            FEditor.Async.Remove = CWebHelper.GetUrlWithQueryString(this.ActivePage.urlWithVirtualPath, new string[] { "DXUploadingCallback", "TORDAZAProcessName" }, new string[] { FEditor.Name, "Remove" });

            this.ActivePage.AddComponentFilesToList(FEditor);
            // Each label is only passed through GetLabelFromMemory when multi-language is on.
            // CreateCells writes these values into the client object again,
            // JavaScript-string-encoded.
            FEditor.Localization.Select = this.Application.MultiLanguageEnabled ? this.ActivePage.GetLabelFromMemory(FEditor.Localization.Select) : FEditor.Localization.Select;
            FEditor.Localization.Cancel = this.Application.MultiLanguageEnabled ? this.ActivePage.GetLabelFromMemory(FEditor.Localization.Cancel) : FEditor.Localization.Cancel;
            FEditor.Localization.Retry = this.Application.MultiLanguageEnabled ? this.ActivePage.GetLabelFromMemory(FEditor.Localization.Retry) : FEditor.Localization.Retry;
            FEditor.Localization.Remove = this.Application.MultiLanguageEnabled ? this.ActivePage.GetLabelFromMemory(FEditor.Localization.Remove) : FEditor.Localization.Remove;

        }



        public CDataPage ActivePage
        {
            get
            {
                // A direct cast, so any handler that is not a CDataPage throws
                // InvalidCastException here and in the constructor.
                return (CDataPage)HttpContext.Current.CurrentHandler;
            }
        }

        public CHttpApplication Application
        {
            get
            {
                return CHttpApplication.Current;
            }
        }

        public void Init()
        {
            // Runs the base pre-render logic on demand, outside the normal page lifecycle.
            base.OnPreRender(EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);  
        }

        protected override void CreateCells(TableRow row)
        {
            base.CreateCells(row);
            row.Cells.Clear();
            // The base cells are cleared, and all output goes into this one cell.
            TableCell cell = RenderUtils.CreateTableCell();

            RandomGenerator o = new RandomGenerator();
            FEditor.HtmlAttributes["style"] = FEditor.HtmlAttributes["style"] + "; height: " + Height.ToString();
            // The widget's HTML with its init script is split into markup (sScript) and a script
            // part (sFunc), whose tag body is taken out and wrapped again in a ScriptElement.
            string sHtml = FEditor.ToHtmlStringWithInitScript(null);
            string sScript, sFunc;
            CRecordListPage.SeparateHtmlAndJavascript(sHtml, out sScript, out sFunc);
            string sScriptFromFunc = CRecordListPage.GetScriptFromScriptTag(sFunc);

            DxHtmlContainerControl editorControl = new DxHtmlContainerControl(sScript);
            Framework.Project.Web.Mvc.Html.ScriptElement scriptControl = new Framework.Project.Web.Mvc.Html.ScriptElement();
            // Each script element's Id starts with CPageBase.DxRunScriptStartTag followed by
            // random digits of a different length (4, 5, 6), which keeps the three Ids apart.
            scriptControl.Attributes["Id"] = CPageBase.DxRunScriptStartTag + o.GenerateNumber(4);
            scriptControl.ScriptCode = sScriptFromFunc;
            string sCompleteScript = scriptControl.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.NormalWithValue);
            DxHtmlContainerControl completescriptControl = new DxHtmlContainerControl(sCompleteScript);

            Framework.Project.Web.Mvc.Html.ScriptElement sUploadSuccessMsgFunction = new Framework.Project.Web.Mvc.Html.ScriptElement();
            sUploadSuccessMsgFunction.Attributes["Id"] = CPageBase.DxRunScriptStartTag + o.GenerateNumber(5);
            // The function name carries the widget name, so several uploaders on one page each get
            // their own handler. It reports the operation, the first file's name and the two table
            // names through PageMethods.FileUploadProcessEvent.
            sUploadSuccessMsgFunction.ScriptCode = " function SuccessUploadFunc" + FEditor.Name + "(e) { PageMethods.FileUploadProcessEvent(PageMethods.objectID, e.operation, e.files[0].name, '" + FileInfoTableName + "', '" + FileContentTableName + "' ); } ";
            string sUploadSuccessMsgFunctionString = sUploadSuccessMsgFunction.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.NormalWithValue);
            DxHtmlContainerControl sUploadSuccessMsgFunctionControl = new DxHtmlContainerControl(sUploadSuccessMsgFunctionString);

            string uploaderobjapi = o.GenerateSmallCharString(3);
            
            Framework.Project.Web.Mvc.Html.ScriptElement initSettingsScriptControl = new Framework.Project.Web.Mvc.Html.ScriptElement();
            initSettingsScriptControl.Attributes["Id"] = CPageBase.DxRunScriptStartTag + o.GenerateNumber(6);

            // Fetches the widget's client object through jQuery data 'tUpload' and sets a size
            // check. With the default 20 MB, files over 20 * 1048576 = 20971520 bytes raise an
            // alert and cancel the upload. It then applies the localized labels and the Multiple
            // flag, sets onSuccess only when SendUploadProcessCompleteMsg is true, and calls
            // rebindAllCustomEvents so the changed handlers take effect.
            initSettingsScriptControl.ScriptCode = " var " + uploaderobjapi + " =  $('#"+FEditor.Name+"').data('tUpload');  "
                + "function UploadEvent(e) {    var files = e.files;    $.each(files, function(index, file)     "
                + "{        if (file.size && (file.size > " + Convert.ToString(MaxFileSizeMb * _bytesPerMB) +  ")) {           alert('File size exceeds the " + MaxFileSizeMb + "Mb limit !');           e.preventDefault();           return false;        };    });  };  "
                + uploaderobjapi + ".localization.select = '"+HttpUtility.JavaScriptStringEncode(FEditor.Localization.Select)+"';  "
                + uploaderobjapi + ".localization.cancel = '" + HttpUtility.JavaScriptStringEncode(FEditor.Localization.Cancel) + "';  "
                + uploaderobjapi + ".localization.remove = '" + HttpUtility.JavaScriptStringEncode(FEditor.Localization.Remove) + "';  "
                + uploaderobjapi + ".localization.retry = '" + HttpUtility.JavaScriptStringEncode(FEditor.Localization.Retry) + "';  "
                + uploaderobjapi + ".onUpload = UploadEvent;  "
                + uploaderobjapi + ".multiple = "+ (this.RealEditor.Multiple?"true":"false")+"; "
                + (this.SendUploadProcessCompleteMsg? " " + uploaderobjapi + ".onSuccess = SuccessUploadFunc" + FEditor.Name + "; " : "")
                + " "+ uploaderobjapi +".rebindAllCustomEvents(); "
                ;
            string initSettingsScriptControlString = initSettingsScriptControl.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.NormalWithValue);
            DxHtmlContainerControl scriptAfterRenderControl = new DxHtmlContainerControl(initSettingsScriptControlString);

            // The order of these four blocks matters: the settings script needs the client object
            // that the init script creates.
            cell.Controls.Add(editorControl);
            cell.Controls.Add(completescriptControl);
            cell.Controls.Add(sUploadSuccessMsgFunctionControl);
            cell.Controls.Add(scriptAfterRenderControl);

            row.Controls.Add(cell);
        }

        protected CUploadControl Edit { get { return base.Edit as CUploadControl; } }

        public Stream FileContent { get; set; }
        public String FieldName { get; set; }

        /// <summary>
        /// The constructor sets this to 100 percent, and the value is written into the widget's
        /// inline style. Height is appended to that style only when CreateCells runs.
        /// </summary>
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        /// <summary>
        /// Bytes per megabyte, used with MaxFileSizeMb to form the byte limit in the client-side
        /// size check.
        /// </summary>
        int _bytesPerMB = 1048576;
        int _maxFileSizeMb = 20;
        public int MaxFileSizeMb
        {
            get
            {
                return _maxFileSizeMb;
            }
            set
            {
                _maxFileSizeMb = value;
            }
        }
        public bool SendUploadProcessCompleteMsg { get; set; }
        public String FileInfoTableName { get; set; }
        public String FileContentTableName { get; set; }
        protected Telerik.Web.Mvc.UI.Upload FEditor = null;
        /// <summary>
        /// clientName and clientID are static, so the counter is shared by every instance and only
        /// ever grows.
        /// </summary>
        protected static string clientName = "uploader";
        protected static int clientID = 100;

    }
}
