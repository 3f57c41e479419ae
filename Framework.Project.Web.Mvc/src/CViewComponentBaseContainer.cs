using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Mvc;
using System.Web.UI;
using Telerik.Web.Mvc.UI;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// View component that holds child components. Rendering builds the component's own element
    /// (WriteStartHtml, which sets MainElement), puts the children's HTML into MainElement
    /// (WriteChildrenContent), writes the element (FlushHtml) and then the initialization script.
    /// </summary>
    public class CViewComponentBaseContainer : ViewComponentBase
    {
        private readonly List<ViewComponentBase> _childrenList = new List<ViewComponentBase>();
        private IHtmlNode _ownElement;

        public CViewComponentBaseContainer(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
        }

        public List<ViewComponentBase> ChildrenList
        {
            get { return _childrenList; }
        }

        public CViewComponentBaseContainer Parent { get; set; }

        /// <summary>
        /// The element the children are written into.
        /// </summary>
        public IHtmlNode MainElement { get; set; }

        public virtual string ContentId
        {
            get { return Id; }
        }

        /// <summary>
        /// Default element: a div with the component's id and attributes.
        /// </summary>
        public virtual void WriteStartHtml()
        {
            _ownElement = new HtmlElement("div").Attributes(HtmlAttributes);
            if (!String.IsNullOrEmpty(Id))
                _ownElement.Attribute("id", Id);
            MainElement = _ownElement;
        }

        public virtual void WriteChildrenContent()
        {
            if (MainElement == null || _childrenList.Count == 0)
                return;
            StringBuilder childrenHtml = new StringBuilder();
            foreach (ViewComponentBase child in _childrenList)
                childrenHtml.Append(child.ToHtmlString());
            MainElement.Html(childrenHtml.ToString());
        }

        public virtual void WriteEndHtml()
        {
        }

        /// <summary>
        /// Writes the default element; a component that builds its own wrapper writes that after
        /// this.
        /// </summary>
        public virtual void FlushHtml(HtmlTextWriter writer)
        {
            if (_ownElement != null)
                _ownElement.WriteTo(writer);
        }

        public override void WriteHtml(HtmlTextWriter writer)
        {
            VerifySettings();
            _ownElement = null;
            WriteStartHtml();
            WriteChildrenContent();
            WriteEndHtml();
            FlushHtml(writer);
            using (StringWriter script = new StringWriter())
            {
                WriteInitializationScript(script);
                writer.Write(script.ToString());
            }
        }

        public virtual string GetHtml(bool isAddContainerDiv = true)
        {
            return ToHtmlString();
        }
    }
}
