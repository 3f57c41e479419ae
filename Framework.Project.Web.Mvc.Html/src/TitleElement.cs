/*
 * Renders a title tag, always in NormalWithValue mode; the base class gives an empty title a
 * single space, producing <title> </title>.
 */
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class TitleElement : BaseElementWithAttribute 
     {
          public TitleElement() {
              this.elementName = "title";
          }
          
          public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue ) 
          {
              return base.GetHtmlString(RenderMode.NormalWithValue);
          }

          public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue  ) 
          {
              base.Render(strBuilder, RenderMode.NormalWithValue);
          }
     }
}  
