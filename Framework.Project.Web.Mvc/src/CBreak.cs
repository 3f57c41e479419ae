/*
 * A DevExpress web control whose rendering outputs only one XHTML line break tag and nothing else.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace Framework.Project.Web.Mvc 
{
    public class CBreak : ASPxWebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<br />");
        }
    }
}
