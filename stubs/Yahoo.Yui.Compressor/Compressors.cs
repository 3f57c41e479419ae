// Stand-in for Yahoo.Yui.Compressor: only JavaScriptCompressor and CssCompressor with Compress(string),
// written from the caller (CMinifierManager). Not the vendor's code; NUglify does the minifying.
using System;
using System.Linq;
using NUglify;

namespace Yahoo.Yui.Compressor
{
	/// <summary>
	/// Minifies a script. A script that does not parse throws, with the parser's messages.
	/// </summary>
	public class JavaScriptCompressor
	{
		public string Compress(string source)
		{
			return Check(Uglify.Js(source ?? ""));
		}

		internal static string Check(UglifyResult result)
		{
			if (result.HasErrors)
				throw new InvalidOperationException(string.Join("; ", result.Errors.Where(e => e.IsError).Select(e => e.ToString())));
			return result.Code ?? "";
		}
	}

	/// <summary>
	/// Minifies a stylesheet.
	/// </summary>
	public class CssCompressor
	{
		public string Compress(string source)
		{
			return JavaScriptCompressor.Check(Uglify.Css(source ?? ""));
		}
	}
}
