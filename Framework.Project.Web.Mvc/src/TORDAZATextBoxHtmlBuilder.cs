/*
 * Turns a TORDAZATextBox component into HTML: a wrapper div carrying the component's
 * HtmlAttributes and optional pixel size, containing one input element. The input's id and name
 * are both the component Id, and its type is the name of the component's type enum member.
 */
namespace Framework.Project.Web.Mvc
{
using Telerik.Web.Mvc.Extensions;
using Telerik.Web.Mvc.UI;
using System;
using System.Web.Mvc;
using System.Web.UI;


    public class TORDAZATextBoxHtmlBuilder : IDisposable, IHGOTextBoxHtmlBuilder
    {
        private TORDAZATextBox _htmlComponent;

        public TORDAZATextBoxHtmlBuilder(TORDAZATextBox tordazaTextBox)
        {
            this.Component = tordazaTextBox;
        }

        public void Dispose()
        {

        }

        public TORDAZATextBox Component
        {
            get
            {
                return _htmlComponent;
            }
            private set
            {
                _htmlComponent = value;
            }
        }

        public IHtmlNode Build()
        {
            IHtmlNode tag = new HtmlElement("div").PrependClass("t-widget", "t-hgotextbox").Attributes(this.Component.HtmlAttributes);

            // A size of 0 means unset and writes no CSS, while 200 gives "200px".
            if (this.Component.width != 0)
                tag.Css("width", this.Component.width.ToString() + "px");
            if (this.Component.height != 0)
                tag.Css("height", this.Component.height.ToString() + "px");

            this.InputTag().AppendTo(tag);   
            
            return tag;
        }

       public IHtmlNode InputTag()
        {
       
            // The HTML type is the enum member's name exactly as declared in TORDAZATextBoxType.
            IHtmlNode tag = new HtmlElement("input").Attribute("id", this.Component.Id).Attribute("name", this.Component.Id)
                .Attribute("type", Enum.GetName(typeof(TORDAZATextBoxType), this.Component.type)).AddClass("t-input").Css("color", "black");
       
            if (!this.Component.enable)
                tag.Attribute("disabled", "disabled");
            // The value attribute is written only for a non-empty value, so null and empty both
            // leave the input without one.
            if (!String.IsNullOrEmpty(this.Component.value) && this.Component.value != "")
                tag.Attribute("value", this.Component.value);

            return tag;
        }
    }
    }
