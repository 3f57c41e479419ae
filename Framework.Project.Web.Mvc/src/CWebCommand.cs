/*
 * Base for commands with a string result, built from command metadata. Create instantiates the
 * class named by WebClassInfo through CLibraryHelper, then prepares it with the adapter and the
 * command info. The static properties give subclasses shortcuts to the current CHttpApplication
 * and its session, request, response and authentication state, plus the default CProjectWebHelper.
 */
using System.Web;
using System.Web.Routing;
using Framework.Project.Common;
using Framework.Utils;
using Framework.Web;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using Framework.Project.Web;

namespace Framework.Project.Web.Mvc
{
    public abstract class CWebCommand : CCommandBase<string>
    {

        public static CWebCommand Create(CCommandInfo CommandInfo, CNativeProjectAdapter ProjectAdapter)
        {
            // WebClassInfo must name a CWebCommand subclass; with any other class the as cast
            // yields null here.
            CWebCommand set = CLibraryHelper.CreateObject(CommandInfo.WebClassInfo, typeof(CWebCommand)) as CWebCommand;
            set.Prepare(ProjectAdapter, CommandInfo);
            return set;
        }

        public static CProjectWebHelper Helper
        {
            get
            {
                return CDefaultInstanceObject<CProjectWebHelper>.Default;
            }
        }

        public static CHttpApplication Application
        {
            get
            {
                return CHttpApplication.Current;
            }
        }

        public static System.Web.SessionState.HttpSessionState Session
        {
            get
            {
                return Application.Session;
            }
        }

        public static HttpRequest Request
        {
            get
            {
                return Application.Request;
            }
        }

        public static HttpResponse Response
        {
            get
            {
                return Application.Response;
            }
        }

        public static bool IsAuthenticated
        {
            get
            {
                return Application.IsAuthenticated;
            }
        }

        /// <summary>
        /// Hides the base property under the native adapter type; the getter yields null when the
        /// stored adapter is of another type.
        /// </summary>
        public new CNativeProjectAdapter ProjectAdapter
        {
            get
            {
                return base.ProjectAdapter as CNativeProjectAdapter;
            }
            set
            {
                base.ProjectAdapter = value;
            }
        }

    }
}
