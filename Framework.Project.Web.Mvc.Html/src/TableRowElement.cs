/*
 * Renders a tr tag. Each GetHtmlString call turns the background colour, horizontal and vertical
 * alignment and height into attributes, then lets DivElement format the tag with the caller's
 * mode.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class TableRowElement : DivElement
    {
        public TableTextAlign TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }
        public string BackGroundColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }
        public VerticalAlignEnum VerticalAlign
        {
            get { return _valign; }
            set { _valign = value; }
        }
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }
        private const string textAlignKeyword = "align";
        private const string bgColorKeyword = "bgcolor";
        private const string valignKeyword = "valign";
        private const string heightKeyword = "height";
        /// <summary>
        /// Empty by default, so a new row passes no attributes.
        /// </summary>
        private string _bgColor = "";
        private string _height = "";
        private TableTextAlign _textAlign = TableTextAlign.none;
        /// <summary>
        /// Both enums default to none, which suppresses their attribute; other members are written
        /// by Enum.GetName as the member identifier.
        /// </summary>
        private VerticalAlignEnum _valign = VerticalAlignEnum.none;
        public TableRowElement() : base()
		{
			this.elementName = "tr";
		}
		public override string GetHtmlString(RenderMode rendermode)
        {
                // Keys are passed in the order bgcolor, align, valign, height; empty strings and
                // none values are skipped.
                if (!string.IsNullOrEmpty(this._bgColor))
                    this.AddOrChangeAttributes(bgColorKeyword, this._bgColor);
                if (TableTextAlign.none != this._textAlign)
                    this.AddOrChangeAttributes(textAlignKeyword, Enum.GetName(typeof(TableTextAlign), this._textAlign));
                if (VerticalAlignEnum.none != this._valign)
                    this.AddOrChangeAttributes(valignKeyword, Enum.GetName(typeof(VerticalAlignEnum), this._valign));
                if (!string.IsNullOrEmpty(this._height))
                    this.AddOrChangeAttributes(heightKeyword, this._height);
            // Keeping the mode lets Starting and Ended bracket cells that are rendered separately
            // between them.
            return base.GetHtmlString(rendermode);
		}
		public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
			base.Render(strBuilder,rendermode );
		}
    }
}
