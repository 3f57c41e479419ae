/*
 * Defines two table tags. TableElement maps padding, spacing, size, alignment, background colour
 * and border properties onto attributes of a table tag, then DivElement formats it with the
 * caller's mode. TableHeaderElement only renames TableCellElement's tag to th and forwards the
 * mode.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html
{
    public class TableElement : DivElement
    {
        /// <summary>
        /// The size values are plain strings passed to AddOrChangeAttributes as given, so "100%" or
        /// "5" goes through unchecked.
        /// </summary>
        public string CellPadding
        {
            get { return _cellPadding; }
            set { _cellPadding = value; }
        }
        public string CellSpacing
        {
            get { return _cellSpacing; }
            set { _cellSpacing = value; }
        }
        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }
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
        public string BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

         
        /// <summary>
        /// These are the attribute keys sent to AddOrChangeAttributes; TextAlign goes under "align"
        /// and BorderWidth under "border".
        /// </summary>
        private const string cellPaddingKeyword = "cellpadding";
        private const string cellSpacingKeyword = "cellspacing";
        private const string widthKeyword = "width";
        private const string textAlignKeyword = "align";
        private const string bgColorKeyword = "bgcolor";
        private const string heightKeyword = "height";
        private const string borderWidthKeyword = "border";

        private string _cellPadding = "";
        private string _cellSpacing = "";
        private string _width="";
        private string _bgColor = "";
        private string _height = "";
        private string _borderWidth = "";
        private TableTextAlign _textAlign = TableTextAlign.none;

        public TableElement() : base()
		{
			this.elementName = "table";
		}
		public override string GetHtmlString(RenderMode rendermode)
        {
                // Every string property defaults to empty and is skipped, so a new table passes no
                // attributes. The keys are passed in the fixed order cellpadding, cellspacing,
                // width, align, bgcolor, height, border.
                if (!string.IsNullOrEmpty(this._cellPadding))
                    this.AddOrChangeAttributes(cellPaddingKeyword, this._cellPadding);
                if (!string.IsNullOrEmpty(this._cellSpacing))
                    this.AddOrChangeAttributes(cellSpacingKeyword, this._cellSpacing);
                if (!string.IsNullOrEmpty(this._width))
                    this.AddOrChangeAttributes(widthKeyword, this._width);
                // TableTextAlign.none suppresses align; any other member is written by
                // Enum.GetName as its declared identifier.
                if (TableTextAlign.none != this._textAlign)
                    this.AddOrChangeAttributes(textAlignKeyword, Enum.GetName(typeof(TableTextAlign), this._textAlign));
                if (!string.IsNullOrEmpty(this._bgColor))
                    this.AddOrChangeAttributes(bgColorKeyword, this._bgColor);
                if (!string.IsNullOrEmpty(this._height))
                    this.AddOrChangeAttributes(heightKeyword, this._height);
                if (!string.IsNullOrEmpty(this._borderWidth))
                    this.AddOrChangeAttributes(borderWidthKeyword, this._borderWidth);
            // The caller's mode is kept, so Starting and Ended can wrap rows that are rendered
            // separately.
            return base.GetHtmlString(rendermode);
		}
		public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
			base.Render(strBuilder,rendermode );
		}
    }

    /// <summary>
    /// Header cell tag; the overrides add nothing and pass the mode on to TableCellElement.
    /// </summary>
    public class TableHeaderElement : TableCellElement
    {
        public TableHeaderElement() : base()
		{
			this.elementName = "th";
		}
        public override string GetHtmlString(RenderMode rendermode)
        {
            return base.GetHtmlString(rendermode);
		}
        public override void Render(StringBuilder strBuilder, RenderMode rendermode)
        {
			base.Render(strBuilder,rendermode );
		}
    }
}
