// Stand-in for the report classes of DevExpress XtraReports (DevExpress.XtraReports.UI), which are not served.
// Written from the callers: a report holds its bands, data source, parameters and script references, walks its
// data rows in CreateDocument (raising BeforePrint) and saves/loads its layout as XML of its own. No renderer.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
	public class XtraReportBase : Band
	{
		internal int CurrentRowIndex = 0;

		protected override XRControlCollection CreateControls() { return new BandCollection(this); }

		[Browsable(false)]
		public BandCollection Bands { get { return (BandCollection)Controls; } }

		[Browsable(false)]
		public object DataSource { get; set; }

		internal IList GetDataRows()
		{
			object Source = DataSource;
			if (Source is DataSet) Source = ((DataSet)Source).Tables.Count > 0 ? ((DataSet)Source).Tables[0] : null;
			if (Source is IListSource) return ((IListSource)Source).GetList();
			return Source as IList;
		}

		/// <summary>The data row being printed (a DataRowView for table data), or null outside the data.</summary>
		public object GetCurrentRow()
		{
			IList Rows = GetDataRows();
			if ((Rows == null) || (CurrentRowIndex < 0) || (CurrentRowIndex >= Rows.Count)) return null;
			return Rows[CurrentRowIndex];
		}

		public object GetCurrentColumnValue(string FieldName)
		{
			object Row = GetCurrentRow();
			if (Row == null) return null;
			PropertyDescriptor Property = TypeDescriptor.GetProperties(Row)[FieldName];
			return (Property == null) ? null : Property.GetValue(Row);
		}
	}

	public class XtraReport : XtraReportBase
	{
		private readonly ParameterCollection FParameters = new ParameterCollection();
		private readonly PrintingSystem FPrintingSystem = new PrintingSystem();
		private string[] FScriptReferences = new string[0];

		[Browsable(false)]
		public ParameterCollection Parameters { get { return FParameters; } }

		[Browsable(false)]
		public PrintingSystem PrintingSystem { get { return FPrintingSystem; } }

		[Browsable(false)]
		public string[] ScriptReferences
		{
			get { return FScriptReferences; }
			set { FScriptReferences = value ?? new string[0]; }
		}

		/// <summary>Walks the data rows (once when there are none) and raises BeforePrint on every control for each.</summary>
		public void CreateDocument()
		{
			IList Rows = GetDataRows();
			int Count = ((Rows == null) || (Rows.Count == 0)) ? 1 : Rows.Count;
			try
			{
				// Here every control in every band gets BeforePrint once per row; in XtraReports
				// only the detail band repeats for each row, while header and footer bands print
				// once.
				for (CurrentRowIndex = 0; CurrentRowIndex < Count; CurrentRowIndex++) PrintControls(Controls);
			}
			finally { CurrentRowIndex = 0; }
		}

		private static void PrintControls(XRControlCollection Controls)
		{
			foreach (XRControl Control in Controls)
			{
				Control.RaiseBeforePrint(new PrintEventArgs());
				PrintControls(Control.Controls);
			}
		}

		#region Layout
		public void SaveLayout(Stream Stream)
		{
			using (XmlWriter Writer = XmlWriter.Create(Stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
			{
				Writer.WriteStartElement("XtraReport");
				WriteProperties(Writer, this);
				foreach (string Reference in ScriptReferences) Writer.WriteElementString("ScriptReference", Reference);
				foreach (Parameter Parameter in Parameters)
				{
					Writer.WriteStartElement("Parameter");
					Writer.WriteAttributeString("Name", Parameter.Name);
					Writer.WriteAttributeString("Description", Parameter.Description);
					Writer.WriteAttributeString("Visible", Parameter.Visible ? "true" : "false");
					Writer.WriteAttributeString("Type", Parameter.Type.AssemblyQualifiedName);
					if (Parameter.Value != null)
						Writer.WriteAttributeString("Value", TypeDescriptor.GetConverter(Parameter.Type).ConvertToInvariantString(Parameter.Value));
					Writer.WriteEndElement();
				}
				WriteControls(Writer, Controls);
				Writer.WriteEndElement();
			}
		}

		public static XtraReport FromStream(Stream Stream, bool LoadState)
		{
			XmlDocument Document = new XmlDocument();
			Document.Load(Stream);
			XtraReport Result = new XtraReport();
			XmlElement Root = Document.DocumentElement;
			ReadProperties(Root, Result);
			System.Collections.Generic.List<string> References = new System.Collections.Generic.List<string>();
			foreach (XmlElement Node in Root.SelectNodes("ScriptReference")) References.Add(Node.InnerText);
			Result.ScriptReferences = References.ToArray();
			foreach (XmlElement Node in Root.SelectNodes("Parameter"))
			{
				Parameter Parameter = new Parameter();
				Parameter.Name = Node.GetAttribute("Name");
				Parameter.Description = Node.GetAttribute("Description");
				Parameter.Visible = Node.GetAttribute("Visible") == "true";
				Parameter.Type = Type.GetType(Node.GetAttribute("Type"), true);
				if (Node.HasAttribute("Value"))
					Parameter.Value = TypeDescriptor.GetConverter(Parameter.Type).ConvertFromInvariantString(Node.GetAttribute("Value"));
				Result.Parameters.Add(Parameter);
			}
			ReadControls(Root, Result);
			return Result;
		}

		private static bool IsLayoutProperty(PropertyDescriptor Property)
		{
			return !Property.IsReadOnly && Property.IsBrowsable && (Property.SerializationVisibility != DesignerSerializationVisibility.Hidden) &&
				Property.Converter.CanConvertFrom(typeof(string)) && Property.Converter.CanConvertTo(typeof(string));
		}

		private static void WriteProperties(XmlWriter Writer, XRControl Control)
		{
			foreach (PropertyDescriptor Property in TypeDescriptor.GetProperties(Control))
			{
				if (!IsLayoutProperty(Property) || !Property.ShouldSerializeValue(Control)) continue;
				object Value = Property.GetValue(Control);
				if (Value == null) continue;
				Writer.WriteStartElement("Property");
				Writer.WriteAttributeString("Name", Property.Name);
				Writer.WriteString(Property.Converter.ConvertToInvariantString(Value));
				Writer.WriteEndElement();
			}
		}

		private static void ReadProperties(XmlElement Node, XRControl Control)
		{
			PropertyDescriptorCollection Properties = TypeDescriptor.GetProperties(Control);
			foreach (XmlElement PropertyNode in Node.SelectNodes("Property"))
			{
				PropertyDescriptor Property = Properties[PropertyNode.GetAttribute("Name")];
				if ((Property != null) && IsLayoutProperty(Property))
					Property.SetValue(Control, Property.Converter.ConvertFromInvariantString(PropertyNode.InnerText));
			}
		}

		private static void WriteControls(XmlWriter Writer, XRControlCollection Controls)
		{
			foreach (XRControl Control in Controls)
			{
				Writer.WriteStartElement("Control");
				Writer.WriteAttributeString("Type", Control.GetType().AssemblyQualifiedName);
				WriteProperties(Writer, Control);
				WriteControls(Writer, Control.Controls);
				Writer.WriteEndElement();
			}
		}

		private static void ReadControls(XmlElement Node, XRControl Parent)
		{
			foreach (XmlElement ControlNode in Node.SelectNodes("Control"))
			{
				XRControl Control = (XRControl)Activator.CreateInstance(Type.GetType(ControlNode.GetAttribute("Type"), true));
				ReadProperties(ControlNode, Control);
				Parent.Controls.Add(Control);
				ReadControls(ControlNode, Control);
			}
		}
		#endregion
	}
}
