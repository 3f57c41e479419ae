namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// TD Cell align mode
    /// </summary>
    public enum TORDAZACellAlign
    {
        /// <summary>
        /// None is zero, so it is the default value.
        /// </summary>
        None,
        Left,
        Right,
        Center,
        Justify
    }//public enum TORDAZACellAlign
}
