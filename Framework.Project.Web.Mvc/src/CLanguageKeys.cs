namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Language keys of the captions the fixed pages share (written into the lngkey attribute).
    /// </summary>
    public static class CLanguageKeys
    {
        public const string CopyRight = "<%CopyRight%>";
        public const string Release = "<%Release%>";
    }
}
