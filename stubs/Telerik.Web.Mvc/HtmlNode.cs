// Stand-in for Telerik Extensions for ASP.NET MVC (Telerik.Web.Mvc.UI): the HTML node the components
// build their markup with; written from the callers, not the vendor's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace Telerik.Web.Mvc.UI
{
	public interface IHtmlNode
	{
		IList<IHtmlNode> Children { get; }
		IHtmlNode Attribute(string key, string value);
		IDictionary<string, string> Attributes();
		IHtmlNode Attributes<TKey, TValue>(IDictionary<TKey, TValue> attributes);
		IHtmlNode AddClass(params string[] classes);
		IHtmlNode PrependClass(params string[] classes);
		IHtmlNode Css(string key, string value);
		IHtmlNode Text(string text);
		IHtmlNode Html(string html);
		IHtmlNode AppendTo(IHtmlNode parent);
		void WriteTo(TextWriter writer);
	}

	/// <summary>An element with attributes, inline style, and either child nodes or an inner text.</summary>
	public class HtmlElement : IHtmlNode
	{
		private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		private readonly List<string> classes = new List<string>();
		private readonly List<KeyValuePair<string, string>> styles = new List<KeyValuePair<string, string>>();
		private readonly List<IHtmlNode> children = new List<IHtmlNode>();
		private string innerHtml;

		public HtmlElement(string tagName)
		{
			TagName = tagName;
		}

		public string TagName { get; private set; }

		public IList<IHtmlNode> Children
		{
			get { return children; }
		}

		public IHtmlNode Attribute(string key, string value)
		{
			if (key == "class")
			{
				classes.Clear();
				return AddClass((value ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
			attributes[key] = value;
			return this;
		}

		public IDictionary<string, string> Attributes()
		{
			return attributes;
		}

		public IHtmlNode Attributes<TKey, TValue>(IDictionary<TKey, TValue> values)
		{
			if (values != null)
				foreach (KeyValuePair<TKey, TValue> item in values)
					Attribute(Convert.ToString(item.Key), Convert.ToString(item.Value));
			return this;
		}

		public IHtmlNode AddClass(params string[] names)
		{
			foreach (string name in names)
				if (!classes.Contains(name)) classes.Add(name);
			return this;
		}

		public IHtmlNode PrependClass(params string[] names)
		{
			classes.InsertRange(0, names.Where(n => !classes.Contains(n)));
			return this;
		}

		public IHtmlNode Css(string key, string value)
		{
			styles.RemoveAll(s => s.Key == key);
			styles.Add(new KeyValuePair<string, string>(key, value));
			return this;
		}

		public IHtmlNode Text(string text)
		{
			innerHtml = HttpUtility.HtmlEncode(text);
			children.Clear();
			return this;
		}

		public IHtmlNode Html(string html)
		{
			innerHtml = html;
			children.Clear();
			return this;
		}

		public IHtmlNode AppendTo(IHtmlNode parent)
		{
			parent.Children.Add(this);
			return this;
		}

		private static readonly string[] voidTags = { "input", "img", "br", "hr", "link", "meta" };

		public void WriteTo(TextWriter writer)
		{
			writer.Write("<" + TagName);
			if (classes.Count > 0)
				writer.Write(" class=\"" + HttpUtility.HtmlAttributeEncode(string.Join(" ", classes)) + "\"");
			string style = null;
			attributes.TryGetValue("style", out style);
			if (styles.Count > 0)
				style = string.Join(";", styles.Select(s => s.Key + ":" + s.Value)) + (string.IsNullOrEmpty(style) ? "" : ";" + style);
			foreach (KeyValuePair<string, string> item in attributes)
				if (item.Key != "style")
					writer.Write(" " + item.Key + "=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"");
			if (!string.IsNullOrEmpty(style))
				writer.Write(" style=\"" + HttpUtility.HtmlAttributeEncode(style) + "\"");
			if (voidTags.Contains(TagName) && children.Count == 0 && innerHtml == null)
			{
				writer.Write(" />");
				return;
			}
			writer.Write(">");
			if (innerHtml != null)
				writer.Write(innerHtml);
			foreach (IHtmlNode child in children)
				child.WriteTo(writer);
			writer.Write("</" + TagName + ">");
		}
	}
}
