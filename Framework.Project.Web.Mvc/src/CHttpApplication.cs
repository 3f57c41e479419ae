/*
 * Runs the ASP.NET application for a web project framework and holds the state its pages and
 * handlers share. The constructor edits and saves Web.config, sets up static services (logger,
 * serializer, thread pool), and publishes connection information. Application_Start registers URL
 * routes, extracts embedded resource files, collects theme CSS and JS, generates control skins and
 * loads project metadata into a shared adapter, and each session gets its own project adapter from
 * Session_Start that Session_End logs out. State sits in two places: application-wide settings in
 * one CApplicationVariables object in Application state, and per-user data in a CSessionVariables
 * object in Session, with most properties forwarding to one of them. Cache helpers key ASP.NET
 * Cache entries by session ID, and a licence counter tracks active sessions against a licensed
 * maximum.
 */
using System;
using System.Xml;
using System.Web;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Web.UI;
using System.Web.Script.Serialization;
using DevExpress.Web.ASPxEditors;
using Framework.Utils;
using Framework.Globalization;
using Framework.Data;
using Framework.Cryptography;
using Framework.Web;
using Framework.Logging;
using Framework.Data.Sql;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Web;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Extension;
using System.Web.UI.WebControls;
using Framework.Project.Web.Mvc.View.RazorEngine;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// ASP.NET creates several instances of an HttpApplication class and reuses them across
    /// requests. Instance fields here therefore belong to one pooled instance, while static fields
    /// and the Application-state object behind ApplicationVariables are shared by all of them.
    /// </summary>
    public class CHttpApplication : HttpApplication
    {
        #region Constants
        /// <summary>
        /// Key under which the shared CApplicationVariables object is stored in Application state.
        /// The ApplicationVariables getter reads it, Application_Start reads it, and it is passed
        /// on to DeleteAllActiveUsers.
        /// </summary>
        public const string ApplicationVariablesSessionName = "ApplicationVariables";
        /// <summary>
        /// Key under which each user's CSessionVariables object is stored in Session state. The
        /// SessionVariables property reads it, and Session_End reads it through base.Session.
        /// </summary>
        public const string SessionVariablesSessionName = "SessionVariables";
        #endregion

        #region Fields
        #region Attributes
        /// <summary>
        /// Resource path prefixes and directories. Variants with a backslash are combined with the
        /// application base directory to form file-system paths. Variants with forward slashes are
        /// meant for building web URLs.
        /// </summary>
        public static string FrameworkResourcePrefix = "TORDAZA.axd";
        public static string FrameworkTempResourcePrefix = "TORDAZATemp.axd";
        /// <summary>
        /// Stays null until Application_Start loads the resource DLL named by
        /// ApplicationVariables.ResourceDllName and assigns the loaded assembly here.
        /// </summary>
        public static Assembly FrameworkResourceAssembly = null;
        /// <summary>
        /// Relative directory under the base directory that receives extracted resource files and
        /// the PNG copies of project images at Application_Start. It is created when missing.
        /// </summary>
        public static string FrameworkResourceDirectoryName = @"Theme\TORDAZA";
        public static string FrameworkResourceDirectoryNameForWebPath = @"/Theme/TORDAZA/";
        /// <summary>
        /// Application_Start deletes the files in this directory and then the directory itself, so
        /// temporary files do not survive an application restart.
        /// </summary>
        public static string FrameworkTempDirectoryName = "Temp";
        public static string FrameworkTempDirectoryNameForWebPath = @"/Temp/";
        #endregion

        #region Events
        public CPageBaseFirstLogonEventHandler onFirstLogon;
        #endregion

        #region Protected
        /// <summary>
        /// Static, so each constructor call replaces it with a fresh default logger for every
        /// pooled instance. Application_End disposes it, and Log and Log_CustomFileName write
        /// through it via the Logger property.
        /// </summary>
        protected static CFileLogger2 FLogger = null;
        /// <summary>
        /// Single lock shared by every instance. ThreadPoolInitialize holds it while creating the
        /// pool, and the theme-map load in GetControlSkinIDAndCssClass holds it through the public
        /// SyncRoot property.
        /// </summary>
        protected static readonly object FSyncRoot = new object();
        #endregion

        #region Private
        /// <summary>
        /// Per-instance cache of the object kept in Application state. The ApplicationVariables
        /// getter fills it on first use, so later reads skip the Application lookup.
        /// </summary>
        protected CApplicationVariables FApplicationVariables = null;
        /// <summary>
        /// Recreated by every constructor call. Readers use the Serializer property, and
        /// Application_End sets it to null.
        /// </summary>
        protected static JavaScriptSerializer FSerializer = null;
        /// <summary>
        /// Shared Razor compiler. LoadAndCompileTemplate uses it to find a provider for a template
        /// file and to compile that file.
        /// </summary>
        public static CRazorCompiler FRazorCompiler = new CRazorCompiler();
        public static RandomGenerator RandomGenerator = new RandomGenerator();
        /// <summary>
        /// Sliding expiration for per-session cache entries: two minutes normally and twenty
        /// minutes while a debugger is attached. GetCacheSlidingExpiration picks between the two.
        /// </summary>
        public static TimeSpan CacheSlidingExpiration = new TimeSpan(0, 2, 0);
        public static TimeSpan DebugCacheSlidingExpiration = new TimeSpan(0, 20, 0);
        #endregion

        #region Static
        /// <summary>
        /// While this is null, Application_Start returns right after route and controller
        /// registration, Session_Start creates no adapter, and CachingEnabled reports false.
        /// Application_End sets it back to null.
        /// </summary>
        public static CWebProjectApplicationConfiguration Configuration = null;
        public static CServerConnectionInformation srvConnInformation = null;
        /// <summary>
        /// Decides whether the constructor rewrites Web.config (false) or only reads connection
        /// information from it (true).
        /// </summary>
        public static bool WebConfig_Configured = false;
        public static string ProgramVersion = "1.0.0.0";
        /// <summary>
        /// Built once by ThreadPoolInitialize. Application_End stops it, disposes it and sets it to
        /// null.
        /// </summary>
        public static ThreadPool ThreadPool = null;
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CHttpApplication()
            : base()
        {
            // The platform must be set before CProjectHelper.Initialize, because that call
            // receives the value just assigned.
            CProjectAdapterBase.Platform = CProjectPlatform.Web;
            CProjectHelper.Initialize(CProjectAdapterBase.Platform);

            srvConnInformation = new CServerConnectionInformation();
            // Loads the Web.config Configuration object that every call below reads or edits.
            Configuration ConfigurablesWebConfig = CWebConfigHelper.LoadWebConfig_ConfiguredInformation(null);
            if (!WebConfig_Configured)
            {
                #region Change Web.config Parameters

                // Every call in this block works on the same Configuration object, and a single
                // SaveWebConfig_ConfiguredInformation call with true follows them. The DevExpress
                // handler module is deleted before the three framework modules are installed and
                // is installed again after them.
                CWebConfigHelper.MaxJavascriptSize_Control_And_Write(ConfigurablesWebConfig, false);

                CHttpModuleBase.DeleteDevExHandlerModule(ConfigurablesWebConfig, false);
                CHttpModuleBase.InstallModule(typeof(CUrlRoutingModule), ConfigurablesWebConfig, false);
                CHttpModuleBase.InstallModule(typeof(CUpdatePanelCompressModule), ConfigurablesWebConfig, false);
                CHttpModuleBase.InstallModule(typeof(CFrameworkResourceModule), ConfigurablesWebConfig, false);
                CHttpModuleBase.InstallDevExHandlerModule(ConfigurablesWebConfig, false);

                CWebConfigHelper.ValidateIntegrationMode_Control_And_Write(ConfigurablesWebConfig, false);
                // The subclass hook runs after the framework's edits and before the save, so
                // changes it makes to the same object are written out too.
                WebConfigCustomEvent(ConfigurablesWebConfig);

                CWebConfigHelper.LoadServerConnectionInformation(ConfigurablesWebConfig);

                // Writes the edited configuration back. This comes last so that the module changes
                // and the subclass edits go out together.
                CWebConfigHelper.SaveWebConfig_ConfiguredInformation(ConfigurablesWebConfig, true);
                #endregion
            }
            else
            {
                #region Read Web.config Parameters
                // When the configuration is already marked as done, only the server connection
                // information is loaded and nothing is written.
                CWebConfigHelper.LoadServerConnectionInformation(ConfigurablesWebConfig);
                #endregion
            }
            CNativeProjectAdapterConfiguration.ServerConnectionInformation = srvConnInformation;

            //Compression Options
            CdxCompression.ChangeStatus(CdxCompressStatusType.DxCompress_Enabled);

            // These shared services are assigned again on every construction. Readers get
            // whichever instance the latest constructor set.
            FSerializer = new JavaScriptSerializer();
            FLogger = CFileLogger2.CreateDefault();

            //Intialize Asynchronous Queue
            ThreadPoolInitialize();
        }
        #endregion

        #region WebConfig Methods
        /// <summary>
        /// Empty virtual hook. Subclasses override it to make their own edits to the loaded
        /// Web.config before the constructor saves it.
        /// </summary>
        public virtual void WebConfigCustomEvent(Configuration WebConfig)
        {
        }
        #endregion

        #region Initialize Methods
        /// <summary>
        /// Fills the shared Handlers table with the framework routes, keyed by the URL names kept
        /// in ApplicationVariables. GetHandlerByUrl matches a URL only when its segment count
        /// equals urlConstantSegmentCount plus urlParameterSegmentCount. For example, the
        /// edit-record route needs 2 + 4 = 6 segments and the new-record route 2 + 2 = 4. The
        /// indexer overwrites, so if two URL names hold the same string, the later registration
        /// wins.
        /// </summary>
        public virtual void Initialize()
        {
            #region Handlers

            //***** Server Status check *****
            Handlers[PingPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PingPageUrlName, urlConstantSegmentCount = 1, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkSimpleHandler, httpHandler = typeof(CPingPage), IsUseMasterPage = false };

            //***** LoginPage *****
            Handlers[LoginPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = LoginPageUrlName, urlConstantSegmentCount = 1, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CLoginPage), IsUseMasterPage = false };

            //***** Change Password *****
            Handlers[ChangePasswordPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = ChangePasswordPageUrlName, urlConstantSegmentCount = 1, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CChangePassword), IsUseMasterPage = false };

            //***** MainPage *****
            Handlers[MainPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = MainPageUrlName, urlConstantSegmentCount = 1, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CMainPage), IsUseMasterPage = true };

            //***** RecordInfoPage *****
            Handlers[RecordInfoPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = RecordInfoPageUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CRecordInfoPage), IsUseMasterPage = false };

            //***** PartRecordListPage *****
            Handlers[PartRecordListPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartRecordListPageUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 3, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartRecordListPage), IsUseMasterPage = true };

            //***** PartPage New Record *****
            Handlers[PartPageNewRecordUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartPageNewRecordUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 2, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartPage), IsUseMasterPage = true };

            //***** PartPage Edit Record *****
            Handlers[PartPageEditRecordUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartPageEditRecordUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 4, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartPage), IsUseMasterPage = true };

            //***** PartPage Copy Record *****
            Handlers[PartPageCopyRecordUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartPageCopyRecordUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 3, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartPage), IsUseMasterPage = true };

            //***** PartImageHandler *****
            Handlers[PartImageHandlerUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartImageHandlerUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartImageHandler), IsUseMasterPage = false };
            #endregion
            // The key and constant segment come from PartUploadImagePageUrlName. The
            // UploadPartImagePageUrlName property reads and writes that same stored value.
            Handlers[PartUploadImagePageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartUploadImagePageUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CUploadPartImagePage), IsUseMasterPage = false };

            //***** PartSettingsPage *****
            Handlers[PartSettingsPageUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartSettingsPageUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 2, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartSettingsPage), IsUseMasterPage = true };

            //***** PartFileHandler - Export Part ****
            Handlers[PartFileHandlerUrlName] = new CHttpHandlerRouteProp() { urlConstantSegment = PartFileHandlerUrlName, urlConstantSegmentCount = 2, urlParameterSegmentCount = 0, handlerType = CHttpHandlerType.FrameworkHandler, httpHandler = typeof(CPartFileHandler), IsUseMasterPage = false, IsUseTemplatePage = false, IsCompress = false };
        }
        #endregion

        #region Routing Methods
        /// <summary>
        /// Adds nothing beyond the base initialisation. Route and controller setup happens in
        /// Application_Start.
        /// </summary>
        public override void Init()
        {

            base.Init();
        }
        #endregion

        #region Capture Route
        public void RegisterCaptureRoute()
        {
            // Application_Start calls this right after Initialize, before the controller factory
            // is set.
            CCaptureRoute.Register();
        }
        #endregion

        #region Controller Builder
        public void RegisterControllerFactory()
        {
            // MVC creates controllers through an instance of CControllerFactory from now on,
            // replacing the default controller factory.
            System.Web.Mvc.ControllerBuilder.Current.SetControllerFactory(typeof(CControllerFactory));
        }
        #endregion

        #region ThreadPool
        /// <summary>
        /// Every application instance calls this from its constructor. Because the null check sits
        /// inside the lock, concurrent constructors still end up with one pool per application
        /// domain. After Application_End sets ThreadPool to null, the next call would build a new
        /// one.
        /// </summary>
        public void ThreadPoolInitialize()
        {
            lock (FSyncRoot)
            {
            if (ThreadPool != null)
                return;
            ThreadPool = new ThreadPool(2, 25, "TordazaMvcPage");
            // Turns on propagation of call context, thread principal and HttpContext, so work
            // queued on this pool sees the caller's ambient request data.
            ThreadPool.PropogateCallContext = true;
            ThreadPool.PropogateThreadPrincipal = true;
            ThreadPool.PropogateHttpContext = true;

            ThreadPool.Start();
            }
        }
        #endregion

        #region Template Methods
        /// <summary>
        /// Does nothing for a null or empty name. Otherwise it reads the file under the base
        /// directory plus CRazorCompiler.MvcMasterPagePath as UTF-8 text and compiles it against
        /// the page, passing MasterPageName.
        /// </summary>
        public void LoadAndCompileTemplate(string TemplateFileName, CPageBase page)
        {
            if (!string.IsNullOrEmpty(TemplateFileName))
            {
                string Path = AppDomain.CurrentDomain.BaseDirectory + CRazorCompiler.MvcMasterPagePath + TemplateFileName;
                string templateSource = File.ReadAllText(Path, Encoding.UTF8);
                IRazorProvider RazorProvider = FRazorCompiler.GetRazorProviderByTemplateFileName(TemplateFileName);

                // DynModel is static and shared, so the page must be assigned right before
                // ParseAndCompile reads it.
                CRazorCompiler.DynModel = page;
                FRazorCompiler.ParseAndCompile(RazorProvider, templateSource, page, MasterPageName, true);
            }
        }
        #endregion

        #region Properties
        #region Current
        /// <summary>
        /// Static shortcut equal to HttpContext.Current. It is null outside a request, for example
        /// during Session_End.
        /// </summary>
        public static HttpContext HttpContext
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current;
                return null;
            }
        }

        /// <summary>
        /// The application instance serving the current request, cast to this class. It is null
        /// when there is no request, or when the running instance is not a CHttpApplication.
        /// </summary>
        public static CHttpApplication Current
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current.ApplicationInstance as CHttpApplication;
                return null;
            }
        }

        public static CProjectWebHelper Helper
        {
            // Returns the shared default CProjectWebHelper from CDefaultInstanceObject, not a new
            // helper per call.
            get { return CDefaultInstanceObject<CProjectWebHelper>.Default; }
        }
        #endregion

        #region Session Members
        /// <summary>
        /// Application-wide. Application_Start fills it with a CWebProjectApplication unless
        /// IsExternalApplication is set, and Session_Start uses it to create each session's
        /// adapter.
        /// </summary>
        public CWebProjectApplication ProjectApplication
        {
            get { return ApplicationVariables.ProjectApplication; }
            set { ApplicationVariables.ProjectApplication = value; }
        }

        /// <summary>
        /// Goes through HttpContext.Current rather than the base property, so it returns null
        /// instead of throwing when no request or no session state is present.
        /// </summary>
        public System.Web.SessionState.HttpSessionState Session
        {
            get
            {
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                    return HttpContext.Current.Session;
                return null;
            }
        }

        /// <summary>
        /// Lazy lookup in three steps. First the per-instance field, then the object stored under
        /// ApplicationVariablesSessionName in Application state, and finally a new object from
        /// CDefaultTypeObject. A newly created object is stored back into Application state so
        /// other instances find it. Without Application state, the new object is kept only in this
        /// instance.
        /// </summary>
        public CApplicationVariables ApplicationVariables
        {
            get
            {
                if (FApplicationVariables == null && Application != null)
                    FApplicationVariables = (Application[ApplicationVariablesSessionName]) as CApplicationVariables;
                if (FApplicationVariables == null)
                {
                    FApplicationVariables = CDefaultTypeObject<CApplicationVariables>.Create();
                    if (Application != null)
                        Application[ApplicationVariablesSessionName] = FApplicationVariables;
                }
                return FApplicationVariables;
            }
        }

        /// <summary>
        /// Returns null when there is no session. Otherwise it returns the session's object,
        /// creating and storing one on first access, so later reads in the same session share it.
        /// Many proxies below use the result without a null check, so they need an active session.
        /// </summary>
        public virtual CSessionVariables SessionVariables
        {

            get
            {
                CSessionVariables FSession = null;
                if (Session != null)
                {
                    FSession = Session[SessionVariablesSessionName] as CSessionVariables;
                    if (FSession == null)
                    {
                        FSession = CDefaultTypeObject<CSessionVariables>.Create();
                        Session[SessionVariablesSessionName] = FSession;
                    }
                }
                return FSession;
            }
            set
            {
                // A null value is ignored, so the stored object cannot be cleared through this
                // setter. A non-null value requires an active session.
                if (value != null) Session[SessionVariablesSessionName] = value;
            }
        }
        #endregion

        #region JavaScriptSerializer
        public static JavaScriptSerializer Serializer
        {
            get { return FSerializer; }
        }
        #endregion

        #region FileLogger
        public static CFileLogger2 Logger
        {
            get { return FLogger; }
        }

        #endregion

        #region SessionCount
        /// <summary>
        /// Application-wide count that Session_Start raises and Session_End lowers by one.
        /// Application_Start resets it to 0.
        /// </summary>
        public int SessionCount
        {
            get { return ApplicationVariables.SessionCount; }
            set { ApplicationVariables.SessionCount = value; }
        }
        #endregion
        #region ProjectAdapter
        public CNativeProjectAdapter ProjectAdapter
        {
            get
            {
                // Returns null when there is no session. The setter dereferences SessionVariables
                // directly and needs an active session.
                return SessionVariables == null ? null : SessionVariables.ProjectAdapter;
            }
            set { SessionVariables.ProjectAdapter = value; }
        }
        #endregion
        #region LastException
        public Exception LastException
        {
            // These session-scoped proxies (LastException, DebugMode, authentication, cultures)
            // all need an active session, because they dereference SessionVariables directly.
            get { return SessionVariables.LastException; }
            set { SessionVariables.LastException = value; }
        }
        #endregion
        #region DebugMode
        public bool DebugMode
        {
            get
            {
                return SessionVariables.DebugMode;
            }
            set
            {
                SessionVariables.DebugMode = value;
            }
        }
        #endregion
        #region ClientType
        public CClientType ClientType
        {
            get
            {
                return HttpContext.Request.Url.ToString().StartsWith("http://localhost") || HttpContext.Request.Url.ToString().StartsWith("https://localhost") ? CClientType.Local : CClientType.Remote;
            }
        }
        #endregion
        #region ClientType_ByDebugger
        public CClientType ClientType_ByDebugger
        {
            get
            {
                // Depends only on whether a debugger is attached to the server process, not on the
                // request.
                return Debugger.IsAttached ? CClientType.Local : CClientType.Remote;
            }
        }
        #endregion
        #region IsRequiredAuthentication
        public bool IsRequiredAuthentication
        {
            // Application-wide flag. IsAuthenticated below is per session and changes only through
            // Authenticate and SignOut.
            get { return ApplicationVariables.IsRequiredAuthentication; }
            set { ApplicationVariables.IsRequiredAuthentication = value; }
        }
        public bool IsAuthenticated
        {
            get { return SessionVariables.IsAuthenticated; }
        }
        public void Authenticate()
        {
            SessionVariables.IsAuthenticated = true;
        }
        public void SignOut()
        {
            SessionVariables.IsAuthenticated = false;
        }
        /// <summary>
        /// Clears the session flag first. The project adapter is logged out only for non-external
        /// applications, because external applications have no adapter created in Session_Start.
        /// </summary>
        public void LogOut()
        {
            SignOut();
            if (!IsExternalApplication)
                ProjectAdapter.LogOut(false);
        }
        #endregion
        #region Culture, UICulture
        public CultureInfo Culture
        {
            get { return SessionVariables.Culture; }
            set { SessionVariables.Culture = value; }
        }
        public CultureInfo UICulture
        {
            get { return SessionVariables.UICulture; }
            set { SessionVariables.UICulture = value; }
        }
        /// <summary>
        /// Falls back to the thread culture when the session has none.
        /// </summary>
        public CultureInfo RequiredCulture
        {
            get
            {
                if (Culture != null)
                    return Culture;
                return Thread.CurrentThread.CurrentCulture;
            }
        }
        /// <summary>
        /// Fallback order: the session's UICulture, then the first entry of the request's language
        /// header, then the thread's UI culture. For a header "tr-TR,en", UserLanguages[0] is
        /// "tr-TR".
        /// </summary>
        public CultureInfo RequiredUICulture
        {
            get
            {
                if (UICulture != null)
                    return UICulture;
                else if (HttpContext.Current != null && HttpContext.Current.Request.UserLanguages != null && HttpContext.Current.Request.UserLanguages.Length > 0)
                    return CultureInfo.GetCultureInfo(HttpContext.Current.Request.UserLanguages[0]);
                return Thread.CurrentThread.CurrentUICulture;
            }
        }
        /// <summary>
        /// Applies the resolved cultures, with their fallbacks, to the current thread through
        /// CGlobalization.
        /// </summary>
        public void SetRequiredCultures()
        {
            CGlobalization.SetCurrentCulture(RequiredCulture);
            CGlobalization.SetCurrentUICulture(RequiredUICulture);
        }
        /// <summary>
        /// Unlike SetRequiredCultures, this passes the session values as they are, without any
        /// fallback.
        /// </summary>
        public void SetActiveCultures()
        {
            CGlobalization.SetCurrentCulture(Culture);
            CGlobalization.SetCurrentUICulture(UICulture);
        }
        #endregion

        #region CachingEnabled
        public bool CachingEnabled
        {
            get
            {
                // False when no configuration is loaded, otherwise the adapter configuration's
                // setting.
                if (Configuration != null)
                    return Configuration.AdapterConfiguration.CachingEnabled;
                return false;
            }
        }
        #endregion
        #region Cache
        /// <summary>
        /// Removes every cache entry, including those of other sessions, then sends a permanent
        /// redirect to SLASH + VirtualPath + SLASH. The redirect ends the current response.
        /// </summary>
        public void ClearCache()
        {
            foreach (DictionaryEntry Entry in HttpContext.Cache)
            {
                HttpContext.Cache.Remove(Entry.Key.ToString());
            }
            Context.Response.RedirectPermanent(CUrlRoutingModule.SLASH + Current.VirtualPath + CUrlRoutingModule.SLASH);
        }
        /// <summary>
        /// Matches by substring. Any key containing this session's ID is removed, which covers
        /// every key that SetCache built for the session.
        /// </summary>
        public void ClearCacheBySessionID()
        {
            foreach (DictionaryEntry Entry in HttpContext.Cache)
            {
                if (Entry.Key.ToString().Contains(Session.SessionID))
                    HttpContext.Cache.Remove(Entry.Key.ToString());
            }
        }
        /// <summary>
        /// Both tests are substring tests. With session "abc", a cacheID of "4" removes both
        /// "abc_4" and "abc_42".
        /// </summary>
        public void ClearCacheByCacheID(string cacheID)
        {
            foreach (DictionaryEntry Entry in HttpContext.Cache)
            {
                if (Entry.Key.ToString().Contains(cacheID) && Entry.Key.ToString().Contains(Session.SessionID))
                    HttpContext.Cache.Remove(Entry.Key.ToString());
            }
        }
        public static TimeSpan GetCacheSlidingExpiration()
        {
            // Gives two minutes normally and twenty minutes when a debugger is attached, using the
            // static fields above.
            return Debugger.IsAttached ? DebugCacheSlidingExpiration : CacheSlidingExpiration;
        }
        /// <summary>
        /// Cache keys are SessionID + "_" + ObjectID, so session "abc" and object "42" give
        /// "abc_42". Entries slide with no absolute expiry. The removal callback disposes values
        /// that implement IDisposable, so an entry replaced here, evicted or expired is disposed.
        /// </summary>
        public void SetCache(string ObjectID, object Value, System.Web.Caching.CacheItemPriority Priority)
        {
            // The old entry is removed first. Its removal callback fires, which disposes the
            // previous value when it is IDisposable.
            RemoveCache(ObjectID);

            string Key = Session.SessionID + "_" + ObjectID;
            HttpContext.Current.Cache.Insert(Key,
                          Value,
                          null,
                          System.Web.Caching.Cache.NoAbsoluteExpiration,
                          GetCacheSlidingExpiration(),
                          Priority,
                          new System.Web.Caching.CacheItemRemovedCallback(this.CacheItemRemovedCallbackHandler));
        }
        public void RemoveCache(string ObjectID)
        {
            // Builds the same key as SetCache and removes only an exact match, scanning every
            // cache entry.
            string Key = Session.SessionID + "_" + ObjectID;
            foreach (DictionaryEntry Entry in HttpContext.Cache)
            {
                if (Object.Equals(Entry.Key, Key))
                    HttpContext.Cache.Remove(Entry.Key.ToString());
            }
        }
        public void SetCache(string ObjectID, object Value)
        {
            SetCache(ObjectID, Value, System.Web.Caching.CacheItemPriority.Normal);
        }
        /// <summary>
        /// Keys the entry by the object's own ID. GetCache with Value.ID.ToString() finds it again.
        /// </summary>
        public void SetCache(IIDContainer Value, System.Web.Caching.CacheItemPriority Priority)
        {
            SetCache(Value.ID.ToString(), Value, Priority);
        }
        public void SetCache(IIDContainer Value)
        {
            SetCache(Value, System.Web.Caching.CacheItemPriority.Normal);
        }
        /// <summary>
        /// Returns null when the key is missing, has expired, or holds a value of another type,
        /// because of the as cast. It needs an active session to build the key.
        /// </summary>
        public T GetCache<T>(string ObjectID)
            where T : class
        {
            return HttpContext.Current.Cache[Session.SessionID + "_" + ObjectID] as T;
        }
        public CServerPart GetPart(string ObjectID)
        {
            return GetCache<CServerPart>(ObjectID);
        }
        public CRecordListCacheObject GetRecordListCacheObject(string ObjectID)
        {
            return GetCache<CRecordListCacheObject>(ObjectID);
        }
        public CPartCacheObject GetPartCacheObject(string ObjectID)
        {
            return GetCache<CPartCacheObject>(ObjectID);
        }
        public object GetCacheObject(string ObjectID)
        {
            return GetCache<object>(ObjectID);
        }
        public CServerPartRecordList GetPartRecordList(string ObjectID)
        {
            return GetCache<CServerPartRecordList>(ObjectID);
        }
        public CServerReport GetReport(string ObjectID)
        {
            return GetCache<CServerReport>(ObjectID);
        }
        /// <summary>
        /// Runs on every removal, whether explicit, by expiry or by memory pressure, and disposes
        /// the value when it implements IDisposable.
        /// </summary>
        public void CacheItemRemovedCallbackHandler(string key, object value, System.Web.Caching.CacheItemRemovedReason reason)
        {
            if (value is IDisposable)
                (value as IDisposable).Dispose();
        }

        public void Notify(object Value)
        {
            foreach (DictionaryEntry Entry in HttpContext.Current.Cache)
            {
                if (Entry.Value == Value)
                {
                    Value = HttpContext.Current.Cache[Entry.Key.ToString()];
                    break;
                }
            }
        }
        /// <summary>
        /// Scans the whole cache, including other sessions' entries, for a CServerPart with the
        /// same PartInfo reference and an equal ActiveKeyValue. A null UserNo accepts any user. A
        /// number restricts the match to parts whose adapter user has that number, so callers can
        /// tell whether a record is open anywhere.
        /// </summary>
        public bool IsRecordActive(CPartInfo PartInfo, object KeyValue, int? UserNo = null)
        {
            foreach (DictionaryEntry Entry in HttpContext.Current.Cache)
            {
                if (Entry.Value is CServerPart
                    && (Entry.Value as CServerPart).PartInfo == PartInfo
                    && Object.Equals((Entry.Value as CServerPart).ActiveKeyValue, KeyValue)
                    && (UserNo == null || (Entry.Value as CServerPart).ProjectAdapter.UserInfo.No == UserNo)
                )
                    return true;
            }
            return false;
        }
        public bool IsRecordActive(CServerPart Part, int? UserNo = null)
        {
            // Uses the part's own PartInfo and ActiveKeyValue as the search values.
            return IsRecordActive(Part.PartInfo, Part.ActiveKeyValue, UserNo);
        }
        #endregion

        #region Theme
        public string ThemeName_DevEx
        {
            // Theme names are application-wide. Application_Start uses ThemeName_DevEx to pick the
            // directory whose CSS and JS files are registered.
            get { return ApplicationVariables.ThemeName_DevEx; }
            set { ApplicationVariables.ThemeName_DevEx = value; }
        }
        public string ThemeName_Telerik
        {
            get { return ApplicationVariables.ThemeName_Telerik; }
            set { ApplicationVariables.ThemeName_Telerik = value; }
        }
        public string DefaultTheme
        {
            get { return ApplicationVariables.DefaultTheme; }
            set { ApplicationVariables.DefaultTheme = value; }
        }
        public bool IsDefaultTheme(string Theme)
        {
            // Checks whether the name is in StandardThemes. CreateSkins uses this to limit skin
            // generation to these directories.
            return CUtils.Contains(StandardThemes, Theme, false);
        }
        /// <summary>
        /// Theme directory names for which CreateSkins generates derived skin files. Other theme
        /// directories under App_Themes are left unchanged.
        /// </summary>
        public static string[] StandardThemes = new[]
        {
            "Aqua",
            "BlackGlass",
            "DevEx",
            "Glass",
            "Office2003Blue",
            "Office2003Olive",
            "Office2003Silver",
            "Office2010Black",
            "Office2010Blue",
            "Office2010Silver",
            "PlasticBlue",
            "RedWine",
            "SoftOrange",
            "Youthful"
        };

        public string GetThemesDirectory()
        {
            // File-system path of App_Themes under the application base directory.
            // GetThemesDirectoryForWeb gives the matching URL.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Themes");
        }
        public string GetThemesDirectoryForWeb()
        {
            return CPageBase.GetUrlWithVirtualPath("/App_Themes/", VirtualPath);
        }

        /// <summary>
        /// Finds the skin ID and CSS class mapped to a control. The theme's map file is parsed once
        /// and cached in ThemeControlSkinIDs, then the second overload picks the first matching
        /// entry. Only a Type object is matched here, because TypeName is passed as "".
        /// </summary>
        public CControlSkinIDAndCssClass GetControlSkinIDAndCssClass(string Theme, string Url, Type Type, string Parameters, string ID, Type ControlType, string ControlTypeName)
        {
            Url = Helper.RemoveRootPrefix(Url);
            List<CControlSkinIDAndCssClass> SkinList = null;
            if (ThemeControlSkinIDs.ContainsKey(Theme))
                SkinList = ThemeControlSkinIDs[Theme];
            if (SkinList == null)
            {
                // Loading happens under the shared lock. The check above runs outside it, so a
                // theme can be parsed by more than one thread before the entry is stored.
                lock (SyncRoot)
                {
                    SkinList = new List<CControlSkinIDAndCssClass>();
                    // Directory.GetFiles throws when the theme directory does not exist. When
                    // several .map files exist, only the first returned is read.
                    string[] MapFiles = Directory.GetFiles(Path.Combine(GetThemesDirectory(), Theme), "*.map");
                    if (MapFiles.Length != 0)
                    {
                        XmlDocument MapDocument = new XmlDocument();
                        // With no resolver, loading the map does not fetch external DTDs or
                        // entities that the file refers to.
                        MapDocument.XmlResolver = null;
                        MapDocument.Load(MapFiles[0]);
                        foreach (XmlNode Node in MapDocument.DocumentElement.ChildNodes)
                        {
                            // Comment and text nodes have null Attributes and are skipped.
                            if (Node.Attributes == null)
                                continue;

                            XmlAttribute UrlAttribute = Node.Attributes["Url"];
                            XmlAttribute TypeAttribute = Node.Attributes["Type"];
                            XmlAttribute ParametersAttribute = Node.Attributes["Parameters"];
                            XmlAttribute IDAttribute = Node.Attributes["ID"];
                            // ControlID is accepted as an alternative spelling of ID.
                            if (IDAttribute == null)
                                IDAttribute = Node.Attributes["ControlID"];
                            XmlAttribute ControlTypeAttribute = Node.Attributes["ControlType"];
                            XmlAttribute SkinIDAttribute = Node.Attributes["SkinID"];
                            XmlAttribute CssClassAttribute = Node.Attributes["CssClass"];

                            // An entry is kept only if it has a Url or Type, an ID or ControlType,
                            // and a SkinID or CssClass. Anything less is skipped silently.
                            if ((UrlAttribute == null && TypeAttribute == null)
                                || (IDAttribute == null && ControlTypeAttribute == null)
                                || (SkinIDAttribute == null && CssClassAttribute == null))
                                continue;

                            string UrlValue = UrlAttribute != null ? Helper.RemoveRootPrefix(UrlAttribute.Value) : "";
                            string TypeValue = TypeAttribute != null ? TypeAttribute.Value : "";
                            string ParametersValue = ParametersAttribute != null ? ParametersAttribute.Value : "";
                            // When both ID and ControlType are present, ID is the key and
                            // ControlType is ignored.
                            XmlAttribute KeyAttribute = IDAttribute != null ? IDAttribute : ControlTypeAttribute;

                            // One entry per listed key: ID="btnSave; btnCancel" yields entries for
                            // "btnSave" and "btnCancel", each trimmed.
                            foreach (string Key in KeyAttribute.Value.Split(new char[] { ',', ';' }))
                            {
                                string KeyID = KeyAttribute == IDAttribute ? Key.Trim() : null;
                                string KeyControlTypeName = KeyAttribute == ControlTypeAttribute ? Key.Trim() : null;

                                // Duplicate check using the same matching rules, with the Type
                                // attribute compared as a name. A second definition for the same
                                // target throws CProjectException naming the map file and the
                                // existing entry.
                                CControlSkinIDAndCssClass Existing = GetControlSkinIDAndCssClass(SkinList, UrlValue, null, TypeValue, ParametersValue, KeyID, null, KeyControlTypeName);
                                if (Existing != null)
                                    throw new CProjectException("'" + Path.GetFileName(MapFiles[0]) + "' dosyası içinde aynı nesne için iki tanım yapılmış !" + Environment.NewLine + Existing);

                                SkinList.Add(new CControlSkinIDAndCssClass(UrlValue, TypeValue, ParametersValue, KeyID, KeyControlTypeName,
                                    SkinIDAttribute != null ? SkinIDAttribute.Value : "",
                                    CssClassAttribute != null ? CssClassAttribute.Value : ""));
                            }
                        }
                    }
                    // Stored even when empty, so a theme without a map file is not scanned again.
                    ThemeControlSkinIDs[Theme] = SkinList;
                }
            }
            return GetControlSkinIDAndCssClass(SkinList, Url, Type, "", Parameters, ID, ControlType, ControlTypeName);
        }
        /// <summary>
        /// Returns the first entry in list order that matches. The URL must compare equal, or the
        /// Type must match by type hierarchy or exact name. Any Parameters text must occur inside
        /// the given parameters. Then either the ID matches or the control type matches by
        /// hierarchy or name. Entries are tested in map-file order, so earlier lines win.
        /// </summary>
        public CControlSkinIDAndCssClass GetControlSkinIDAndCssClass(List<CControlSkinIDAndCssClass> List, string Url, Type Type, string TypeName, string Parameters, string ID, Type ControlType, string ControlTypeName)
        {
            foreach (CControlSkinIDAndCssClass Item in List)
            {
                bool IsUrlOrTypeMatch = (!string.IsNullOrEmpty(Item.Url) && CUtils.InvariantCompare(Item.Url, Url))
                    || (!string.IsNullOrEmpty(Item.Type) && ((Type != null && CompareType(Type, Item.Type)) || (!string.IsNullOrEmpty(TypeName) && Item.Type == TypeName)));
                if (!IsUrlOrTypeMatch)
                    continue;
                // Substring test: an item with Parameters "mode=edit" matches the parameters
                // "id=5&mode=edit".
                if (!string.IsNullOrEmpty(Item.Parameters) && CUtils.InvariantIndexOf(Parameters, Item.Parameters) == -1)
                    continue;

                bool IsIDMatch = !string.IsNullOrEmpty(Item.ID) && CUtils.InvariantCompare(Item.ID, ID);
                bool IsControlTypeMatch = !string.IsNullOrEmpty(Item.ControlType)
                    && ((ControlType != null && CompareType(ControlType, Item.ControlType)) || (!string.IsNullOrEmpty(ControlTypeName) && Item.ControlType == ControlTypeName));
                if (IsIDMatch || IsControlTypeMatch)
                    return Item;
            }
            return null;
        }

        /// <summary>
        /// Builds a new .skin file from an existing one by rewriting Assembly and Namespace
        /// attribute values, "prefix:type" tags and TagPrefix. For example "dxe:ASPxTextBox"
        /// becomes "fwuc:CCulturalTextEditor". Nothing happens when the source skin file is
        /// missing.
        /// </summary>
        public void CreateSkinBySourceSkin(string ThemeDirectory, string SourceSkin, string TargetSkin, string SourcePrefix, string TargetPrefix, string SourceType, string TargetType, string SourceNamespace, string TargetNamespace, string SourceAssembly, string TargetAssembly)
        {
            string SourceFileName = Path.Combine(ThemeDirectory, SourceSkin + ".skin");
            if (File.Exists(SourceFileName))
            {
                string Content = File.ReadAllText(SourceFileName, Encoding.UTF8)
                    .Replace("Assembly=\"" + SourceAssembly + "\"", "Assembly=\"" + TargetAssembly + "\"")
                    .Replace("Namespace=\"" + SourceNamespace + "\"", "Namespace=\"" + TargetNamespace + "\"")
                    .Replace(SourcePrefix + ":" + SourceType, TargetPrefix + ":" + TargetType)
                    .Replace("TagPrefix=\"" + SourcePrefix + "\"", "TagPrefix=\"" + TargetPrefix + "\"");
                // Written without the delete flag, so an existing target skin is kept and is not
                // regenerated.
                WriteFileByControl(Path.Combine(ThemeDirectory, TargetSkin + ".skin"), Encoding.UTF8.GetBytes(Content), false);
            }
        }
        public void CreateSkinBySourceSkin(string ThemeDirectory, string SourcePrefix, string TargetPrefix, string SourceType, string TargetType, string SourceNamespace, string TargetNamespace, string SourceAssembly, string TargetAssembly)
        {
            // The skin file names are the type names: ASPxComboBox.skin becomes CYearEditor.skin.
            CreateSkinBySourceSkin(ThemeDirectory, SourceType, TargetType, SourcePrefix, TargetPrefix, SourceType, TargetType, SourceNamespace, TargetNamespace, SourceAssembly, TargetAssembly);
        }
        public void CreateSkinBySourceSkin(string ThemeDirectory, string SourcePrefix, string TargetPrefix, Type SourceType, Type TargetType)
        {
            // Uses Assembly.FullName, so the rewritten Assembly attributes include the full
            // display name.
            CreateSkinBySourceSkin(ThemeDirectory, SourcePrefix, TargetPrefix, SourceType.Name, TargetType.Name, SourceType.Namespace, TargetType.Namespace, SourceType.Assembly.FullName, TargetType.Assembly.FullName);
        }
        /// <summary>
        /// Runs for each theme directory at Application_Start, but only for directories named in
        /// StandardThemes. Each call maps one source control type and tag prefix to a framework
        /// editor type. A source such as ASPxButtonEdit is copied to several targets.
        /// </summary>
        public virtual void CreateSkins(string ThemeDirectory)
        {
            if (!IsDefaultTheme(Path.GetFileName(ThemeDirectory)))
                return;

            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fwuc", typeof(ASPxButtonEdit), typeof(CCulturalEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fwuc", typeof(ASPxTextBox), typeof(CCulturalTextEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fwuc", typeof(ASPxButtonEdit), typeof(CCulturalButtonEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fwuc", typeof(ASPxComboBox), typeof(CCulturalComboBoxEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fwuc", typeof(ASPxDropDownEdit), typeof(CCulturalDropDownEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxDropDownEdit), typeof(CNotEditableDropDownEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxButtonEdit), typeof(CNotEditableButtonEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxButtonEdit), typeof(CObjectRelationEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxDropDownEdit), typeof(CObjectRelationDropDownEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxComboBox), typeof(CObjectRelationComboBoxEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxDropDownEdit), typeof(CPartFormContainerDropDownEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxHyperLink), typeof(CLinkButton));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxMemo), typeof(CMemoEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxColorEdit), typeof(CColorEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxDateEdit), typeof(CDateEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxComboBox), typeof(CYearEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxComboBox), typeof(CMonthEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxe", "fpw", typeof(ASPxComboBox), typeof(CDayEditor));
            CreateSkinBySourceSkin(ThemeDirectory, "dxmvc", "fpw", typeof(global::DevExpress.Web.Mvc.MVCxGridView), typeof(CMVCxGridView));
        }

        /// <summary>
        /// Writes only when the file is absent, or when it exists and IsDeleteFile is true, in
        /// which case it is deleted and rewritten. Otherwise the existing file is left untouched.
        /// </summary>
        public static void WriteFileByControl(string FileName, byte[] Buffer, bool IsDeleteFile = false)
        {
            bool IsWrite = !File.Exists(FileName);
            if (File.Exists(FileName) && IsDeleteFile)
            {
                File.Delete(FileName);
                IsWrite = true;
            }
            if (IsWrite)
            {
                using (FileStream Stream = File.Create(FileName))
                {
                    Stream.Write(Buffer, 0, Buffer.Length);
                }
            }
        }

        /// <summary>
        /// Walks the type and its base types, comparing FullName each time. A type derived from a
        /// mapped class therefore matches that class's full name. Returns false once the chain ends
        /// at a type with no base.
        /// </summary>
        public bool CompareType(Type Type, string TypeName)
        {
            if (Type.FullName == TypeName)
                return true;
            if (Type.BaseType != null)
                return CompareType(Type.BaseType, TypeName);
            return false;
        }
        #endregion

        #region Handler
        /// <summary>
        /// Checks each registered route in turn. The URL's segment count must equal the route's
        /// constant plus parameter counts, and then the segment that GetSegment returns for the
        /// constant count must equal the handler key under invariant comparison. The first match in
        /// dictionary order is returned.
        /// </summary>
        public KeyValuePair<string, CHttpHandlerRouteProp> GetHandlerByUrl(string url)
        {
            foreach (KeyValuePair<string, CHttpHandlerRouteProp> Handler in Handlers)
            {
                int SegmentCount = CUrlRoutingModule.GetSegmentCount(url);
                CHttpHandlerRouteProp Route = Handler.Value;
                if (SegmentCount == Route.urlConstantSegmentCount + Route.urlParameterSegmentCount)
                {
                    string Segment = CUrlRoutingModule.GetSegment(url, Route.urlConstantSegmentCount);
                    if (CUtils.InvariantCompare(Handler.Key, Segment))
                        return Handler;
                }
            }
            // With no match, returns an empty key and a new default route object instead of null.
            return new KeyValuePair<string, CHttpHandlerRouteProp>("", new CHttpHandlerRouteProp());
        }
        #endregion

        #region Parameters
        public string GetParameterName(string parameterName)
        {
            // Reads the query string only and turns null or empty into "". ?command=restart makes
            // IsRestartCommand true.
            return !CUtils.IsNullOrEmptyString(Current.Request.QueryString[parameterName]) ? Current.Request.QueryString[parameterName] : "";
        }
        public bool IsExistParameter(string parameterName)
        {
            // Request.Params also covers form fields, cookies and server variables, not just the
            // query string.
            return !CUtils.IsNullOrEmptyString(Current.Request.Params[parameterName]);
        }
        public bool IsRestartCommand()
        {
            return GetParameterName("command") == "restart";
        }
        public bool IsDebugCommand()
        {
            return GetParameterName("debug") == "true";
        }
        public bool IsClearCacheCommand()
        {
            return GetParameterName("command") == "clearcache";
        }
        public T GetParameter<T>(string PropertyName)
        {
            return GetParameter<T>(Request.Params, PropertyName);
        }
        public T GetParameter<T>(System.Collections.Specialized.NameValueCollection Params, string PropertyName)
        {
            // Missing or empty values give default(T), for example 0 for int and null for string.
            // Other values are converted by CUtils.ConvertValue.
            if (string.IsNullOrEmpty(Params[PropertyName]))
                return default(T);
            return CUtils.ConvertValue<T>(Params[PropertyName]);
        }
        public T GetHeaderParameter<T>(string PropertyName)
        {
            // Same conversion rules, applied to request headers.
            return GetParameter<T>(Request.Headers, PropertyName);
        }
        #endregion

        #region Log
        /// <summary>
        /// With request information asked for and a session present, prefixes the message with user
        /// name (blank for external applications), session ID, host, IP, user agent and path.
        /// Without a context, as in Session_End, only the message is logged.
        /// </summary>
        public void Log(string Value, bool IsAddRequestInformation = true)
        {
            if (IsAddRequestInformation && HttpContext != null && Context.Session != null && Context.Request != null)
            {
                Value = (ProjectAdapter != null ? "UserName = " + (IsExternalApplication ? "" : ProjectAdapter.UserInfo.Name) + Environment.NewLine : "")
                    + "SessionID = " + Context.Session.SessionID + Environment.NewLine
                    + "UserHost = " + Context.Request.UserHostName + Environment.NewLine
                    + "UserIpAddress = " + Context.Request.UserHostAddress + Environment.NewLine
                    + "UserAgent = " + Context.Request.UserAgent + Environment.NewLine
                    + "Path = " + Context.Request.Url.PathAndQuery
                    + (string.IsNullOrEmpty(Value) ? "" : Environment.NewLine + Value);
            }
            Logger.Log(Environment.NewLine + "Message => " + Value + Environment.NewLine);
        }
        /// <summary>
        /// Builds the same request prefix as Log, then writes through Log_v2 to the given file name
        /// rather than the default log.
        /// </summary>
        public void Log_CustomFileName(string FileName, string Value, bool IsAddRequestInformation = true)
        {
            if (IsAddRequestInformation && HttpContext != null && Context.Session != null && Context.Request != null)
            {
                Value = (ProjectAdapter != null ? "UserName = " + (IsExternalApplication ? "" : ProjectAdapter.UserInfo.Name) + Environment.NewLine : "")
                    + "SessionID = " + Context.Session.SessionID + Environment.NewLine
                    + "UserHost = " + Context.Request.UserHostName + Environment.NewLine
                    + "UserIpAddress = " + Context.Request.UserHostAddress + Environment.NewLine
                    + "UserAgent = " + Context.Request.UserAgent + Environment.NewLine
                    + "Path = " + Context.Request.Url.PathAndQuery
                    + (string.IsNullOrEmpty(Value) ? "" : Environment.NewLine + Value);
            }
            string Message = Environment.NewLine + Value + Environment.NewLine;
            Logger.Log_v2(Message, true, true, FileName);
        }
        public void LogHandler()
        {
            // Logs the request information block alone, with an empty message.
            Log("", true);
        }
        #endregion

        #region Browser
        public bool IsBrowserIE
        {
            get
            {
                // Substring test on the user agent. Agents containing "Opera" are excluded because
                // they can also contain "MSIE".
                if (HttpContext != null && HttpContext.Request != null)
                    return HttpContext.Request.UserAgent.IndexOf("MSIE") != -1 && HttpContext.Request.UserAgent.IndexOf("Opera") == -1;
                return false;
            }
        }
        public int IEVersion
        {
            get
            {
                // Returns -1 unless the same IE test passes, in which case it reports the
                // browser's major version.
                int Version = -1;
                if (HttpContext != null && HttpContext.Request != null
                    && HttpContext.Request.UserAgent.IndexOf("MSIE") != -1 && HttpContext.Request.UserAgent.IndexOf("Opera") == -1)
                    Version = HttpContext.Request.Browser.MajorVersion;
                return Version;
            }
        }
        public bool IsBrowserFirefox
        {
            get
            {
                if (HttpContext != null && HttpContext.Request != null)
                    return HttpContext.Request.UserAgent.IndexOf("Firefox") != -1;
                return false;
            }
        }
        public bool IsBrowserOpera
        {
            get
            {
                if (HttpContext != null && HttpContext.Request != null)
                    return HttpContext.Request.UserAgent.IndexOf("Opera") != -1;
                return false;
            }
        }
        public bool IsBrowserChrome
        {
            get
            {
                if (HttpContext != null && HttpContext.Request != null)
                    return HttpContext.Request.UserAgent.IndexOf("Chrome") != -1;
                return false;
            }
        }
        public bool IsBrowserSafari
        {
            get
            {
                // Chrome's user agent also contains "Safari", so agents containing "Chrome" are
                // excluded.
                if (HttpContext != null && HttpContext.Request != null)
                    return HttpContext.Request.UserAgent.IndexOf("Safari") != -1 && HttpContext.Request.UserAgent.IndexOf("Chrome") == -1;
                return false;
            }
        }
        public bool IsMobileDevice
        {
            get
            {
                if (HttpContext != null && HttpContext.Request != null)
                {
                    // Lowercases the agent, then looks for any listed keyword. "Mozilla/5.0
                    // (Linux; Android 10)" matches on "android". The test is by substring, so
                    // "wap" or "motor" inside a longer word also match.
                    string UserAgent = Current.Request.UserAgent.ToLower();
                    return UserAgent.Contains("iphone") || UserAgent.Contains("ipad") || UserAgent.Contains("ipod")
                        || UserAgent.Contains("android") || UserAgent.Contains("ppc") || UserAgent.Contains("htc")
                        || UserAgent.Contains("windows ce") || UserAgent.Contains("blackberry") || UserAgent.Contains("opera mini")
                        || UserAgent.Contains("mobile") || UserAgent.Contains("palm") || UserAgent.Contains("symbian")
                        || UserAgent.Contains("samsung") || UserAgent.Contains("nokia") || UserAgent.Contains("sonyericsson")
                        || UserAgent.Contains("webos") || UserAgent.Contains("wap") || UserAgent.Contains("motor")
                        || UserAgent.Contains("portable");
                }
                return false;
            }
        }
        public bool IsIphoneIpadDevice
        {
            get { return true; }
        }
        #endregion

        #region Restart
        public void Restart()
        {
            // Updating Web.config's write time makes ASP.NET restart the application domain. The
            // permanent redirect then sends the browser to the application root. Nothing happens
            // when Web.config is missing.
            string WebConfigFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Web.config");
            if (File.Exists(WebConfigFileName))
            {
                File.SetLastWriteTime(WebConfigFileName, DateTime.Now);
                if (!string.IsNullOrEmpty(Current.VirtualPath))
                    Context.Response.RedirectPermanent(CUrlRoutingModule.SLASH + Current.VirtualPath + CUrlRoutingModule.SLASH);
                else
                    Context.Response.RedirectPermanent(CUrlRoutingModule.SLASH);
            }
        }
        #endregion

        #region Assembly
        /// <summary>
        /// Loads every top-level bin DLL whose simple name is not yet loaded. FileLoadException is
        /// logged and the loop goes on. Other exception types leave the method.
        /// </summary>
        public static void LoadAllBinDirectoryAssemblies()
        {
            Assembly[] LoadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            string BinDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
            foreach (string FileName in Directory.GetFiles(BinDirectory, "*.dll", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    if (!IsExistAssembly(LoadedAssemblies, Path.GetFileNameWithoutExtension(FileName)))
                        Assembly.LoadFile(FileName);
                }
                catch (FileLoadException ex)
                {
                    Logger.Log(ex.Message);
                }
            }
        }
        public static bool IsExistAssembly(Assembly[] asmList, string asmName)
        {
            foreach (Assembly LoadedAssembly in asmList)
            {
                // Compares the assembly's simple name with the file name without extension, so
                // "Foo.dll" counts as loaded when an assembly named "Foo" is present.
                if (Path.GetFileName(LoadedAssembly.GetName().Name) == asmName)
                    return true;
            }
            return false;
        }
        public Assembly GetAssembly()
        {
            // The assembly of the runtime type's direct base class. When the running instance is a
            // subclass of the application's class, this is the assembly that defines that class.
            return GetType().BaseType.Assembly;
        }
        #endregion

        #region Application Events
        /// <summary>
        /// Order matters: routes, capture route and controller factory are registered before the
        /// configuration check, so they exist even when Configuration is null. The rest cleans the
        /// temp directory, extracts resources, registers theme files, generates skins, creates the
        /// project application, and initialises a shared adapter that builds arrival-tree links and
        /// writes project images.
        /// </summary>
        protected virtual void Application_Start(object sender, EventArgs e)
        {
            Initialize();
            RegisterCaptureRoute();
            RegisterControllerFactory();

            // The same program version string is handed to the change-password,
            // DB-connection-error and not-found pages.
            CChangePassword.VersionInfo = ProgramVersion;
            CDbConnectionErrorPage.VersionInfo = ProgramVersion;
            CPageNotFoundPage.VersionInfo = ProgramVersion;

            if (Configuration == null)
                return;

            //Temp directory
            string TempDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FrameworkTempDirectoryName);
            // Only top-level files are deleted before Directory.Delete, which is non-recursive and
            // throws if subdirectories remain.
            if (Directory.Exists(TempDirectory))
            {
                foreach (string TempFile in Directory.GetFiles(TempDirectory))
                    File.Delete(TempFile);
                Directory.Delete(TempDirectory);
            }

            //Resource files
            AppDomain ResourceDomain = AppDomain.CreateDomain("AResource");
            byte[] ResourceAssemblyBytes = File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + "bin\\" + ApplicationVariables.ResourceDllName);
            FrameworkResourceAssembly = ResourceDomain.Load(ResourceAssemblyBytes);
            foreach (string ResourceName in FrameworkResourceAssembly.GetManifestResourceNames())
            {
                // Manifest names start with the assembly name and a DOT. For assembly "Res" the
                // name "Res.images.logo.png" gives the file name "images.logo.png".
                string AssemblyPrefix = FrameworkResourceAssembly.GetName().Name;
                AssemblyPrefix = AssemblyPrefix.EndsWith(CUrlRoutingModule.DOT) ? AssemblyPrefix : AssemblyPrefix + CUrlRoutingModule.DOT;
                string ResourceFileName = ResourceName.Substring(AssemblyPrefix.Length);

                string ResourceDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FrameworkResourceDirectoryName);
                if (!Directory.Exists(ResourceDirectory))
                    Directory.CreateDirectory(ResourceDirectory);

                string TargetFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(FrameworkResourceDirectoryName) ? "" : FrameworkResourceDirectoryName, ResourceFileName);
                // Existing files are kept unless IsDeleteResourceFilesWhenAppStart is set. In that
                // case WriteFileByControl deletes and rewrites them.
                if (!IsDeleteResourceFilesWhenAppStart && File.Exists(TargetFileName))
                    continue;

                using (Stream ResourceStream = FrameworkResourceAssembly.GetManifestResourceStream(ResourceName))
                {
                    if (ResourceStream != null)
                    {
                        // The buffer is sized to the full stream length before the read, then the
                        // bytes are written to the target file.
                        byte[] Buffer = new byte[ResourceStream.Length];
                        ResourceStream.Read(Buffer, 0, Buffer.Length);
                        WriteFileByControl(TargetFileName, Buffer, IsDeleteResourceFilesWhenAppStart);
                    }
                }
            }
            AppDomain.Unload(ResourceDomain);
            ResourceDomain = null;

            //Theme css and js files
            if (!IsExternalApplication)
            {
                // Only top-level .css and .js files of the DevEx theme are registered, and only
                // for non-external applications.
                string ThemeDirectory = Path.Combine(GetThemesDirectory(), ThemeName_DevEx);
                if (Directory.Exists(ThemeDirectory))
                {
                    string[] CssFiles = Directory.GetFiles(ThemeDirectory, "*.css", SearchOption.TopDirectoryOnly);
                    string[] JsFiles = Directory.GetFiles(ThemeDirectory, "*.js", SearchOption.TopDirectoryOnly);
                    if (CssFiles != null && CssFiles.Length > 0)
                    {
                        foreach (string CssFile in CssFiles)
                        {
                            LinkElement CssLink = new LinkElement();
                            CssLink.rel = Link_relType.stylesheet;
                            CssLink.type = Link_mimeType.text_css;
                            CssLink.href = CPageBase.GetJoiningUrl(new string[] { GetThemesDirectoryForWeb(), ThemeName_DevEx + CUrlRoutingModule.SLASH, Path.GetFileName(CssFile) });
                            // Keyed by the full file path, with an href joined from the themes web
                            // path, the theme name plus SLASH, and the file name.
                            ThemeCssList.Add(CssFile, CssLink);
                        }
                    }
                    if (JsFiles != null && JsFiles.Length > 0)
                    {
                        foreach (string JsFile in JsFiles)
                        {
                            ScriptElement JsScript = new ScriptElement();
                            JsScript.ScriptFileLink = CPageBase.GetJoiningUrl(new string[] { GetThemesDirectoryForWeb(), ThemeName_DevEx + CUrlRoutingModule.SLASH, Path.GetFileName(JsFile) });
                            ThemeJsList.Add(JsFile, JsScript);
                        }
                    }
                }
            }

            //Skins
            if (!IsExternalApplication)
            {
                // Runs CreateSkins for every subdirectory of App_Themes. CreateSkins itself skips
                // the names that are not standard themes.
                string ThemesDirectory = GetThemesDirectory();
                if (Directory.Exists(ThemesDirectory))
                {
                    string[] ThemeDirectories = Directory.GetDirectories(ThemesDirectory);
                    if (ThemeDirectories != null && ThemeDirectories.Length > 0)
                    {
                        foreach (string ThemeDirectory in ThemeDirectories)
                            CreateSkins(ThemeDirectory);
                    }
                }
            }

            if (!IsExternalApplication)
            {
                // Creates the application-wide project object before the adapter below, which
                // needs it.
                ProjectApplication = new CWebProjectApplication(Configuration);
                ProjectApplication.Initialize();
            }

            // Starts the session counter at zero. Session_Start and Session_End adjust it from
            // there.
            ApplicationVariables.SessionCount = 0;

            if (!IsExternalApplication)
            {
                // A temporary adapter used only at start-up. It loads the active-users table
                // dependencies and arrival trees and clears stored active users, so sessions from
                // an earlier run do not count.
                CNativeProjectAdapter Adapter = CNativeProjectAdapter.Create(ProjectApplication, Configuration.AdapterConfiguration);
                Adapter.Initialize();
                Adapter.Projects.ActiveUsersPart.Tables[0].LoadDependencies(Adapter, null);
                Adapter.ProjectInfo.ArrivalTrees.Load();
                CProjectAdapterExtension.DeleteAllActiveUsers(Application[ApplicationVariablesSessionName] as CApplicationVariables);

                //Seo links of arrival trees
                foreach (CArrivalTreeInfo<CArrivalTreeItemObjectType> ArrivalTree in Adapter.ProjectInfo.ArrivalTrees.List)
                {
                    foreach (CArrivalTreeItemInfo<CArrivalTreeItemObjectType> Item in ArrivalTree.Items)
                    {
                        // Each item starts with a link to the virtual root. Items of type None
                        // keep it.
                        Item.SeoLink = CPageBase.GetUrlWithVirtualPath("/", VirtualPath);
                        if (Item.ObjectType == CArrivalTreeItemObjectType.None)
                            continue;

                        if (Item.ObjectType == CArrivalTreeItemObjectType.Part)
                        {
                            // PartOpenType picks the link for part items: 1 gives a new-record
                            // page, 2 the settings page, 0 a record list on page 1 in list mode.
                            // Other values keep the root link.
                            if (Item.PartOpenType == 1)
                                Item.SeoLink = CPartPage.GetUrl(VirtualPath, CPartPageRecordProcessType.New, (Item.ObjectInfo as IProjectContainer).ProjectInfo.No, Item.ObjectInfo.No, "", false);
                            else if (Item.PartOpenType == 2)
                                Item.SeoLink = CPartSettingsPage.GetUrl(VirtualPath, (Item.ObjectInfo as IProjectContainer).ProjectInfo.No, Item.ObjectInfo.No);
                            else if (Item.PartOpenType == 0)
                                Item.SeoLink = CRecordListPage.GetUrl(VirtualPath, Item.ObjectType, (Item.ObjectInfo as IProjectContainer).ProjectInfo.No, Item.ObjectInfo.No, 1, CRecordListFormMode.List, false, false, "");
                        }
                        else
                        {
                            // Items that are not parts always get a record-list link for their
                            // object type.
                            Item.SeoLink = CRecordListPage.GetUrl(VirtualPath, Item.ObjectType, (Item.ObjectInfo as IProjectContainer).ProjectInfo.No, Item.ObjectInfo.No, 1, CRecordListFormMode.List, false, false, "");
                        }
                    }
                }

                //Project images
                foreach (CImageInfo ImageInfo in Adapter.ProjectInfo.Images)
                {
                    // Each project image is saved as PNG into the resource directory, using its
                    // caption as the file name, and replaces any existing file.
                    string ImageFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(FrameworkResourceDirectoryName) ? "" : FrameworkResourceDirectoryName, ImageInfo.Caption);
                    using (MemoryStream ImageStream = new MemoryStream())
                    {
                        ImageInfo.Image.Save(ImageStream, System.Drawing.Imaging.ImageFormat.Png);
                        File.WriteAllBytes(ImageFileName, ImageStream.ToArray());
                    }
                }

                // Publishes the loaded projects for shared use, then drops the local adapter
                // reference.
                CProjectAdapterBase.CommonProjects = Adapter.Projects;
                Adapter = null;
            }

            // Logged without request information, since no session exists yet.
            Log("*************** Application Started ******************", false);
        }

        protected virtual void Application_End(object sender, EventArgs e)
        {
            // Releases the shared statics and stops and disposes the thread pool. ThreadPool is
            // set to null so that ThreadPoolInitialize can build a new one later.
            FLogger.Dispose();
            FSerializer = null;
            Configuration = null;
            ProjectApplication = null;
            ThreadPool.Stop();
            ThreadPool.Dispose();
            ThreadPool = null;
            Log("*************** Application Ended ***************", false);
        }

        protected virtual void Application_Error(object sender, EventArgs e)
        {
            // Logs the last server error's full text with request information.
            Log(Server.GetLastError().ToString(), true);
        }

        /// <summary>
        /// The counter is raised and logged before the configuration check, so sessions are counted
        /// even when no adapter can be created.
        /// </summary>
        protected virtual void Session_Start(object sender, EventArgs e)
        {
            SessionCount += 1;
            Log("Session started - SessionCount = " + SessionCount, true);

            if (Configuration == null || Configuration.AdapterConfiguration == null)
                return;

            if (!IsExternalApplication)
            {
                // Each session gets its own adapter filled with client details. ComputerName and
                // LocalIPAddress are left empty, and a missing LOGON_USER server variable becomes
                // "".
                ProjectAdapter = CNativeProjectAdapter.Create(ProjectApplication, Configuration.AdapterConfiguration);
                ProjectAdapter.ComputerName = "";
                ProjectAdapter.ComputerUserName = Request.Params["LOGON_USER"] ?? "";
                ProjectAdapter.LocalIPAddress = "";
                ProjectAdapter.RemoteIPAddress = Request.UserHostAddress;
                ProjectAdapter.VirtualPath = VirtualPath;
                ProjectAdapter.UserAgent = Request.UserAgent;
                ProjectAdapter.Initialize();
            }
        }

        /// <summary>
        /// ASP.NET raises this only for in-process session state and with no request context. That
        /// is why session data is read through base.Session and the Log calls carry no request
        /// information.
        /// </summary>
        protected virtual void Session_End(object sender, EventArgs e)
        {
            SessionCount -= 1;
            Log("Session Ended - SessionCount = " + SessionCount, true);
            // Releases the session's licence slot, if it holds one, before logging out the
            // adapter.
            DecLicencedUserCount(base.Session.SessionID);

            if (!IsExternalApplication)
            {
                // The Session property used elsewhere goes through HttpContext.Current, which is
                // null here, so base.Session reads the ending session.
                CSessionVariables EndedSessionVariables = base.Session[SessionVariablesSessionName] as CSessionVariables;
                if (EndedSessionVariables != null && EndedSessionVariables.ProjectAdapter != null)
                    EndedSessionVariables.ProjectAdapter.LogOut(false);
            }
        }

        /// <summary>
        /// Empty virtual request-pipeline hooks. ASP.NET binds these by their Application_ names,
        /// and subclasses override the ones they need.
        /// </summary>
        protected virtual void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected virtual void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected virtual void Application_AuthorizeRequest(object sender, EventArgs e)
        {
        }

        protected virtual void Application_ResolveRequestCache(object sender, EventArgs e)
        {
        }

        protected virtual void Application_AcquireRequestState(object sender, EventArgs e)
        {
        }

        protected virtual void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
        }

        protected virtual void Application_PostRequestHandlerExecute(object sender, EventArgs e)
        {
        }

        protected virtual void Application_PreSendRequestHeaders(object sender, EventArgs e)
        {
        }

        protected virtual void Application_ReleaseRequestState(object sender, EventArgs e)
        {
        }

        protected virtual void Application_UpdateRequestCache(object sender, EventArgs e)
        {
        }

        protected virtual void Application_EndRequest(object sender, EventArgs e)
        {
        }
        #endregion

        #region Application Variables
        /// <summary>
        /// Per-theme skin maps filled lazily by GetControlSkinIDAndCssClass. They are
        /// application-wide, so all sessions share one parsed copy per theme.
        /// </summary>
        public Dictionary<string, List<CControlSkinIDAndCssClass>> ThemeControlSkinIDs
        {
            get { return ApplicationVariables.ThemeControlSkinIDs; }
        }

        /// <summary>
        /// Route table filled by Initialize and searched by GetHandlerByUrl, keyed by URL name.
        /// </summary>
        public Dictionary<string, CHttpHandlerRouteProp> Handlers
        {
            get { return ApplicationVariables.Handlers; }
        }
        /// <summary>
        /// These lookup tables live in the shared ApplicationVariables object, so a change through
        /// any instance is seen by every request.
        /// </summary>
        public Dictionary<Type, string> HandlerFileNames
        {
            get { return ApplicationVariables.HandlerFileNames; }
        }
        public Dictionary<Type, string> PageMasterPages
        {
            get { return ApplicationVariables.PageMasterPages; }
        }
        public Dictionary<CFormInfo, string> FormMasterPages
        {
            get { return ApplicationVariables.FormMasterPages; }
        }
        public Dictionary<Type, bool> RequiresAuthenticationPages
        {
            get { return ApplicationVariables.RequiresAuthenticationPages; }
        }
        public Dictionary<CFormInfo, bool> RequiresAuthenticationForms
        {
            get { return ApplicationVariables.RequiresAuthenticationForms; }
        }
        public Dictionary<Type, bool> PopupPages
        {
            get { return ApplicationVariables.PopupPages; }
        }
        public Dictionary<CFormInfo, bool> PopupForms
        {
            get { return ApplicationVariables.PopupForms; }
        }
        public Dictionary<CPartFormInfo, bool> ModifiedWarningPartForms
        {
            get { return ApplicationVariables.ModifiedWarningPartForms; }
        }
        public Dictionary<Type, bool> ScrollablePages
        {
            get { return ApplicationVariables.ScrollablePages; }
        }
        public Dictionary<CFormInfo, bool> ScrollableForms
        {
            get { return ApplicationVariables.ScrollableForms; }
        }
        public Dictionary<CPartInfo, bool> SavePartChildTablesInstantlyParts
        {
            get { return ApplicationVariables.SavePartChildTablesInstantlyParts; }
        }
        public Dictionary<CFormInfo, int> GridPageSizes
        {
            get { return ApplicationVariables.GridPageSizes; }
        }
        public Dictionary<CFormInfo, int> ChooseGridPageSizes
        {
            get { return ApplicationVariables.ChooseGridPageSizes; }
        }
        public Dictionary<CFormInfo, int> SimpleGridPageSizes
        {
            get { return ApplicationVariables.SimpleGridPageSizes; }
        }
        public Dictionary<CPartFormTableControlInfo, int> PartPageGridPageSizes
        {
            get { return ApplicationVariables.PartPageGridPageSizes; }
        }

        /// <summary>
        /// Application-wide settings follow. Each property reads and writes a field of the shared
        /// ApplicationVariables object, so a value set in one request affects all sessions.
        /// </summary>
        public Type MainPage
        {
            get { return ApplicationVariables.MainPage; }
            set { ApplicationVariables.MainPage = value; }
        }
        public int AsyncPostBackTimeout
        {
            get { return ApplicationVariables.AsyncPostBackTimeout; }
            set { ApplicationVariables.AsyncPostBackTimeout = value; }
        }
        public int DefaultGridPageSize
        {
            get { return ApplicationVariables.DefaultGridPageSize; }
            set { ApplicationVariables.DefaultGridPageSize = value; }
        }
        public int DefaultChooseGridPageSize
        {
            get { return ApplicationVariables.DefaultChooseGridPageSize; }
            set { ApplicationVariables.DefaultChooseGridPageSize = value; }
        }
        public int DefaultSimpleGridPageSize
        {
            get { return ApplicationVariables.DefaultSimpleGridPageSize; }
            set { ApplicationVariables.DefaultSimpleGridPageSize = value; }
        }
        public int DefaultPartPageGridPageSize
        {
            get { return ApplicationVariables.DefaultPartPageGridPageSize; }
            set { ApplicationVariables.DefaultPartPageGridPageSize = value; }
        }
        public bool SetOrderedFieldsAsSortedColumn
        {
            get { return ApplicationVariables.SetOrderedFieldsAsSortedColumn; }
            set { ApplicationVariables.SetOrderedFieldsAsSortedColumn = value; }
        }
        public int RadWindowExtraWidth
        {
            get { return ApplicationVariables.RadWindowExtraWidth; }
            set { ApplicationVariables.RadWindowExtraWidth = value; }
        }
        public int RadWindowExtraHeight
        {
            get { return ApplicationVariables.RadWindowExtraHeight; }
            set { ApplicationVariables.RadWindowExtraHeight = value; }
        }
        public int PartPageExtraWidth
        {
            get { return ApplicationVariables.PartPageExtraWidth; }
            set { ApplicationVariables.PartPageExtraWidth = value; }
        }
        public int PartPageExtraHeight
        {
            get { return ApplicationVariables.PartPageExtraHeight; }
            set { ApplicationVariables.PartPageExtraHeight = value; }
        }
        public int DialogExtraWidth
        {
            get { return ApplicationVariables.DialogExtraWidth; }
            set { ApplicationVariables.DialogExtraWidth = value; }
        }
        public int DialogExtraHeight
        {
            get { return ApplicationVariables.DialogExtraHeight; }
            set { ApplicationVariables.DialogExtraHeight = value; }
        }
        public double PartPageWidthFactor
        {
            get { return ApplicationVariables.PartPageWidthFactor; }
            set { ApplicationVariables.PartPageWidthFactor = value; }
        }
        public double PartPageHeightFactor
        {
            get { return ApplicationVariables.PartPageHeightFactor; }
            set { ApplicationVariables.PartPageHeightFactor = value; }
        }
        public bool PartPagePixelSizeMode
        {
            get { return ApplicationVariables.PartPagePixelSizeMode; }
            set { ApplicationVariables.PartPagePixelSizeMode = value; }
        }
        public bool ShowPageScrollbars
        {
            get { return ApplicationVariables.ShowPageScrollbars; }
            set { ApplicationVariables.ShowPageScrollbars = value; }
        }
        public bool ShowPopupPageScrollbars
        {
            get { return ApplicationVariables.ShowPopupPageScrollbars; }
            set { ApplicationVariables.ShowPopupPageScrollbars = value; }
        }
        public bool WindowManagerEnabled
        {
            get { return ApplicationVariables.WindowManagerEnabled; }
            set { ApplicationVariables.WindowManagerEnabled = value; }
        }
        public bool GridRowButtonsEnabled
        {
            get { return ApplicationVariables.GridRowButtonsEnabled; }
            set { ApplicationVariables.GridRowButtonsEnabled = value; }
        }
        public bool ShowNewButtonInGridEmptyRow
        {
            get { return ApplicationVariables.ShowNewButtonInGridEmptyRow; }
            set { ApplicationVariables.ShowNewButtonInGridEmptyRow = value; }
        }
        public bool ShowNewButtonInGridHeader
        {
            get { return ApplicationVariables.ShowNewButtonInGridHeader; }
            set { ApplicationVariables.ShowNewButtonInGridHeader = value; }
        }
        public bool ShowNewButtonInGridRowButtons
        {
            get { return ApplicationVariables.ShowNewButtonInGridRowButtons; }
            set { ApplicationVariables.ShowNewButtonInGridRowButtons = value; }
        }
        public bool GridRowChooseButtonEnabled
        {
            get { return ApplicationVariables.GridRowChooseButtonEnabled; }
            set { ApplicationVariables.GridRowChooseButtonEnabled = value; }
        }
        public System.Web.UI.WebControls.ButtonType GridRowButtonType
        {
            get { return ApplicationVariables.GridRowButtonType; }
            set { ApplicationVariables.GridRowButtonType = value; }
        }
        public bool GridRowButtonsAsLastColumn
        {
            get { return ApplicationVariables.GridRowButtonsAsLastColumn; }
            set { ApplicationVariables.GridRowButtonsAsLastColumn = value; }
        }
        public bool SetSelectColumnsDefaultWidth
        {
            get { return ApplicationVariables.SetSelectColumnsDefaultWidth; }
            set { ApplicationVariables.SetSelectColumnsDefaultWidth = value; }
        }
        public int SelectColumnsDefaultWidth
        {
            get { return ApplicationVariables.SelectColumnsDefaultWidth; }
            set { ApplicationVariables.SelectColumnsDefaultWidth = value; }
        }
        public bool SetCommandColumnsDefaultWidth
        {
            get { return ApplicationVariables.SetCommandColumnsDefaultWidth; }
            set { ApplicationVariables.SetCommandColumnsDefaultWidth = value; }
        }
        public int CommandColumnsDefaultWidth
        {
            get { return ApplicationVariables.CommandColumnsDefaultWidth; }
            set { ApplicationVariables.CommandColumnsDefaultWidth = value; }
        }
        public bool ShowDataAsToolTipOnGridDataCells
        {
            get { return ApplicationVariables.ShowDataAsToolTipOnGridDataCells; }
            set { ApplicationVariables.ShowDataAsToolTipOnGridDataCells = value; }
        }
        public bool ShowImageEditorImageInPopup
        {
            get { return ApplicationVariables.ShowImageEditorImageInPopup; }
            set { ApplicationVariables.ShowImageEditorImageInPopup = value; }
        }
        public bool SelectAllTextWhenMaskedEditorGotFocus
        {
            get { return ApplicationVariables.SelectAllTextWhenMaskedEditorGotFocus; }
            set { ApplicationVariables.SelectAllTextWhenMaskedEditorGotFocus = value; }
        }
        public bool UseCommonPopupCalendar
        {
            get { return ApplicationVariables.UseCommonPopupCalendar; }
            set { ApplicationVariables.UseCommonPopupCalendar = value; }
        }
        public string SaveNotificationScript
        {
            get { return ApplicationVariables.SaveNotificationScript; }
            set { ApplicationVariables.SaveNotificationScript = value; }
        }
        public string ChooseItemText
        {
            get { return ApplicationVariables.ChooseItemText; }
            set { ApplicationVariables.ChooseItemText = value; }
        }
        public string EmptyDataRowText
        {
            get { return ApplicationVariables.EmptyDataRowText; }
            set { ApplicationVariables.EmptyDataRowText = value; }
        }
        public string RecordListEmptyDataRowText
        {
            get { return ApplicationVariables.RecordListEmptyDataRowText; }
            set { ApplicationVariables.RecordListEmptyDataRowText = value; }
        }
        public string GridHeaderNewButtonSkinID
        {
            get { return ApplicationVariables.GridHeaderNewButtonSkinID; }
            set { ApplicationVariables.GridHeaderNewButtonSkinID = value; }
        }
        public string GridNewButtonSkinID
        {
            get { return ApplicationVariables.GridNewButtonSkinID; }
            set { ApplicationVariables.GridNewButtonSkinID = value; }
        }
        public string GridViewButtonSkinID
        {
            get { return ApplicationVariables.GridViewButtonSkinID; }
            set { ApplicationVariables.GridViewButtonSkinID = value; }
        }
        public string GridOpenButtonSkinID
        {
            get { return ApplicationVariables.GridOpenButtonSkinID; }
            set { ApplicationVariables.GridOpenButtonSkinID = value; }
        }
        public string GridDeleteButtonSkinID
        {
            get { return ApplicationVariables.GridDeleteButtonSkinID; }
            set { ApplicationVariables.GridDeleteButtonSkinID = value; }
        }
        public string GridChooseButtonSkinID
        {
            get { return ApplicationVariables.GridChooseButtonSkinID; }
            set { ApplicationVariables.GridChooseButtonSkinID = value; }
        }
        public string GridMoveUpButtonSkinID
        {
            get { return ApplicationVariables.GridMoveUpButtonSkinID; }
            set { ApplicationVariables.GridMoveUpButtonSkinID = value; }
        }
        public string GridMoveDownButtonSkinID
        {
            get { return ApplicationVariables.GridMoveDownButtonSkinID; }
            set { ApplicationVariables.GridMoveDownButtonSkinID = value; }
        }
        public bool PartMainFormsAreNotPopup
        {
            get { return ApplicationVariables.PartMainFormsAreNotPopup; }
            set { ApplicationVariables.PartMainFormsAreNotPopup = value; }
        }
        public bool PopupPagesAreModal
        {
            get { return ApplicationVariables.PopupPagesAreModal; }
            set { ApplicationVariables.PopupPagesAreModal = value; }
        }
        public bool NativeEditors
        {
            get { return ApplicationVariables.NativeEditors; }
            set { ApplicationVariables.NativeEditors = value; }
        }
        public bool AutoResizeEditorsWithContainer
        {
            get { return ApplicationVariables.AutoResizeEditorsWithContainer; }
            set { ApplicationVariables.AutoResizeEditorsWithContainer = value; }
        }
        public bool SingleColumnObjectRelationComboBox
        {
            get { return ApplicationVariables.SingleColumnObjectRelationComboBox; }
            set { ApplicationVariables.SingleColumnObjectRelationComboBox = value; }
        }
        public bool CreateThemeControl
        {
            get { return ApplicationVariables.CreateThemeControl; }
            set { ApplicationVariables.CreateThemeControl = value; }
        }
        public bool TreeNodeDoubleClickMode
        {
            get { return ApplicationVariables.TreeNodeDoubleClickMode; }
            set { ApplicationVariables.TreeNodeDoubleClickMode = value; }
        }
        public CButtonType ButtonType
        {
            get { return ApplicationVariables.ButtonType; }
            set { ApplicationVariables.ButtonType = value; }
        }
        public bool DeleteUnCheckedRow
        {
            get { return ApplicationVariables.DeleteUnCheckedRow; }
            set { ApplicationVariables.DeleteUnCheckedRow = value; }
        }
        public bool RejectUnSavedPart
        {
            get { return ApplicationVariables.RejectUnSavedPart; }
            set { ApplicationVariables.RejectUnSavedPart = value; }
        }
        public bool CheckUnSavedPartOnTabChange
        {
            get { return ApplicationVariables.CheckUnSavedPartOnTabChange; }
            set { ApplicationVariables.CheckUnSavedPartOnTabChange = value; }
        }
        public bool SavePartChildTablesInstantly
        {
            get { return ApplicationVariables.SavePartChildTablesInstantly; }
            set { ApplicationVariables.SavePartChildTablesInstantly = value; }
        }

        public string PageIcon
        {
            get { return ApplicationVariables.PageIcon; }
            set { ApplicationVariables.PageIcon = value; }
        }
        public string GoogleAnalyticsID
        {
            get { return ApplicationVariables.GoogleAnalyticsID; }
            set { ApplicationVariables.GoogleAnalyticsID = value; }
        }
        public string MasterPageName
        {
            get { return ApplicationVariables.MasterPageName; }
            set { ApplicationVariables.MasterPageName = value; }
        }
        /// <summary>
        /// URL names used as keys and constant segments by Initialize. They must be set before
        /// Initialize runs in Application_Start to take effect.
        /// </summary>
        public string PingPageUrlName
        {
            get { return ApplicationVariables.PingPageUrlName; }
            set { ApplicationVariables.PingPageUrlName = value; }
        }
        public string LoginPageUrlName
        {
            get { return ApplicationVariables.LoginPageUrlName; }
            set { ApplicationVariables.LoginPageUrlName = value; }
        }
        public string ChangePasswordPageUrlName
        {
            get { return ApplicationVariables.ChangePasswordPageUrlName; }
            set { ApplicationVariables.ChangePasswordPageUrlName = value; }
        }
        public string MainPageUrlName
        {
            get { return ApplicationVariables.MainPageUrlName; }
            set { ApplicationVariables.MainPageUrlName = value; }
        }
        public string PartRecordListPageUrlName
        {
            get { return ApplicationVariables.PartRecordListPageUrlName; }
            set { ApplicationVariables.PartRecordListPageUrlName = value; }

        }
        public string PartManagerPageUrlName
        {
            get { return ApplicationVariables.PartManagerPageUrlName; }
            set { ApplicationVariables.PartManagerPageUrlName = value; }
        }
        public string RecordInfoPageUrlName
        {
            get { return ApplicationVariables.RecordInfoPageUrlName; }
            set { ApplicationVariables.RecordInfoPageUrlName = value; }
        }
        public string ChooseConstantValuesPageUrlName
        {
            get { return ApplicationVariables.ChooseConstantValuesPageUrlName; }
            set { ApplicationVariables.ChooseConstantValuesPageUrlName = value; }
        }
        public string BlankPageUrlName
        {
            get { return ApplicationVariables.BlankPageUrlName; }
            set { ApplicationVariables.BlankPageUrlName = value; }
        }
        public string InformationsPageUrlName
        {
            get { return ApplicationVariables.InformationsPageUrlName; }
            set { ApplicationVariables.InformationsPageUrlName = value; }
        }
        public string XtraReportPageUrlName
        {
            get { return ApplicationVariables.XtraReportPageUrlName; }
            set { ApplicationVariables.XtraReportPageUrlName = value; }
        }
        public string CrystalReportPageUrlName
        {
            get { return ApplicationVariables.CrystalReportPageUrlName; }
            set { ApplicationVariables.CrystalReportPageUrlName = value; }
        }
        public string GridReportPageUrlName
        {
            get { return ApplicationVariables.GridReportPageUrlName; }
            set { ApplicationVariables.GridReportPageUrlName = value; }
        }
        public string DataObjectXtraReportPageUrlName
        {
            get { return ApplicationVariables.DataObjectXtraReportPageUrlName; }
            set { ApplicationVariables.DataObjectXtraReportPageUrlName = value; }
        }
        public string DataObjectCrystalReportPageUrlName
        {
            get { return ApplicationVariables.DataObjectCrystalReportPageUrlName; }
            set { ApplicationVariables.DataObjectCrystalReportPageUrlName = value; }
        }
        public string DataObjectGridReportPageUrlName
        {
            get { return ApplicationVariables.DataObjectGridReportPageUrlName; }
            set { ApplicationVariables.DataObjectGridReportPageUrlName = value; }
        }
        public string RecordListChoosePageUrlName
        {
            get { return ApplicationVariables.RecordListChoosePageUrlName; }
            set { ApplicationVariables.RecordListChoosePageUrlName = value; }
        }
        /// <summary>
        /// Reads and writes the same stored value as PartUploadImagePageUrlName below, under a
        /// different property name.
        /// </summary>
        public string UploadPartImagePageUrlName
        {
            get { return ApplicationVariables.PartUploadImagePageUrlName; }
            set { ApplicationVariables.PartUploadImagePageUrlName = value; }
        }
        public string ErrorPageUrlName
        {
            get { return ApplicationVariables.ErrorPageUrlName; }
            set { ApplicationVariables.ErrorPageUrlName = value; }
        }
        public string PartPageGridControlUrlName
        {
            get { return ApplicationVariables.PartPageGridControlUrlName; }
            set { ApplicationVariables.PartPageGridControlUrlName = value; }
        }
        public string ImageHandlerUrlName
        {
            get { return ApplicationVariables.ImageHandlerUrlName; }
            set { ApplicationVariables.ImageHandlerUrlName = value; }
        }
        public string ProjectImageHandlerUrlName
        {
            get { return ApplicationVariables.ProjectImageHandlerUrlName; }
            set { ApplicationVariables.ProjectImageHandlerUrlName = value; }
        }
        public string DataObjectImageHandlerUrlName
        {
            get { return ApplicationVariables.DataObjectImageHandlerUrlName; }
            set { ApplicationVariables.DataObjectImageHandlerUrlName = value; }
        }
        public string DataImageHandlerUrlName
        {
            get { return ApplicationVariables.DataImageHandlerUrlName; }
            set { ApplicationVariables.DataImageHandlerUrlName = value; }
        }
        public string PartPdfHandlerFileName
        {
            get { return ApplicationVariables.PartPdfHandlerFileName; }
            set { ApplicationVariables.PartPdfHandlerFileName = value; }
        }
        public string PartImageHandlerUrlName
        {
            get { return ApplicationVariables.PartImageHandlerUrlName; }
            set { ApplicationVariables.PartImageHandlerUrlName = value; }
        }
        public string EmptyImageHandlerUrlName
        {
            get { return ApplicationVariables.EmptyImageHandlerUrlName; }
            set { ApplicationVariables.EmptyImageHandlerUrlName = value; }
        }
        /// <summary>
        /// Session-scoped values follow. Like the other SessionVariables proxies, they need an
        /// active session.
        /// </summary>
        public bool PartFormNewRow
        {
            get { return SessionVariables.PartFormNewRow; }
            set { SessionVariables.PartFormNewRow = value; }
        }
        public object ChooseResult
        {
            get { return SessionVariables.ChooseResult; }
            set { SessionVariables.ChooseResult = value; }
        }
        public Stack<string> History
        {
            // Per-session stack of URLs. Each user has a separate history.
            get { return SessionVariables.History; }
        }
        public bool AddToHistory
        {
            get { return SessionVariables.AddToHistory; }
            set { SessionVariables.AddToHistory = value; }
        }
        public bool RememberMeEnabled
        {
            get { return ApplicationVariables.RememberMeEnabled; }
            set { ApplicationVariables.RememberMeEnabled = value; }
        }

        public string MultiLanguageKeyword
        {
            get
            {
                return ApplicationVariables.MultiLanguageKeyword;
            }
            set
            {
                ApplicationVariables.MultiLanguageKeyword = value;
            }
        }

        public bool MultiLanguageEnabled
        {
            get
            {
                return ApplicationVariables.MultiLanguageEnabled;
            }
            set
            {
                ApplicationVariables.MultiLanguageEnabled = value;
            }
        }


        public string ProjectWebPageTitleName
        {
            get
            {
                return ApplicationVariables.ProjectWebPageTitleName;
            }
            set
            {
                ApplicationVariables.ProjectWebPageTitleName = value;
            }
        }

        /// <summary>
        /// Application-wide stack shared by all sessions, with its count kept separately in
        /// NotExistUrlListCount.
        /// </summary>
        public Stack<string> NotExistUrlList
        {
            get { return ApplicationVariables.NotExistUrlList; }
        }

        public int NotExistUrlListCount
        {
            get { return ApplicationVariables.NotExistUrlListCount; }
            set { ApplicationVariables.NotExistUrlListCount = value; }
        }

        /// <summary>
        /// Stored without a leading or trailing SLASH. URL builders such as ClearCache and Restart
        /// add SLASH on both sides themselves.
        /// </summary>
        public string VirtualPath
        {
            get
            {
                return ApplicationVariables.VirtualPath;
            }
            set
            {
                ApplicationVariables.VirtualPath = value;
                // One trailing SLASH, then one leading SLASH, is removed: SLASH + "app" + SLASH is
                // stored as "app". A lone SLASH becomes empty.
                if (!string.IsNullOrEmpty(ApplicationVariables.VirtualPath) && ApplicationVariables.VirtualPath.EndsWith(CUrlRoutingModule.SLASH))
                    ApplicationVariables.VirtualPath = ApplicationVariables.VirtualPath.Remove(ApplicationVariables.VirtualPath.Length - CUrlRoutingModule.SLASH.Length, CUrlRoutingModule.SLASH.Length);
                if (!string.IsNullOrEmpty(ApplicationVariables.VirtualPath) && ApplicationVariables.VirtualPath.StartsWith(CUrlRoutingModule.SLASH))
                    ApplicationVariables.VirtualPath = ApplicationVariables.VirtualPath.Remove(0, CUrlRoutingModule.SLASH.Length);
            }
        }

        public HtmlVersion HtmlVersion
        {
            get
            {
                return ApplicationVariables.HtmlVersion;
            }
            set
            {
                ApplicationVariables.HtmlVersion = value;
            }
        }

        public bool HtmlIsMinify
        {
            get
            {
                return ApplicationVariables.HtmlIsMinify;
            }
            set
            {
                ApplicationVariables.HtmlIsMinify = value;
            }
        }

        public bool JsIsMinify
        {
            get
            {
                return ApplicationVariables.JsIsMinify;
            }
            set
            {
                ApplicationVariables.JsIsMinify = value;
            }
        }

        public bool CssIsMinify
        {
            get
            {
                return ApplicationVariables.CssIsMinify;
            }
            set
            {
                ApplicationVariables.CssIsMinify = value;
            }
        }

        public string ResourceDllName
        {
            get
            {
                return ApplicationVariables.ResourceDllName;
            }
            set
            {
                ApplicationVariables.ResourceDllName = value;
            }
        }

        public bool NotLoadAllProjects
        {
            get { return ApplicationVariables.NotLoadAllProjects; }
            set { ApplicationVariables.NotLoadAllProjects = value; }
        }

        public bool IsDeleteResourceFilesWhenAppStart
        {
            get { return ApplicationVariables.IsDeleteResourceFilesWhenAppStart; }
            set { ApplicationVariables.IsDeleteResourceFilesWhenAppStart = value; }
        }

        public string PartPageEditRecordUrlName
        {
            get { return ApplicationVariables.PartPageEditRecordUrlName; }
            set { ApplicationVariables.PartPageEditRecordUrlName = value; }
        }

        public string PartPageCopyRecordUrlName
        {
            get { return ApplicationVariables.PartPageCopyRecordUrlName; }
            set { ApplicationVariables.PartPageCopyRecordUrlName = value; }
        }

        public string PartPageNewRecordUrlName
        {
            get { return ApplicationVariables.PartPageNewRecordUrlName; }
            set { ApplicationVariables.PartPageNewRecordUrlName = value; }
        }

        public string PartSettingsPageUrlName
        {
            get { return ApplicationVariables.PartSettingsPageUrlName; }
            set { ApplicationVariables.PartSettingsPageUrlName = value; }
        }

        public string PartUploadImagePageUrlName
        {
            get { return ApplicationVariables.PartUploadImagePageUrlName; }
            set { ApplicationVariables.PartUploadImagePageUrlName = value; }
        }

        /// <summary>
        /// The helper, view context, view page, writer and string builder are kept per session
        /// rather than per request.
        /// </summary>
        public System.Web.Mvc.HtmlHelper HtmlVirtualHelper
        {
            get { return SessionVariables.HtmlVirtualHelper; }
            set { SessionVariables.HtmlVirtualHelper = value; }
        }
        public System.Web.Mvc.ViewContext HtmlVirtualHelper_ViewContext
        {
            get { return SessionVariables.HtmlVirtualHelper_ViewContext; }
            set { SessionVariables.HtmlVirtualHelper_ViewContext = value; }
        }
        public CViewPage HtmlVirtualHelper_ViewPage
        {
            get { return SessionVariables.HtmlVirtualHelper_ViewPage; }
            set { SessionVariables.HtmlVirtualHelper_ViewPage = value; }
        }
        public HtmlTextWriter HtmlVirtualHelper_HtmlTextWriter
        {
            get { return SessionVariables.HtmlVirtualHelper_HtmlTextWriter; }
            set { SessionVariables.HtmlVirtualHelper_HtmlTextWriter = value; }
        }
        public StringBuilder HtmlVirtualHelper_StringBuilder
        {
            get { return SessionVariables.HtmlVirtualHelper_StringBuilder; }
            set { SessionVariables.HtmlVirtualHelper_StringBuilder = value; }
        }

        /// <summary>
        /// When true, Application_Start skips theme files, skins, the project application and the
        /// start-up adapter. Session_Start creates no adapter, LogOut and Session_End skip the
        /// adapter logout, and log entries leave the user name blank.
        /// </summary>
        public bool IsExternalApplication
        {
            get { return ApplicationVariables.IsExternalApplication; }
            set { ApplicationVariables.IsExternalApplication = value; }
        }

        public bool IsMobileApplication
        {
            get { return ApplicationVariables.IsMobileApplication; }
            set { ApplicationVariables.IsMobileApplication = value; }
        }

        public Type PageNotFoundPageHandler
        {
            get { return ApplicationVariables.PageNotFoundPageHandler; }
            set { ApplicationVariables.PageNotFoundPageHandler = value; }
        }

        public HtmlAgilityPack.HtmlDocument htmlDocument
        {
            get
            {
                return SessionVariables.htmlDocument;
            }
            set
            {
                SessionVariables.htmlDocument = value;
            }
        }

        public string AllowedFileExtensions
        {
            get { return ApplicationVariables.AllowedFileExtensions; }
            set { ApplicationVariables.AllowedFileExtensions = value; }
        }

        public int MaxFileSize
        {
            get { return ApplicationVariables.MaxFileSize; }
            set { ApplicationVariables.MaxFileSize = value; }
        }

        public int MaxImageWidth
        {
            get { return ApplicationVariables.MaxImageWidth; }
            set { ApplicationVariables.MaxImageWidth = value; }
        }
        
        public int MaxImageHeight
        { 
            get { return ApplicationVariables.MaxImageHeight; }
            set { ApplicationVariables.MaxImageHeight = value; }
        }

  
        /// <summary>
        /// Filled at Application_Start with one link per CSS file of the DevEx theme, keyed by file
        /// path. ThemeJsList below holds the matching script elements.
        /// </summary>
        public Dictionary<string, LinkElement> ThemeCssList
        {
            get { return ApplicationVariables.ThemeCssList; }
            set { ApplicationVariables.ThemeCssList = value; }
        }

        public Dictionary<string, ScriptElement> ThemeJsList
        {
            get { return ApplicationVariables.ThemeJsList; }
            set { ApplicationVariables.ThemeJsList = value; }
        }

        public static Object SyncRoot
        {
            // Exposes the shared lock, used by the theme-map load.
            get { return FSyncRoot; }
        }

        public string PartFileHandlerUrlName
        {
            get { return ApplicationVariables.PartFileHandlerUrlName; }
            set { ApplicationVariables.PartFileHandlerUrlName = value; }
        }

        /// <summary>
        /// When false, every licence method below does nothing and IsExceedLicenseCount returns
        /// false.
        /// </summary>
        public bool IsLicenseControlActive
        {
            get { return ApplicationVariables.IsLicenseControlActive; }
            set { ApplicationVariables.IsLicenseControlActive = value; }
        }

        public string LicenseSupportEMailAddress
        {
            get { return ApplicationVariables.LicenseSupportEMailAddress; }
            set { ApplicationVariables.LicenseSupportEMailAddress = value; }
        }

        public bool LicenseCheckDomain
        {
            get { return ApplicationVariables.LicenseCheckDomain; }
            set { ApplicationVariables.LicenseCheckDomain = value; }
        }

        public int LicensedActiveUserCount
        {
            get { return ApplicationVariables.LicensedActiveUserCount; }
            set { ApplicationVariables.LicensedActiveUserCount = value; }
        }

        public int LicenseFileInfoUserCount
        {
            get { return ApplicationVariables.LicenseFileInfoUserCount; }
            set { ApplicationVariables.LicenseFileInfoUserCount = value; }
        }

        /// <summary>
        /// Maps session ID to the time it was added or last refreshed. Its count is tracked
        /// separately in LicensedActiveUserCount.
        /// </summary>
        public Dictionary<string, DateTime> LicencedSessionList
        {
            get { return ApplicationVariables.LicensedSessionList; }
            set { ApplicationVariables.LicensedSessionList = value; }
        }

        
        /// <summary>
        /// Adds a session once. A second call for the same ID changes neither the list nor the
        /// counter.
        /// </summary>
        public void IncLicencedUserCount(string sessionId)
        {
            if (IsLicenseControlActive)
            {
                if (!LicencedSessionList.ContainsKey(sessionId))
                {
                    LicensedActiveUserCount++;
                    LicencedSessionList.Add(sessionId, DateTime.Now);
                    Log("Licenced Session Increasing.. - SessionCount = " + LicensedActiveUserCount, true);
                }
            }
        }

        /// <summary>
        /// Removes a session and lowers the counter only if the session is listed. Unknown IDs are
        /// ignored, so Session_End can call it for every ending session.
        /// </summary>
        public void DecLicencedUserCount(string sessionId)
        {
            if (IsLicenseControlActive)
            {
                if (LicencedSessionList.ContainsKey(sessionId))
                {
                    LicensedActiveUserCount--;
                    LicencedSessionList.Remove(sessionId);
                    Log("Licenced Session Decreasing.. - SessionCount = " + LicensedActiveUserCount, true);
                }
            }
        }
        
        /// <summary>
        /// Refreshes an existing session's timestamp so ControlActiveSessionDateTime does not
        /// expire it. Unlisted sessions are not added.
        /// </summary>
        public void UpdateLicensedUserDateInfo(string sessionId)
        {
            if (IsLicenseControlActive)
            {
                    if (LicencedSessionList.ContainsKey(sessionId))
                    {
                     
                        LicencedSessionList[sessionId] = DateTime.Now;
                    }
                
            }
        }
        /// <summary>
        /// Releases the licence of each listed session whose elapsed TotalSeconds since its last
        /// timestamp is at least ExpireMilisecondDuration. With a value of 300, an entry stamped
        /// 400 seconds ago is released and one stamped 200 seconds ago stays.
        /// </summary>
        public void ControlActiveSessionDateTime()
        {
            String sessionId = "";
            DateTime dt = DateTime.Now;
            Double diffSecond = 0;

            if (IsLicenseControlActive)
            {
                // Walks keys from last to first because DecLicencedUserCount removes entries
                // during the loop, and a backward index walk keeps the remaining indexes valid.
                for (int i = LicencedSessionList.Keys.Count-1; i >= 0; i--)
                {
                    sessionId = LicencedSessionList.Keys.ElementAt<String>(i);
                    dt = LicencedSessionList[sessionId];

                    diffSecond = DateTime.Now.Subtract(dt).TotalSeconds;

                    if (diffSecond >= ExpireMilisecondDuration)
                    {
                        DecLicencedUserCount(sessionId);
                    }
                }
            }
        }

        public Boolean IsExceedLicenseCount()
        {
            Boolean isExceed = false;
            if (IsLicenseControlActive)
            {
                // Asks whether one more session would exceed the licensed count. With
                // LicenseFileInfoUserCount 10, 9 active gives 10 > 10, which is false, while 10
                // active gives 11 > 10, which is true.
                if ((LicensedActiveUserCount+1) > this.LicenseFileInfoUserCount)
                    isExceed = true;
            }

            return isExceed;
        }

        /// <summary>
        /// The threshold ControlActiveSessionDateTime compares with elapsed TotalSeconds, stored
        /// application-wide.
        /// </summary>
        public int ExpireMilisecondDuration
        {
            get { return ApplicationVariables.ExpireMiliSecondDuration; }
            set { ApplicationVariables.ExpireMiliSecondDuration = value; }
        }
        #endregion
        #endregion
    }
}
