using System;
using System.Text;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Minifier for scripts and styles the YUI compressors are not given (text with non-ASCII
    /// characters): removes comments and line breaks and collapses white space, leaving string
    /// literals as they are.
    /// </summary>
    public class CSimpleMinifier : IDisposable
    {
        private const string Punctuation = "{}()[];,:=+-*/<>!&|?";

        /// <summary>
        /// IsJs also removes // line comments and keeps the line breaks that may end a statement.
        /// Styles (IsCss) need nothing more than the common rules.
        /// </summary>
        public string Minify(string Content, bool IsJs, bool IsCss)
        {
            if (string.IsNullOrEmpty(Content))
                return "";
            StringBuilder result = new StringBuilder(Content.Length);
            bool pendingSpace = false;
            int i = 0;
            while (i < Content.Length)
            {
                char c = Content[i];
                char next = i + 1 < Content.Length ? Content[i + 1] : '\0';
                if (c == '/' && next == '*')
                {
                    int end = Content.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? Content.Length : end + 2;
                    pendingSpace = true;
                    continue;
                }
                if (IsJs && c == '/' && next == '/' && (i == 0 || Content[i - 1] != '\\'))
                {
                    int end = Content.IndexOf('\n', i);
                    i = end < 0 ? Content.Length : end;
                    continue;
                }
                if (char.IsWhiteSpace(c))
                {
                    // A line break ends a script statement where no semicolon was written.
                    if (IsJs && (c == '\n') && result.Length > 0 && Punctuation.IndexOf(result[result.Length - 1]) < 0)
                    {
                        result.Append('\n');
                        pendingSpace = false;
                    }
                    else if (result.Length > 0 && result[result.Length - 1] != '\n')
                        pendingSpace = true;
                    i++;
                    continue;
                }
                if (pendingSpace && Punctuation.IndexOf(c) < 0 && result.Length > 0 && Punctuation.IndexOf(result[result.Length - 1]) < 0)
                    result.Append(' ');
                pendingSpace = false;
                if (c == '"' || c == '\'')
                {
                    int start = i++;
                    while (i < Content.Length && Content[i] != c && Content[i] != '\n')
                        i += Content[i] == '\\' ? 2 : 1;
                    i = Math.Min(i + 1, Content.Length);
                    result.Append(Content, start, i - start);
                    continue;
                }
                result.Append(c);
                i++;
            }
            return result.ToString().Trim();
        }

        public void Dispose()
        {
        }
    }
}
