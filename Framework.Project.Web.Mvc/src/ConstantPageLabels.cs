namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Section names of the fixed pages; a page's captions are looked up in the language table
    /// under its section.
    /// </summary>
    public static class ConstantPageLabels
    {
        public const string SectionName_LoginPage = "LoginPage";
        public const string SectionName_ChangePassword = "ChangePassword";
        public const string SectionName_AuthorizeErrorPage = "AuthorizeErrorPage";
        public const string SectionName_DbConnectionErrorPage = "DbConnectionErrorPage";
        public const string SectionName_PageNotFoundPage = "PageNotFoundPage";
    }
}
