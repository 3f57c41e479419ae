/*
 * Defines an i tag that differs from DivElement only in the name "i".
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class iElement : DivElement
    {
        public iElement() : base()
        {
            elementName = "i";
        }
    }
}
