/*
 * Delegate type for handlers that receive a sender and CCreateEditorContainerEditorEventArgs.
 */
namespace Framework.Project.Web.Mvc
{
    public delegate void CCreateEditorContainerEditorEventHandler(object Sender, CCreateEditorContainerEditorEventArgs e);
}
