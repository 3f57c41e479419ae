namespace Framework.Project.Web.Mvc
{
    public interface IWorkRequest
    {
        /// <summary>
        /// Returns whether the request was cancelled.
        /// </summary>
        bool Cancel();
    }//public interface IWorkRequest
}
