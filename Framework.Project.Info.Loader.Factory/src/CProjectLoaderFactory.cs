/*
 * Picks a project loader to match the configuration's runtime type, with one method for ordinary
 * loaders and one for dynamic loaders. Each method tests for a native configuration first, then a
 * WCF configuration.
 */
using Framework.Project.Info.Loader.Native;
using Framework.Project.Info.Loader.Wcf;

namespace Framework.Project.Info.Loader.Factory
{
    static public class CProjectLoaderFactory
    {
        static public CProjectLoaderBase CreateProjectLoader(CConfigurationBase Configuration)
        {
            // Stays null unless a branch matches, so an unrecognised or null configuration returns
            // null and callers must check for it.
            CProjectLoaderBase ProjectLoader = null;
            
            if (Configuration is CNativeProjectLoaderConfiguration)
                ProjectLoader = new CNativeProjectLoader(Configuration as CNativeProjectLoaderConfiguration);
            else if (Configuration is CWcfProjectLoaderConfiguration)
                ProjectLoader = new CWcfProjectLoader(Configuration as CWcfProjectLoaderConfiguration);

            return ProjectLoader;
        }

        static public CDynamicProjectLoaderBase CreateDynamicProjectLoader(CConfigurationBase Configuration)
        {
            CDynamicProjectLoaderBase DynamicProjectLoader = null;

            // Only the dynamic configuration types are tested here; anything else returns null.
            if (Configuration is CNativeDynamicProjectLoaderConfiguration)
                DynamicProjectLoader = new CNativeDynamicProjectLoader(Configuration as CNativeDynamicProjectLoaderConfiguration);
            else if (Configuration is CWcfDynamicProjectLoaderConfiguration)
                DynamicProjectLoader = new CWcfDynamicProjectLoader(Configuration as CWcfDynamicProjectLoaderConfiguration);

            return DynamicProjectLoader;
        }
    }
}
