using System;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;


using Framework.Project.Web.Mvc;
using Framework.Project.Web;
using Framework.Project.Adapter;
using Framework.Project.Adapter.Native;
using ZalraDor.Common.Library;
using Framework.Project.Info.Designer;
using ZalraDor.Admin.Web.Library;

namespace ZalraDor.Admin.Web.Server
{
    public class MvcApplication : CHttpApplication
    {
        public override void Initialize()
        {
            base.Initialize();

            // initializing variables

            this.ThemeName_DevEx = "Office2010Silver";
            this.ThemeName_Telerik = "Office2010Blue";
            // Version
            CHttpApplication.ProgramVersion = CZalraDorCommon.VersionInfo;

            // page
            this.MasterPageName = "MasterPage.cshtml"; // use MVC Master Page mechanism

            // render mode
            this.HtmlVersion = CZalraDorCommon.HtmlVersion;
            this.HtmlIsMinify = CZalraDorCommon.HtmlIsMinify;

            // web resource
            this.JsIsMinify = CZalraDorCommon.JsIsMinify;
            this.CssIsMinify = CZalraDorCommon.CssIsMinify;

            this.IsRequiredAuthentication = CZalraDorCommon.IsRequiredAuthentication;

            // virtual path 
            this.VirtualPath = CZalraDorAdmin.VirtualPath;

            // web title name
            this.ProjectWebPageTitleName = CZalraDorAdmin.ProjectWebPageTitleName;

            // multi language
            this.MultiLanguageEnabled = true;

            // delete resource file when app. start
            this.IsDeleteResourceFilesWhenAppStart = CZalraDorCommon.IsDeleteResourceFileWhenStart;

            // google analytics
            this.GoogleAnalyticsID = "";

            this.PartPagePixelSizeMode = false;
            this.PartPageExtraHeight = 10;

            // multilanguage keyword
            this.MultiLanguageKeyword = CZalraDorCommon.MultiLanguageKeyword;

            this.Handlers[LoginPageUrlName] = new CHttpHandlerRouteProp()
            {
                urlConstantSegment = LoginPageUrlName,
                urlConstantSegmentCount = 1,
                urlParameterSegmentCount = 0,
                handlerType = CHttpHandlerType.Page,
                httpHandler = typeof(CAdminLoginPage),
                IsUseMasterPage = false
            };
            

            CHttpApplication.Configuration = new CWebProjectApplicationConfiguration(CNativeProjectAdapterConfiguration.Create(
                        CZalraDorCommon.ProjectNo,
                        CZalraDorCommon.ServerConnectionInfo,
                        CZalraDorCommon.ConnectionInfo,
                        CZalraDorCommon.DatabaseType,
                        CZalraDorCommon.DatabaseName,
                        cachingEnabled: CZalraDorCommon.CachingEnabled,
                        notLoadAllProject:CZalraDorCommon.NotLoadAllProjects),
                    CZalraDorCommon.ProjectNo,
                    CZalraDorCommon.CompanyUsageEnabled,
                    CZalraDorCommon.PeriodUsageEnabled,
                ZalraDor.Admin.Web.Library.CZalraDorAdmin.ProjectWebPageTitleName, "ZalraDor.png");
        }

        protected override void Application_Start(object sender, EventArgs e)
        {
            base.Application_Start(sender, e);

        }

        public static void RegisterRoutes(RouteCollection routes)
        {
        }
    }
}
