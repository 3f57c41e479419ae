/*
 * Defines a header tag that differs from DivElement only in its tag name.
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class HeaderElement : DivElement
    {
        public HeaderElement() : base()
		{
			elementName = "header";
		}
	}
}
