namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Names of the values a CResourceProvider reads.
    /// </summary>
    public static class CResourceProviderStr
    {
        public const string ReleaseModuleName = "ReleaseModuleName";
    }
}
