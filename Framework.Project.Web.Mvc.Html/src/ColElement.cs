/*
 * Renders a col tag; both overrides pass the caller's mode straight through, so SelfClosing or
 * NormalWithValue must be chosen by the caller.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class ColElement : DivElement 
     {
          
          public ColElement() 
          {
              this.elementName = "col";
          }
          
          public override string GetHtmlString(RenderMode rendermode) 
          {
              return  base.GetHtmlString(rendermode);
          }
          
          public override void Render(StringBuilder strBuilder, RenderMode rendermode) {
              base.Render(strBuilder,rendermode );
          }
     }
}
