namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// IFRAME border mode
    /// </summary>
    public enum CFrameBorder
    {
        /// <summary>
        /// No is zero, so it is the default value.
        /// </summary>
        No,
        Yes
    }//public enum CFrameBorder
}
