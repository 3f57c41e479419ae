namespace Framework.Project.Web
{
    /// <summary>
    /// Chooses whether an action renders as a button or as a link.
    /// </summary>
    public enum CButtonType
    {
        Button,
        Link
    }//public enum CButtonType
}
