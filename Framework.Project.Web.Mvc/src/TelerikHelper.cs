/*
 * Adds factory methods to Telerik's ViewComponentFactory so views can create the TORDAZA
 * components and a div container; each one builds its component from the view context and
 * client-side object writer factory of the factory's HtmlHelper, then wraps it in the matching
 * builder.
 */
using System.Web.Mvc;
using Telerik.Web.Mvc.UI;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.Routing;

using System.Web.Mvc.Ajax;

using System.Web.UI.WebControls;
using Telerik.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    public static class TelerikHelperExtension
    {
        public static TORDAZATextBoxBuilder TORDAZATextBox(this ViewComponentFactory factory)
        {
            return new TORDAZATextBoxBuilder(new TORDAZATextBox(factory.HtmlHelper.ViewContext, factory.ClientSideObjectWriterFactory));
        }
        public static TORDAZALabelBuilder TORDAZALabel(this ViewComponentFactory factory)
        {
            return new TORDAZALabelBuilder(new TORDAZALabel(factory.HtmlHelper.ViewContext, factory.ClientSideObjectWriterFactory));
        }
        public static TORDAZAWindowBuilder TORDAZAWindow(this ViewComponentFactory factory)
        {
            return new TORDAZAWindowBuilder(new TORDAZAWindow(factory.HtmlHelper.ViewContext, factory.ClientSideObjectWriterFactory));
        }
        public static TORDAZAGroupBoxBuilder TORDAZAGroupBox(this ViewComponentFactory factory)
        {
            return new TORDAZAGroupBoxBuilder(new TORDAZAGroupBox(factory.HtmlHelper.ViewContext, factory.ClientSideObjectWriterFactory));
        }
        /// <summary>
        /// Unlike the other methods, this one is named differently from its component and builder
        /// types, DivComponent and DivComponentBuilder.
        /// </summary>
        public static DivComponentBuilder TORDAZADivContainer(this ViewComponentFactory factory)
        {
            return new DivComponentBuilder(new DivComponent(factory.HtmlHelper.ViewContext, factory.ClientSideObjectWriterFactory));
        }
    }

    /// <summary>
    /// Declares no members of its own; all configuration comes from ViewComponentBuilderBase, whose
    /// second type argument is this builder type itself.
    /// </summary>
    public class DivComponentBuilder : ViewComponentBuilderBase<DivComponent, DivComponentBuilder>, IHideObjectMembers
    {
        public DivComponentBuilder(DivComponent component) : base(component) { }
    }
}
