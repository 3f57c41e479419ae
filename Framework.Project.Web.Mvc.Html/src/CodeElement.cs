/*
 * Renders a code tag in NormalWithValue mode whatever mode is asked for. A non-empty InlineCode
 * overwrites elementValue on each render, while an empty one leaves the current value.
 */
using System;

namespace Framework.Project.Web.Mvc.Html 
{
     public class CodeElement : DivElement 
     {
          private string _inlineCode = "";

          public CodeElement() {
              elementName = "code";
          }

          public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue ) 
          {
              if ( !String.IsNullOrEmpty (_inlineCode))
                   elementValue = _inlineCode;

              return base.GetHtmlString(RenderMode.NormalWithValue);
          }          

          public string InlineCode
          {
              get { return _inlineCode; }
              set { _inlineCode = value; }
          }    
     }
}
