/*
 * Minifies JavaScript or CSS text and, separately, compacts HTML with regular expressions. Content
 * made only of ASCII characters goes to the YUI compressors. Content with any other character goes
 * to CSimpleMinifier instead.
 */
using System;
using System.Text.RegularExpressions;
using Yahoo.Yui.Compressor;
using System.CodeDom.Compiler;

namespace Framework.Project.Web.Mvc
{
    public  static class CMinifierManager
    {
        static JavaScriptCompressor _YUICompressor;
        static CssCompressor _YUICssCompressor;

        /// <summary>
        /// Each YUI compressor is created on first use and then shared by every later call in the
        /// application domain.
        /// </summary>
        static JavaScriptCompressor YUICompressor
        {
            get
            {
                if (_YUICompressor == null) _YUICompressor = new JavaScriptCompressor();
                return _YUICompressor;
            }
        }

        static CssCompressor YUICssCompressor
        {
            get
            {
                if (_YUICssCompressor == null) _YUICssCompressor = new CssCompressor();
                return _YUICssCompressor;
            }
        }


        /// <summary>
        /// True when any character lies outside the range U+0000 to U+007F.
        /// </summary>
        static bool HasNonAsciiChars(string s)
        {
          Regex regExp = new Regex("[^\\u0000-\\u007F]");
          return regExp.IsMatch(s);
        }

        /// <summary>
        /// Returns the minified text. The content type selects JavaScript or CSS mode in whichever
        /// minifier is used, and the simple minifier is disposed after a single call.
        /// </summary>
        public static string MinifyContent(string content, JsOrCssContentType contentType)
        {
            string minifiedJsContent = "";
            bool isJs = contentType == JsOrCssContentType.JsContent;

            if (!HasNonAsciiChars(content))
            {
                if (isJs)
                    minifiedJsContent = YUICompressor.Compress(content);
                else
                    minifiedJsContent = YUICssCompressor.Compress(content);
            }
            else
            {
               CSimpleMinifier simpleMinifier = new CSimpleMinifier();
                minifiedJsContent = simpleMinifier.Minify(content, isJs, !isJs);
                simpleMinifier.Dispose();
                simpleMinifier = null;
                
            }

            return minifiedJsContent;
        }

        /// <summary>
        /// Three passes: drop runs of whitespace and tabs between tags and after line breaks, strip
        /// a surrounding space or control character next to punctuation and braces, then join ";"
        /// and a following newline.
        /// </summary>
        public static string MinifyHtml(string content)
        {
            string MinifiedHTML = content;

            MinifiedHTML = Regex.Replace(MinifiedHTML, @"(?<=[^])\t{2,}|(?<=[>])\s{2,}(?=[<])|(?<=[>])\s{2,11}(?=[<])|(?=[\n])\s{2,}", @"");

            MinifiedHTML = Regex.Replace(MinifiedHTML, @"[ \f\r\t\v]?([\n\xFE\xFF/{}[\];,<>*%&|^!~?:=])[\f\r\t\v]?", "$1");

            MinifiedHTML = MinifiedHTML.Replace(";\n",";");
           
            return MinifiedHTML;
        }
    }
}
