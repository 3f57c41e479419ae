/*
 * Renders a form tag whose method, action and name come from properties. GetHtmlString turns them
 * into attributes before DivElement formats the tag. It keeps the caller's mode, so Starting and
 * Ended can open and close a form around content that is rendered separately.
 */
using System;

namespace Framework.Project.Web.Mvc.Html
{
    public class FormElement : DivElement
    {
        public HttpMethod Method
        {
            get { return _method; }
            set { _method = value; }
        }
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }
        public string FormName
        {
            get { return _formName; }
            set { _formName = value; }
        }
        private const string methodKeyword = "method";		
        private const string actionKeyword = "action";
        private const string formNameKeyword = "name";

        /// <summary>
        /// With the default post, a new form passes method "post" to AddOrChangeAttributes; only
        /// HttpMethod.none skips that attribute.
        /// </summary>
        private HttpMethod _method = HttpMethod.post;        
        private string _action = "";
        private string _formName = "";
        public FormElement() : base()
		{
			this.elementName = "form";
		}
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
                // Enum.GetName gives the member name itself, so HttpMethod.post becomes the value
                // "post".
                if (this._method != HttpMethod.none)
                    this.AddOrChangeAttributes(methodKeyword, Enum.GetName(typeof(HttpMethod), this._method));
                if (!string.IsNullOrEmpty(this._action))
                    this.AddOrChangeAttributes(actionKeyword, this._action);
            if (!string.IsNullOrEmpty(this._formName))
                this.AddOrChangeAttributes(formNameKeyword, this._formName);
			return base.GetHtmlString(rendermode);
		}
    }
}
