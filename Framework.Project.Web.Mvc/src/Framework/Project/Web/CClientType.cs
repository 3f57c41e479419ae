namespace Framework.Project.Web
{
    /// <summary>
    /// Unassigned is the default value, zero.
    /// </summary>
    public enum CClientType
    {
        Unassigned,
        Local,
        Remote
    }//public enum CClientType
}
