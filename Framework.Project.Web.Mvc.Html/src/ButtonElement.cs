/*
 * Renders a button tag. The name, value, type and disabled settings are copied into the attributes
 * on each GetHtmlString call, before DivElement and the base renderer run. Both render methods
 * pass the caller's mode through unchanged.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class ButtonElement : DivElement 
     {  
          private const string nameAttrKeyword = "name";
          private const string valueAttrKeyword = "value";
          private const string typeAttrKeyword = "type";
          private const string disabledKeyword = "disabled";
          
          private bool _disabled = false;
          private string _name = "";
          private string _value = "";
          private ButtonTypeEnum _type = ButtonTypeEnum.button;
          
          public ButtonElement() {
              this.elementName = "button";
          }
          
          public override string GetHtmlString(RenderMode rendermode) {
              if (!String.IsNullOrEmpty(_name))
                  AddOrChangeAttributes(nameAttrKeyword, _name);
              if (!String.IsNullOrEmpty(_value))
                  AddOrChangeAttributes(valueAttrKeyword, _value);

              // Type is always written, defaulting to button, as the enum member's name.
              AddOrChangeAttributes(typeAttrKeyword, Enum.GetName(typeof(ButtonTypeEnum),_type));

              // The boolean attribute is written as disabled="disabled"; turning Disabled off
              // later leaves the attribute set by an earlier render.
              if (_disabled)
                  AddOrChangeAttributes(disabledKeyword, disabledKeyword);

              // Value goes into the value attribute; the button's visible text comes from
              // elementValue in NormalWithValue mode.
              return base.GetHtmlString(rendermode);
          }
          
          public override void Render(StringBuilder strBuilder, RenderMode rendermode) {
              base.Render(strBuilder,rendermode );
          }
          
          public ButtonTypeEnum Type
          {
              get { return _type; }
              set { _type= value; }
          }
          
          public string Name
          {
              get { return _name; }
              set { _name = value; }
          }

          public string Value
          {
              get { return _value; }
              set { _value = value; }
          }
          
          public bool Disabled
          {
              get { return _disabled; }
              set { _disabled = value; }
          }
     }
}
