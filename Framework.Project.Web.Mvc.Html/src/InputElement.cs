/*
 * Renders a self-closing input tag whatever mode is requested. Each GetHtmlString call copies the
 * set properties into the attribute dictionary; DivElement then adds id, class and style, and the
 * base class writes the tag. Several attributes are written only for matching input types, and
 * numeric settings at zero count as unset.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class InputElement : DivElement 
     {
          #region "Variables"

          private const string inputTypeKeyword = "type";
          private const string nameAttrKeyword = "name";
          private const string valueAttrKeyword = "value";
          private const string disabledKeyword = "disabled";
          private const string readonlyKeyword = "readonly";
          private const string maxlengthKeyword = "maxlength";
          private const string sizeKeyword = "size";
          private const string tabIndexKeyword = "tabindex";
          private const string accesskeyKeyword = "accesskey";
          private const string checkedKeyword = "checked";
          

          private string _nameAttr = "";
          private string _valueAttr = "";
          
          /// <summary>
          /// none means no type attribute is written.
          /// </summary>
          private InputTypeEnum _inputType = InputTypeEnum.none;
          
          private bool _disabled = false;
          private bool _readonly = false;
          /// <summary>
          /// Zero means unset for maxlength, size and tabindex, so a tabindex of 0 can never be
          /// emitted; negative values are written as given.
          /// </summary>
          private int _maxLength = 0;
          private int _size = 0;
          private int _tabIndex = 0;
          private string _accesskey = "";
          private bool _checked = false;
          #endregion
          
          #region "Constructor"
          
          public InputElement() {
              this.elementName = "input";
          }
          
          #endregion
          
          #region "Display"
          
          public override string GetHtmlString(RenderMode rendermode = RenderMode.SelfClosing) {
              // The type is written as the enum member's name, e.g. InputTypeEnum.password gives
              // type="password".
              if (_inputType != InputTypeEnum.none)
                  base.AddOrChangeAttributes(inputTypeKeyword, Enum.GetName(typeof(InputTypeEnum), _inputType));
              if (!String.IsNullOrEmpty(_nameAttr))
                  base.AddOrChangeAttributes(nameAttrKeyword, _nameAttr);
              if (!String.IsNullOrEmpty(_valueAttr))
                  base.AddOrChangeAttributes(valueAttrKeyword, _valueAttr);
              if (_disabled)
                  base.AddOrChangeAttributes(disabledKeyword, disabledKeyword);
              // readonly and maxlength are written only for text and password inputs; for other
              // types the settings are kept but ignored.
              if (_readonly && (_inputType == InputTypeEnum.text || _inputType == InputTypeEnum.password))
                  base.AddOrChangeAttributes(readonlyKeyword, readonlyKeyword);
              if (_maxLength != 0 && (_inputType == InputTypeEnum.text || _inputType == InputTypeEnum.password))
                  base.AddOrChangeAttributes(maxlengthKeyword, _maxLength.ToString());
              // size and tabindex apply to every input type whenever they are non-zero.
              if (_size != 0 )
                  base.AddOrChangeAttributes(sizeKeyword, _size.ToString());
              if (_tabIndex != 0 )
                  base.AddOrChangeAttributes(tabIndexKeyword, _tabIndex.ToString());
              if (!String.IsNullOrEmpty(_accesskey) )
                  base.AddOrChangeAttributes(accesskeyKeyword, _accesskey);
              // checked is written only for checkbox and radio, and like disabled and readonly it
              // uses the attribute name as its value.
              if (_checked && (_inputType == InputTypeEnum.checkbox || _inputType == InputTypeEnum.radio))
                  base.AddOrChangeAttributes(checkedKeyword, checkedKeyword);
              
              // Once added, an attribute stays in the dictionary, so switching a flag off or
              // changing the type after a render does not remove what was already written.
              return base.GetHtmlString(RenderMode.SelfClosing);
          }
          
          /// <summary>
          /// Render also forces SelfClosing, so the tag never gets children or a closing tag.
          /// </summary>
          public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.SelfClosing ) {
              base.Render(strBuilder, RenderMode.SelfClosing);
          }
          
          #endregion
          
          #region "GetSet"
         
          public InputTypeEnum InputType
          {
              get { return _inputType; }
              set { _inputType = value; }
          }
          
          public string NameAttribute
          {
              get { return _nameAttr; }
              set { _nameAttr = value; }
          }
          
          public string ValueAttribute
          {
              get { return _valueAttr; }
              set { _valueAttr = value; }
          }
          
          public bool Disabled
          {
              get { return _disabled; }
              set { _disabled = value; }
          }
          
          public bool ReadOnly
          {
              get { return _readonly; }
              set { _readonly = value; }
          }
          
          public int MaxLength
          {
              get { return _maxLength; }
              set { _maxLength = value; }
          }
          
          public int Size
          {
              get { return _size; }
              set { _size = value; }
          }
          
          public int TabIndex
          {
              get { return _tabIndex; }
              set { _tabIndex = value; }
          }
          
          public string AccessKey
          {
              get { return _accesskey; }
              set { _accesskey = value; }
          }
          
          public bool Checked
          {
              get { return _checked; }
              set { _checked = value; }
          }
          #endregion
     }
}
