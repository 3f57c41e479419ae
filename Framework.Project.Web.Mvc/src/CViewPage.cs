using System.Web.Mvc;
using System.Web.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// View page the framework renders controls through outside a view: it carries the view
    /// context and writer of the virtual HTML helper and applies themes to controls.
    /// </summary>
    public class CViewPage : ViewPage
    {
        public new HtmlTextWriter Writer { get; set; }

        /// <summary>
        /// Applies the skin of the named theme to the control through this page's style sheet
        /// theme; a control with theming turned off is left as it is.
        /// </summary>
        public void ApplyTheme(string ThemeName, Control Control)
        {
            if (Control == null || !Control.EnableTheming)
                return;
            StyleSheetTheme = ThemeName;
            Control.ApplyStyleSheetSkin(this);
        }
    }
}
