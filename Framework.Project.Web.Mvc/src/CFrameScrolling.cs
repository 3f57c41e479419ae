namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// IFRAME scrolling mode
    /// </summary>
    public enum CFrameScrolling
    {
        /// <summary>
        /// Yes is zero, so it is the default value.
        /// </summary>
        Yes,
        No,
        Auto
    }//public enum CFrameScrolling
}
