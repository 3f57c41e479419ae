/*
 * Renders a td cell. Background colour, alignment, size and span settings are copied into the
 * attributes on each GetHtmlString call, before DivElement and the base renderer run, and the
 * caller's mode passes straight through.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class TableCellElement : DivElement 
     {
          
          private const string textAlignKeyword = "align";
          private const string bgColorKeyword = "bgcolor";
          private const string valignKeyword = "valign";
          private const string heightKeyword = "height";
          private const string widthKeyword = "width";
          private const string colSpanKeyword = "colspan";
          private const string rowSpanKeyword = "rowspan";
          
          private string _bgColor = "" ;
          private string _height = "" ;
          private string _width = "" ;
          /// <summary>
          /// Zero means no span attribute; any other value, negative included, is written with
          /// ToString.
          /// </summary>
          private int _colSpan = 0;
          private int _rowSpan = 0;
          /// <summary>
          /// none on either alignment means no attribute. Other members are written by their enum
          /// member name, so the names double as attribute values.
          /// </summary>
          private TableTextAlign _textAlign = TableTextAlign.none ;
          private VerticalAlignEnum _valign = VerticalAlignEnum.none;
          
          public TableCellElement() {
              this.elementName = "td";
          }
          
          public override string GetHtmlString(RenderMode rendermode) {
              if (!String.IsNullOrEmpty(_bgColor))
                  base.AddOrChangeAttributes(bgColorKeyword, _bgColor);
              if (TableTextAlign.none != _textAlign)
                  base.AddOrChangeAttributes(textAlignKeyword, Enum.GetName(typeof(TableTextAlign), _textAlign));
              if (VerticalAlignEnum.none != _valign)
                  base.AddOrChangeAttributes(valignKeyword, Enum.GetName(typeof(VerticalAlignEnum), _valign));
              // Height and width are free-form strings, so "40" or "50%" are written verbatim.
              if (!String.IsNullOrEmpty(_height))
                  base.AddOrChangeAttributes(heightKeyword, _height);
              if (!String.IsNullOrEmpty(_width))
                  base.AddOrChangeAttributes(widthKeyword, _width);
              if (_colSpan != 0)
                  base.AddOrChangeAttributes(colSpanKeyword, _colSpan.ToString());
              if (_rowSpan != 0)
                  base.AddOrChangeAttributes(rowSpanKeyword, _rowSpan.ToString());
              
              // Attributes stay in the dictionary once written, so resetting a property to its
              // default after a render does not remove the earlier attribute.
              return base.GetHtmlString(rendermode);
          }
          
          /// <summary>
          /// Passes the mode through; only NormalWithValue writes both the cell's text and its
          /// children.
          /// </summary>
          public override void Render(StringBuilder strBuilder, RenderMode rendermode) {
              base.Render(strBuilder, rendermode );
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
          
          public string Width
          {
              get { return _width; }
              set { _width = value; }
          }
          
          public int ColSpan
          {
              get { return _colSpan; }
              set { _colSpan = value; }
          }
          
          public int RowSpan
          {
              get { return _rowSpan; }
              set { _rowSpan = value; }
          }
     }
}
