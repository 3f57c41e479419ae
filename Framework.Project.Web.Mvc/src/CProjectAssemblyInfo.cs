namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Information about the framework's web assembly shown on the fixed pages.
    /// </summary>
    public class CProjectAssemblyInfo
    {
        /// <summary>
        /// The release shown at the page foot: the assembly version.
        /// </summary>
        public static string ReleaseModuleName
        {
            get { return typeof(CProjectAssemblyInfo).Assembly.GetName().Version.ToString(); }
        }
    }
}
