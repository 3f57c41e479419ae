/*
 * Sets up the admin web application. Initialize calls the base first, then copies render, minify,
 * authentication, path and language settings from CZalraDorCommon and CZalraDorAdmin. It routes
 * the login URL to CAdminLoginPage and swaps the part record list handler. For MySql it rebuilds
 * the connection infos from srvConnInformation. It then creates the application configuration from
 * those CZalraDorCommon values, so that step has to come last.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;


using Framework.Project.Web.Mvc;
using Framework.Project.Web;
using Framework.Project.Adapter.Native;
using Framework.Data;
using Framework.Data.Sql;
using ZalraDor.Common.Library;
using ZalraDor.Admin.Web.Library;

namespace ZalraDor.Admin.Web.Server
{
    public class MvcApplication : CHttpApplication
    {
        public override void Initialize()
        {
            // Runs before the assignments below, which therefore are applied after anything the
            // base sets.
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

            // session variables: the ZalraDor lists (CZalraDorCommon.Session)
            CSessionVariables.DefaultType = typeof(CZalraDorSessionVariables);

            // The login route has one constant segment equal to LoginPageUrlName and no parameter
            // segments, and it renders without the master page.
            this.Handlers[LoginPageUrlName] = new CHttpHandlerRouteProp()
            {
                urlConstantSegment = LoginPageUrlName,
                urlConstantSegmentCount = 1,
                urlParameterSegmentCount = 0,
                handlerType = CHttpHandlerType.FrameworkHandler,
                httpHandler = typeof(CAdminLoginPage),
                IsUseMasterPage = false
            };

            // An entry for PartRecordListPageUrlName must already exist in Handlers, since only
            // its handler type is replaced.
            this.Handlers[PartRecordListPageUrlName].httpHandler = typeof(CAdminPartRecordListPage);

            // database: the type and the server named by Web.config's appSettings (read into srvConnInformation)
            CZalraDorCommon.DatabaseType = (CDatabaseType)Enum.Parse(typeof(CDatabaseType), System.Configuration.ConfigurationManager.AppSettings["DatabaseType"] ?? CZalraDorCommon.DatabaseType.ToString());
            // Enum.Parse throws when the appSetting text names no CDatabaseType member. A missing
            // key keeps the current value through its ToString. Only MySql replaces the four
            // connection infos; other types keep the values already in CZalraDorCommon.
            if (CZalraDorCommon.DatabaseType == CDatabaseType.MySql)
            {
                CZalraDorCommon.ServerConnectionInfo = new CDbServerConnectionInfo(srvConnInformation.ServerAddress, srvConnInformation.TrustedConnection, srvConnInformation.UserName, srvConnInformation.Password);
                // The project database, "ProjectDesigner" and "ChangeableDatas" each get the same
                // server, credentials and name suffix.
                CZalraDorCommon.ConnectionInfo = GetMySqlConnectionInfo(CZalraDorCommon.DatabaseName);
                CZalraDorCommon.LoaderConnectionInfo = GetMySqlConnectionInfo("ProjectDesigner");
                CZalraDorCommon.DynamicLoaderConnectionInfo = GetMySqlConnectionInfo("ChangeableDatas");
            }

            // Create reads the connection infos set above, so this must follow the MySql block.
            // CachingEnabled and NotLoadAllProjects are passed by name.
            CHttpApplication.Configuration = new CWebProjectApplicationConfiguration(CNativeProjectAdapterConfiguration.Create(
                        CZalraDorCommon.ProjectNo,
                        CZalraDorCommon.ServerConnectionInfo,
                        CZalraDorCommon.ConnectionInfo,
                        CZalraDorCommon.DatabaseType,
                        CZalraDorCommon.DatabaseName,
                        CZalraDorCommon.LoaderConnectionInfo,
                        CZalraDorCommon.DynamicLoaderConnectionInfo,
                        CachingEnabled: CZalraDorCommon.CachingEnabled,
                        NotLoadAllProjects:CZalraDorCommon.NotLoadAllProjects),
                    CZalraDorCommon.ProjectNo,
                    CZalraDorCommon.CompanyUsageEnabled,
                    CZalraDorCommon.PeriodUsageEnabled,
                ZalraDor.Admin.Web.Library.CZalraDorAdmin.ProjectWebPageTitleName, "ZalraDor.png");
        }

        /// <summary>
        /// MySql connection to the named database on the server of srvConnInformation (+ "_" + DbNameSuffix when set).
        /// </summary>
        private static CDbConnectionInfo GetMySqlConnectionInfo(string DatabaseName)
        {
            // The keys set here end up in ConnectionString as key=value pairs. For example,
            // DatabaseName "ProjectDesigner" with DbNameSuffix "test" gives
            // Database=ProjectDesigner_test. An empty or null suffix leaves the name unchanged.
            System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
            builder["Server"] = srvConnInformation.ServerAddress;
            // With a zero or negative port no Port key is written, so the provider's default port
            // applies.
            if (srvConnInformation.Port > 0) builder["Port"] = srvConnInformation.Port;
            builder["Uid"] = srvConnInformation.UserName;
            builder["Pwd"] = srvConnInformation.Password;
            builder["Database"] = DatabaseName + (string.IsNullOrEmpty(srvConnInformation.DbNameSuffix) ? "" : "_" + srvConnInformation.DbNameSuffix);
            // SslMode and AllowPublicKeyRetrieval are fixed here, not read from
            // srvConnInformation.
            builder["SslMode"] = "None";
            builder["AllowPublicKeyRetrieval"] = "true";
            return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, builder.ConnectionString);
        }

        /// <summary>
        /// Adds nothing to the base start-up handler.
        /// </summary>
        protected override void Application_Start(object sender, EventArgs e)
        {
            base.Application_Start(sender, e);

        }

        public static void RegisterRoutes(RouteCollection routes)
        {
        }
    }
}
