/*
 * A test controller. Index builds a database-connection error page set to XHTML 1 with minified
 * output, renders it to a string and returns it as raw content. Login ignores its arguments,
 * blocks for one second, and returns script text. TestMainPage adds nothing to CPageBase.
 */
using System;
using System.Web.Mvc;

namespace Framework.Project.Web.Mvc.Html.Test
{
    public class HomeController : Controller
    {
        private const string closeLoadingPaneScript = "closeLoadingPane();";
        private const string succesfullyLoginScript = "alert('Succesfully Logged...')";

        public ActionResult Index()
        {

            Framework.Project.Web.Mvc.CDbConnectionErrorPage p = new Framework.Project.Web.Mvc.CDbConnectionErrorPage();
            
            p.htmlVersion = Framework.Project.Web.Mvc.Html.HtmlVersion.XHtml_v1;
            p.htmlIsMinify = true;

            // The page's settings must be assigned before GetHtmlString, since rendering happens
            // inside that call.
            string htmlString = p.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.NormalWithValue);
            return Content(htmlString);
        }

        public ActionResult Login( string username, string password)
        {
            System.Threading.Thread.Sleep(1000);
            // closeLoadingPane() runs first and the alert second; the constants are joined with no
            // separator, which works because the first ends in a semicolon.
            return Content(closeLoadingPaneScript + succesfullyLoginScript);
        }
    }

    public class TestMainPage : Framework.Project.Web.Mvc.CPageBase
    {
        public TestMainPage() : base() { }
    }
}
