/*
 * Defines a head tag; only the tag name "head" differs from BaseElementWithAttribute.
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class HeadElement : BaseElementWithAttribute
    {
        public HeadElement() : base()
        {
            elementName = "head";
        }
    }
}
