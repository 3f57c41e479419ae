/*
 * Builds a whole HTML page as one string and serves it as an HTTP handler. GetHtmlString first
 * writes a doctype into a StringBuilder owned by the instance. It then makes sure a root element
 * exists and renders it after the doctype. When the application has multiple languages enabled, it
 * swaps default captions for translated ones loaded from the database for this page's section.
 * Hooks fire before and after the doctype and the root element are created, and the last hook
 * receives the root element so handlers can fill it. The builder is never cleared between calls,
 * so repeated calls append to earlier output.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Text;
using Framework.Project.Common;
using Framework.Project.Info;
using System.Web.UI;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Extension;
using System.Resources;
using Framework.Project.Adapter.Native;
using System.Data;
using System.Data.Common;

namespace Framework.Project.Web.Mvc {
    /// <summary>
    /// Signature of the hook that runs after the root element exists; it hands that element to
    /// handlers so they can add content before it is rendered.
    /// </summary>
    public delegate void CConstantPageEventHandler(object sender, EventArgs e, BaseElementWithAttribute _htmlElement);

    public class CConstantPageBase:
        IConstantPageBase, IDisposable, IRequiresSessionState, IHttpHandler
    {
        
        /// <summary>
        /// Public delegate fields rather than events: each is invoked only after a null check, and
        /// assigning one with = replaces any earlier handler.
        /// </summary>
        public EventHandler onBeforeCreateHtmlDocType;
        public EventHandler onAfterCreateHtmlDocType;
        public EventHandler onBeforeCreateHtml;
        public CConstantPageEventHandler onAfterCreateHtml;

        HtmlVersion _htmlVersion = HtmlVersion.XHtml_v1;
        /// <summary>
        /// Copied only into a root element that CreateHtmlElement creates itself, not into one
        /// assigned through htmlElement.
        /// </summary>
        bool _htmlIsMinify = true;
        /// <summary>
        /// Collects the doctype and the rendered element; GetHtmlString returns its whole content,
        /// so anything left from an earlier call is returned again.
        /// </summary>
        StringBuilder strBuilder = null;
        HtmlDocType _htmlDocType = null;
        BaseElementWithAttribute _htmlElement = null;
        /// <summary>
        /// Filters the language-label rows, so only captions registered for this section are
        /// translated.
        /// </summary>
        private String _sectionName = "";
        public CConstantPageBase()
        {
            strBuilder = new StringBuilder();
        }
        #region 

        public String SectionName {
            get { return _sectionName; }
            set { _sectionName = value; }
        }
        public static CHttpApplication Application
        {
            get { return CHttpApplication.Current; }
        }

        public static CNativeProjectAdapter ProjectAdapter {
            get { return Application.ProjectAdapter; }
        }


        /// <summary>
        /// Loads rows from the language-labels view that match the session's default language and
        /// this page's SectionName. For each row in view order, it replaces every occurrence of
        /// DefaultCaption with Caption anywhere in the HTML, including attributes and the title.
        /// For example, a row mapping "Page Not Found !" to X changes both the title and any label
        /// with that text. A later row can also act on text produced by an earlier one. The
        /// connection is closed in finally even when the load throws.
        /// </summary>
        public string ChangeLanguageLabels(string htmlCode) {
            string htmlOutput = htmlCode;
            ProjectAdapter.OpenConnection();
            try {
                // Diller ile ilgili değişiklikler yapıyordur
                CDataObjectInfo messageObjectInfo = ProjectAdapter.ProjectInfo.UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView];
                // fi and fieldInfos come from the same view; fi is the field list handed to the
                // load.
                CFieldInfoList fi = ((CDataObjectInfo)((CProjectInfo)ProjectAdapter.ProjectInfo).UnManagedViews[CProjectInfoHelper.LanguageLabelsUnManagedView]).Fields;
                CFieldInfoList fieldInfos = messageObjectInfo.Fields;

                CConditionInfo cond3 = new CConditionInfo(fieldInfos,new CBaseConditionItemInfo[2] {new CConditionItemInfo(messageObjectInfo["LanguageId"], Application.SessionVariables.DefaultLanguageId),
                                                          new CConditionItemInfo(messageObjectInfo["SectionName"], SectionName)});
                DataTable datax = ProjectAdapter.LoadDataObject(messageObjectInfo, fi, cond3);
                if (datax.DefaultView.Count > 0) {
                    for (int i = 0; i < datax.DefaultView.Count; i++) {
                        string defaultCaption = (string)datax.DefaultView[i]["DefaultCaption"];
                        string caption = (string)datax.DefaultView[i]["Caption"];
                        htmlOutput = htmlOutput.Replace(defaultCaption, caption);
                    }
                }
            }
            finally {
                ProjectAdapter.CloseConnection();
            }
            return htmlOutput;
        }

        /// <summary>
        /// The before and after hooks fire on every call, but a doctype is created and written to
        /// the builder only while none exists. The doctype therefore appears once, at the start of
        /// the builder, and uses htmlVersion as it is at that first call. A doctype assigned
        /// through htmlDocType is never rendered here.
        /// </summary>
        public virtual void  CreateHtmlDocType()
        {
            if(onBeforeCreateHtmlDocType !=null)
                onBeforeCreateHtmlDocType(this, EventArgs.Empty);

            if (_htmlDocType ==null)
            {
                _htmlDocType = new HtmlDocType();
                _htmlDocType.htmlType = _htmlVersion;
                _htmlDocType.Render(strBuilder);
            }
            
            if(onAfterCreateHtmlDocType !=null)
                onAfterCreateHtmlDocType(this, EventArgs.Empty);
        }
        /// <summary>
        /// A default root element is created only when none has been assigned, so a subclass that
        /// sets htmlElement earlier keeps its own tree. Hooks still fire either way.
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
        /// Order matters: the doctype must be written before the element so it comes first in the
        /// output. The element is always rendered with NormalWithValue, whatever rendermode is
        /// passed. Translation then runs over the whole string.
        /// </summary>
        public virtual String GetHtmlString(RenderMode rendermode)
        {
            string htmlOutput = "";
            CreateHtmlDocType();
            CreateHtmlElement();
            _htmlElement.Render(strBuilder,RenderMode.NormalWithValue);
            htmlOutput = strBuilder.ToString();
            // Diller ile ilgili değişiklikler yapıyordur
            if (Application.MultiLanguageEnabled) {
                htmlOutput = ChangeLanguageLabels(htmlOutput);
            }
            return htmlOutput;
        }
        #endregion

        #region Public Properties

        public BaseElementWithAttribute htmlElement
        {
            get { return _htmlElement; }
            set { _htmlElement = value; }
        }

        public HtmlDocType htmlDocType
        {
            get { return _htmlDocType; }
            set { _htmlDocType = value; }
        }
        
        public HtmlVersion htmlVersion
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

        public Boolean htmlIsMinify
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
        #endregion

        #region IHttpHandler Members

        /// <summary>
        /// Not reusable: each instance keeps its own builder, which only accumulates
        /// output.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        
        /// <summary>
        /// Builds the page and writes it to the response; since IsReusable is false, each request
        /// gets a new instance.
        /// </summary>
        public virtual void ProcessRequest(HttpContext context)
       {
            string htmlCode = GetHtmlString(RenderMode.NormalWithValue);
            context.Response.Write(htmlCode);
        }
        
        #endregion

        /// <summary>
        /// Appends the page to the caller's builder; the parameter hides the instance's own
        /// builder, which still collects the output.
        /// </summary>
        public virtual void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
            strBuilder.Append(GetHtmlString(rendermode));
        }

        /// <summary>
        /// After this the builder is null, so the instance can no longer build a page.
        /// </summary>
        public virtual void Dispose()
        {
            strBuilder.Clear();
            strBuilder = null;
        }

    }
}
