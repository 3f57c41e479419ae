/*
 * Renders a body tag whose id, class and style come from three string properties. Each
 * GetHtmlString call hands only the non-empty ones to AddOrChangeAttributes under those keys, then
 * defers to BaseElementWithAttribute with the caller's mode.
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class BodyElement : BaseElementWithAttribute
    {
        public BodyElement() : base()
        {
            this.elementName = "body";
        }
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string className
        {
            get { return _className; }
            set { _className = value; }
        }
        public string InlineStyle
        {
            get { return _inlineStyle; }
            set { _inlineStyle = value; }
        }

        private string _id = "";
        private string _className = "";
        private string _inlineStyle = "";

        public override string GetHtmlString(RenderMode rendermode)
        {
            // Empty strings are the defaults and are skipped, so an unset property passes no
            // attribute key on this call.
            if (!string.IsNullOrEmpty(_id))
                AddOrChangeAttributes("id", _id);
            if (!string.IsNullOrEmpty(_className))
                AddOrChangeAttributes("class", _className);
            if (!string.IsNullOrEmpty(_inlineStyle))
                AddOrChangeAttributes("style", _inlineStyle);
            return base.GetHtmlString(rendermode);
        }
    }

}
