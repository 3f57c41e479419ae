/*
 * Abstract configuration for a project adapter. It holds the project number, whether caching is
 * on, whether to skip loading all projects, and the configurations handed to the project loader
 * and the dynamic project loader. All values come from the constructor, and every one but
 * ProjectLoaderConfiguration can also be changed later through a setter.
 */
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public abstract class CProjectAdapterConfigurationBase : CConfigurationBase
    {
        protected int FProjectNo = 0;
        protected bool FCachingEnabled = false;
        protected bool FNotLoadAllProjects = false;
        protected CConfigurationBase FProjectLoaderConfiguration = null;
        protected CConfigurationBase FDynamicProjectLoaderConfiguration = null;

        public CProjectAdapterConfigurationBase(int ProjectNo, bool CachingEnabled,
            bool NotLoadAllProject, CConfigurationBase ProjectLoaderConfiguration, CConfigurationBase DynamicProjectLoaderConfiguration)
        {
            // The parameter NotLoadAllProject feeds the NotLoadAllProjects property.
            FNotLoadAllProjects = NotLoadAllProject;
            FProjectNo = ProjectNo;
            FCachingEnabled = CachingEnabled;
            FProjectLoaderConfiguration = ProjectLoaderConfiguration;
            FDynamicProjectLoaderConfiguration = DynamicProjectLoaderConfiguration;
        }

        public int ProjectNo
        {
            get { return FProjectNo; }
            set { FProjectNo = value; }
        }

        public bool CachingEnabled
        {
            get { return FCachingEnabled; }
            set { FCachingEnabled = value; }
        }

        /// <summary>
        /// Read-only, unlike DynamicProjectLoaderConfiguration; it can only be replaced through the
        /// constructor or by a subclass through the protected field.
        /// </summary>
        public CConfigurationBase ProjectLoaderConfiguration
        {
            get { return FProjectLoaderConfiguration; }
        }

        public bool NotLoadAllProjects
        {
            get { return FNotLoadAllProjects; }
            set { FNotLoadAllProjects = value; }
        }

        public CConfigurationBase DynamicProjectLoaderConfiguration
        {
            get { return FDynamicProjectLoaderConfiguration; }
            set { FDynamicProjectLoaderConfiguration = value; }
        }
    }
}
