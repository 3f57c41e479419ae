/*
 * Renders a self-closing link tag from typed rel, type and media settings plus href and title
 * strings. GetHtmlString turns each set value into an attribute while holding a lock on the
 * instance, then formats in SelfClosing mode whatever mode was requested; Render also forces
 * SelfClosing. Rel and type text comes from the DescriptionAttribute on their enum member, read
 * through reflection, while media uses the member name itself.
 */
using System;
using System.Text;
using System.Reflection;
using System.ComponentModel;

namespace Framework.Project.Web.Mvc.Html
{
    public class LinkElement : BaseElementWithAttribute
    {
        public Link_relType rel
        {
            get{return this._rel;}
            set { this._rel = value;}
        }
        public Link_mimeType type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        public string href
        {
            get { return this._href; }
            set { this._href = value; }
        }
        public Link_mediaType media
        {
            get { return this._media; }
            set { this._media = value; }
        }
        public string title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        private Link_relType _rel;
        private Link_mimeType _type;
        private string _href;
        private Link_mediaType _media ;        
        private string _title;
        public string[] mimeTypeNameList = new string[10];
        
        public LinkElement():base()
        {            
            this.elementName = "link";
            _rel = Link_relType.none;
            _type = Link_mimeType.none;
            _href = "";
            _media = Link_mediaType.none;
            _title = "";
        }
        /// <summary>
        /// Reads the DescriptionAttribute on the enum field named by enumvalue.ToString() and
        /// returns its text, or an empty string if the field has none. The value must be a single
        /// declared member: GetField returns null for any other, and the next line then throws
        /// NullReferenceException.
        /// </summary>
        public string GetEnumAttributeName(Enum enumvalue)
        {
            string descriptionValue = "";
            FieldInfo fieldInfo = enumvalue.GetType().GetField(enumvalue.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if(attributes.Length >0)
                descriptionValue = attributes[0].Description ;
            return descriptionValue;
        }
        public override string GetHtmlString(RenderMode rendermode=RenderMode.SelfClosing)
        {
            // The theme links (CHttpApplication.ThemeCssList) are one element shared by every page: one render at a time.
            lock (this)
            {
            // A none value on any enum means no attribute; the constructor starts rel, type and
            // media at none.
            if (this._rel != Link_relType.none)
                this.AddOrChangeAttributes("rel", this.GetEnumAttributeName((Enum)this._rel));
            if (this._type != Link_mimeType.none)
                this.AddOrChangeAttributes("type", this.GetEnumAttributeName((Enum)this._type));
            if (!string.IsNullOrEmpty(this._href))
                this.AddOrChangeAttributes("href", this._href);
            // Enum.GetName gives the member identifier, not a description, so media is written as
            // the name as declared.
            if (this._media != Link_mediaType.none)
                this.AddOrChangeAttributes("media",Enum.GetName(typeof(Link_mediaType),this._media));
            if (!string.IsNullOrEmpty(this._title))
                this.AddOrChangeAttributes("title", this._title);
            return base.GetHtmlString(RenderMode.SelfClosing);
            }
        }
		public override void Render(StringBuilder strBuilder, RenderMode rendermode=RenderMode.SelfClosing)
        {
			base.Render(strBuilder,RenderMode.SelfClosing );
		}
    }

}
