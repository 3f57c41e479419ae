// Stand-in for the report controls of DevExpress XtraReports (DevExpress.XtraReports.UI), which are not served.
// A plain object model written from the callers: controls hold their name, text, tag and children; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.HtmlExport.Controls;

namespace DevExpress.XtraReports.UI
{
	public class XRControl : Component
	{
		private string FText = "";
		private XRControlCollection FControls;

		public XRControl() { FControls = CreateControls(); }

		protected virtual XRControlCollection CreateControls() { return new XRControlCollection(this); }

		[DefaultValue("")]
		public string Name { get; set; } = "";

		[DefaultValue("")]
		public virtual string Text
		{
			get { return FText; }
			set
			{
				string NewText = value ?? "";
				if (NewText == FText) return;
				FText = NewText;
				OnTextChanged(EventArgs.Empty);
			}
		}

		[Browsable(false)]
		public object Tag { get; set; }

		[Browsable(false)]
		public XRControl Parent { get; internal set; }

		[Browsable(false)]
		public XRControlCollection Controls { get { return FControls; } }

		/// <summary>The nearest report that holds this control (a report with no holder is its own).</summary>
		[Browsable(false)]
		public XtraReportBase Report
		{
			get
			{
				for (XRControl Item = Parent; Item != null; Item = Item.Parent)
					if (Item is XtraReportBase) return (XtraReportBase)Item;
				return this as XtraReportBase;
			}
		}

		/// <summary>The outermost report above this control, or null while it is not placed in one.</summary>
		[Browsable(false)]
		public XtraReport RootReport
		{
			get
			{
				XtraReport Result = this as XtraReport;
				for (XRControl Item = Parent; Item != null; Item = Item.Parent)
					if (Item is XtraReport) Result = (XtraReport)Item;
				return Result;
			}
		}

		public event EventHandler TextChanged;
		public event PrintEventHandler BeforePrint;

		protected virtual void OnTextChanged(EventArgs e) { if (TextChanged != null) TextChanged(this, e); }

		protected virtual void OnBeforePrint(PrintEventArgs e) { if (BeforePrint != null) BeforePrint(this, e); }

		internal void RaiseBeforePrint(PrintEventArgs e) { OnBeforePrint(e); }

		/// <summary>
		/// Empty in this stub and never called, so nothing is raised; in XtraReports this method
		/// raises the HtmlItemCreated event during HTML export.
		/// </summary>
		protected virtual void OnHtmlItemCreated(HtmlEventArgs e) { }

		protected virtual void UpdateBrickBounds(VisualBrick brick) { }
	}

	public class XRControlCollection : IEnumerable
	{
		private readonly List<XRControl> FItems = new List<XRControl>();
		private readonly XRControl FOwner;

		public XRControlCollection(XRControl Owner) { FOwner = Owner; }

		public XRControl this[int Index] { get { return FItems[Index]; } }

		public void Add(XRControl Control)
		{
			Control.Parent = FOwner;
			FItems.Add(Control);
		}

		public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
	}

	public class Band : XRControl { }

	public class DetailBand : Band { }

	public class BandCollection : XRControlCollection
	{
		public BandCollection(XRControl Owner) : base(Owner) { }
	}

	public class XRLabel : XRControl { }
	public class XRTableCell : XRControl { }
	public class XRCheckBox : XRControl { }
	public class XRRichText : XRControl { }
	public class XRBarCode : XRControl { }

	public class XRSubreport : XRControl
	{
		[Browsable(false)]
		public XtraReport ReportSource { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class XRDesignerAttribute : Attribute
	{
		public XRDesignerAttribute(string DesignerTypeName) { this.DesignerTypeName = DesignerTypeName; }
		public string DesignerTypeName { get; private set; }
	}

	public class HtmlEventArgs : EventArgs
	{
		/// <summary>
		/// Both properties stay null in this stub because nothing sets them; the library fills them
		/// when it exports a control to HTML.
		/// </summary>
		public VisualBrick Brick { get; private set; }
		public DXHtmlTableCell ContentCell { get; private set; }
	}
}
