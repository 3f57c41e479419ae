/*
 * Delegate for handlers that receive the sender, event arguments and a BaseElementWithAttribute.
 */
using System;

using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public delegate void CConstantPageEventHandler(object sender, EventArgs e, BaseElementWithAttribute baseElement);
}
