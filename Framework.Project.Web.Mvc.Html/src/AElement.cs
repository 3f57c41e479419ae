/*
 * Renders an anchor tag. Each GetHtmlString call first copies WebLink and Target into the shared
 * attribute dictionary. It then hands off to DivElement, which adds id, class and style before the
 * base class builds the markup. Both render entry points ignore the requested mode and use
 * NormalWithValue.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class AElement : DivElement 
     {  
          private const string hrefKeyword = "href";
          private const string targetKeyword = "target";
          
          private LinkOpeningLocation _target = LinkOpeningLocation.none;
          private string _frameName = "";
          private string _webLink = "";
          
          public AElement() {
              this.elementName = "a";
          }
          
          public override string GetHtmlString(RenderMode rendermode = RenderMode.NormalWithValue) {
              if (!String.IsNullOrEmpty(_webLink))
                  AddOrChangeAttributes(hrefKeyword, _webLink);

              // Target none adds nothing. _frame uses FrameName as the target value and adds
              // nothing when FrameName is empty. Any other member is written by its enum name, so
              // those names must match HTML target keywords.
              if (_target != LinkOpeningLocation.none)
              {
                  if (_target != LinkOpeningLocation._frame)
                     AddOrChangeAttributes(targetKeyword, Enum.GetName(typeof(LinkOpeningLocation), _target));
                  else
                     if (!String.IsNullOrEmpty(_frameName))
                         AddOrChangeAttributes(targetKeyword, _frameName);
              }
         
              return base.GetHtmlString(RenderMode.NormalWithValue);
          }
          
          public override void Render(StringBuilder strBuilder, RenderMode rendermode =  RenderMode.NormalWithValue ) {
              base.Render(strBuilder, RenderMode.NormalWithValue);
          }
          
          public string WebLink
          {
              get { return _webLink; }
              set { _webLink = value; }
          }
          
          public LinkOpeningLocation Target
          {
              get { return _target; }
              set { _target= value; }
          }
          
          public string FrameName
          {
              get { return _frameName; }
              set { _frameName = value; }
          }
     }
}
