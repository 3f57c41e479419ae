/*
 * Produces an element whose tag name is the literal http:, e.g. <http: id="a">text</http:> in
 * NormalWithValue mode. It handles id, class and style the same way as DivElement but derives
 * directly from the base class.
 */
using System;

namespace Framework.Project.Web.Mvc.Html 
{
     public class MailHttpElement : BaseElementWithAttribute 
     {
          private string _id = "";
          private string _className = "";          
          private string _inlineStyle = "";
          
          public MailHttpElement() {
              this.elementName = "http:";
          }
          
          /// <summary>
          /// Empty settings are skipped, so attributes from an earlier render remain.
          /// </summary>
          public override string GetHtmlString(RenderMode rendermode ) 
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
}
