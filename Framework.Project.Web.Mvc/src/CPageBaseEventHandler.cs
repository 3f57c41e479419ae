/*
 * Same signature as CConstantPageEventHandler: sender, event arguments and a
 * BaseElementWithAttribute.
 */
using System;

using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public delegate void CPageBaseEventHandler(object sender, EventArgs e, BaseElementWithAttribute baseElement);
}
