/*
 * Delegate for first-logon handlers; it takes a sender and an element but no EventArgs.
 */
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public delegate void CPageBaseFirstLogonEventHandler(object sender, BaseElementWithAttribute baseElement);
}
