namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// TD Cell vertical align mode
    /// </summary>
    public enum TORDAZAVerticalAlign
    {
        /// <summary>
        /// None is zero, so it is the default value.
        /// </summary>
        None,

        Top,
        Middle,
        Botto,
        BaseLine
    }//public enum TORDAZAVerticalAlign
}
