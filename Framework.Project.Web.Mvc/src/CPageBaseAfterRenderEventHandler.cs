/*
 * Delegate whose handlers hand back HTML through the out string parameter.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    public delegate void CPageBaseAfterRenderEventHandler(object sender, EventArgs e, out string htmlCode);
}
