using Framework.Project.Adapter.Native;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// The project application of a web site: the server application built from the site's
    /// configuration, whose common adapter the sessions' adapters are created from.
    /// </summary>
    public class CWebProjectApplication : CServerProjectApplication
    {
        public CWebProjectApplication(CWebProjectApplicationConfiguration Configuration)
            : base(Configuration)
        {
        }

        public new CWebProjectApplicationConfiguration Configuration
        {
            get { return (CWebProjectApplicationConfiguration)base.Configuration; }
        }
    }
}
