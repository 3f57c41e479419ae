/*
 * An MVC view component that renders a captioned box. WriteStartHtml builds an outer div sized by
 * width and height. Inside it go a header div holding the caption label and a content div, and the
 * content div is assigned to MainElement. FlushHtml writes the base output and then the built
 * wrapper, so WriteStartHtml must run first to set _wrapper. WriteInitializationScript emits a
 * script block creating the client-side tTORDAZAGroupBox object with the same width, height and
 * caption. The constructor registers the companion script file.
 */
using Telerik.Web.Mvc.UI;
using System;
using System.Web.UI;
using System.Web.Mvc;
using System.IO;
using Framework;

namespace Framework.Project.Web.Mvc
{
    public class TORDAZAGroupBox : CViewComponentBaseContainer
    {
        private string _caption;
        private bool _enable;
        private int _width;
        private int _height;

        /// <summary>
        /// Built by WriteStartHtml and written out by FlushHtml, so it is null until WriteStartHtml
        /// has run.
        /// </summary>
        private IHtmlNode _wrapper;

        public TORDAZAGroupBox(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            // Registers the client script that defines the object created in
            // WriteInitializationScript.
            this.ScriptFileNames.Add("TordazaGroupBox.js");
            _caption = "";
            _enable = true;
            _width = 0;
            _height = 0;
        }
        /// <summary>
        /// Emits a script block that creates the tTORDAZAGroupBox client object with the box's
        /// width, height and caption.
        /// </summary>
        public override void WriteInitializationScript(TextWriter writer)
        {
            Framework.Project.Web.Mvc.Html.ScriptElement script = new Project.Web.Mvc.Html.ScriptElement();
            // The script element yields its opening tag here and its closing tag after the client
            // object is written, so the object code lands between them.
            string scripttagstart = script.GetHtmlString(Project.Web.Mvc.Html.RenderMode.Starting);
            writer.Write(scripttagstart);
            var html = this.ClientSideObjectWriterFactory.Create(this.Id, "tTORDAZAGroupBox", writer);
            // Start, the three Append calls and Complete must run in this order to produce one
            // complete client object initializer under this.Id.
            html.Start();
            html.Append("wndWidth", _width);
            html.Append("wndHeight", _height);
            html.Append("titleWindow", _caption);
            html.Complete();
            scripttagstart = script.GetHtmlString(Project.Web.Mvc.Html.RenderMode.Ended);
            writer.Write(scripttagstart);

        }
        public override void VerifySettings()
        {
            base.VerifySettings();
        }

        public override void WriteStartHtml()
        {
            _wrapper = this.Wrapper();

            IHtmlNode header = this.HeaderTag();
            header.AppendTo(_wrapper);

            IHtmlNode headerContent = this.HeaderContentTag();
            headerContent.AppendTo(_wrapper);

            // Making the content div the main element means it, not the header, is the element
            // treated as this component's main element.
            this.MainElement = headerContent;
        }

        public override void WriteChildrenContent()
        {
            base.WriteChildrenContent();
        }

        public override void WriteEndHtml()
        {
            base.WriteEndHtml();
        }

        public override void FlushHtml(System.Web.UI.HtmlTextWriter writer)
        {
            base.FlushHtml(writer);
            // _wrapper is set only in WriteStartHtml, so calling this first dereferences null.
            _wrapper.WriteTo(writer);
        }

        public IHtmlNode Wrapper()
        {
            // The element carries the component's HtmlAttributes and its id, so the client object
            // created under this.Id finds this div.
            IHtmlNode tag = new HtmlElement("div").PrependClass("selnovia-groupbox").Attributes(HtmlAttributes).Attribute("id", this.Id);
            // Sizes are written even when zero: the default width of 0 gives "width:0px".
            tag.Css("width", width.ToString() + "px");
            tag.Css("height", height.ToString() + "px");

            return tag;
        }

        public IHtmlNode HeaderTag()
        {
            // The header id is the component id plus "header", for example "box1" gives
            // "box1header".
            IHtmlNode tag = new HtmlElement("div").Attribute("id", this.Id + "header").PrependClass("selnovia-groupbox-header");

            this.HeaderCaptionTag().AppendTo(tag);

            return tag;
        }

        public IHtmlNode HeaderCaptionTag()
        {
            IHtmlNode tag = new HtmlElement("label").PrependClass("selnovia-groupbox-header-caption");

            tag.Text(caption);
            
            return tag;
        }

        public IHtmlNode HeaderContentTag()
        {
            IHtmlNode tag = new HtmlElement("div").PrependClass("selnovia-groupbox-content");

            // The margin is set first and margin-top second, so the top margin becomes 10px while
            // the other sides stay 5px.
            tag.Css("margin", "5px");
            tag.Css("margin-top", "10px");
            return tag;
        }

        public string caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
            }
        }
        public bool enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }
        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }


    }
}
