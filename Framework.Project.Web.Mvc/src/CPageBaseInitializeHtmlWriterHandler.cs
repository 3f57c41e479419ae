/*
 * Delegate whose handlers receive only the sender.
 */
namespace Framework.Project.Web.Mvc
{
    public delegate void CPageBaseInitializeHtmlWriterHandler(object sender);
}
