/*
 * Renders one option tag, always in NormalWithValue mode whatever mode is passed, with the
 * displayed text in elementValue and the submitted value in ValueAttribute. SelectElement renders
 * a list of these into its body.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class OptionElement : DivElement
    {
        public string ValueAttribute
        {
            get { return _realvalue; }
            set { _realvalue = value; }
        }
        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        private const string disabledKeyword = "disabled";		
        private const string selectedKeyword = "selected";
        private const string realvalueKeyword = "value";
        private bool _disabled = false;
        private bool _selected = false;
        private string _realvalue = "";

        public OptionElement() {
            this.elementName = "option";            
        }
        public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
        {
            // An empty ValueAttribute, the default, passes no value key.
            if (!string.IsNullOrEmpty(this._realvalue))
                this.AddOrChangeAttributes(realvalueKeyword, this._realvalue);
            // Boolean attributes use the keyword itself as their value, so Disabled passes
            // ("disabled", "disabled"); false passes nothing.
            if (_disabled)
                this.AddOrChangeAttributes(disabledKeyword, disabledKeyword);
            if (_selected)
                this.AddOrChangeAttributes(selectedKeyword, selectedKeyword);
            return base.GetHtmlString(RenderMode.NormalWithValue);
        }
        public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
        {
            base.Render(strBuilder, RenderMode.NormalWithValue);
        }
    }
}
