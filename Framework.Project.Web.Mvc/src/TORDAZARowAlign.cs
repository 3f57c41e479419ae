namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Tr Row align mode
    /// </summary>
    public enum TORDAZARowAlign
    {
        /// <summary>
        /// None is zero, so it is the default value.
        /// </summary>
        None,

        Left,
        Right,
        Center,
        Justify
    }//public enum TORDAZARowAlign
}
