/*
 * Adds id, class and style settings, which are copied into the attribute dictionary before the
 * base renderer runs; most element classes here derive from it and so inherit those three. The
 * file also defines colgroup and center tags, which pass the caller's mode through, and dt, which
 * always renders in NormalWithValue mode.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class DivElement : BaseElementWithAttribute 
     {
          private string _id = "";
          private string _className = "";          
          private string _inlineStyle = "";
          
          public DivElement() {
              this.elementName = "div";
          }
          
          /// <summary>
          /// Only non-empty settings are copied, so clearing a property does not remove an
          /// attribute written by an earlier render. Emptying the entry through Attributes hides it
          /// instead.
          /// </summary>
          public override string GetHtmlString(RenderMode rendermode  ) 
          {
              if (!String.IsNullOrEmpty(_id))
                  AddOrChangeAttributes("id", _id);

              if (!String.IsNullOrEmpty(_className))
                  AddOrChangeAttributes("class", _className);

              if (!String.IsNullOrEmpty(_inlineStyle))
                  AddOrChangeAttributes("style", _inlineStyle);

              return base.GetHtmlString(rendermode);
          }
          
          public string Id
          {
              get { return _id; }
              set { _id = value; }
          }
          
          public string className
          {
              get { return _className; }
              set { _className = value; }
          }
          
          public string InlineStyle
          {
              get { return _inlineStyle; }
              set { _inlineStyle = value; }
          }
     }

     /// <summary>
     /// Only the tag name differs from div; the caller's mode is used as given.
     /// </summary>
     public class ColGroupElement : DivElement
     {
         public ColGroupElement()
         {
             this.elementName = "colgroup";
         }

         public override string GetHtmlString(RenderMode rendermode  )
         {
             return base.GetHtmlString(rendermode);
         }

         public override void Render(StringBuilder strBuilder, RenderMode rendermode  )
         {
             base.Render(strBuilder, rendermode);
         }
     }

     public class DtElement : DivElement
     {
         public DtElement()
         {
             this.elementName = "dt";
         }

         /// <summary>
         /// The requested mode is ignored, so a dt always gets open and close tags with its value
         /// and children.
         /// </summary>
         public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue)
         {
             return base.GetHtmlString(RenderMode.NormalWithValue);
         }

         public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.NormalWithValue)
         {
             base.Render(strBuilder, RenderMode.NormalWithValue);
         }
     }

     public class centerElement : DivElement
     {
         public centerElement()
         {
             this.elementName = "center";
         }

         public override string GetHtmlString(RenderMode rendermode)
         {
             return base.GetHtmlString(rendermode);
         }

         public override void Render(StringBuilder strBuilder, RenderMode rendermode)
         {
             base.Render(strBuilder, rendermode);
         }
     }

}
