/*
 * Renders a self-closing img tag whatever mode is requested. Before that, it copies source,
 * alternate text, width and height into the attributes, and DivElement adds id, class and style.
 */
using System;
using System.Text;

namespace Framework.Project.Web.Mvc.Html 
{
     public class ImgElement : DivElement 
     {
          private string _src = "";
          private string _alt = "";
          /// <summary>
          /// Width and height are strings written verbatim, e.g. "100" gives width="100"; an empty
          /// string leaves the attribute out.
          /// </summary>
          private string _imageWidth = "";
          private string _imageHeight = "";
          
          private const string srcKeyword = "src";
          private const string altKeyword = "alt";
          private const string widthKeyword = "width";
          private const string heightKeyword = "height";
          
          public ImgElement() {
              this.elementName = "img";
          }
          
          /// <summary>
          /// Skipped empty fields do not clear values that an earlier render already stored.
          /// </summary>
          public override string GetHtmlString(RenderMode rendermode = RenderMode.SelfClosing) {
              if (!String.IsNullOrEmpty(_src))
                  AddOrChangeAttributes(srcKeyword, _src);
              if (!String.IsNullOrEmpty(_alt))
                  AddOrChangeAttributes(altKeyword, _alt);
              if (!String.IsNullOrEmpty(_imageWidth))
                  AddOrChangeAttributes(widthKeyword, _imageWidth);
              if (!String.IsNullOrEmpty(_imageHeight))
                  AddOrChangeAttributes(heightKeyword, _imageHeight);

             // In SelfClosing mode a non-empty elementValue is also written as a value attribute,
             // and children are not emitted.
             return  base.GetHtmlString(RenderMode.SelfClosing);
          }
          
          public override void Render(StringBuilder strBuilder, RenderMode rendermode = RenderMode.SelfClosing ) 
          {
             base.Render(strBuilder, RenderMode.SelfClosing);
          }
          
          /// <summary>
          /// The caption text is written as the alt attribute.
          /// </summary>
          public string ImageCaption
          {
              get { return _alt; }
              set { _alt = value; }
          }
          
          public string ImageUrl
          {
              get { return _src; }
              set { _src = value; }
          }
          
          public string ImageWidth
          {
              get { return _imageWidth; }
              set { _imageWidth = value; }
          }
          
          public string ImageHeight
          {
              get { return _imageHeight; }
              set { _imageHeight = value; }
          }
     }
}
