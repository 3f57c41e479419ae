/*
 * Static helpers that build, split and read URLs and query strings for ASP.NET requests. Query
 * text comes from the URL after "?" for GET or from the whole request body for POST. It is parsed
 * into a NameValueCollection, which GetParameter reads and converts. Every GetUrlWithQueryString
 * overload ends in the dictionary version, which appends name=value pairs.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;
using Framework.Utils;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Framework.Web
{
	public class CWebHelper
	{
		public static string GetHostUrl(string Url)
		{
			var VURI = new Uri(Url);
			return VURI.Scheme + "://" + VURI.Host + ((VURI.Port != 80) ? ":" + VURI.Port : "") + "/";
		}

		public static string GetRootUrl(HttpRequest Request)
		{
			return Request.Url.Scheme + "://" + Request.Url.Authority + Request.ApplicationPath + (Request.ApplicationPath != "/" ? "/" : "");
		}

		public static string GetRootUrl()
		{
			return GetRootUrl(HttpContext.Current.Request);
		}

		public static string RemoveFileFromUrl(string Url)
		{
			string VFileName = Path.GetFileName(Url);
			return Url.Substring(0, Url.Length - VFileName.Length);
		}

		public static string GetQueryStringFromUrl(string Url)
		{
			string VQueryString = "";
			int VPos = Url.IndexOf("?");
			if ((VPos != -1) && (Url.Length > (VPos + 1)))
				VQueryString = Url.Substring(VPos + 1);
			return VQueryString;
		}

		public static string GetQueryStringFromStream(Stream Stream)
		{
			// Rewinds first so earlier reads don't shorten the result; the loop repeats because
			// Read may return fewer bytes than asked, and the bytes are decoded as ASCII.
			Stream.Position = 0;
			byte[] VBuffer = new byte[Stream.Length];
			int VRead = 0, VCount;
			while ((VRead < VBuffer.Length) && ((VCount = Stream.Read(VBuffer, VRead, VBuffer.Length - VRead)) > 0))
				VRead += VCount;
			return Encoding.ASCII.GetString(VBuffer);
		}

		public static string GetQueryStringFromRequest(HttpRequest Request)
		{
			// Any other verb yields an empty string.
			if (CUtils.InvariantCompare(Request.RequestType, "GET"))
				return GetQueryStringFromUrl(Request.Url.PathAndQuery);
			else
				if (CUtils.InvariantCompare(Request.RequestType, "POST"))
					return GetQueryStringFromStream(Request.InputStream);
				else
					return "";
		}

		public static string GetUrlWithQueryString(string Url, Dictionary<string, object> Parameters, bool RemoveEmptyParameters)
		{
			string VNewQueryString = "";
			foreach (KeyValuePair<string, object> VParameter in Parameters)
			{
				// With RemoveEmptyParameters, null, empty-text and numeric-zero values such as 0
				// or 0.0 are dropped.
				if (RemoveEmptyParameters && ((VParameter.Value == null) || (VParameter.Value.ToString() == "") ||
					(CConversion.IsNumericType(VParameter.Value.GetType()) && ((double)CConversion.ChangeType(VParameter.Value, typeof(double)) == 0))))
					continue;
				string VParameterTail = VParameter.Key + "=" + VParameter.Value;
				// A pair is skipped when its "Key=Value" text already occurs, ignoring case,
				// anywhere in Url or in the pairs built so far.
				if ((!string.IsNullOrEmpty(Url) && (Url.IndexOf(VParameterTail, StringComparison.OrdinalIgnoreCase) != -1)) || (VNewQueryString.IndexOf(VParameterTail, StringComparison.OrdinalIgnoreCase) != -1))
					continue;
				if (VNewQueryString.Length != 0)
					VNewQueryString += "&";
				VNewQueryString += VParameterTail;
			}
			if (!string.IsNullOrEmpty(Url))
				VNewQueryString = Url + (Url.Contains("?") ? "&" : "?") + VNewQueryString;
			return VNewQueryString;
		}

		public static string GetUrlWithQueryString(string Url, Dictionary<string, object> Parameters)
		{
			return GetUrlWithQueryString(Url, Parameters, true);
		}

		public static string GetUrlWithQueryString(string Url, string[] Names, object[] Values, bool RemoveEmptyParameters)
		{
			if (Names == null)
				throw new ArgumentNullException("Names");

			if (Values == null)
				throw new ArgumentNullException("Values");

			if (Names.Length != Values.Length)
				throw new ApplicationException("Names and Values lengths must be same !");

			Dictionary<string, object> VParameters = new Dictionary<string, object>();
			for (int I = 0; I < Names.Length; I++)
				VParameters.Add(Names[I], Values[I]);

			return GetUrlWithQueryString(Url, VParameters, RemoveEmptyParameters);
		}

		public static string GetUrlWithQueryString(string Url, string[] Names, params object[] Values)
		{
			return GetUrlWithQueryString(Url, Names, Values, true);

		}

		public static string GetUrlWithQueryString(string Url, string Name, object Value, bool RemoveEmptyParameters)
		{
			return GetUrlWithQueryString(Url, new[] { Name }, new[] { Value }, RemoveEmptyParameters);
		}

		public static string GetUrlWithQueryString(string Url, string Name, object Value)
		{
			return GetUrlWithQueryString(Url, Name, Value, true);
		}

		public static void FillQueryStringItems(NameValueCollection Values, string Url)
		{
			if (Url == null)
				return;

			int VPos = Url.IndexOf("?");

			if (VPos != -1)
				Url = Url.Substring(VPos + 1);

			// Pieces without "=" are skipped, a later repeat of a name overwrites the earlier
			// value, and splitting into at most two parts keeps extra "=" inside the value.
			foreach (var VParameter in Url.Split('&'))
			{
				var VValues = VParameter.Split(new[] { '=' }, 2);

				if (VValues.Length < 2)
					continue;

				Values[VValues[0]] = VValues[1];
			}
		}

		public static NameValueCollection GetParameters(string Url)
		{
			NameValueCollection VResult = new NameValueCollection();
			FillQueryStringItems(VResult, Url);
			return VResult;
		}

		public static T GetParameter<T>(NameValueCollection QueryString, string Name)
		{
			// A missing or empty value gives default(T) instead of converting.
			if (String.IsNullOrEmpty(QueryString[Name]))
				return default(T);
			else
				return CUtils.ConvertValue<T>(QueryString[Name]);
		}

		public static T GetParameter<T>(string Url, string Name)
		{
			return GetParameter<T>(GetParameters(Url), Name);
		}

		public static T GetParameter<T>(Uri Url, string Name)
		{
			return GetParameter<T>(Url.PathAndQuery, Name);
		}

		/// <summary>
		/// Removes script elements with their content and every other tag except opening or closing
		/// b, br, i, p and u; Singleline lets script bodies span lines.
		/// </summary>
		public static Regex HtmlTagRemover = new Regex("<script\\b[^>]*>.*?</script>|<\\s*(?!/?(?:br?|i|p|u)\\b[^>]*>)[^>]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public static string RemoveHtmlTags(string Value)
		{
			return HtmlTagRemover.Replace(Value, "");
		}
	}
}
