/*
 * Defines an ol tag; only the name "ol" differs from DivElement.
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class olElement : DivElement
    {
        public olElement()
            : base()
		{
			this.elementName = "ol";
		}
    }

}
