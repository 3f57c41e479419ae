/*
 * Renders an element whose tag name is "mailto:", with optional id, class and style attributes.
 * GetHtmlString passes the non-empty ones to AddOrChangeAttributes, then defers to
 * BaseElementWithAttribute with the caller's mode.
 */
namespace Framework.Project.Web.Mvc.Html
{
    public class MailMailToElement : BaseElementWithAttribute
    {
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
        
        public MailMailToElement() : base()
        {
            this.elementName = "mailto:";
        }
        public override string GetHtmlString(RenderMode rendermode)
        {
            // The checks run on every call, so properties changed between renders are passed again
            // with their new values, and empty ones are skipped.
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
