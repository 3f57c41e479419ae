/*
 * Two file control modes for handlers: Existence and Difference.
 */
namespace Framework.Project.Web.Mvc
{
    public enum CHandlerFileControlType
    {
        Existence,
        Difference
    }//public enum CHandlerFileControlType
}
