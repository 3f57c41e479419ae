/*
 * Builds a whole HTML page as an in-memory element tree and serves it as an ASP.NET handler that
 * also answers the page's own AJAX calls. ProcessRequest is the entry point. It sets cultures,
 * checks the licence and authentication, and then takes one of two paths. It either dispatches an
 * AJAX or grid callback to a public static method by reflection, or renders the page through
 * GetHtmlString. GetHtmlString optionally compiles a Razor master page into an HtmlAgilityPack
 * document, then runs CreateHtmlDocType, CreateHtmlElement, CreateHeadElement and
 * CreateBodyElement in that order, raising the public handler fields around each step. Scripts and
 * styles registered along the way wait in per-instance lists until they are moved into the head,
 * labels are translated from the database, and the tree is written into the shared StringBuilder.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Reflection;
using System.Data;
using HtmlAgilityPack;
using System.Web.Mvc;
using Framework.Project.Info;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Adapter.Native;

namespace Framework.Project.Web.Mvc
{
    public class CPageBase : IConstantPageBase, IDisposable, IRequiresSessionState, IHttpHandler
    {
        #region | Constants |

        /// <summary>
        /// The {0} placeholder is filled with string.Replace rather than string.Format, as LogOut
        /// and ProcessRequest do, so braces elsewhere in the URL are left alone.
        /// </summary>
        public const string DocumentLocationScript = "document.location='{0}'";
		public const string PageRefreshScript = "document.location.href = document.location.href;";
        /// <summary>
        /// A second refresh variant that forces a reload instead of reassigning the current
        /// address.
        /// </summary>
        public const string PageRefreshScript2 = "document.location.reload(true);";
        public const string CloseWindowScript = "CloseWindow();";
        public const string HistoryBackScript = "history.back();";
        public const string PrintPageScript = "document.window.print();";
        /// <summary>
        /// {0} is the code to run, placed inside single quotes, and {1} is the delay in
        /// milliseconds.
        /// </summary>
        public const string SetTimeOutScript = "window.setTimeout('{0}', {1});";
		public const string EmptyScript = "javascript:;";
        /// <summary>
        /// Prepended to LogOut's redirect script and to the unauthenticated-AJAX reply so the
        /// client hides its loading pane before navigating.
        /// </summary>
        public const string hideLoadingPaneScript = "PageMethods.hideLoadingPane();";
        public const string showLoadingPaneScript = "PageMethods.showLoadingPane();";
        /// <summary>
        /// Filled by PageMethods_showDialogScript in this order: title, message, dialog type name,
        /// auto-hide delay in milliseconds (unquoted), and JavaScript code inside double quotes.
        /// </summary>
        private const string showDialogScript = "PageMethods.showDialog('{0}', '{1}', '{2}', {3}, \"{4}\");";
        private const string hideDialogScript = "PageMethods.hideDialog();";

        /// <summary>
        /// These pieces are concatenated by GetPageMethodsString into client-side function
        /// definitions. The "mn", "pc" and "param" keys it emits are the same request parameter
        /// names that ProcessRequest reads back.
        /// </summary>
        private const string FrameworkShortCutName = "frm";
        private const string FrameworkFirmShortName = "tordaza";
        private const string PageMethodClassName = "PageMethods";
        /// <summary>
        /// Request key carrying the name of the server method to invoke.
        /// </summary>
        private const string MethodNameShortCutName = "mn";
        /// <summary>
        /// Request key carrying how many paramN values follow; ProcessRequest sizes its argument
        /// array from it.
        /// </summary>
        private const string ParamCountShortCutName = "pc";
        /// <summary>
        /// Prefix for argument keys, numbered from 1, for example param1 and param2.
        /// </summary>
        private const string ParamShortCutName = "param";
        private const string DotChar = ".";
        private const string CommaChar = ",";
        private const string EqualChar = "=";
        private const string FunctionNameChar = "function";
        private const string OpenParenthesis = "(";
        private const string CloseParenthesis = ")";
        private const string OpenCurlyParenthesis = "{";
        private const string CloseCurlyParenthesis = "}";
        /// <summary>
        /// Static rather than const, used as the separator when GetPageMethodsString builds script
        /// text.
        /// </summary>
        public static string SpaceChar = " ";
        private const string SemiColon = ";";

        /// <summary>
        /// An element carrying an attribute with this name is skipped by ChangeLanguageLabels, so
        /// its text is never translated.
        /// </summary>
        public const string multilngdisabled = "multilngdisabled";

        /// <summary>
        /// Default captions used as DefaultCaption lookup keys by CreateHeadElement; GetLabelFromDB
        /// returns them unchanged when no translation is found.
        /// </summary>
        private static string PleaseWaitLabelName = "Please Wait...";
        private static string YesStringLabelName = "Yes";
        private static string NoStringLabelName = "No";
        private static string SrvDidNotResponseLabelName = "Server Did Not Response !";
        /// <summary>
        /// Written verbatim into each generated page method as ajaxObject.timeOutDuration.
        /// </summary>
        private static string AjaxTimeOutMiliSecond = "60000";

        public static string DxRunScriptStartTag = "dxss_";
        public static string DxSetupScriptStartTag = "dxis_";

        /// <summary>
        /// Id value that marks the placeholder element in the master page; FindContentPageElement
        /// looks for it and the content hooks fill it.
        /// </summary>
        public static string contentPageStr = "renderBody";

        /// <summary>
        /// When true, ProcessRequest stores the current URL through ProjectAdapter for
        /// authenticated, non-AJAX requests to pages other than the login page.
        /// </summary>
        public bool _saveLastUrlToDb = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Reassigns the static resource URLs, which also have field initializers, on every
        /// construction. TORDAZATelerikStylePath has no initializer of its own and gets a value
        /// only here. _languageLabels is created only when multi-language is enabled, and
        /// GetAllLabelFromDB and GetLabelFromMemory run only in that mode, so they depend on this.
        /// </summary>
        public CPageBase()
        {
            TORDAZAResetCss = CFrameworkResourceModule.GetUrl("resetcss_min.css", false);
            TORDAZAMasterPageCss = CFrameworkResourceModule.GetUrl("masterpage.css", false);
            JqueryScriptPath = CFrameworkResourceModule.GetUrl("jquery.min.js", false);
            TORDAZAAjaxScriptPath = CFrameworkResourceModule.GetUrl("TordazaAjaxLibrary.js", false);
            TORDAZAJsScriptPath = CFrameworkResourceModule.GetUrl("TordazaJsLibrary.js", false);
            TORDAZAPieScript = CFrameworkResourceModule.GetUrl("pie.js", false);
            TORDAZADxExtensionScript = CFrameworkResourceModule.GetUrl("TordazaDxExtension.js", false);
            TORDAZATelerikExtensionScript = CFrameworkResourceModule.GetUrl("TordazaTExtension.js", false);
            TORDAZAContentPageCss = CFrameworkResourceModule.GetUrl("contentpage.css", false);

            strBuilder = new StringBuilder();

            _startupScriptList = new List<string>();
            _scriptList = new List<ScriptElement>();
            _cssList = new List<BaseElementWithAttribute>();

            // Builds "/Content/" + resource URL + "&theme=" + the application's theme name, then
            // prefixes the virtual path through GetUrlWithVirtualPath.
            TORDAZATelerikStylePath = GetUrlWithVirtualPath("/Content/" + CFrameworkResourceModule.GetUrl("t$.zalrador.css", true) + "&theme=" + CHttpApplication.Current.ThemeName_Telerik);
            
            if (CPageBase.Application.MultiLanguageEnabled)
                _languageLabels = new Dictionary<string, string>();
        }
        #endregion

        /// <summary>
        /// Appends the complete page produced by GetHtmlString to the caller's builder; the page's
        /// own strBuilder is used internally while that output is built.
        /// </summary>
        public virtual void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
            strBuilder.Append(GetHtmlString(rendermode));
        }

        /// <summary>
        /// Clears and nulls every collection and the parsed documents. Afterwards,
        /// RegisterClientScript and RegisterCss drop new items because of their null checks, while
        /// RegisterStartupScript and GetHtmlString would dereference null lists.
        /// </summary>
        public virtual void Dispose()
        {
            _startupScriptList.Clear();
            _startupScriptList = null;
            _scriptList.Clear();
            _scriptList = null;
            _cssList.Clear();
            _cssList = null;
            strBuilder.Clear();
            strBuilder = null;
            if (_languageLabels != null)
                _languageLabels.Clear();
            _languageLabels = null;
            htmlMasterPageDoc = null;
            htmlTemplatePageDoc = null;
        }

        #region Event Handler
        /// <summary>
        /// Hooks raised in build order: doctype, html, head, body, then render. The
        /// CPageBaseEventHandler hooks also receive the element being worked on, which is the html
        /// element for the before-head and before-body hooks.
        /// </summary>
        public EventHandler onBeforeCreateHtmlDocType;
        public EventHandler onAfterCreateHtmlDocType;

        public EventHandler onBeforeCreateHtml;
        /// <summary>
        /// Receives the html element right after it is created or found already set.
        /// </summary>
        public CPageBaseEventHandler onAfterCreateHtml;

        public CPageBaseEventHandler onBeforeBuildHead;
        /// <summary>
        /// Receives the head after master-page head nodes are copied and before the page-method,
        /// ping, label and analytics scripts are registered.
        /// </summary>
        public CPageBaseEventHandler onAfterBuildHead;

        public CPageBaseEventHandler onBeforeBuildBody;
        /// <summary>
        /// Receives the finished body, after the loading-pane script is added and before the
        /// startup scripts are merged into onload.
        /// </summary>
        public CPageBaseEventHandler onAfterBuildBody;

        public CPageBaseEventHandler onBeforeRender;
        /// <summary>
        /// Called with an out string, so a handler must assign it; whatever it assigns becomes
        /// GetHtmlString's return value.
        /// </summary>
        public CPageBaseAfterRenderEventHandler onAfterRender;

        /// <summary>
        /// The three content hooks receive the master page's placeholder element when a master page
        /// is used, or the body itself when it is not.
        /// </summary>
        public CPageBaseEventHandler onContentInitialize;
        public CPageBaseEventHandler onContentPageRender;
        public CPageBaseEventHandler onContentFinalize;

        
        /// <summary>
        /// Raised by CreateBodyElement only in multi-language mode, after master-page body nodes
        /// are copied and before the content hooks run.
        /// </summary>
        public EventHandler onMasterPageChangeLabels;

        /// <summary>
        /// Invoked by GetHtmlString only once per session, on the first authenticated render of a
        /// page other than the login page; exceptions it throws are logged and swallowed.
        /// </summary>
        public CPageBaseFirstLogonEventHandler onFirstLogon;

        /// <summary>
        /// Called at the very start of GetHtmlString, after labels are loaded and before any
        /// element is created.
        /// </summary>
        public CPageBaseInitializeHtmlWriterHandler onInitializeHtmlWriter;
        #endregion

        #region | Members |

        /// <summary>
        /// Starts as HTML 4.01. CreateHtmlDocType replaces it from the master page's first comment
        /// node, and every element created afterwards copies it.
        /// </summary>
        private HtmlVersion _htmlVersion = HtmlVersion.Html_v401;
        /// <summary>
        /// Copied into each element created here. GetPageMethodsString also reads it to decide
        /// whether to put line breaks between generated functions.
        /// </summary>
        private bool _htmlIsMinify = true;
        /// <summary>
        /// The doctype is rendered into this builder first and the html element is appended to it
        /// afterwards, so ToString yields the whole page.
        /// </summary>
        private StringBuilder strBuilder = null;
        /// <summary>
        /// The doctype, html, head and body fields are created only when still null, so a subclass
        /// or a setter can supply them beforehand.
        /// </summary>
        private HtmlDocType _htmlDocType = null;
        private BaseElementWithAttribute _htmlElement = null;
        private HeadElement _headElement = null;
        private BodyElement _bodyElement = null;

        /// <summary>
        /// Filters the SectionName column of the label view in ChangeLanguageLabels.
        /// </summary>
        private string _sectionName = "";

        /// <summary>
        /// Joined with ';' in CreateBodyElement and appended to the body's onload attribute.
        /// </summary>
        protected List<String> _startupScriptList = null;
        
        /// <summary>
        /// GetHtmlString moves these into the head only after the body is built, so items
        /// registered by any body hook still appear there.
        /// </summary>
        protected List<ScriptElement> _scriptList = null;
        protected List<BaseElementWithAttribute> _cssList = null;

        protected bool _isUseMasterPage = false;

        protected string _masterPageFileName = "";
        protected string _templatePageFileName = "";
        protected bool _isUseTemplatePage = false;

        /// <summary>
        /// Set by ProcessRequest for grid callbacks; GetHtmlString then builds the tree but skips
        /// writing HTML.
        /// </summary>
        protected bool _dxCallback = false;
        /// <summary>
        /// Request parameter inspected for the custom-callback marker below.
        /// </summary>
        protected string _dxCallbackArgumentName = "DXCallbackArgument";
        protected string _dxCustomCallbackName = "CUSTOMCALLBACK";
        protected bool _dxCustomCallback = false;

        /// <summary>
        /// {0} is the grid's client-side name and {1} the argument expression passed to its
        /// PerformCallback.
        /// </summary>
        protected string _dxGridCallbackScript = "window.{0}.PerformCallback({1});";

        /// <summary>
        /// Resource URLs shared by every page; the constructor reassigns them each time an instance
        /// is created.
        /// </summary>
        public static string TORDAZAResetCss = CFrameworkResourceModule.GetUrl("resetcss_min.css", false);
        public static string TORDAZAMasterPageCss = CFrameworkResourceModule.GetUrl("masterpage.css", false);
        public static string JqueryScriptPath = CFrameworkResourceModule.GetUrl("jquery.min.js", false);
        public static string TORDAZAAjaxScriptPath = CFrameworkResourceModule.GetUrl("TordazaAjaxLibrary.js", false);
        public static string TORDAZAJsScriptPath = CFrameworkResourceModule.GetUrl("TordazaJsLibrary.js", false);
        public static string TORDAZATelerikStylePath = "";
        public static string TORDAZAPieScript = CFrameworkResourceModule.GetUrl("pie.js", false);
        public static string TORDAZADxExtensionScript = CFrameworkResourceModule.GetUrl("TordazaDxExtension.js", false);
        public static string TORDAZATelerikExtensionScript = CFrameworkResourceModule.GetUrl("TordazaTExtension.js", false);
        public static string TORDAZAContentPageCss = CFrameworkResourceModule.GetUrl("contentpage.css", false);

        /// <summary>
        /// Names of client-side error-message functions, kept as script fragments for callers to
        /// emit.
        /// </summary>
        public static string showErrorMsgScript = "showErrorMsg();";
        public static string hideErrorMsgScript = "hideErrorMsg();";
        public static string changeErrorMsgScript = "changeErrorMsg";
        public static string changeErrorMsg2Script = "changeErrorMsg2";
        public static string showErrorMsg2Script = "showErrorMsg2();";

        /// <summary>
        /// Separates key from value in custom grid callbacks ("mn:Save"); ProcessRequest splits
        /// those values on ':'.
        /// </summary>
        public const char CustomCallBackSeparatorChar = ':';
        /// <summary>
        /// Separates key from value in ordinary page-method requests ("mn=Save"), which arrive as
        /// normal query or form fields.
        /// </summary>
        public const char PageMethodSeparatorChar = '=';

        #endregion

        #region Static Property
        /// <summary>
        /// Per-request state such as session, request, response and flags is reached through this
        /// application object rather than through fields on the page.
        /// </summary>
        public static CHttpApplication Application
        {
            get
            {
                return CHttpApplication.Current;
            }
        }

        /// <summary>
        /// Direct cast, so it throws InvalidCastException if the application's project object is of
        /// another type.
        /// </summary>
        public static Framework.Project.Web.Mvc.CWebProjectApplication ProjectApplication
        {
            get
            {
                return (Framework.Project.Web.Mvc.CWebProjectApplication)Application.ProjectApplication;
            }
        }

        public static CNativeProjectAdapter ProjectAdapter
        {
            get
            {
                return Application.ProjectAdapter;
            }
        }

        public static System.Web.Script.Serialization.JavaScriptSerializer Serializer
        {
            get
            {
                return CHttpApplication.Serializer;
            }
        }

        public static Framework.Logging.CFileLogger2 Logger
        {
            get
            {
                return CHttpApplication.Logger;
            }
        }

        public static CProjectWebHelper Helper
        {
            get
            {
                return CHttpApplication.Helper;
            }
        }

        public static System.Web.SessionState.HttpSessionState Session
        {
            get
            {
                return CHttpApplication.Current.Session;
            }
        }

        public static System.Web.HttpResponse Response
        {
            get
            {
                return CHttpApplication.Current.Response;
            }
        }

        public static System.Web.HttpRequest Request
        {
            get
            {
                return CHttpApplication.Current.Request;
            }
        }

        #endregion

        #region PageMethods

        /// <summary>
        /// Installs a client timeout handler that closes the loading pane and shows an error
        /// dialog, shows the pane, then calls PageMethods.LogOut. That client function is generated
        /// from the LogOut web method below.
        /// </summary>
        public static string GetLogOutScript()
        {
            return "PageMethods.onTimeOut = function() { PageMethods.closeLoadingPane(); PageMethods.showDialog('Error', PageMethods.srvDidNotResponse, 'error', 0) }; PageMethods.showLoadingPane(); PageMethods.LogOut();";
        }

        public static string GetCloseLodingPaneScriptWithScriptTag()
        {
            return GetScriptWithScriptTag(hideLoadingPaneScript);
        }

        public static string GetShowLodingPaneScriptWithScriptTag()
        {
            return GetScriptWithScriptTag(showLoadingPaneScript);
        }

        /// <summary>
        /// Renders a temporary ScriptElement to its HTML string, then disposes it before returning
        /// the text.
        /// </summary>
        public static string GetScriptWithScriptTag(string script)
        {
            ScriptElement scriptElement = new ScriptElement();
            scriptElement.ScriptCode = script;
            string resultString = scriptElement.GetHtmlString(RenderMode.NormalWithValue);
            scriptElement.Dispose();
            scriptElement = null;
            return resultString;
        }

        public static string GetBackScript()
        {
            return HistoryBackScript;
        }

        /// <summary>
        /// Variant with the javascript: prefix, suitable for an href attribute.
        /// </summary>
        public static string GetBackScriptForLink()
        {
            return "javascript:history.back();";
        }

        /// <summary>
        /// Callable from the client because of CWebMethod. It returns an empty string, so
        /// ProcessRequest writes nothing back.
        /// </summary>
        [CWebMethod]
        public static string Log(string Message)
        {
            Application.Log(Message, true);
            return "";
        }

        public static string ProjectWebPageTitleName
        {
            get
            {
                return CHttpApplication.Current.ProjectWebPageTitleName;
            }
        }

        #endregion

        /// <summary>
        /// Application-wide state rather than a per-page value. ProcessRequest overwrites it on
        /// every non-AJAX request from IsDebugCommand.
        /// </summary>
        public bool DebugMode
        {
            get
            {
                return CHttpApplication.Current.DebugMode;
            }
            set
            {
                CHttpApplication.Current.DebugMode = value;
            }
        }



        #region Methods

        #region Script, Css, Startup Script

        /// <summary>
        /// Queues the element for the head; it is ignored once Dispose has nulled the list.
        /// </summary>
        public void RegisterClientScript(Framework.Project.Web.Mvc.Html.ScriptElement scrElement)
        {
            if (_scriptList != null)
                _scriptList.Add(scrElement);
        }

        /// <summary>
        /// Inserts the script directly into the given element instead of queuing it for the head; a
        /// null element drops it.
        /// </summary>
        public void RegisterClientScript(ScriptElement scrElement, BaseElementWithAttribute baseElement)
        {
            if (baseElement != null)
                baseElement.AddElements(scrElement);
        }

        /// <summary>
        /// An empty directory leaves the file name as the link. Otherwise Path.Combine joins the
        /// two, inserting the platform directory separator when the directory does not already end
        /// with one.
        /// </summary>
        public void RegisterClientScript(string directory, string fileName)
        {
            string path = "";
            if (!string.IsNullOrEmpty(directory))
                path = System.IO.Path.Combine(directory, fileName);
            else
                path = fileName;

            ScriptElement script = new ScriptElement();
            script.ScriptFileLink = path;

            RegisterClientScript(script);
        }

        public void RegisterClientScript(string scriptCode)
        {
            ScriptElement script = new ScriptElement();
            script.ScriptCode = scriptCode;
            RegisterClientScript(script);
        }

        public void RegisterClientScript(string scriptCode, BaseElementWithAttribute baseElement)
        {
            ScriptElement script = new ScriptElement();
            script.ScriptCode = scriptCode;
            RegisterClientScript(script, baseElement);
        }

        /// <summary>
        /// Null or empty code is ignored. Unlike RegisterClientScript, the list is not
        /// null-checked, so this must not run after Dispose.
        /// </summary>
        public void RegisterStartupScript(string scriptCode)
        {
            if (!string.IsNullOrEmpty(scriptCode))
                _startupScriptList.Add(scriptCode);
        }

        /// <summary>
        /// Queues a style or link element for the head; it is ignored after Dispose.
        /// </summary>
        public void RegisterCss(Framework.Project.Web.Mvc.Html.BaseElementWithAttribute cssElement)
        {
            if (_cssList != null)
                _cssList.Add(cssElement);
        }

        public void RegisterCss(BaseElementWithAttribute cssElement, BaseElementWithAttribute baseElement)
        {
            if (baseElement != null)
                baseElement.AddElements(cssElement);
        }

        /// <summary>
        /// Wraps raw CSS text in an inline style element and queues it.
        /// </summary>
        public void RegisterCss(string cssCode)
        {
            Framework.Project.Web.Mvc.Html.StyleElement style = new StyleElement();
            style.InlineStyle = cssCode;
            RegisterCss(style);
        }

        public void RegisterCss(string cssCode, BaseElementWithAttribute baseElement)
        {
            Framework.Project.Web.Mvc.Html.StyleElement style = new StyleElement();
            style.InlineStyle = cssCode;
            RegisterCss(style, baseElement);
        }

        /// <summary>
        /// Path handling matches RegisterClientScript(directory, fileName); the result becomes a
        /// stylesheet link with type text/css and media all.
        /// </summary>
        public void RegisterCss(string directory, string fileName)
        {
            string path = "";
            if (!string.IsNullOrEmpty(directory))
                path = System.IO.Path.Combine(directory, fileName);
            else
                path = fileName;

            LinkElement link = new LinkElement();
            link.type = Link_mimeType.text_css;
            link.rel = Link_relType.stylesheet;
            link.media = Link_mediaType.all;
            link.href = path;

            RegisterCss(link);
        }

        /// <summary>
        /// Override point. CreateBodyElement puts the returned text directly in front of the joined
        /// registered startup scripts with no separator, so an override should end with ';' when
        /// other startup scripts exist.
        /// </summary>
        public virtual string GetStartupScript()
        {
            return "";
        }

        #endregion

        /// <summary>
        /// Registers unload handlers only for pages that require authentication and only when the
        /// user is authenticated. CreateBodyElement calls it after the body is built, which is
        /// still before GetHtmlString moves _scriptList into the head.
        /// </summary>
        public void AddStartupScriptToHead()
        {
            if (Application.IsRequiredAuthentication && Application.IsAuthenticated)
            {
                ScriptElement scrElement = new ScriptElement();

                scrElement.ScriptCode = " window.onbeforeunload = PageMethods.onbeforeunload; if (!PageMethods.isIE) { window.onunload = PageMethods.onunload; } ";

                if (_scriptList != null)
                    _scriptList.Add(scrElement);
            }
        }



        #region PageMethod Methods

        /// <summary>
        /// The enum's integer value indexes the names array, so it must be 0 to 3; for example, 1
        /// gives "error". autohideSecond is converted to whole milliseconds, so 2.5 becomes 2500.
        /// Title and Message go verbatim between single quotes, and JavaScriptCodeForRun between
        /// double quotes, so callers pass text already escaped for those literals.
        /// </summary>
        public static string PageMethods_showDialogScript(string Title, string Message, PageMethodDialogType type, double autohideSecond = 0, string JavaScriptCodeForRun = "")
        {
            string result = "";
            string[] dialogTypeArray = new string[] { "warning", "error", "success", "confirm" };
            result = string.Format(showDialogScript, Title, Message, dialogTypeArray[(int)type], ((int)(autohideSecond * 1000)).ToString(), JavaScriptCodeForRun);
            return result;
        }

        public static string PageMethods_hideDialogScript()
        {
            return hideDialogScript;
        }

        /// <summary>
        /// Disposes each stored upload's content stream, then clears the session list; every entry
        /// is expected to still hold a stream. Nothing happens when the list is null.
        /// </summary>
        public static void ClearUploadedFileList()
        {
            if (Application.SessionVariables.UploadedFileList != null)
            {
                foreach (KeyValuePair<string, CUploadFileInfo> kvp in Application.SessionVariables.UploadedFileList)
                {
                    kvp.Value.FileContent.Dispose();
                    kvp.Value.FileContent = null;
                }
                Application.SessionVariables.UploadedFileList.Clear();
            }
        }

        /// <summary>
        /// Client-callable. It releases uploaded streams, clears this session's cache and abandons
        /// the session. It then returns script that hides the loading pane and sends the browser to
        /// the login URL with the virtual path prefix.
        /// </summary>
        [CWebMethod]
        public static string LogOut()
        {
            ClearUploadedFileList();

            CHttpApplication.Current.ClearCacheBySessionID();

            if (Session != null)
                Session.Abandon();

            return hideLoadingPaneScript + DocumentLocationScript.Replace("{0}", GetUrlWithVirtualPath(Application.ApplicationVariables.LoginPageUrlName));
        }

        #endregion


        #region Html Structure

        /// <summary>
        /// Needs htmlMasterPageDoc loaded first when a master page is used, which GetHtmlString
        /// does. The first comment node is read as the doctype text, because HtmlAgilityPack parses
        /// a doctype declaration as a comment. With no such node the version falls back to XHTML 1.
        /// </summary>
        public virtual void CreateHtmlDocType()
        {
            if (onBeforeCreateHtmlDocType != null)
                onBeforeCreateHtmlDocType(this, EventArgs.Empty);


            if (_isUseMasterPage)
            {
                HtmlAgilityPack.HtmlNode htmlNode = htmlMasterPageDoc.DocumentNode.SelectSingleNode("//comment()");

                if (htmlNode != null)
                    _htmlVersion = HtmlDocType.GetHtmlType(htmlNode.InnerText);
                else
                    _htmlVersion = HtmlVersion.XHtml_v1;
            }

            // Rendered straight into strBuilder, so it lands before the html element that
            // GetHtmlString renders later.
            if (_htmlDocType == null)
            {
                _htmlDocType = new HtmlDocType();
                _htmlDocType.htmlType = _htmlVersion;
                _htmlDocType.Render(strBuilder);
            }

            if (onAfterCreateHtmlDocType != null)
                onAfterCreateHtmlDocType(this, EventArgs.Empty);
        }

        /// <summary>
        /// Must follow CreateHtmlDocType so the html element takes the final version.
        /// </summary>
        public virtual void CreateHtmlElement()
        {
            if (onBeforeCreateHtml != null)
                onBeforeCreateHtml(this, EventArgs.Empty);


            if (_htmlElement == null)
            {
                _htmlElement = new HtmlElement();
                _htmlElement.HtmlIsMinify = _htmlIsMinify;
                _htmlElement.htmlVersion = _htmlVersion;
            }

            if (onAfterCreateHtml != null)
                onAfterCreateHtml(this, EventArgs.Empty, _htmlElement);
        }

        /// <summary>
        /// Copies the master page's head children first, then registers the page-method, ping,
        /// label and analytics scripts. Those go into _scriptList, so they end up in the head after
        /// the copied master nodes once GetHtmlString moves the list.
        /// </summary>
        public virtual void CreateHeadElement()
        {
            if (onBeforeBuildHead != null)
                onBeforeBuildHead(this, EventArgs.Empty, _htmlElement);

            if (_headElement == null)
            {
                _headElement = new HeadElement();
                _headElement.HtmlIsMinify = _htmlIsMinify;
                _headElement.htmlVersion = _htmlVersion;
            }

            if (_isUseMasterPage)
            {
                HtmlNodeCollection nodeCollect = htmlMasterPageDoc.DocumentNode.SelectNodes("html/head/*");
                if (nodeCollect.Count > 0)
                    CopyAgilityHeadElementsToPage(nodeCollect, _headElement);
            }

            if (onAfterBuildHead != null)
                onAfterBuildHead(this, EventArgs.Empty, _headElement);

            ScriptElement script;
            // The generated PageMethods script is added only when at least one public static
            // CWebMethod exists on this page type or its bases.
            if (IsExistPageMethods())
            {
                script = GetPageMethodsScript();
                RegisterClientScript(script);
            }

            // The ping script is needed only when licence control is on and an authenticated user
            // is on a page requiring authentication.
            if (Application.IsLicenseControlActive) 
            {
                if (IsRequiredAuthentication && Application.IsAuthenticated)
                {
                    script = GetPingMethodsScript();
                    RegisterClientScript(script);
                }
            }
            

            if (CHttpApplication.Current.MultiLanguageEnabled)
            {
                script = new ScriptElement();
                // Each of the four GetLabelFromDB calls opens and closes its own connection. The
                // captions are inserted into single-quoted script literals as they come from the
                // database.
                script.ScriptCode = " PageMethods.PleaseWaitStr = '" + GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, CPageBase.PleaseWaitLabelName) + "'; PageMethods.yesString = '" + GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, CPageBase.YesStringLabelName) + "'; PageMethods.noString = '" + GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, CPageBase.NoStringLabelName) + "'; PageMethods.srvDidNotResponse = '" + GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, CPageBase.SrvDidNotResponseLabelName) + "';";
                RegisterClientScript(script);
            }
            
            // Emitted only when an analytics ID is configured; the ID is inserted into the script
            // as a string literal.
            if (!string.IsNullOrEmpty(CHttpApplication.Current.GoogleAnalyticsID))
            {
                ScriptElement googleAnalytics = new ScriptElement();
                googleAnalytics.ScriptCode = "var _gaq = _gaq || [];   _gaq.push(['_setAccount', '" + Application.GoogleAnalyticsID + "']);  _gaq.push(['_trackPageview']);  (function() {  var ga = document.createElement('script'); ga.type = 'text/javascript'; ga.async = true;  ga.src = ('https:' == document.location.protocol ? 'https://ssl' : 'http://www') + '.google-analytics.com/ga.js';  var s = document.getElementsByTagName('script')[0]; s.parentNode.insertBefore(ga, s);  })(); ";
                RegisterClientScript(googleAnalytics);
            }

        }

        /// <summary>
        /// Only tags listed in CElements.List are copied; others are silently skipped, unlike
        /// CopyAgilityElementToPage, which throws. Inline script and style text is minified
        /// according to the application's HtmlIsMinify flag rather than this page's _htmlIsMinify.
        /// Copied elements are appended in master-page order.
        /// </summary>
        private void CopyAgilityHeadElementsToPage(HtmlNodeCollection nodeCollect, HeadElement headElement)
        {
            // Only meaningful in the title case, where it is recomputed for each node.
            bool hasElementValue = false;

            foreach (HtmlAgilityPack.HtmlNode nodeItem in nodeCollect)
            {

                if (CElements.List.ContainsKey(nodeItem.Name))
                {
                    Type type = CElements.List[nodeItem.Name];
                    BaseElementWithAttribute elem = (BaseElementWithAttribute)Activator.CreateInstance(type);
                    elem.htmlVersion = _htmlVersion;
                    switch (nodeItem.Name)
                    {
                        case "title":
                            {
                                // A title consisting only of a single line break is ignored. Other
                                // whitespace, such as "  ", is still copied as the value.
                                if (nodeItem.InnerText != "" && nodeItem.InnerText != "\r\n" && nodeItem.InnerText != "\r" && nodeItem.InnerText != "\n")
                                    hasElementValue = true;
                                else
                                    hasElementValue = false;

                                if (hasElementValue)
                                    elem.elementValue = nodeItem.InnerText;

                                break;
                            }
                        case "link":
                            {
                                if (nodeItem.Attributes.Count > 0)
                                    CopyAgilityElementAttrToPageElement(nodeItem, elem);
                                break;
                            }
                        case "meta":
                            {
                                if (nodeItem.Attributes.Count > 0)
                                    CopyAgilityElementAttrToPageElement(nodeItem, elem);
                                break;
                            }
                        case "script":
                            {
                                if (nodeItem.Attributes.Count > 0)
                                    CopyAgilityElementAttrToPageElement(nodeItem, elem);

                                // A script with src stays an external reference; only inline
                                // scripts get their body copied.
                                if (!nodeItem.Attributes.Contains("src"))
                                {
                                    string innerTextValue = nodeItem.InnerText;

                                    if (Application.HtmlIsMinify)
                                        ((ScriptElement)elem).ScriptCode = CMinifierManager.MinifyContent(innerTextValue, JsOrCssContentType.JsContent);
                                    else
                                        ((ScriptElement)elem).ScriptCode = innerTextValue;
                                }

                                break;
                            }

                        case "style":
                            {
                                if (nodeItem.Attributes.Count > 0)
                                    CopyAgilityElementAttrToPageElement(nodeItem, elem);

                                string innerTextValue = nodeItem.InnerText;

                                if (Application.HtmlIsMinify)
                                    ((StyleElement)elem).InlineStyle = CMinifierManager.MinifyContent(innerTextValue, JsOrCssContentType.CssContent);
                                else
                                    ((StyleElement)elem).InlineStyle = innerTextValue;
                                break;
                            }
                    }

                    headElement.AddElements(elem);
                }

            }
        }

        private void CopyAgilityBodyElementToPage(HtmlNodeCollection nodeCollect)
        {
            for (int i = 0; i < nodeCollect.Count; i++)
            {
                CopyAgilityElementToPage(nodeCollect[i], _bodyElement);
            }
        }

        private void CopyAgilityContentElementToPage(HtmlNodeCollection nodeCollect)
        {
            for (int i = 0; i < nodeCollect.Count; i++)
            {
                CopyAgilityElementToPage(nodeCollect[i], contentPageElement);
            }
        }

        /// <summary>
        /// Creates the framework element for one parsed node, attaches it to ownerElem and recurses
        /// into children. It returns null for text and comment nodes and throws for tags missing
        /// from CElements.List. Each non-blank trimmed text child overwrites the previous one, so
        /// only the last text survives. ValueFirst records whether that text came before any child
        /// element: "Hi&lt;b&gt;x&lt;/b&gt;" gives true, while "&lt;b&gt;x&lt;/b&gt;Hi" and
        /// "Hi&lt;b&gt;x&lt;/b&gt;there" give false.
        /// </summary>
        Framework.Project.Web.Mvc.Html.BaseElementWithAttribute CopyAgilityElementToPage(HtmlNode AgilityElement, BaseElementWithAttribute ownerElem)
        {
            if (AgilityElement.Name == "#text" || AgilityElement.Name == "#comment")
                return null;

            if (!CElements.List.ContainsKey(AgilityElement.Name))
                throw new Exception(AgilityElement.Name + " html element not exist in the Framework Elements !!!");

            Type type = CElements.List[AgilityElement.Name];

            BaseElementWithAttribute html = (BaseElementWithAttribute)Activator.CreateInstance(type);
            html.htmlVersion = _htmlVersion;
            html.HtmlIsMinify = _htmlIsMinify;

            CopyAgilityElementAttrToPageElement(AgilityElement, html);

            // The element is attached before its children are copied, so each child's Owner chain
            // is complete while recursion continues.
            if (ownerElem != null)
                ownerElem.AddElements(html);

            BaseElementWithAttribute elem = null;
            for (int i = 0; i < AgilityElement.ChildNodes.Count; i++)
            {
                if (AgilityElement.ChildNodes[i].Name != "#text")
                {
                    elem = CopyAgilityElementToPage(AgilityElement.ChildNodes[i], html);
                }
                else
                {
                    string innerTextValue = AgilityElement.ChildNodes[i].InnerText;
                    string trimedInnerTextValue = innerTextValue.Trim();
                    if (trimedInnerTextValue != "" && trimedInnerTextValue != "\r\n" && trimedInnerTextValue != "\r" && trimedInnerTextValue != "\n")
                    {

                        // Text found directly under a select is given to elem, the sibling element
                        // copied just before it (such as an option), rather than to the select
                        // itself.
                        if (AgilityElement.ChildNodes[i].ParentNode.Name == "select")
                            elem.elementValue = trimedInnerTextValue;
                        else if (AgilityElement.ChildNodes[i].ParentNode.Name == "script")
                            ((ScriptElement)html).ScriptCode = trimedInnerTextValue;
                        else if (html is StyleElement)
                            ((StyleElement)(html as StyleElement)).InlineStyle = trimedInnerTextValue;
                        else
                        {
                            html.elementValue = trimedInnerTextValue;
                            html.ValueFirst = (html.ControlList.Count == 0);
                        }
                    }

                }
            }

            return html;
        }

        /// <summary>
        /// Copies every attribute with entities decoded by DeEntitizeValue; AddOrChangeAttributes
        /// lets a later duplicate name overwrite an earlier one.
        /// </summary>
        private void CopyAgilityElementAttrToPageElement(HtmlNode srcItem, BaseElementWithAttribute targetItem)
        {
            HtmlAttribute htmlAttr = null;
            for (int i = 0; i < srcItem.Attributes.Count; i++)
            {
                htmlAttr = srcItem.Attributes[i];
                targetItem.AddOrChangeAttributes(htmlAttr.Name, htmlAttr.DeEntitizeValue);
            }
        }

        /// <summary>
        /// Empty input adds nothing. Only a CPartPage with UpdatePanelActive and IsConvertElement
        /// set parses the HTML into framework elements; every other case wraps the raw string in a
        /// ContainerElement. CreateBodyElement passes false, so template output is always kept as
        /// raw HTML.
        /// </summary>
        public void ConvertHtmlStringToFrameworkObject(string htmlStr, BaseElementWithAttribute ownerElement, bool IsConvertElement = true)
        {
            if (string.IsNullOrEmpty(htmlStr))
                return;

            
            if ((this is CPartPage) && IsConvertElement)
            {
                CPartPage PartPage = this as CPartPage;
                if (PartPage.UpdatePanelActive)
                {
                    // Parses into the application's shared HtmlDocument, replacing whatever it
                    // held before.
                    Application.htmlDocument.LoadHtml(htmlStr);

                    // "*" selects only top-level element nodes, so loose top-level text is not
                    // copied.
                    HtmlNodeCollection nodeCollect = Application.htmlDocument.DocumentNode.SelectNodes("*");
                    if (nodeCollect != null && nodeCollect.Count > 0)
                        for (int i = 0; i < nodeCollect.Count; i++)
                        {
                            CopyAgilityElementToPage(nodeCollect[i], ownerElement);
                        }
                }
                else
                {
                    ContainerElement tordazaElem = new ContainerElement();
                    tordazaElem.ContainHtml = htmlStr;
                    ownerElement.AddElements(tordazaElem);
                }

                

            }
            else
            {
                ContainerElement tordazaElem = new ContainerElement();
                tordazaElem.ContainHtml = htmlStr;
                ownerElement.AddElements(tordazaElem);
            }
        }

        /// <summary>
        /// Searches baseElement and its descendants for the id equal to contentPageStr and stores
        /// the hit in contentPageElement instead of returning it. The null checks on the field stop
        /// descending into further children once a match has been set.
        /// </summary>
        private void FindContentPageElement(BaseElementWithAttribute baseElement)
        {
            if (baseElement.Attributes.ContainsKey("id") && (baseElement.Attributes["id"] == contentPageStr))
            {
                contentPageElement = baseElement;
                return;
            }
            else
            {
                foreach (BaseElementWithAttribute elem in baseElement.ControlList)
                {
                    if (elem.Attributes.ContainsKey("id") && (elem.Attributes["id"] == contentPageStr) && (contentPageElement == null))
                    {
                        contentPageElement = elem;
                        break;
                    }
                    else
                    {
                        if (elem.ControlList.Count > 0 && contentPageElement == null)
                        {
                            foreach (BaseElementWithAttribute subElem in elem.ControlList)
                            {
                                FindContentPageElement(subElem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returning counterpart of FindContentPageElement that leaves the field untouched. It
        /// checks baseElement, then each child followed by that child's subtree, and returns the
        /// first element whose id is contentPageStr, or null when there is none.
        /// </summary>
        public BaseElementWithAttribute FindContentPageElement_FromBody(BaseElementWithAttribute baseElement)
        {
            BaseElementWithAttribute resultElem = null;
            if (baseElement.Attributes.ContainsKey("id") && (baseElement.Attributes["id"] == contentPageStr))
            {
                resultElem = baseElement;
                return resultElem;
            }
            else
            {
                foreach (BaseElementWithAttribute elem in baseElement.ControlList)
                {
                    if (elem.Attributes.ContainsKey("id") && (elem.Attributes["id"] == contentPageStr))
                    {
                        resultElem = elem;
                        break;
                    }
                    else
                    {
                        if (elem.ControlList.Count > 0)
                        {
                            foreach (BaseElementWithAttribute subElem in elem.ControlList)
                            {
                                resultElem = FindContentPageElement_FromBody(subElem);

                                if (resultElem != null)
                                    return resultElem;
                            }
                        }

                    }
                }

                return resultElem;
            }
        }

        /// <summary>
        /// Finds the element with the given id under baseElement, then returns its nearest ancestor
        /// that has any id attribute. It returns null if either search fails.
        /// </summary>
        public BaseElementWithAttribute FindOwnerElement(string Id, BaseElementWithAttribute baseElement)
        {
            BaseElementWithAttribute result = null;
            BaseElementWithAttribute elem = FindElement(Id, baseElement);
            if (elem != null)
                result = FindOwnerElement(elem);

            return result;
        }

        /// <summary>
        /// Walks up through Owner links, starting from the parent rather than the element itself.
        /// </summary>
        private BaseElementWithAttribute FindOwnerElement(BaseElementWithAttribute ChildElement)
        {
            BaseElementWithAttribute result = null;
            for (BaseElementWithAttribute owner = ChildElement.Owner; owner != null; owner = owner.Owner)
            {
                if (owner.Attributes.ContainsKey("id"))
                {
                    result = owner;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Pre-order search by exact id: baseElement first, then each child and its subtree in
        /// order. It returns the first match, or null.
        /// </summary>
        public BaseElementWithAttribute FindElement(string Id, BaseElementWithAttribute baseElement)
        {
            BaseElementWithAttribute resultElem = null;

            foreach (KeyValuePair<string, string> kvp in baseElement.Attributes)
            {
                if (kvp.Key == "id" && kvp.Value == Id)
                {
                    resultElem = baseElement;
                    return resultElem;
                }
            }

            foreach (BaseElementWithAttribute elem in baseElement.ControlList)
            {
                foreach (KeyValuePair<string, string> kvp in elem.Attributes)
                {
                    if (kvp.Key == "id" && kvp.Value == Id)
                    {
                        resultElem = elem;
                        return resultElem;
                    }
                }
                if (elem.ControlList.Count > 0)
                {
                    foreach (BaseElementWithAttribute subElem in elem.ControlList)
                    {
                        resultElem = FindElement(Id, subElem);

                        if (resultElem != null)
                            return resultElem;
                    }

                }
            }

            return resultElem;
        }

        /// <summary>
        /// Matching compares the whole class attribute, so class="a b" does not match "a".
        /// </summary>
        private BaseElementWithAttribute[] FindElements(string className, BaseElementWithAttribute baseElement)
        {
            List<BaseElementWithAttribute> elemList = new List<BaseElementWithAttribute>();
            if (baseElement.Attributes.ContainsKey("class") && (baseElement.Attributes["class"] == className))
            {
                elemList.Add(baseElement);
            }
            foreach (BaseElementWithAttribute elem in baseElement.ControlList)
            {
                if (elem.Attributes.ContainsKey("class") && (elem.Attributes["class"] == className))
                {
                    elemList.Add(elem);
                }

                if (elem.ControlList.Count > 0)
                {
                    foreach (BaseElementWithAttribute subElem in elem.ControlList)
                    {
                        FindElements(className, subElem);
                    }

                }
            }

            return elemList.ToArray();
        }


        /// <summary>
        /// Adds every descendant of baseElement whose value is non-blank once trimmed, keyed by
        /// element and storing the untrimmed value; baseElement itself is not included. A null
        /// dictionary is replaced by a new one, which is then passed down the recursion. Each
        /// elementValue must be non-null because Trim is called on it.
        /// </summary>
        public Dictionary<BaseElementWithAttribute, string> GetChildElementValues(BaseElementWithAttribute baseElement, Dictionary<BaseElementWithAttribute, string> _listTemp)
        {
            if (_listTemp == null)
                _listTemp = new Dictionary<BaseElementWithAttribute, string>();

            foreach (BaseElementWithAttribute elem in baseElement.ControlList)
            {
                string value = elem.elementValue.Trim();
                if (value != "")
                    _listTemp.Add(elem, elem.elementValue);

                if (elem.ControlList.Count != 0)
                    GetChildElementValues(elem, _listTemp);
            }

            return _listTemp;
        }

        /// <summary>
        /// With a master page, it copies the master body into the body, finds the placeholder and
        /// fills it from a template or the content hooks. Without one, the same hooks act on the
        /// body itself. Both paths then append the loading-pane script, register the unload script,
        /// and merge the startup scripts into the body's onload.
        /// </summary>
        public virtual void CreateBodyElement()
        {
            if (onBeforeBuildBody != null)
                onBeforeBuildBody(this, EventArgs.Empty, _htmlElement);
            
            if (_bodyElement == null)
            {
                _bodyElement = new BodyElement();
                _bodyElement.HtmlIsMinify = _htmlIsMinify;
                _bodyElement.htmlVersion = _htmlVersion;
            }

            if (_isUseMasterPage)
            {
                // The master body's own attributes are copied only when it has element children; a
                // master page whose body holds only text contributes nothing.
                HtmlNode htmlNode = htmlMasterPageDoc.DocumentNode.SelectSingleNode("html/body");

                HtmlNodeCollection nodeCollect = htmlMasterPageDoc.DocumentNode.SelectNodes("html/body/*");

                if (nodeCollect.Count > 0)
                {

                    if (htmlNode.Attributes.Count > 0)
                        CopyAgilityElementAttrToPageElement(htmlNode, _bodyElement);

                    CopyAgilityBodyElementToPage(nodeCollect);

                    if (CHttpApplication.Current.MultiLanguageEnabled)
                    {
                        if (onMasterPageChangeLabels != null)
                            onMasterPageChangeLabels(this, EventArgs.Empty);
                    }

                    // Searched only after the master body is copied, because the placeholder comes
                    // from the master page's markup.
                    FindContentPageElement(bodyElement);

                    if (contentPageElement != null)
                    {

                        if (onContentInitialize != null)
                            onContentInitialize(this, EventArgs.Empty, contentPageElement);

                        // A template page is compiled through Razor and inserted as raw HTML into
                        // the placeholder; otherwise onContentPageRender fills it. Each hook reads
                        // contentPageElement when it is invoked, so a hook calling
                        // ChangeContentPageElement redirects the later ones.
                        if (_isUseTemplatePage)
                        {
                            string htmlString = ParseAndCompileTemplateAsString(_templatePageFileName);
                            ConvertHtmlStringToFrameworkObject(htmlString, contentPageElement, false);
                        }
                        else
                        {
                            if (onContentPageRender != null)
                                onContentPageRender(this, EventArgs.Empty, contentPageElement);
                        }

                        if (onContentFinalize != null)
                            onContentFinalize(this, EventArgs.Empty, contentPageElement);
                    }
                }
            }
            else
            {
                // With no master page, _bodyElement was just created above, so the hooks receive
                // the body itself as the content element.
                if (bodyElement != null)
                {

                    if (CHttpApplication.Current.MultiLanguageEnabled)
                    {
                        if (onMasterPageChangeLabels != null)
                            onMasterPageChangeLabels(this, EventArgs.Empty);
                    }

                    if (onContentInitialize != null)
                        onContentInitialize(this, EventArgs.Empty, bodyElement);

                    if (_isUseTemplatePage)
                    {
                        string htmlString = ParseAndCompileTemplateAsString(_templatePageFileName);
                        ConvertHtmlStringToFrameworkObject(htmlString, _bodyElement, false);
                    }
                    else
                    {
                        if (onContentPageRender != null)
                            onContentPageRender(this, EventArgs.Empty, bodyElement);
                    }

                    if (onContentFinalize != null)
                        onContentFinalize(this, EventArgs.Empty, bodyElement);
                }

            }
            
            // Appended after all content, before onAfterBuildBody runs. The typeof test lets the
            // page load without errors when the PageMethods library is absent.
            ScriptElement scr = new ScriptElement();
            scr.htmlVersion = HtmlVersion.Html_v401;
            scr.ScriptCode = "if (typeof(PageMethods.showLoadingPane) != 'undefined') { PageMethods.createLoadingPane(); }";

            _bodyElement.AddElements(scr);

            if (onAfterBuildBody != null)
                onAfterBuildBody(this, EventArgs.Empty, _bodyElement);

            // Must run here so its script enters _scriptList before GetHtmlString copies that list
            // into the head.
            AddStartupScriptToHead();

            string startup = "";
            
            // The joined startup scripts go into onload, so they run after the document has
            // loaded.
            if (_startupScriptList != null)
                startup = _startupScriptList.ToCustomString(';');

            string startupScript = GetStartupScript() + startup;

            if (!string.IsNullOrEmpty(startupScript))
            {
                string actualBodyOnloadEventValue = "";
                if (_bodyElement.Attributes.ContainsKey("onload"))
                    actualBodyOnloadEventValue = _bodyElement.Attributes["onload"];

                // An existing onload value is kept and gets a ';' if it lacks one; for example
                // "init()" becomes "init();" followed by the startup script.
                if (!string.IsNullOrEmpty(actualBodyOnloadEventValue))
                    if (!actualBodyOnloadEventValue.EndsWith(SemiColon))
                        actualBodyOnloadEventValue = actualBodyOnloadEventValue + SemiColon;

                actualBodyOnloadEventValue = actualBodyOnloadEventValue + startupScript;

                _bodyElement.AddOrChangeAttributes("onload", actualBodyOnloadEventValue);
            }
        }

        /// <summary>
        /// The file is read from the application base directory plus MvcMasterPagePath plus
        /// FileName and compiled with the Razor provider chosen for that file name. The current
        /// HTTP handler must be a CPageBase, since it is cast for both the static DynModel and the
        /// compile call. The output is parsed into a new HtmlDocument.
        /// </summary>
        public HtmlDocument ParseAndCompileTemplate(string FileName)
        {
            HtmlDocument doc = null;
            string templatePath = System.AppDomain.CurrentDomain.BaseDirectory + Framework.Project.Web.Mvc.View.RazorEngine.CRazorCompiler.MvcMasterPagePath + FileName;
            string templateContent = System.IO.File.ReadAllText(templatePath, System.Text.Encoding.UTF8);

            Framework.Project.Web.Mvc.View.RazorEngine.IRazorProvider context = CHttpApplication.FRazorCompiler.GetRazorProviderByTemplateFileName(FileName);

            // DynModel is static, so it is set right before compiling to make the current page the
            // template's model.
            Framework.Project.Web.Mvc.View.RazorEngine.CRazorCompiler.DynModel = (CPageBase)System.Web.HttpContext.Current.CurrentHandler;

            string str = CHttpApplication.FRazorCompiler.ParseAndCompile(context, templateContent, (CPageBase)System.Web.HttpContext.Current.CurrentHandler, FileName, false);

            doc = new HtmlDocument();
            doc.LoadHtml(str);

            return doc;
        }

        /// <summary>
        /// Same compile path as ParseAndCompileTemplate but returns the Razor output as a string,
        /// which CreateBodyElement inserts unparsed.
        /// </summary>
        public string ParseAndCompileTemplateAsString(string FileName)
        {
            string templatePath = System.AppDomain.CurrentDomain.BaseDirectory + Framework.Project.Web.Mvc.View.RazorEngine.CRazorCompiler.MvcMasterPagePath + FileName;
            string templateContent = System.IO.File.ReadAllText(templatePath, System.Text.Encoding.UTF8);

            Framework.Project.Web.Mvc.View.RazorEngine.IRazorProvider context = CHttpApplication.FRazorCompiler.GetRazorProviderByTemplateFileName(FileName);

            Framework.Project.Web.Mvc.View.RazorEngine.CRazorCompiler.DynModel = (CPageBase)System.Web.HttpContext.Current.CurrentHandler;

            return CHttpApplication.FRazorCompiler.ParseAndCompile(context, templateContent, (CPageBase)System.Web.HttpContext.Current.CurrentHandler, FileName, false);
        }

        /// <summary>
        /// The order matters. Labels load first so hooks can call GetLabelFromMemory. The master
        /// page is parsed before the doctype step reads it. Queued scripts and styles move into the
        /// head only after the body is built. Translation runs after every hook. For a grid
        /// callback the tree is built but not written, so the result stays empty unless
        /// onAfterRender supplies one.
        /// </summary>
        public virtual string GetHtmlString(RenderMode rendermode)
        {
            GetAllLabelFromDB();

            if (onInitializeHtmlWriter != null)
                onInitializeHtmlWriter(this);

            if (_isUseMasterPage)
            {
                htmlMasterPageDoc = ParseAndCompileTemplate(_masterPageFileName);
            }

            string htmlString = "";

            CreateHtmlDocType();
            CreateHtmlElement();
            CreateHeadElement();
            CreateBodyElement();


            // Head and body are attached only after both are fully built, so the html element
            // receives them in that order.
            htmlElement.AddElements(_headElement, _bodyElement);

            if (onBeforeRender != null)
                onBeforeRender(this, null, _htmlElement);

            // Clearing IsFirstLogon before the handler runs keeps it to one call per session even
            // if the handler throws.
            if (IsRequiredAuthentication && Application.SessionVariables.IsAuthenticated && (Application.LoginPageUrlName != urlWithOutVirtualPath) && Application.SessionVariables.IsFirstLogon)
            {
                Application.SessionVariables.IsFirstLogon = false;
                try
                {
                    if (onFirstLogon != null)
                        onFirstLogon(this, bodyElement);
                }
                catch (Exception ex)
                {
                    Log("First Logon Event Error !, Error Msg: " + ex.Message);
                }
            }

            // The page's own scripts and styles come before the application's theme CSS and JS,
            // which are appended to every page.
            foreach (ScriptElement item in _scriptList)
            {
                _headElement.AddElements(item);
            }

            foreach (BaseElementWithAttribute item in _cssList)
            {
                _headElement.AddElements(item);
            }

            foreach (KeyValuePair<string, LinkElement> item in Application.ThemeCssList)
            {
                _headElement.AddElements(item.Value);
            }

            foreach (KeyValuePair<string, ScriptElement> item in Application.ThemeJsList)
            {
                _headElement.AddElements(item.Value);
            }


            // Translation replaces body text that exactly matches a default caption; it is skipped
            // for grid callbacks along with rendering.
            if (!_dxCallback)
            {
                if (CHttpApplication.Current.MultiLanguageEnabled)
                    ChangeLanguageLabels();

                _htmlElement.Render(strBuilder, RenderMode.NormalWithValue);
                htmlString = strBuilder.ToString();
            }

            if (onAfterRender != null)
                onAfterRender(this, null, out htmlString);

            return htmlString;
        }

        /// <summary>
        /// Builds only the body, without doctype or head steps. The html version therefore keeps
        /// whatever value it already has, and onBeforeRender receives the body instead of the html
        /// element.
        /// </summary>
        public virtual BaseElementWithAttribute GetAndBuildBodyObject()
        {
            if (_isUseMasterPage)
                htmlMasterPageDoc = ParseAndCompileTemplate(_masterPageFileName);

            CreateBodyElement();

            if (onBeforeRender != null)
                onBeforeRender(this, null, bodyElement);

            return _bodyElement;
        }

        /// <summary>
        /// Returns the placeholder from a freshly built body, or null when the body has no element
        /// with the contentPageStr id.
        /// </summary>
        public virtual BaseElementWithAttribute GetHtmlContentPageElement()
        {
            return FindContentPageElement_FromBody(GetAndBuildBodyObject());
        }
        #endregion

        #region Page Specific Methods

        #region Urls With Virtual Path, Url Without Virtual Path

        /// <summary>
        /// Nothing is inserted between the virtual path and url, so url should start with a slash.
        /// With SLASH as "/", VirtualPath "app" and url "/home" give "/app/home"; an empty virtual
        /// path returns url unchanged.
        /// </summary>
        public static string GetUrlWithVirtualPath(string url)
        {
            string result = "";

            if (string.IsNullOrEmpty(CHttpApplication.Current.VirtualPath))
                result = url;
            else
                result = CUrlRoutingModule.SLASH + CHttpApplication.Current.VirtualPath + url;

            return result;
        }

        /// <summary>
        /// Normalises the virtual path to "app/" and removes its first occurrence anywhere in url.
        /// With SLASH as "/", "/app/home" becomes "/home" and "app/" becomes "" and then "/". When
        /// VirtualPath is empty the search string is empty, IndexOf returns 0 and nothing is
        /// removed.
        /// </summary>
        public static string GetUrlWithOutVirtualPath(string url)
        {
            string result = "";
            string currentvirtualPath = Application.VirtualPath;

            if (!currentvirtualPath.EndsWith(UriExtensions.SLASH))
                currentvirtualPath += UriExtensions.SLASH;

            if (currentvirtualPath.StartsWith(UriExtensions.SLASH))
                currentvirtualPath = currentvirtualPath.Remove(0, UriExtensions.SLASH.Length);

            int keyIndex = url.IndexOf(currentvirtualPath);

            if (keyIndex == -1)
                return url;

            result = url.Remove(keyIndex, currentvirtualPath.Length);

            if (string.IsNullOrEmpty(result))
                result = UriExtensions.SLASH;

            return result;
        }

        /// <summary>
        /// Same as the single-argument overload but takes the virtual path from the caller instead
        /// of the application.
        /// </summary>
        public static string GetUrlWithVirtualPath(string url, string virtualPath)
        {
            string result = "";

            if (string.IsNullOrEmpty(virtualPath))
                result = url;
            else
                result = CUrlRoutingModule.SLASH + virtualPath + url;

            return result;
        }

        public static string GetUrlBasePath()
        {
            Uri url = Application.Request.Url;
            return url.Scheme + Uri.SchemeDelimiter + url.Authority;
        }

        #endregion

        #region GetJoiningUrl
        /// <summary>
        /// Plain concatenation with no separators: ("a/", "b") gives "a/b". A null array gives "",
        /// a single item is returned as is and an empty array gives "".
        /// </summary>
        public static string GetJoiningUrl(params string[] items)
        {
            if (items == null)
                return "";
            else if (items.Length == 1)
                return items[0];

            StringBuilder stb = new StringBuilder();

            foreach (var item in items)
            {
                stb.Append(item);
            }

            string result = stb.ToString();

            stb.Clear();
            stb = null;

            return result;
        }
        #endregion

        #region Multi Language
        /// <summary>
        /// Loads the labels for the session's language and this page's SectionName, then maps
        /// DefaultCaption to Caption. Any body descendant whose exact, untrimmed value equals a
        /// default caption gets the translation, unless it carries the multilngdisabled attribute.
        /// DefaultCaption must be unique within the section because Dictionary.Add throws on a
        /// repeat. The connection is closed in finally even when a lookup fails.
        /// </summary>
        public virtual void ChangeLanguageLabels()
        {
            ProjectAdapter.OpenConnection();

            try
            {
                CDataObjectInfo labelsView = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView];
                CFieldInfoList masterFields = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView].Fields;
                CFieldInfoList detailFields = labelsView.Fields;

                CConditionInfo conditionInfoForSearch =
                    new CConditionInfo(
                      detailFields,
                      new CConditionItemInfo(labelsView["LanguageId"], CHttpApplication.Current.SessionVariables.DefaultLanguageId),
                      new CConditionItemInfo(labelsView["SectionName"], SectionName)
                      );


                DataTable table = ProjectAdapter.LoadDataObject(labelsView, masterFields, conditionInfoForSearch);

                if (table.DefaultView.Count > 0)
                {
                    Dictionary<BaseElementWithAttribute, string> baseElementValueList = GetChildElementValues(bodyElement, null);

                    Dictionary<string, string> _tempLangAndDefaultLabels = new Dictionary<string, string>();
                    //Fill _tempLangAndDefaultLabels
                    for (int i = 0; i < table.DefaultView.Count; i++)
                    {
                        string defaultValue = (string)table.DefaultView[i]["DefaultCaption"];
                        string langValue = (string)table.DefaultView[i]["Caption"];
                        _tempLangAndDefaultLabels.Add(defaultValue, langValue);
                    }

                    foreach (KeyValuePair<BaseElementWithAttribute, string> kvp in baseElementValueList)
                    {
                        if (kvp.Key.Attributes.ContainsKey("multilngdisabled"))
                        {
                            continue;
                        }

                        if (_tempLangAndDefaultLabels.ContainsKey(kvp.Value))
                            kvp.Key.elementValue = _tempLangAndDefaultLabels[kvp.Value];
                    }

                    _tempLangAndDefaultLabels.Clear();
                    _tempLangAndDefaultLabels = null;
                }
            }
            finally
            {
                ProjectAdapter.CloseConnection();
            }

        }

        /// <summary>
        /// Returns LabelName unchanged when multi-language is off or no row matches; otherwise it
        /// returns the Caption of the first row for the session language, section and default
        /// caption.
        /// </summary>
        public static string GetLabelFromDB(string SectionName, string LabelName)
        {
            string result = LabelName;

            if (!Application.MultiLanguageEnabled)
                return result;

            ProjectAdapter.OpenConnection();

            try
            {
                CDataObjectInfo labelsView = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView];
                CFieldInfoList masterFields = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView].Fields;
                CFieldInfoList detailFields = labelsView.Fields;

                CConditionInfo conditionInfoForSearch =
                    new CConditionInfo(
                      detailFields,
                      new CConditionItemInfo(labelsView["LanguageId"], CHttpApplication.Current.SessionVariables.DefaultLanguageId),
                      new CConditionItemInfo(labelsView["SectionName"], SectionName),
                      new CConditionItemInfo(labelsView["DefaultCaption"], LabelName)
                      );


                DataTable table = ProjectAdapter.LoadDataObject(labelsView, masterFields, conditionInfoForSearch);

                if (table.DefaultView.Count > 0)
                    result = (string)table.DefaultView[0]["Caption"];
            }
            finally
            {
                ProjectAdapter.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Null unless multi-language was enabled when the page was constructed.
        /// </summary>
        private Dictionary<string, string> _languageLabels;

        /// <summary>
        /// The section name is MultiLanguageKeyword, or "" when that is unset. The first caption
        /// per default caption is kept, so repeated calls or duplicate rows never throw and earlier
        /// values win.
        /// </summary>
        public virtual void GetAllLabelFromDB()
        {
            if (!Application.MultiLanguageEnabled)
                return;

            string keyWord = "";

            if (!string.IsNullOrEmpty(Application.MultiLanguageKeyword))
                keyWord = Application.MultiLanguageKeyword;

            ProjectAdapter.OpenConnection();

            try
            {
                CDataObjectInfo labelsView = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView];
                CFieldInfoList masterFields = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView].Fields;
                CFieldInfoList detailFields = labelsView.Fields;

                CConditionInfo conditionInfoForSearch =
                    new CConditionInfo(
                      detailFields,
                      new CConditionItemInfo(labelsView["LanguageId"], Application.SessionVariables.DefaultLanguageId),
                      new CConditionItemInfo(labelsView["SectionName"], keyWord)
                      );


                DataTable table = ProjectAdapter.LoadDataObject(labelsView, masterFields, conditionInfoForSearch);

                string defaultValue = "";
                string langValue = "";

                if (table.DefaultView.Count > 0)
                {
                    for (int i = 0; i < table.DefaultView.Count; i++)
                    {
                        defaultValue = (string)table.DefaultView[i]["DefaultCaption"];
                        langValue = (string)table.DefaultView[i]["Caption"];
                        if (!_languageLabels.ContainsKey(defaultValue))
                            _languageLabels.Add(defaultValue, langValue);
                    }
                }
            }
            finally
            {
                ProjectAdapter.CloseConnection();
            }

        }

        /// <summary>
        /// Null or empty input gives "". With multi-language off the name itself is returned. With
        /// it on, a name not found in _languageLabels also gives "" rather than the name, so "Save"
        /// with no loaded entry renders empty.
        /// </summary>
        public string GetLabelFromMemory(string labelName)
        {
            string resultLabel = "";

            if (String.IsNullOrEmpty(labelName))
                return "";

            if (!Application.MultiLanguageEnabled)
                return labelName;

            foreach (KeyValuePair<string, string> kvp in _languageLabels)
            {
                if (kvp.Key.Equals(labelName))
                {
                    resultLabel = kvp.Value;
                    break;
                }
            }

            return resultLabel;
        }
        #endregion

        #region IHttpHanlder ProcessRequest Methods
        /// <summary>
        /// Returning true lets ASP.NET reuse this instance for later requests, so instance fields
        /// such as the builder, lists and built elements can carry over between them.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public virtual void ProcessRequest(System.Web.HttpContext context)
        {
            CHttpApplication appCurrent = CHttpApplication.Current;
            HttpRequest req = HttpContext.Current.Request;
            // Cultures are set before anything else so later label and formatting work uses the
            // request's culture.
            appCurrent.SetActiveCultures();

            // A successful check is cached in the session's LicenceControlled flag, so it runs
            // once per session. A missing licence file always fails the check. A wrong or expired
            // key fails it only when LicenseCheckDomain is set. A failure writes a status-200
            // message and ends the response.
            if (appCurrent.IsLicenseControlActive)
            {
                if (!appCurrent.SessionVariables.LicenceControlled)
                {

                    bool invalidLicence = false;

                    bool fileExist = CLicenseGenerator.LicenseFileExist();

                    if (fileExist)
                    {
                        LicenseResult licenseControlResult = CLicenseGenerator.LicenseKeyControl(appCurrent.Request.Url.Authority);

                        if ((licenseControlResult.IsCorrectLicence == false || licenseControlResult.IsExpireLicence) && appCurrent.LicenseCheckDomain)
                            invalidLicence = true;
                        else
                        {
                            appCurrent.SessionVariables.LicenceControlled = true;
                            appCurrent.SessionVariables.LicenceCount = licenseControlResult.LicenceCount;
                            appCurrent.LicenseFileInfoUserCount = licenseControlResult.LicenceCount;
                        }
                    }
                    else
                    {
                        invalidLicence = true;
                    }

                    if (invalidLicence)
                    {
                        context.Response.Clear();
                        context.Response.ContentType = "text/html";
                        context.Response.StatusCode = 200;
                        context.Response.Write("<b style='font-family: Tahoma; font-size:12px;'>Licence Key is Invalid or file corrupted !!! Please contact <b style='font-family: Tahoma; font-size:12px; color: green;'>" + appCurrent.LicenseSupportEMailAddress + "</b> mail address. </b>");
                        context.Response.End();
                    }
                }

            }


            // Uses the URL the routing module stored in HttpContext.Items, not the raw request
            // URL, for the login-page comparisons.
            string absolutePath = ((Uri)HttpContext.Current.Items[CUrlRoutingModule.newReqUrl]).AbsolutePath;
            if (IsRequiredAuthentication && !appCurrent.SessionVariables.IsAuthenticated && (appCurrent.LoginPageUrlName != absolutePath))
            {

                // An AJAX caller gets redirect script as the response body, which the client runs
                // instead of following an HTTP redirect.
                if (Application.Request.IsAjaxRequest())
                {
                    string script = hideLoadingPaneScript + DocumentLocationScript.Replace("{0}", CPageBase.GetUrlWithVirtualPath(Application.ApplicationVariables.LoginPageUrlName));
                    context.Response.Write(script);
                    return;

                }
                else
                {
                    appCurrent.Response.Redirect(CPageBase.GetUrlWithVirtualPath(appCurrent.LoginPageUrlName));
                }



            }

            // An already authenticated user who opens the login page is sent to the main page
            // instead.
            if (IsRequiredAuthentication && appCurrent.SessionVariables.IsAuthenticated && (appCurrent.LoginPageUrlName == absolutePath))
                appCurrent.Response.Redirect(CPageBase.GetUrlWithVirtualPath(appCurrent.MainPageUrlName));

            // Upload progress callbacks only store the file in the session and end the response,
            // so no page is rendered.
            if (CUpdatePanelCompressModule.IsASPxUploadingCallback())
            {
                SaveFileToSession();
                Response.End();
            }

            // The method name comes from "mn" for framework calls. Plain grid callbacks always go
            // to GridCallbackHandler with the current URL, and without a name nothing is written.
            if (req.IsAjaxRequest())
            {
                string ajaxMethodName = "";
                string gridUrl = "";
                if (req.IsFrameworkAjaxCall())
                    ajaxMethodName = req.Params[CPageBase.MethodNameShortCutName];

                bool devexCall = req.IsDevExAjaxCall();

                if (devexCall)
                {
                    ajaxMethodName = "GridCallbackHandler";
                    gridUrl = urlWithVirtualPathWithParameters;
                }
                
                

                if (string.IsNullOrEmpty(ajaxMethodName))
                    return;
                

                _dxCustomCallback = false;
                string[] DXCallbackParameterList = null;

                // Only the last '|' segment of the argument is used, split on "&&" into
                // "key:value" items. Item 1 holds the method name, item 2 the count, and items
                // from 3 on the arguments. For "…&&mn:Save&&pc:2&&param1:5&&param2:7x" the result
                // is Save with "5" and "7", because the last value loses its final character. A
                // value containing ':' is cut at that colon.
                if (req.Params[_dxCallbackArgumentName] != null && req.Params[_dxCallbackArgumentName].Contains(_dxCustomCallbackName))
                {
                    _dxCustomCallback = true;
                    DXCallbackParameterList = req.Params[_dxCallbackArgumentName].Split('|')[req.Params[_dxCallbackArgumentName].Split('|').Length - 1].Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
                    ajaxMethodName = (DXCallbackParameterList[1].Split(':')[1]);

                }

                Type type = this.GetType();
                // Only public static methods, including inherited ones, are found. Framework calls
                // and custom grid callbacks also require the CWebMethod attribute, while plain
                // grid callbacks skip that check.
                MethodInfo method = type.GetMethod(ajaxMethodName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);

                if (method != null && (!devexCall || _dxCustomCallback) && method.GetCustomAttributes(typeof(CWebMethod), true).Length == 0)
                    return;

                ParameterInfo[] paramListType = method.GetParameters();

                // A missing "pc" parameter converts to 0, because Convert.ToInt32 returns 0 for a
                // null string.
                int paramCount = Convert.ToInt32(req.Params[CPageBase.ParamCountShortCutName]);
                // A plain grid callback gets a single argument slot, which receives the encoded
                // URL below.
                object[] paralist = new object[(devexCall ? 1 : paramCount)];

                if (!devexCall)
                {
                    if (paramCount > 0)
                    {
                        int enumIntValue = 0;
                        string anObjStr = "";
                        bool isObjectIdParam;
                        for (int i = 0; i < paramCount; i++)
                        {
                            isObjectIdParam = false;
                            // For parameters named objectID, spaces are turned back into '+',
                            // since form decoding turns '+' into a space, as in base64 ids.
                            if ((paramListType[i].Name == "objectID") || (paramListType[i].Name == "ObjectID"))
                                isObjectIdParam = true;

                            Type convertType = Type.GetType(paramListType[i].ParameterType.AssemblyQualifiedName);

                            if (!convertType.IsEnum)
                            {
                                anObjStr = isObjectIdParam ? req.Params[ParamShortCutName + (i + 1).ToString()].Replace(" ", "+") : req.Params[ParamShortCutName + (i + 1).ToString()];
                                // The literal text "null" becomes a null argument. Anything else
                                // goes through Convert.ChangeType, so "42" becomes an int for an
                                // int parameter.
                                if (anObjStr.Equals("null"))
                                    paralist[i] = null;
                                else
                                    paralist[i] = Convert.ChangeType(anObjStr, convertType);
                            }
                            else if (convertType.IsEnum)
                            {
                                // Enum arguments arrive as their integer value and are passed as a
                                // boxed int.
                                anObjStr = req.Params[ParamShortCutName + (i + 1).ToString()];
                                enumIntValue = (int)Convert.ChangeType(anObjStr, typeof(int));
                                paralist[i] = enumIntValue;
                            }

                        }
                    }
                }
                else
                {
                    if (req.IsDevExAjaxCall() && !_dxCustomCallback)
                        paralist[0] = CHttpApplication.Helper.ToBase64String(gridUrl);
                    else if (req.IsDevExAjaxCall() && _dxCustomCallback)
                    {
                        paramCount = Convert.ToInt32(DXCallbackParameterList[2].Split(':')[1]);
                        paralist = new object[paramCount];

                        int k = 3;
                        int enumIntValue = 0;
                        string anObjStr = "";

                        for (int i = 0; i < paramCount; i++)
                        {
                            if (paramCount == i + 1)
                                anObjStr = DXCallbackParameterList[k].Split(':')[1].Remove(DXCallbackParameterList[k].Split(':')[1].Length - 1, 1);
                            else
                                anObjStr = DXCallbackParameterList[k].Split(':')[1];

                            Type convertType = Type.GetType(paramListType[i].ParameterType.AssemblyQualifiedName);

                            if (!convertType.IsEnum)
                            {
                                paralist[i] = Convert.ChangeType(anObjStr, convertType);
                            }
                            else if (convertType.IsEnum)
                            {
                                enumIntValue = (int)Convert.ChangeType(anObjStr, typeof(int));
                                paralist[i] = enumIntValue;
                            }

                            k++;
                        }
                    }
                }
                // The element tree is built without writing HTML before the method runs, so the
                // grid method executes against a built page.
                _dxCallback = devexCall;
                if (_dxCallback)
                    GetHtmlString(RenderMode.NormalWithValue);
                // Invoked with a null target because only static methods are found. The result is
                // cast to string and written only when non-empty.
                string ajaxResultString = (string)method.Invoke(null, paralist);
                
                if (!string.IsNullOrEmpty(ajaxResultString))
                    context.Response.Write(ajaxResultString);
            }
            else
            {

                // Ordinary page request: debug mode, history and upload cleanup are handled before
                // the page is rendered.
                DebugMode = CHttpApplication.Current.IsDebugCommand();

                if (CHttpApplication.Current.AddToHistory)
                {
                    CHttpApplication.Current.History.Push(CHttpApplication.Current.Request.Url.PathAndQuery);

                    // Once history exceeds MaxHistoryCapacity, the newest MinHistoryCapacity
                    // entries are popped into the array, the stack is cleared and entries are
                    // pushed back from index MinHistoryCapacity-1 down to 1. With 3 and newest
                    // entries c, b, a, the array is [c, b, a] and a then b are pushed.
                    if (CHttpApplication.Current.History.Count > CSessionVariables.MaxHistoryCapacity)
                    {
                        string[] összesHistory = new string[CSessionVariables.MinHistoryCapacity];

                        for (int i = 0; i < CSessionVariables.MinHistoryCapacity; i++)
                        {
                            összesHistory[i] = CHttpApplication.Current.History.Pop();
                        }

                        CHttpApplication.Current.History.Clear();

                        for (int i = CSessionVariables.MinHistoryCapacity - 1; i > 0; i--)
                        {
                            CHttpApplication.Current.History.Push(összesHistory[i]);
                        }
                    }
                }

                // A plain page load discards files uploaded earlier in the session and, when
                // enabled, saves the URL for authenticated users.
                if (!req.IsAjaxRequest() && !CUpdatePanelCompressModule.IsASPxUploadingCallback())
                {
                    ClearUploadedFileList();


                    if (_saveLastUrlToDb && IsRequiredAuthentication && Application.SessionVariables.IsAuthenticated && (Application.LoginPageUrlName != absolutePath))
                        ProjectAdapter.SaveUserProjectLayoutSettingsUrlToDb(urlWithVirtualPathWithParameters);
                }
                // The full page is written as text/html with status 200, replacing anything
                // already buffered.
                string htmlString = GetHtmlString(RenderMode.NormalWithValue);

                context.Response.Clear();
                context.Response.ContentType = "text/html";
                context.Response.StatusCode = 200;
                context.Response.Write(htmlString);

            }

        }

        /// <summary>
        /// If AddFileProcess reports a completed file, the file info from HttpContext.Items is
        /// stored under its file name, replacing and disposing an existing entry with that name.
        /// Otherwise, a fileNames request parameter names an entry to remove, and its stream is
        /// disposed first.
        /// </summary>
        protected virtual void SaveFileToSession()
        {
            CUploadFileInfo uploadedFileInfo;
            if (CUploadProgressManager.AddFileProcess())
            {
                uploadedFileInfo = System.Web.HttpContext.Current.Items[CUploadProgressManager.UploadedFileInfoKey] as CUploadFileInfo;
                if (uploadedFileInfo != null)
                {
                    if (Application.SessionVariables.UploadedFileList.ContainsKey(uploadedFileInfo.FileName))
                    {
                        Application.SessionVariables.UploadedFileList[uploadedFileInfo.FileName].FileContent.Dispose();
                        Application.SessionVariables.UploadedFileList[uploadedFileInfo.FileName] = null;
                        Application.SessionVariables.UploadedFileList.Remove(uploadedFileInfo.FileName);
                        Application.SessionVariables.UploadedFileList.Add(uploadedFileInfo.FileName, uploadedFileInfo);
                    }
                    else
                        Application.SessionVariables.UploadedFileList.Add(uploadedFileInfo.FileName, uploadedFileInfo);
                }
            }
            else
            {
                bool isFileNamesKeyExist = Application.IsExistParameter(CUploadProgressManager.fileNamesKey);
                if (isFileNamesKeyExist)
                {
                    string fileName = Application.GetParameter<string>(CUploadProgressManager.fileNamesKey);
                    if (Application.SessionVariables.UploadedFileList.ContainsKey(fileName))
                    {
                        uploadedFileInfo = new CUploadFileInfo();
                        uploadedFileInfo.FileName = fileName;
                        Application.SessionVariables.UploadedFileList[fileName].FileContent.Dispose();
                        Application.SessionVariables.UploadedFileList[fileName] = null;
                        Application.SessionVariables.UploadedFileList.Remove(fileName);
                    }
                }
            }
        }


        /// <summary>
        /// Wraps the generated PageMethods client functions in a script element for the head.
        /// </summary>
        public virtual Framework.Project.Web.Mvc.Html.ScriptElement GetPageMethodsScript()
        {
            Framework.Project.Web.Mvc.Html.ScriptElement script = new Framework.Project.Web.Mvc.Html.ScriptElement();

            script.ScriptCode = GetPageMethodsString();

            return script;
        }

        /// <summary>
        /// Wraps the ping script from CPingPage in a script element; CreateHeadElement registers it
        /// only for licence-controlled, authenticated pages.
        /// </summary>
        public virtual Framework.Project.Web.Mvc.Html.ScriptElement GetPingMethodsScript()
        {
            Framework.Project.Web.Mvc.Html.ScriptElement script = new Framework.Project.Web.Mvc.Html.ScriptElement();

            script.ScriptCode = CPingPage.GetPingMethodString();

            return script;
        }
        /// <summary>
        /// Looks at public static methods, including inherited ones, and reads CWebMethod without
        /// inheriting attributes. It returns true at the first match.
        /// </summary>
        public virtual bool IsExistPageMethods()
        {
            bool result = false;
            Type type = this.GetType();
            MethodInfo[] methodCollect = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);

            if (methodCollect.Length == 0)
                return result;

            foreach (MethodInfo method in methodCollect)
            {
                if (method.IsStatic)
                {
                    object[] webmethodAttribute = method.GetCustomAttributes(typeof(CWebMethod), false);
                    if (webmethodAttribute.Length > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Counts with the same filter as IsExistPageMethods. GetPageMethodsString compares this
        /// total with its own counter to decide where line breaks go.
        /// </summary>
        public virtual int GetPageMethodCount()
        {
            int pageMethodCount = 0;
            Type type = this.GetType();
            MethodInfo[] methodCollect = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);

            if (methodCollect.Length == 0)
                return pageMethodCount;

            foreach (MethodInfo method in methodCollect)
            {
                if (method.IsStatic)
                {
                    object[] webmethodAttribute = method.GetCustomAttributes(typeof(CWebMethod), false);
                    if (webmethodAttribute.Length > 0)
                        pageMethodCount++;
                }
            }

            return pageMethodCount;
        }

        /// <summary>
        /// Emits one client function per web method. For Save(int id), the output contains
        /// "PageMethods.Save=function (id, _ajaxObject) {", pushes "mn=Save", "pc=1" and "param1="
        /// + encodeURIComponent(id), joins them with '&amp;', sets the timeout and calls
        /// ajaxObject.send. A caller may pass its own ajaxObject as the extra last argument;
        /// otherwise a new AjaxObject is created.
        /// </summary>
        public virtual string GetPageMethodsString()
        {
            Dictionary<string, int> methodList = new Dictionary<string, int>();

            string result = "";
            int devamSayaci = 0;
            StringBuilder stbFunction = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            int pageMethodCount = GetPageMethodCount();

            Type type = this.GetType();
            MethodInfo[] methodCollect = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            ParameterInfo[] paramList;

            bool updateMethod = false;
            string gridName = "";
            string renderFrameworkGridCallbackScript = "";
            char equalCharType = '=';

            foreach (MethodInfo method in methodCollect)
            {
                if (method.IsStatic)
                {
                    object[] webmethodAttribute = method.GetCustomAttributes(typeof(CWebMethod), true);
                    if (webmethodAttribute.Length > 0)
                    {
                        paramList = method.GetParameters();

                        // A method name already generated with the same parameter count is
                        // skipped, so it yields a single client function.
                        if (methodList.ContainsKey(method.Name) && (methodList[method.Name] == paramList.Length))
                        {
                            continue;
                        }
                        devamSayaci++;
                        sb.Clear();


                        //Json object and script
                        //If CJsonResultMethod attribute is exist, then method responses to page as a json object.

                        object[] jsonResultMethodAttribute = method.GetCustomAttributes(typeof(CJsonResultMethod), true);
                        bool hasJsonResultMethod = (jsonResultMethodAttribute.Length > 0) ? true : false;
                        string jsonResultScript = "";
                        if (hasJsonResultMethod)
                            jsonResultScript = ((CJsonResultMethod)jsonResultMethodAttribute[0]).ScripCode;

                        object[] updatePanelMethodAttribute = method.GetCustomAttributes(typeof(CUpdatePanelMethod), true);
                        bool updatePanelMethod = (updatePanelMethodAttribute.Length > 0) ? true : false;

                        object[] dxMethodAttribute = method.GetCustomAttributes(typeof(CDxCallbackMethod), true);
                        gridName = "";
                        renderFrameworkGridCallbackScript = "";
                        // CDxCallbackMethod methods use ':' pairs and unencoded values joined with
                        // "&&". They are sent through the named grid's PerformCallback instead of
                        // ajaxObject.send, which matches how ProcessRequest parses custom
                        // callbacks.
                        updateMethod = (dxMethodAttribute.Length > 0) ? true : false;
                        if (updateMethod)
                            gridName = ((CDxCallbackMethod)dxMethodAttribute[0]).GridName;



                        sb.Append(SpaceChar).Append(PageMethodClassName).Append(DotChar).Append(method.Name).Append(EqualChar).Append(FunctionNameChar).Append(SpaceChar).Append(OpenParenthesis);


                        methodList.Add(method.Name, paramList.Length);

                        if (paramList.Length > 0)
                            foreach (var p in paramList)
                            {
                                sb.Append(p.Name).Append(CommaChar).Append(SpaceChar);

                            }

                        sb.Append("_ajaxObject");
                        sb.Append(CloseParenthesis).Append(SpaceChar).Append(OpenCurlyParenthesis);



                        equalCharType = PageMethodSeparatorChar;
                        if (updateMethod)
                            equalCharType = CustomCallBackSeparatorChar;

                        sb.Append(" if ( (typeof (_ajaxObject) == 'undefined') || (typeof (_ajaxObject) == null) )  { var ajaxObject = new AjaxObject(); } else { var ajaxObject = _ajaxObject; }; ");
                        

                        // With CJsonResultMethod the client expects JSON and runs the attribute's
                        // script on success before hiding the loading pane.
                        if (hasJsonResultMethod)
                        {
                            sb.Append(" ajaxObject.responseJson = true; ");
                            sb.Append(" ajaxObject.onSuccessfully = function () { " + jsonResultScript + "PageMethods.hideLoadingPane(); }; ");
                        }



                        sb.Append(" var msgStr = [];");
                        sb.Append(" msgStr.push('" + FrameworkShortCutName + equalCharType + FrameworkFirmShortName + "');");
                        sb.Append(" msgStr.push('" + MethodNameShortCutName + equalCharType + method.Name + "');");
                        sb.Append(" msgStr.push('" + ParamCountShortCutName + equalCharType + paramList.Length + "');");


                        // Adds an UpdatePanelMethod=true pair so the request is marked as an
                        // update-panel call.
                        if (updatePanelMethod)
                            sb.Append(" msgStr.push('UpdatePanelMethod" + equalCharType + "true');");

                        if (paramList.Length > 0)
                        {

                            for (int i = 0; i < paramList.Length; i++)
                            {
                                sb.Append(" msgStr.push('" + ParamShortCutName + (i + 1).ToString() + equalCharType + "' + " + (updateMethod ? paramList[i].Name : "encodeURIComponent(" + paramList[i].Name + ")") + ");");
                            }
                        }


                        if (!updateMethod)
                        {
                            sb.Append(" msgStr = msgStr.join('&');");
                            sb.Append(" ajaxObject.timeOutDuration = " + AjaxTimeOutMiliSecond.ToString() + ";");
                            sb.Append(" ajaxObject.send(msgStr);");
                        }
                        else
                        {
                            sb.Append(" msgStr = msgStr.join('&&');");

                            renderFrameworkGridCallbackScript = string.Format(_dxGridCallbackScript, gridName, "msgStr");
                            sb.Append(renderFrameworkGridCallbackScript);
                        }


                        sb.Append(SpaceChar);
                        sb.Append(CloseCurlyParenthesis);
                        sb.Append(SemiColon);
                        sb.Append(SpaceChar);


                        // With minify off, a newline separates functions but is not added after
                        // the last one, which is detected by comparing devamSayaci with the total.
                        if (htmlIsMinify)
                            stbFunction.Append(sb.ToString());
                        else
                        {
                            stbFunction.Append(sb.ToString());
                            if (pageMethodCount != devamSayaci)
                                stbFunction.AppendLine();
                        }
                    }
                }
            }

            result = stbFunction.ToString();

            stbFunction = null;
            sb = null;
            methodList.Clear();
            methodList = null;

            return result;
        }

        /// <summary>
        /// True only when the browser supports cookies and the request carries the encrypted-name
        /// language cookie.
        /// </summary>
        public static bool LanguageCookieExists()
        {
            bool result = false;

            if (CPageBase.Helper.IsBrowserSupportCookie())
                result = (Application.Request.Cookies[CPageBase.Helper.GetEncryptedLanguageCookieName()] != null);

            return result;
        }

        /// <summary>
        /// Returns the decrypted cookie value, or "" when cookies are unsupported or the cookie is
        /// absent.
        /// </summary>
        public static string GetLanguageFromCookie()
        {
            string result = "";

            if (CPageBase.Helper.IsBrowserSupportCookie())
                if (LanguageCookieExists())
                    return CPageBase.Helper.GetDecryptedLanguageCookieValue(HttpContext.Current.Request.Cookies[CPageBase.Helper.GetEncryptedLanguageCookieName()].Value);

            return result;
        }

        /// <summary>
        /// Stores the language encrypted by the helper and sets the expiry to CookieExpireDayCount
        /// days from now; HttpOnly keeps the cookie away from page scripts.
        /// </summary>
        public static void SetLanguageCookie(string Language)
        {
            if (CPageBase.Helper.IsBrowserSupportCookie())
            {
                string cookieName = CPageBase.Helper.GetEncryptedLanguageCookieName();
                Application.Response.Cookies[cookieName].Value = CPageBase.Helper.GetEncryptedLanguageCookieValue(Language);
                Application.Response.Cookies[cookieName].Expires = DateTime.Now.AddDays(CPageBase.Helper.CookieExpireDayCount);
                Application.Response.Cookies[cookieName].HttpOnly = true;
            }
        }

        /// <summary>
        /// Removes the cookie by clearing it and setting its expiry a year in the past, so the
        /// browser discards it.
        /// </summary>
        public static void RemoveLanguageCookie()
        {
            if (CPageBase.Helper.IsBrowserSupportCookie())
            {
                string cookieName = CPageBase.Helper.GetEncryptedLanguageCookieName();
                Application.Response.Cookies[cookieName].Value = null;
                Application.Response.Cookies[cookieName].Expires = DateTime.Now.AddYears(-1);
            }
        }

        /// <summary>
        /// An empty CookieName falls back to the helper's encrypted user-info cookie name; the same
        /// rule applies to the other user-info methods.
        /// </summary>
        public static bool UserInfoCookieExists(string CookieName = "")
        {
            bool result = false;
            string cookieName = "";

            if (string.IsNullOrEmpty(CookieName))
                cookieName = CPageBase.Helper.GetEncryptedUserInfoCookieName();
            else
                cookieName = CookieName;

            if (CPageBase.Helper.IsBrowserSupportCookie())
                result = (Application.Request.Cookies[cookieName] != null);

            return result;
        }

        /// <summary>
        /// Reads and decrypts the user-name subkey; returns "" when the cookie is absent or cookies
        /// are unsupported.
        /// </summary>
        public static string GetUserNameFromCookie(string CookieName = "")
        {
            string result = "";
            string cookieName = "";

            if (string.IsNullOrEmpty(CookieName))
                cookieName = CPageBase.Helper.GetEncryptedUserInfoCookieName();
            else
                cookieName = CookieName;

            if (CPageBase.Helper.IsBrowserSupportCookie())
                if (UserInfoCookieExists(cookieName))
                    result = CPageBase.Helper.GetDecryptedUserInfoCookieValue(HttpContext.Current.Request.Cookies[cookieName][CPageBase.Helper.UserInfoUserName]);

            return result;
        }

        /// <summary>
        /// Reads and decrypts the password subkey in the same way as the user name.
        /// </summary>
        public static string GetPasswordFromCookie(string CookieName = "")
        {
            string result = "";
            string cookieName = "";

            if (string.IsNullOrEmpty(CookieName))
                cookieName = CPageBase.Helper.GetEncryptedUserInfoCookieName();
            else
                cookieName = CookieName;

            if (CPageBase.Helper.IsBrowserSupportCookie())
                if (UserInfoCookieExists(cookieName))
                    result = CPageBase.Helper.GetDecryptedUserInfoCookieValue(HttpContext.Current.Request.Cookies[cookieName][CPageBase.Helper.UserInfoPassword]);

            return result;
        }

        /// <summary>
        /// Writes the user name and password under two subkeys, each passed through the helper's
        /// encryption, with the same expiry and HttpOnly rule as the language cookie.
        /// </summary>
        public static void SetUserInfoCookie(string UserName, string Password, string CookieName = "")
        {
            if (CPageBase.Helper.IsBrowserSupportCookie())
            {
                string cookieName = "";

                if (string.IsNullOrEmpty(CookieName))
                    cookieName = CPageBase.Helper.GetEncryptedUserInfoCookieName();
                else
                    cookieName = CookieName;

                Application.Response.Cookies[cookieName].Values[CPageBase.Helper.UserInfoUserName] = CPageBase.Helper.GetEncryptedUserInfoCookieValue(UserName);
                Application.Response.Cookies[cookieName].Values[CPageBase.Helper.UserInfoPassword] = CPageBase.Helper.GetEncryptedUserInfoCookieValue(Password);
                Application.Response.Cookies[cookieName].Expires = DateTime.Now.AddDays(CPageBase.Helper.CookieExpireDayCount);
                Application.Response.Cookies[cookieName].HttpOnly = true;
            }
        }

        /// <summary>
        /// Clears both subkeys and sets the expiry a year in the past.
        /// </summary>
        public static void RemoveUserInfoCookie(string CookieName = "")
        {
            if (CPageBase.Helper.IsBrowserSupportCookie())
            {
                string cookieName = "";

                if (string.IsNullOrEmpty(CookieName))
                    cookieName = CPageBase.Helper.GetEncryptedUserInfoCookieName();
                else
                    cookieName = CookieName;

                Application.Response.Cookies[cookieName].Values[CPageBase.Helper.UserInfoUserName] = null;
                Application.Response.Cookies[cookieName].Values[CPageBase.Helper.UserInfoPassword] = null;
                Application.Response.Cookies[cookieName].Expires = DateTime.Now.AddYears(-1);
            }
        }
        #endregion


        #endregion

        #endregion

        #region RaiseDbReadException
        /// <summary>
        /// Only sets the status code; the response body is left untouched.
        /// </summary>
        public void MakeStatus404()
        {
            HttpContext.Current.Response.StatusCode = 404;
        }

        /// <summary>
        /// The configured not-found handler type must derive from CConstantPageBase, as it is
        /// created and cast directly. HttpResponse.End stops the request, so code after a call to
        /// this method does not run.
        /// </summary>
        protected void SetPageNotFoundPageHandler()
        {
            MakeStatus404();

            CConstantPageBase pageNotFoundPage = (CConstantPageBase)Activator.CreateInstance(CHttpApplication.Current.PageNotFoundPageHandler);
            HttpContext.Current.Response.Write(pageNotFoundPage.GetHtmlString(RenderMode.NormalWithValue));
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Renders CAuthorizeErrorPage into the response and ends the request the same way.
        /// </summary>
        protected static void SetPageNotAuthorizePageHandler()
        {
            CConstantPageBase authErrorPage = (CConstantPageBase)new CAuthorizeErrorPage();
            HttpContext.Current.Response.Write(authErrorPage.GetHtmlString(RenderMode.NormalWithValue));
            HttpContext.Current.Response.End();
        }
        #endregion

        #region Dx Component
        /// <summary>
        /// Wraps a DevExpress MVC extension in a view component using the application's current
        /// ViewContext and a new client-side writer factory.
        /// </summary>
        public CViewDxComponentBase CreateDxMvcComponentContainer(DevExpress.Web.Mvc.ExtensionBase innerComponent)
        {
            CViewDxComponentBase viewDxComponentBase = new CViewDxComponentBase(this.HtmlVirtualHelper.ViewContext, new Telerik.Web.Mvc.UI.ClientSideObjectWriterFactory());
            viewDxComponentBase.DxControl = innerComponent;

            return viewDxComponentBase;
        }

        /// <summary>
        /// Static variants build the same container from the application's HtmlVirtualHelper; the
        /// parameterless ones leave the control unset.
        /// </summary>
        public static CViewDxComponentBase CreateDxMvcComponentContainer()
        {
            return new CViewDxComponentBase(CPageBase.Application.HtmlVirtualHelper.ViewContext, new Telerik.Web.Mvc.UI.ClientSideObjectWriterFactory());
        }

        public static CViewDxAspNetComponentBase CreateDxAspNetComponentContainer(DevExpress.Web.ASPxClasses.ASPxWebControl control)
        {
            CViewDxAspNetComponentBase viewDxComponentBase = new CViewDxAspNetComponentBase(CPageBase.Application.HtmlVirtualHelper.ViewContext, new Telerik.Web.Mvc.UI.ClientSideObjectWriterFactory());
            viewDxComponentBase.DxControl = control;

            return viewDxComponentBase;
        }

        public static CViewDxAspNetComponentBase CreateDxAspNetComponentContainer()
        {
            return new CViewDxAspNetComponentBase(CPageBase.Application.HtmlVirtualHelper.ViewContext, new Telerik.Web.Mvc.UI.ClientSideObjectWriterFactory());
        }
        #endregion

        #region | Properties |

        /// <summary>
        /// Query parameter names and their "=true" forms, such as MasterPage=true and Modal=true.
        /// </summary>
        public const string MasterPageParameterName = "MasterPage";

        public const string MasterPageParameterEnabled = MasterPageParameterName + "=true";

        public const string ModalParameterName = "Modal";

        public const string ModalParameterEnabled = ModalParameterName + "=true";

        public const string CloseScriptParameterName = "CloseScript";


        /// <summary>
        /// Section filter used by ChangeLanguageLabels when translating this page's body.
        /// </summary>
        public string SectionName
        {
            get
            {
                return _sectionName;
            }
            set
            {
                _sectionName = value;
            }
        }

        /// <summary>
        /// Assigning htmlElement, headElement or bodyElement before rendering makes the build steps
        /// reuse that element instead of creating one.
        /// </summary>
        public Framework.Project.Web.Mvc.Html.BaseElementWithAttribute htmlElement
        {
            get
            {
                return _htmlElement;
            }
            set
            {
                _htmlElement = value;
            }
        }

        public Framework.Project.Web.Mvc.Html.HtmlDocType htmlDocType
        {
            get
            {
                return _htmlDocType;
            }
            set
            {
                _htmlDocType = value;
            }
        }

        public Framework.Project.Web.Mvc.Html.HeadElement headElement
        {
            get
            {
                return _headElement;
            }
            set
            {
                _headElement = value;
            }
        }

        public Framework.Project.Web.Mvc.Html.BodyElement bodyElement
        {
            get
            {
                return _bodyElement;
            }
            set
            {
                _bodyElement = value;
            }
        }

        /// <summary>
        /// Overwritten by CreateHtmlDocType whenever a master page is used.
        /// </summary>
        public Framework.Project.Web.Mvc.Html.HtmlVersion htmlVersion
        {
            get
            {
                return _htmlVersion;
            }
            set
            {
                _htmlVersion = value;
            }
        }

        public bool htmlIsMinify
        {
            get
            {
                return _htmlIsMinify;
            }
            set
            {
                _htmlIsMinify = value;
            }
        }

        /// <summary>
        /// When true, GetHtmlString and GetAndBuildBodyObject compile MasterPageFileName and build
        /// the head and body from it.
        /// </summary>
        public bool IsUseMasterPage
        {
            get
            {
                return _isUseMasterPage;
            }
            set
            {
                _isUseMasterPage = value;
            }
        }

        /// <summary>
        /// When true, CreateBodyElement compiles TemplatePageFileName into the content area instead
        /// of raising onContentPageRender.
        /// </summary>
        public bool IsUseTemplatePage
        {
            get
            {
                return _isUseTemplatePage;
            }
            set
            {
                _isUseTemplatePage = value;
            }
        }

        public string MasterPageFileName
        {
            get
            {
                return _masterPageFileName;
            }
            set
            {
                _masterPageFileName = value;
            }
        }

        public string TemplatePageFileName
        {
            get
            {
                return _templatePageFileName;
            }
            set
            {
                _templatePageFileName = value;
            }
        }

        private BaseElementWithAttribute _contentPageOwnerElement = null;

        public BaseElementWithAttribute ContentPageOwnerElement
        {
            get
            {
                return _contentPageOwnerElement;
            }
            set
            {
                _contentPageOwnerElement = value;
            }
        }

        /// <summary>
        /// htmlMasterPageDoc is loaded by GetHtmlString and GetAndBuildBodyObject and read by the
        /// doctype, head and body steps.
        /// </summary>
        private HtmlAgilityPack.HtmlDocument htmlMasterPageDoc = null;
        private HtmlAgilityPack.HtmlDocument htmlTemplatePageDoc = null;
        /// <summary>
        /// Set by FindContentPageElement or ChangeContentPageElement and passed to the content
        /// hooks.
        /// </summary>
        protected BaseElementWithAttribute contentPageElement = null;

        private string _urlWithOutVirtualPath = null;
        private string _urlWithVirtualPath = null;
        private string _urlWithVirtualPathWithParameters = null;

        /// <summary>
        /// Compared with the login page URL in GetHtmlString's first-logon check.
        /// </summary>
        public string urlWithOutVirtualPath
        {
            get
            {
                return _urlWithOutVirtualPath;
            }
            set
            {
                _urlWithOutVirtualPath = value;
            }
        }

        public string urlWithVirtualPath
        {
            get
            {
                return _urlWithVirtualPath;
            }
            set
            {
                _urlWithVirtualPath = value;
            }
        }
        /// <summary>
        /// Passed to the grid callback handler and saved through ProjectAdapter when
        /// SaveLastUrlToDb is on.
        /// </summary>
        public string urlWithVirtualPathWithParameters
        {
            get
            {
                return _urlWithVirtualPathWithParameters;
            }
            set
            {
                _urlWithVirtualPathWithParameters = value;
            }
        }

        /// <summary>
        /// Defaults to true, so pages redirect unauthenticated users to the login page unless a
        /// page turns it off.
        /// </summary>
        private bool _isRequiredAuthentication = true;

        private string _pageTitle = "";
        public virtual string PageTitle
        {
            get
            {
                return _pageTitle;
            }
            set
            {
                _pageTitle = value;
            }
        }

        /// <summary>
        /// Stored on the application, so it is shared rather than held per page.
        /// </summary>
        public HtmlHelper HtmlVirtualHelper
        {
            get
            {
                return Application.HtmlVirtualHelper;
            }
            set
            {
                Application.HtmlVirtualHelper = value;
            }
        }

        /// <summary>
        /// True while ProcessRequest handles a grid callback; GetHtmlString reads it to skip
        /// rendering.
        /// </summary>
        public bool DxCallBack
        {
            get
            {

                return _dxCallback;
            }
            set
            {
                _dxCallback = value;
            }
        }

        public bool DxCustomCallback
        {
            get
            {
                return _dxCustomCallback;
            }
            set
            {

                _dxCustomCallback = value;
            }
        }

        /// <summary>
        /// Drives the login redirects, first-logon hook, unload and ping scripts, and URL saving.
        /// </summary>
        public bool IsRequiredAuthentication
        {
            get
            {
                return _isRequiredAuthentication;
            }
            set
            {
                _isRequiredAuthentication = value;
            }
        }

        public bool SaveLastUrlToDb
        {
            get
            {
                return _saveLastUrlToDb;
            }
            set
            {
                _saveLastUrlToDb = value;
            }
        }

        /// <summary>
        /// Because CreateBodyElement reads the field at each hook call, calling this from
        /// onContentInitialize makes the later content hooks and template insertion target the new
        /// element.
        /// </summary>
        public void ChangeContentPageElement(BaseElementWithAttribute newElement)
        {
            contentPageElement = newElement;
        }

        #endregion
    }
}
