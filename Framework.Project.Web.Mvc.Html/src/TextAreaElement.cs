/*
 * Renders a textarea in NormalWithValue mode whatever mode is requested, so its content comes from
 * elementValue and any children between the open and close tags. Name, disabled, readonly,
 * tabindex, accesskey, cols and rows are copied into the attributes on each GetHtmlString call,
 * before DivElement adds id, class and style.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class TextAreaElement : DivElement 
     {
          private const string disabledKeyword = "disabled";
          private const string readonlyKeyword = "readonly";
          private const string nameAttrKeyword = "name";
          private const string tabIndexKeyword = "tabindex";
          private const string accesskeyKeyword = "accesskey";
          private const string colsKeyword = "cols";
          private const string rowsKeyword = "rows";
          
          
          private bool _disabled = false;
          private bool _readonly = false;
          /// <summary>
          /// Zero means unset: cols, rows and tabindex are written only when non-zero.
          /// </summary>
          private int _cols = 0;
          private int _rows = 0;
          private string _nameAttr = "";
          private int _tabIndex = 0;
          private string _accesskey = "";
          
          public TextAreaElement() {
              this.elementName = "textarea";
          }
          
          public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue) {
              if (!String.IsNullOrEmpty(_nameAttr))
                  AddOrChangeAttributes(nameAttrKeyword, _nameAttr);
                  
              // Flags are written with the attribute name as their value, e.g.
              // readonly="readonly"; readonly here is applied without any type check.
              if (_disabled)
                  AddOrChangeAttributes(disabledKeyword, disabledKeyword);
              if (_readonly)
                  AddOrChangeAttributes(readonlyKeyword, readonlyKeyword);
              // A tabindex of 0 cannot be emitted, since 0 is the unset marker; negative values
              // are written.
              if (_tabIndex != 0)
                  AddOrChangeAttributes(tabIndexKeyword, _tabIndex.ToString());

              if (!String.IsNullOrEmpty(_accesskey))
                  AddOrChangeAttributes(accesskeyKeyword, _accesskey);
      
              // Example: ColCount 40 and RowCount 5 give cols="40" rows="5".
              if (_cols != 0)
                  AddOrChangeAttributes(colsKeyword, _cols.ToString());

              if (_rows != 0)
                  AddOrChangeAttributes(rowsKeyword, _rows.ToString());

              // An empty textarea renders as an open tag followed immediately by the close tag,
              // because the value slot is then empty.
              return base.GetHtmlString(RenderMode.NormalWithValue);
          }
          
          public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue ) {
              base.Render(strBuilder, RenderMode.NormalWithValue);
          }
          
          public string NameAttribute
          {
              get { return _nameAttr; }
              set { _nameAttr = value; }
          }
          
          public int ColCount
          {
              get { return _cols; }
              set { _cols = value; }
          }
          
          public int RowCount
          {
              get { return _rows; }
              set { _rows = value; }
          }
          
          public bool Disabled
          {
              get { return _disabled; }
              set { _disabled = value; }
          }
          
          public bool ReadOnly {
              get { return _readonly; }
              set { _readonly = value; }
          }
          
          public string AccessKey
          {
              get { return _accesskey; }
              set { _accesskey = value; }
          }
          
          public int TabIndex
          {
              get { return _tabIndex; }
              set { _tabIndex = value; }
          }
     }
}
