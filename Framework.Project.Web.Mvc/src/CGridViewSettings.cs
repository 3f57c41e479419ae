using System;
using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Grid settings with Load and PreRender handlers, which CGridViewExtension.AssignLoadEvent
    /// attaches to the grid it makes.
    /// </summary>
    public class CGridViewSettings : GridViewSettings
    {
        public EventHandler Load { get; set; }
        public EventHandler PreRender { get; set; }
    }
}
