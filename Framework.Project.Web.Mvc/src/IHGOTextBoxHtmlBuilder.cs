using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// IHGO Textbox builder class
    /// </summary>
    public interface IHGOTextBoxHtmlBuilder
    {
        /// <summary>
        /// Returns the whole text box node tree.
        /// </summary>
        IHtmlNode Build();
        IHtmlNode InputTag();
    }//public interface IHGOTextBoxHtmlBuilder
}
