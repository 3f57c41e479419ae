/*
 * Renders a self-closing meta tag whatever mode is requested. ContentType selects which attributes
 * GetHtmlString adds first: either a name/content pair, or a UTF-8 charset declaration shaped by
 * htmlVersion.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class MetaElement : BaseElementWithAttribute 
     {
          
          private string _contentType_Name;
          private string _contentType_content;
          /// <summary>
          /// notSelected adds no attributes of its own, leaving only those set through Attributes.
          /// </summary>
          private MetaContentType _metaContentType = MetaContentType.notSelected;
          
          public MetaElement() 
          {
              this.elementName = "meta";
          }
          
          public override string GetHtmlString(RenderMode rendermode = RenderMode.SelfClosing) 
          {
               switch (_metaContentType) {
                  case MetaContentType.content :
                       // The content choice requires both a name and a content value; otherwise a
                       // plain Exception is thrown before any attribute is added.
                       if (String.IsNullOrEmpty(_contentType_Name) || String.IsNullOrEmpty(_contentType_content))
                           throw new Exception("Meta Type => Content Selected, But Content Name or Value Null");
                       AddOrChangeAttributes("name", _contentType_Name);
		               AddOrChangeAttributes("content", _contentType_content);
		               break;
		          case MetaContentType.charset :
		               
		               // HTML5 gets charset="utf-8", while HTML 4.01 and XHTML 1 get an http-equiv
		               // and content pair; any other version adds nothing.
		               switch (this.htmlVersion)
		               {
		                   case HtmlVersion.Html_v5 :
		                        AddOrChangeAttributes("charset", "utf-8");
		                        break;
		                   case HtmlVersion.Html_v401 :
		                        AddOrChangeAttributes("http-equiv", "content-type");
		                        AddOrChangeAttributes("content", "text/html; charset=utf-8");
		                        break;
		                   case HtmlVersion.XHtml_v1 :
		                        AddOrChangeAttributes("http-equiv", "content-type");
		                        AddOrChangeAttributes("content", "text/html; charset=utf-8");
		                        break;
		               }
		               break;
		      }

	          // Switching ContentType after a render leaves the earlier attributes in place, so
	          // keys from both choices can end up on the same tag.
	          return base.GetHtmlString (RenderMode.SelfClosing);       
         }
          
         public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.SelfClosing ) {
              base.Render(strBuilder, RenderMode.SelfClosing);
         }
          
         public MetaContentType ContentType
         {
              get { return _metaContentType; }
              set { _metaContentType= value; }
         }
          
         public string ContentType_Name
         {
              get { return _contentType_Name; }
              set { _contentType_Name = value; }
         }
          
         public string ContentType_Content
         {
              get { return _contentType_content; }
              set { _contentType_content = value; }
         }
     }
}
