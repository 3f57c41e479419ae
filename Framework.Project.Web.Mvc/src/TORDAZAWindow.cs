/*
 * Renders a window as a container component: an outer div sized in pixels, a header with an icon
 * and caption label, and a content div. WriteStartHtml builds that tree, keeps the outer div and
 * makes the content div the container's main element; FlushHtml later writes the base output and
 * then the kept tree, so WriteStartHtml must come first. WriteInitializationScript wraps the
 * client object in opening and closing script parts and sends it width, height and caption.
 * TORDAZAWindowBuilder sets the same properties fluently.
 */
using System;
using System.Linq;
using System.IO;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Extensions;
using Telerik.Web.Mvc.Infrastructure;
using Telerik.Web.Mvc.UI;
using Framework.Project.Web.Mvc.Html;
using HtmlElement = Telerik.Web.Mvc.UI.HtmlElement;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Окно
    /// </summary>
    public class TORDAZAWindow : CViewComponentBaseContainer
    {
        /// <summary>
        /// Header height in pixels, applied as CSS in HeaderTag.
        /// </summary>
        Int32 _header_height = 15;
        private String _caption;
        private Boolean _enable;
        private Int32 _width;
        private Int32 _height;
        /// <summary>
        /// Outer div kept from WriteStartHtml for FlushHtml; null until WriteStartHtml runs.
        /// </summary>
        private IHtmlNode _wrapper;
        private String _imageUrl;

        public TORDAZAWindow(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            // Registers the client script for the window type.
            this.ScriptFileNames.Add("TordazaWindow.js");
            this._caption = "";
            this._enable = true;
            this._width = 0;
            this._height = 0;
            // Default icon URL comes from the framework resource module; imageUrl can replace it
            // before rendering.
            this._imageUrl = CFrameworkResourceModule.GetUrl("formicon.png", false); ;
        }

        public override void WriteInitializationScript(TextWriter writer)
        {
            ScriptElement script_element = new ScriptElement();
            // The Starting and Ended parts of one ScriptElement bracket the object writer's
            // output.
            String tmp = script_element.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.Starting);
            writer.Write(tmp);
            IClientSideObjectWriter objWriter = ClientSideObjectWriterFactory.Create(base.Id, "tTORDAZAWindow", writer);
            objWriter.Start();
            // Only size and caption are sent; enable and imageUrl are not.
            objWriter.Append("wndWidth", this._width);
            objWriter.Append("wndHeight", this._height);
            objWriter.Append("titleWindow", this._caption);
            objWriter.Complete();
            tmp = script_element.GetHtmlString(Framework.Project.Web.Mvc.Html.RenderMode.Ended);
            writer.Write(tmp);
        }

        public override void VerifySettings()
        {
            base.VerifySettings();
        }

        public override void WriteStartHtml()
        {
            // The header is appended before the content div, which fixes their order inside the
            // wrapper.
            _wrapper = Wrapper();
            IHtmlNode header = this.HeaderTag();
            header.AppendTo(_wrapper);
            IHtmlNode wrapper_content_html_node = this.HeaderContentTag();
            wrapper_content_html_node.AppendTo(_wrapper);
            // The content div, not the outer one, becomes MainElement.
            this.MainElement = wrapper_content_html_node;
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
            // Base output is written first, then the whole window tree.
            _wrapper.WriteTo(writer);
        }

        public IHtmlNode Wrapper()
        {
            IHtmlNode wrapper = new HtmlElement("div");
            wrapper.PrependClass("selnovia-window");
            // Caller attributes are applied first, then the id and size.
            wrapper.Attributes(HtmlAttributes);
            wrapper.Attribute("id", Id);
            // Zero width gives "0px"; a width of 400 gives "400px". Height works the same way.
            wrapper.Css("width", width.ToString() + "px");
            wrapper.Css("height", height.ToString() + "px");
            return wrapper;
        }
       
        public IHtmlNode HeaderTag()
        {
            IHtmlNode header;
            header = new HtmlElement("div");
            // Header id is the component Id plus "header", e.g. "wnd1header".
            header.Attribute("id", Id + "header");
            header.PrependClass("selnovia-window-header");
            header.Css("height", _header_height.ToString() + "px");
            this.HeaderImgTag().AppendTo(header);
            this.HeaderCaptionTag().AppendTo(header);
            return header;
        }

        public IHtmlNode HeaderImgTag()
        {
            IHtmlNode header;
            header = new HtmlElement("img");
            header.Attribute("src", _imageUrl);
            // Icon width is fixed at 18px regardless of header height.
            header.Css("width", "18px");
            header.PrependClass("selnovia-window-header-icon");
            return header;
        }

        public IHtmlNode HeaderCaptionTag()
        {
            IHtmlNode header;
            header = new HtmlElement("label");
            header.PrependClass("selnovia-window-header-caption");
            // Caption is read when the header is built, so later changes do not reach a tree
            // already built.
            header.Text(this.caption);
            return header;
        }

        public IHtmlNode HeaderContentTag()
        {
            String class_content = "selnovia-window-content";
            IHtmlNode _content;
            _content = new HtmlElement("div");
            // Content id comes from ContentId, which uses Name, while the outer div uses Id.
            _content.Attribute("id", ContentId);
            _content.Css("width", "100%");
            _content.PrependClass(class_content);
            return _content;
        }

        /// <summary>
        /// Built from Name, not Id. A name of "wnd1" gives "wnd1_selnovia-window-content".
        /// </summary>
        public override string ContentId { get { return this.Name + "_selnovia-window-content"; } }

        #region Properties

        public String caption { get { return _caption; } set { _caption = value; } }
        public String imageUrl { get { return _imageUrl; } set { _imageUrl = value; } }
        public Boolean enable { get { return _enable; } set { _enable = value; } }
        public Int32 width { get { return _width; } set { _width = value; } }
        public Int32 height { get { return _height; } set { _height = value; } }
        /// <summary>
        /// Changing it affects only header trees built after the change.
        /// </summary>
        public Int32 header_height { get { return _header_height; } set { _header_height = value; } }

        #endregion
    }

    /// <summary>
    /// Cтроитель для окна
    /// </summary>
    public class TORDAZAWindowBuilder : ViewComponentBuilderBase<TORDAZAWindow, TORDAZAWindowBuilder>, IHideObjectMembers
    {
        /// <summary>
        /// Has the same fluent setters as TORDAZAGroupBoxBuilder. Each setter returns this builder
        /// for chaining.
        /// </summary>
        public TORDAZAWindowBuilder(TORDAZAWindow component) : base(component) { }

        public TORDAZAWindowBuilder width(Int32 value)
        {
            Guard.IsNotNull(value, "width");
            Component.width = value;
            return this;
        }

        public TORDAZAWindowBuilder height(Int32 value)
        {
            Guard.IsNotNull(value, "height");
            Component.height = value;
            return this;
        }

        /// <summary>
        /// Caption is not guarded, so null is stored as given.
        /// </summary>
        public TORDAZAWindowBuilder caption(String value)
        {
            Component.caption = value;
            return this;
        }

        public TORDAZAWindowBuilder enable(Boolean value)
        {
            Guard.IsNotNull(value, "enable");
            Component.enable = value;
            return this;
        }
    }
}
