namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// File names of the framework's styles and images served from the theme folder.
    /// </summary>
    public static class FrameworkCssJsResourceNames
    {
        public const string resetcss_min = "resetcss_min.css";
        public const string authorizeError = "authorizeError.css";
        public const string logoPng = "logo.png";
        public const string authorizeErrorPng = "error.png";
    }
}
