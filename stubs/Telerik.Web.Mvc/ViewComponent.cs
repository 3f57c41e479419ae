// Stand-in for Telerik Extensions for ASP.NET MVC (Telerik.Web.Mvc.UI, .UI.Fluent): the component base,
// its builder, the factory and the client-side object writer, written from the framework's callers.
// Not the vendor's code; components write plain HTML and a jQuery call of their own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace Telerik.Web.Mvc.UI
{
	public interface IClientSideObjectWriter
	{
		IClientSideObjectWriter Start();
		IClientSideObjectWriter Append(string name, object value);
		IClientSideObjectWriter Append(string name, bool value, bool defaultValue);
		IClientSideObjectWriter AppendObject(string name, string json);
		void Complete();
	}

	public interface IClientSideObjectWriterFactory
	{
		IClientSideObjectWriter Create(string id, string type, TextWriter textWriter);
	}

	/// <summary>Writes jQuery('#id').type({name:value,...}); for a component.</summary>
	public class ClientSideObjectWriter : IClientSideObjectWriter
	{
		private readonly string id;
		private readonly string type;
		private readonly TextWriter writer;
		private readonly List<string> members = new List<string>();

		public ClientSideObjectWriter(string id, string type, TextWriter writer)
		{
			this.id = id;
			this.type = type;
			this.writer = writer;
		}

		public IClientSideObjectWriter Start()
		{
			members.Clear();
			return this;
		}

		public IClientSideObjectWriter Append(string name, object value)
		{
			string text;
			if (value == null) text = "null";
			else if (value is bool) text = (bool)value ? "true" : "false";
			else if (value is string) text = HttpUtility.JavaScriptStringEncode((string)value, true);
			else if (value is IFormattable) text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			else text = HttpUtility.JavaScriptStringEncode(value.ToString(), true);
			members.Add(name + ":" + text);
			return this;
		}

		/// <summary>Writes the value only when it differs from the default.</summary>
		public IClientSideObjectWriter Append(string name, bool value, bool defaultValue)
		{
			return value != defaultValue ? Append(name, (object)value) : this;
		}

		/// <summary>Writes a member whose value is already JavaScript.</summary>
		public IClientSideObjectWriter AppendObject(string name, string json)
		{
			members.Add(name + ":" + json);
			return this;
		}

		public void Complete()
		{
			writer.Write("jQuery('#" + id + "')." + type + "({" + string.Join(",", members) + "});");
		}
	}

	public class ClientSideObjectWriterFactory : IClientSideObjectWriterFactory
	{
		public IClientSideObjectWriter Create(string id, string type, TextWriter textWriter)
		{
			return new ClientSideObjectWriter(id, type, textWriter);
		}
	}

	/// <summary>
	/// A view component: writes its HTML and, after it, its initialization script in a script tag.
	/// </summary>
	public abstract class ViewComponentBase : IHtmlString
	{
		private string name;

		protected ViewComponentBase(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
		{
			ViewContext = viewContext;
			ClientSideObjectWriterFactory = clientSideObjectWriterFactory;
			HtmlAttributes = new RouteValueDictionaryAttributes();
			ScriptFileNames = new List<string>();
		}

		public ViewContext ViewContext { get; private set; }

		public IClientSideObjectWriterFactory ClientSideObjectWriterFactory { get; private set; }

		public IDictionary<string, object> HtmlAttributes { get; private set; }

		public IList<string> ScriptFileNames { get; private set; }

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>The name made fit for an element id: dots and brackets become underscores.</summary>
		public string Id
		{
			get { return name == null ? null : name.Replace(".", "_").Replace("[", "_").Replace("]", "_"); }
		}

		/// <summary>Checks the settings before rendering; components add their own checks.</summary>
		public virtual void VerifySettings()
		{
		}

		public virtual void WriteInitializationScript(TextWriter writer)
		{
		}

		public virtual void WriteHtml(HtmlTextWriter writer)
		{
			using (StringWriter script = new StringWriter())
			{
				WriteInitializationScript(script);
				if (script.GetStringBuilder().Length > 0)
					writer.Write("<script type=\"text/javascript\">" + script + "</script>");
			}
		}

		public string ToHtmlString()
		{
			using (StringWriter output = new StringWriter())
			{
				using (HtmlTextWriter writer = new HtmlTextWriter(output))
					WriteHtml(writer);
				return output.ToString();
			}
		}

		/// <summary>Returns the markup with its initialization script, and writes it to writer when one is given.</summary>
		public string ToHtmlStringWithInitScript(HtmlTextWriter writer = null)
		{
			string html = ToHtmlString();
			if (writer != null)
				writer.Write(html);
			return html;
		}

		private class RouteValueDictionaryAttributes : Dictionary<string, object>
		{
			public RouteValueDictionaryAttributes() : base(StringComparer.OrdinalIgnoreCase) { }
		}
	}

	public abstract class ViewComponentBuilderBase<TViewComponent, TBuilder> : IHtmlString
		where TViewComponent : ViewComponentBase
		where TBuilder : ViewComponentBuilderBase<TViewComponent, TBuilder>
	{
		protected ViewComponentBuilderBase(TViewComponent component)
		{
			Component = component;
		}

		protected internal TViewComponent Component { get; private set; }

		public TViewComponent ToComponent()
		{
			return Component;
		}

		public string ToHtmlString()
		{
			return Component.ToHtmlString();
		}
	}

	/// <summary>Creates the components for a view.</summary>
	public class ViewComponentFactory : IHideObjectMembers
	{
		public ViewComponentFactory(HtmlHelper htmlHelper, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
		{
			HtmlHelper = htmlHelper;
			ClientSideObjectWriterFactory = clientSideObjectWriterFactory;
		}

		public HtmlHelper HtmlHelper { get; private set; }

		public IClientSideObjectWriterFactory ClientSideObjectWriterFactory { get; private set; }

		public MenuBuilder Menu()
		{
			return new MenuBuilder(new Menu(HtmlHelper.ViewContext, ClientSideObjectWriterFactory));
		}
	}

	public static class HtmlHelperExtension
	{
		public static ViewComponentFactory Telerik(this HtmlHelper helper)
		{
			return new ViewComponentFactory(helper, new ClientSideObjectWriterFactory());
		}
	}
}
