/*
 * Renders a line break whose form depends on htmlVersion: HTML 4.01 gets a bare start tag, while
 * XHTML 1 and HTML5 get a self-closing tag.
 */
namespace Framework.Project.Web.Mvc.Html 
{
     public class BrElement : DivElement 
     {
        private const string StartTagFormat = "<{0}>";
        private const string SelfClosingFormat = "<{0} />";
          
          public BrElement() {
              elementName = "br";
          }

          /// <summary>
          /// Both formats lack the {1} and {2} slots, so attributes and any value are never emitted
          /// for br. The mode argument is ignored and the choice follows htmlVersion.
          /// </summary>
          protected override string GetTagFormat(RenderMode renderMode = RenderMode.SelfClosing ) 
          {

              string format = "";

                switch (htmlVersion)
                {
                    case HtmlVersion.Html_v401:
                        format = StartTagFormat;
                        break;
                    case HtmlVersion.XHtml_v1:
                        format = SelfClosingFormat;
                        break;
                    case HtmlVersion.Html_v5:
                        format = SelfClosingFormat;
                        break;
                }

                return format;
          }

          public override string GetHtmlString(RenderMode rendermode = RenderMode.SelfClosing) {

              // Stays SelfClosing for any version not listed; the mode the caller asked for is
              // ignored.
              RenderMode tmpRendermode = RenderMode.SelfClosing;

              switch (htmlVersion)
              {
                  case HtmlVersion.Html_v401:
                      tmpRendermode = RenderMode.Starting;
                      break;
                  case HtmlVersion.XHtml_v1:
                      tmpRendermode = RenderMode.SelfClosing;
                      break;
                  case HtmlVersion.Html_v5:
                      tmpRendermode = RenderMode.SelfClosing;
                      break;
              }
              
              return  base.GetHtmlString(tmpRendermode);
          }

     }
}
