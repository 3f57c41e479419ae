using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// IHGO Label builder class
    /// </summary>
    public interface IHGOLabelHtmlBuilder
    {
        /// <summary>
        /// Returns the whole label node tree.
        /// </summary>
        IHtmlNode Build();
        IHtmlNode LabelTag();
    }//public interface IHGOLabelHtmlBuilder
}
