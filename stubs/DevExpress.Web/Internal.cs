// Stand-in for the DevExpress ASP.NET web controls' internal helpers (DevExpress.Web.ASPxClasses.Internal):
// RenderUtils, HttpUtils, ResourceManager and its registrators, written from the callers in this tree.
// It is a stand-in, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses.Internal
{
	/// <summary>Small rendering helpers.</summary>
	public static class RenderUtils
	{
		public static TableCell CreateTableCell() { return new TableCell(); }
		public static TableRow CreateTableRow() { return new TableRow(); }
		public static Table CreateTable() { return new Table(); }

		/// <summary>Renders a control into a string.</summary>
		public static string GetRenderResult(Control control)
		{
			using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
			using (HtmlTextWriter writer = new HtmlTextWriter(text))
			{
				control.RenderControl(writer);
				writer.Flush();
				return text.ToString();
			}
		}

		/// <summary>Renders a control into a string and appends a script (wrapped in a script block) after it.</summary>
		public static string GetRenderResult(Control control, string script)
		{
			string html = GetRenderResult(control);
			if (string.IsNullOrEmpty(script)) return html;
			return html + GetScriptHtml(script);
		}

		public static string GetScriptHtml(string script) { return GetScriptHtml(script, null); }

		/// <summary>A script block; a control's startup script carries the id "dxss_" + its client id.</summary>
		public static string GetScriptHtml(string script, string id)
		{
			return "<script" + (string.IsNullOrEmpty(id) ? "" : " id=\"" + HttpUtility.HtmlAttributeEncode(id) + "\"") + " type=\"text/javascript\">//<![CDATA[\n" + script + "\n//]]>\n</script>";
		}

		public static void WriteScriptBlock(HtmlTextWriter writer, string script) { writer.Write(GetScriptHtml(script)); }

		public static void WriteScriptBlock(HtmlTextWriter writer, string script, string id) { writer.Write(GetScriptHtml(script, id)); }

		/// <summary>A JavaScript string literal.</summary>
		public static string GetScriptString(string value)
		{
			return HttpUtility.JavaScriptStringEncode(value ?? "", true);
		}

		/// <summary>A JavaScript literal for a value (strings, numbers, booleans, dates, arrays, dictionaries).</summary>
		public static string GetScriptValue(object value)
		{
			if (value == null || value is DBNull) return "null";
			if (value is string) return GetScriptString((string)value);
			if (value is bool) return (bool)value ? "true" : "false";
			if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				return string.Format(CultureInfo.InvariantCulture, "new Date({0},{1},{2},{3},{4},{5},{6})", date.Year, date.Month - 1, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond);
			}
			if (value is IConvertible && !(value is Enum) && !(value is char)) return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is Enum || value is char) return GetScriptString(value.ToString());
			return new JavaScriptSerializer().Serialize(value);
		}

		/// <summary>Resolves "~/" against the application path ("~//a" as "~/a", as VirtualPathUtility.ToAbsolute does);
		/// other urls stay as they are.</summary>
		public static string ResolveUrl(string url)
		{
			if (string.IsNullOrEmpty(url) || !url.StartsWith("~/", StringComparison.Ordinal)) return url;
			string root = HttpRuntime.AppDomainAppVirtualPath ?? "/";
			return (root.EndsWith("/") ? root : root + "/") + url.Substring(2).TrimStart('/');
		}
	}

	/// <summary>Access to the current request and per-request objects.</summary>
	public static class HttpUtils
	{

		public static HttpRequest GetRequest()
		{
			return HttpContext.Current != null ? HttpContext.Current.Request : null;
		}


		/// <summary>The object kept under key in the current request's Items; made (and kept) when it is missing.</summary>
		public static T GetContextObject<T>(string key) where T : class, new()
		{
			HttpContext context = HttpContext.Current;
			if (context == null) return null;
			T value = context.Items[key] as T;
			if (value == null)
			{
				value = new T();
				context.Items[key] = value;
			}
			return value;
		}
	}

	/// <summary>Keeps resources (script or style sheet urls) registered for a page, and the queue of those to render.</summary>
	public abstract class ResourceRegistrator
	{
		readonly Dictionary<string, string> FRegistredResources = new Dictionary<string, string>();
		readonly List<string> FResourcesForRender = new List<string>();

		public Dictionary<string, string> RegistredResources { get { return FRegistredResources; } }
		public List<string> ResourcesForRender { get { return FResourcesForRender; } }

		/// <summary>Writes the queued resources, each once.</summary>
		public void RenderResources(Page page, HtmlTextWriter writer)
		{
			foreach (string url in FResourcesForRender)
				RenderResource(writer, url);
		}

		protected abstract void RenderResource(HtmlTextWriter writer, string url);
	}

	public class ScriptResourceRegistrator : ResourceRegistrator
	{
		protected override void RenderResource(HtmlTextWriter writer, string url)
		{
			writer.Write("<script type=\"text/javascript\" src=\"" + HttpUtility.HtmlAttributeEncode(url) + "\"></script>");
		}
	}

	public class CssResourceRegistrator : ResourceRegistrator
	{
		protected override void RenderResource(HtmlTextWriter writer, string url)
		{
			writer.Write("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\" />");
		}
	}

	/// <summary>Script blocks registered by key, and the queue of those to render.</summary>
	public class ScriptBlocksRegistrator
	{
		readonly Dictionary<string, string> FRegistredScriptBlocks = new Dictionary<string, string>();
		readonly List<string> FScriptBlocksForRender = new List<string>();

		public Dictionary<string, string> RegistredScriptBlocks { get { return FRegistredScriptBlocks; } }
		public List<string> ScriptBlocksForRender { get { return FScriptBlocksForRender; } }

		public void RenderScriptBlocks(Page page, HtmlTextWriter writer)
		{
			foreach (string script in FScriptBlocksForRender)
				RenderUtils.WriteScriptBlock(writer, script);
		}
	}

	/// <summary>The per-request resource registrators.</summary>
	public static class ResourceManager
	{
		const string ScriptKey = "DXScriptRegistrator", CssKey = "DXCssRegistrator", BlocksKey = "DXScriptBlocksRegistrator";

		[ThreadStatic] static ScriptResourceRegistrator FScript;
		[ThreadStatic] static CssResourceRegistrator FCss;
		[ThreadStatic] static ScriptBlocksRegistrator FBlocks;

		public static ScriptResourceRegistrator ScriptRegistrator
		{
			get { return HttpContext.Current != null ? HttpUtils.GetContextObject<ScriptResourceRegistrator>(ScriptKey) : (FScript ?? (FScript = new ScriptResourceRegistrator())); }
		}

		public static CssResourceRegistrator CssRegistrator
		{
			get { return HttpContext.Current != null ? HttpUtils.GetContextObject<CssResourceRegistrator>(CssKey) : (FCss ?? (FCss = new CssResourceRegistrator())); }
		}

		public static ScriptBlocksRegistrator ScriptBlocksRegistrator
		{
			get { return HttpContext.Current != null ? HttpUtils.GetContextObject<ScriptBlocksRegistrator>(BlocksKey) : (FBlocks ?? (FBlocks = new ScriptBlocksRegistrator())); }
		}

		/// <summary>The vendor's embedded scripts are not in the stand-in (its controls need none), so nothing is registered:
		/// a page would otherwise link a script that no one serves.</summary>
		public static void RegisterScriptResource(Page page, Type type, string resourceName)
		{
		}


		public static void RenderScriptResources(Page page, HtmlTextWriter writer) { ScriptRegistrator.RenderResources(page, writer); }
		public static void RenderCssResources(Page page, HtmlTextWriter writer) { CssRegistrator.RenderResources(page, writer); }
		public static void RenderScriptBlocks(Page page, HtmlTextWriter writer) { ScriptBlocksRegistrator.RenderScriptBlocks(page, writer); }
	}
}
