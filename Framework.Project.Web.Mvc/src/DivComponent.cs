using System.Web.Mvc;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Plain div container: a div with the component's id holding its children.
    /// </summary>
    public class DivComponent : CViewComponentBaseContainer
    {
        public DivComponent(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
        }
    }
}
