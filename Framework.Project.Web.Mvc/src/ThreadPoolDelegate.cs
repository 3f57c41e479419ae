/*
 * Delegate with no parameters and no return value.
 */
namespace Framework.Project.Web.Mvc
{
    public delegate void ThreadPoolDelegate();
}
