// Stand-in for the printing classes of DevExpress XtraPrinting (DevExpress.XtraPrinting and its HTML export
// controls), which are not served. Only what the callers use; the HTML controls are System.Web's own.
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DevExpress.XtraPrinting
{
	public class PrintingSystem
	{
		public ExportOptions ExportOptions { get; } = new ExportOptions();
	}

	public class ExportOptions
	{
		public PrintPreviewExportOptions PrintPreview { get; } = new PrintPreviewExportOptions();
	}

	public class PrintPreviewExportOptions
	{
		public string DefaultDirectory { get; set; } = "";
		public string DefaultFileName { get; set; } = "";
	}

	public class VisualBrick
	{
		public string Text { get; set; } = "";
	}
}

namespace DevExpress.XtraPrinting.HtmlExport.Controls
{
	/// <summary>
	/// This stub's enum has only Div, where the library's lists many HTML tags;
	/// DXHtmlGenericControl turns the member name into its lowercase tag.
	/// </summary>
	public enum DXHtmlTextWriterTag { Div }

	public enum DXWebUnitType { Pixel }

	public struct DXWebUnit
	{
		private readonly Unit FUnit;

		public DXWebUnit(double Value, DXWebUnitType Type)
		{
			FUnit = new Unit(Value, (UnitType)Enum.Parse(typeof(UnitType), Type.ToString()));
		}

		public override string ToString() { return FUnit.ToString(); }
	}

	public class DXHtmlGenericControl : HtmlGenericControl
	{
		public DXHtmlGenericControl(DXHtmlTextWriterTag Tag) : base(Tag.ToString().ToLowerInvariant()) { }
	}

	public class DXHtmlTableCell : HtmlTableCell
	{
		public new DXWebUnit Width
		{
			get { return FWidth; }
			set { FWidth = value; base.Width = value.ToString(); }
		}
		private DXWebUnit FWidth;
	}

	public class DXHtmlLiteralControl : LiteralControl
	{
		public DXHtmlLiteralControl(string Text) : base(Text) { }
	}
}
