namespace Framework.Project.Web.Mvc
{
    public enum FileProcessType
    {
        /// <summary>
        /// Delete
        /// </summary>
        Remove,
        /// <summary>
        /// Insert
        /// </summary>
        Add
    }//public enum FileProcessType
}
