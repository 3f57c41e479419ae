/*
 * View page that collects its output in an internal StringBuilder rather than the response. Write,
 * WriteLiteral and the attribute writer all append to it, ParsedAndCompiledStr returns the text,
 * and Clear empties it for reuse. Execute is empty, so content comes only from callers of these
 * methods. InitHelpers builds a new ViewContext from the current HTTP context and takes route data
 * and request context from the Items entries that CMvcRouteHandler stores, so it expects a request
 * routed through that handler.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Compilation;
using System.Web.Mvc;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Text;
using Framework.Project.Web.Mvc;

namespace Framework.Project.Web.Mvc.View.RazorEngine
{
    public class CWebViewPage : WebViewPage
    {
        private CPageBase _model;
        private StringBuilder _strBuilder = new StringBuilder();
        public CWebViewPage()
        {
        }

        public string ParsedAndCompiledStr()
        {
            return _strBuilder.ToString();
        }

        public void Clear()
        {
            _strBuilder.Clear();
        }

        public override void Execute()
        {
        }

        /// <summary>
        /// Null values are skipped; others are appended as their ToString text.
        /// </summary>
        public void Write(object obj)
        {
            if (obj == null) return;
            _strBuilder.Append(obj);
        }
        
        public void WriteLiteral(string literal)
        {
            if (string.IsNullOrEmpty(literal)) return;
            _strBuilder.Append(literal);
        }

        /// <summary>
        /// Attributes holding code (href="@...") are written by WriteAttribute to this writer: the
        /// same buffer as Write and WriteLiteral.
        /// </summary>
        protected override TextWriter GetOutputWriter()
        {
            return new StringWriter(_strBuilder);
        }
        /// <summary>
        /// Hides the base Model with a CPageBase field that is independent of ViewData.Model.
        /// </summary>
        public new CPageBase Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        public override void InitHelpers()
        {
            ViewContext = new ViewContext();
            ViewContext.HttpContext = new HttpContextWrapper(CHttpApplication.Current.Context);
            ViewContext.ClientValidationEnabled = false;
            ViewContext.UnobtrusiveJavaScriptEnabled = false;
            ViewContext.RouteData = (System.Web.Routing.RouteData)CHttpApplication.Current.Context.Items[CMvcRouteHandler.newRouteData];//60977 add request context
            ViewContext.RequestContext = (System.Web.Routing.RequestContext)CHttpApplication.Current.Context.Items[CMvcRouteHandler.newRequestContext];
            // Helper output sent to ViewContext.Writer goes to this separate StringWriter, not to
            // the page's buffer.
            ViewContext.Writer = new StringWriter();
            ViewContext.ViewData = new ViewDataDictionary();//55572 避免因dictionary内容为空，导致c#无法识别类型
         
            //59509 解决GetExplicitResourceIndexKey方法异常错误
            ViewContext.ViewData.TemplateInfo = new TemplateInfo();
            // The page's ViewData is separate from ViewContext.ViewData; its model is a plain
            // object, matching the object-typed Ajax and Html helpers.
            ViewData = new ViewDataDictionary();
            ViewData.Model = new object();
            Ajax = new AjaxHelper<Object>(ViewContext, this);
            Html = new HtmlHelper<Object>(ViewContext, this, System.Web.Routing.RouteTable.Routes);
            Url = new UrlHelper(ViewContext.RequestContext);
        }
    }
}
