// Stand-in for Telerik.Web.UI's RadSlider: only the members WebControls.cs and CTrackBar call, written
// from those callers. Not the vendor's code; it renders a plain range input of its own.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class RadSlider : WebControl
	{
		public RadSlider() : base(HtmlTextWriterTag.Input)
		{
			MaximumValue = 100;
		}

		public bool AutoPostBack { get; set; }

		/// <summary>Script of a function(s, e) run when the value changes on the client.</summary>
		public string OnClientValueChanged { get; set; }

		public decimal Value { get; set; }

		public decimal MinimumValue { get; set; }

		public decimal MaximumValue { get; set; }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "range");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute("min", MinimumValue.ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute("max", MaximumValue.ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value.ToString(CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(OnClientValueChanged))
				writer.AddAttribute("onchange", "(" + OnClientValueChanged + ")(this, {})" + (AutoPostBack && Page != null ? ";" + Page.ClientScript.GetPostBackEventReference(this, "") : ""));
			base.AddAttributesToRender(writer);
		}
	}
}
