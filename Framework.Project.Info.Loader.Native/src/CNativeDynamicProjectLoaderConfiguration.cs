/*
 * Carries the database connection details supplied at construction and exposes them read-only
 * through ConnectionInfo.
 */
using Framework.Data;

namespace Framework.Project.Info.Loader.Native
{
    public class CNativeDynamicProjectLoaderConfiguration : CConfigurationBase
    {
        protected CDbConnectionInfo FConnectionInfo = new CDbConnectionInfo();
        
        public CNativeDynamicProjectLoaderConfiguration(CDbConnectionInfo ConnectionInfo)
        {
            // Replaces the field's default instance, so a null argument makes ConnectionInfo
            // return null.
            FConnectionInfo = ConnectionInfo;
        }
        public CDbConnectionInfo ConnectionInfo { get { return FConnectionInfo; } }
    }
}
