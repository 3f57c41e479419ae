// Stand-in for the DevExpress ASP.NET editors (DevExpress.Web.ASPxEditors): System.Web.UI controls that
// render plain HTML of their own from the values they were given (a text box an input with its value,
// a combo box a select with its items, ...). Written from the callers in this tree; not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;

namespace DevExpress.Web.ASPxEditors
{
	/// <summary>Base of the editors: holds the settings made by CreateProperties.</summary>
	public class ASPxEditBase : ASPxWebControl
	{
		EditPropertiesBase FProperties;

		public ASPxEditBase() { }
		protected ASPxEditBase(HtmlTextWriterTag tag) : base(tag) { }

		/// <summary>Makes the settings of this editor kind (overridden by every editor).</summary>
		protected virtual EditPropertiesBase CreateProperties() { return new EditPropertiesBase(this); }

		protected EditPropertiesBase Properties
		{
			get
			{
				if (FProperties == null)
				{
					FProperties = CreateProperties();
					if (FProperties != null && FProperties.Owner == null) FProperties.SetOwner(this);
				}
				return FProperties;
			}
		}

		public virtual object Value { get; set; }

		public bool ReadOnly { get; set; }
		public bool AutoPostBack { get; set; }
		public string NullText { get; set; }

		protected override ClientSideEventsBase CreateClientSideEvents() { return Properties.ClientSideEvents; }

		/// <summary>The text the value is shown by, through the settings' GetDisplayText.</summary>
		public string GetDisplayText()
		{
			return Properties.GetDisplayText(new CreateDisplayControlArgs(Value, Value != null ? Value.GetType() : typeof(object), null, null, null, null, this, false), false);
		}

		protected string InputID { get { return ClientID + "_I"; } }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			string style = Properties.Style.GetStyleText();
			if (style.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Style, style);
		}

		protected override void RenderClientScript(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(Properties.ClientInstanceName) && string.IsNullOrEmpty(ClientInstanceName))
				ClientInstanceName = Properties.ClientInstanceName;
			if (Properties.EnableClientSideAPI) EnableClientSideAPI = true;
			base.RenderClientScript(writer);
		}

		/// <summary>Client value access for the editors whose input is the element ClientID_I; a change of the input
		/// raises the client ValueChanged event, as the vendor's client object does.</summary>
		protected override string GetStartupScript()
		{
			return "dxo.input = document.getElementById(" + RenderUtils.GetScriptString(InputID) + ");"
				+ "dxo.mainElement = dxo.element;"
				+ "if (dxo.input) dxo.input.addEventListener('change', function(){ if (dxo.onValueChanged) dxo.onValueChanged(dxo, {}); });"
				+ "dxo.GetValue = dxo.GetValue || function(){ var i = this.input; if (!i) return null; if (i.type == 'checkbox' || i.type == 'radio') return i.checked; return i.value === '' ? null : i.value; };"
				+ "dxo.SetValue = dxo.SetValue || function(v){ var i = this.input; if (!i) return; if (i.type == 'checkbox' || i.type == 'radio') i.checked = !!v; else i.value = v == null ? '' : v; };"
				+ "dxo.GetText = dxo.GetText || function(){ var v = this.GetValue(); return v == null ? '' : String(v); };"
				+ "dxo.SetText = dxo.SetText || function(t){ this.SetValue(t); };"
				+ "dxo.Focus = dxo.Focus || function(){ if (this.input) this.input.focus(); };"
				+ "dxo.SetEnabled = dxo.SetEnabled || function(e){ if (this.input) this.input.disabled = !e; };"
				+ "dxo.SetVisible = dxo.SetVisible || function(v){ if (this.element) this.element.style.display = v ? '' : 'none'; };";
		}

		protected void AddInputAttributes(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			if (ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			if (TabIndex != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString(CultureInfo.InvariantCulture));
		}

		protected static string ToText(object value)
		{
			return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>An editor with validation settings.</summary>
	public class ASPxEdit : ASPxEditBase
	{
		public ASPxEdit() { }
		protected ASPxEdit(HtmlTextWriterTag tag) : base(tag) { }

		public ValidationSettings ValidationSettings
		{
			get
			{
				EditProperties properties = Properties as EditProperties;
				return properties != null ? properties.ValidationSettings : (FValidationSettings ?? (FValidationSettings = new ValidationSettings()));
			}
		}
		ValidationSettings FValidationSettings;

		public bool IsValid { get; set; } = true;

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			RenderBeginTag(writer);
			RenderEditor(writer);
			foreach (Control child in Controls)
				if (!(child is DevExpress.Web.ASPxEditors.Internal.InputControl)) child.RenderControl(writer);
			RenderEndTag(writer);
			RenderClientScript(writer);
		}

		/// <summary>Writes the editor's own HTML (its input); the child controls are rendered after it.
		/// An editor made only of child controls writes a hidden input with its value.</summary>
		protected virtual void RenderEditor(HtmlTextWriter writer)
		{
			if (Controls.Count > 0) return;
			AddInputAttributes(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, ToText(Value));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}

	/// <summary>An editor whose value is shown as text.</summary>
	public class ASPxTextEdit : ASPxEdit
	{
		public ASPxTextEdit() { }

		public bool AutoResizeWithContainer { get; set; }
		public new string DisplayFormatString { get { return Properties.DisplayFormatString; } set { Properties.DisplayFormatString = value; } }

		protected TextEditProperties TextEditProperties { get { return Properties as TextEditProperties; } }

		/// <summary>The input element; styles set on it go onto the rendered input.</summary>
		protected DevExpress.Web.ASPxEditors.Internal.InputControl InputControl
		{
			get { return FInput ?? (FInput = new DevExpress.Web.ASPxEditors.Internal.InputControl()); }
		}
		DevExpress.Web.ASPxEditors.Internal.InputControl FInput;

		protected override void CreateControlHierarchy()
		{
			base.CreateControlHierarchy();
			InputControl.ID = "I";
			Controls.Add(InputControl);
		}

		protected void AddInputStyle(HtmlTextWriter writer)
		{
			foreach (string key in InputControl.Style.Keys) writer.AddStyleAttribute(key, InputControl.Style[key]);
		}

		/// <summary>The text put in the input: the value, formatted when DisplayFormatInEditMode is set.</summary>
		protected virtual string GetInputText()
		{
			TextEditProperties properties = TextEditProperties;
			if (properties != null && properties.DisplayFormatInEditMode) return GetDisplayText();
			return ToText(Value);
		}

		protected override void RenderEditor(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			TextBoxPropertiesBase properties = Properties as TextBoxPropertiesBase;
			writer.AddAttribute(HtmlTextWriterAttribute.Type, properties != null && properties.Password ? "password" : "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, GetInputText());
			if (properties != null && properties.MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, properties.MaxLength.ToString(CultureInfo.InvariantCulture));
			string nullText = TextEditProperties != null && !string.IsNullOrEmpty(TextEditProperties.NullText) ? TextEditProperties.NullText : NullText;
			if (!string.IsNullOrEmpty(nullText)) writer.AddAttribute("placeholder", nullText);
			if (AutoResizeWithContainer || !Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			AddInputStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}

	public class ASPxTextBoxBase : ASPxTextEdit
	{
		public ASPxTextBoxBase() { }

		public int MaxLength
		{
			get { TextBoxPropertiesBase p = Properties as TextBoxPropertiesBase; return p != null ? p.MaxLength : 0; }
			set { TextBoxPropertiesBase p = Properties as TextBoxPropertiesBase; if (p != null) p.MaxLength = value; }
		}

		public bool Password
		{
			get { TextBoxPropertiesBase p = Properties as TextBoxPropertiesBase; return p != null && p.Password; }
			set { TextBoxPropertiesBase p = Properties as TextBoxPropertiesBase; if (p != null) p.Password = value; }
		}
	}

	/// <summary>A text box: renders an input with its value.</summary>
	public class ASPxTextBox : ASPxTextBoxBase
	{
		public ASPxTextBox() { }

		protected override EditPropertiesBase CreateProperties() { return new TextBoxProperties(this); }

		public new TextBoxProperties Properties { get { return base.Properties as TextBoxProperties; } }
		public TextEditClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as TextEditClientSideEvents; } }
		public MaskSettings MaskSettings { get { return Properties.MaskSettings; } }
	}

	/// <summary>A text box with buttons beside it.</summary>
	public class ASPxButtonEditBase : ASPxTextBoxBase
	{
		public ASPxButtonEditBase() { }

		protected override EditPropertiesBase CreateProperties() { return new ButtonEditProperties(this); }

		public EditButtonCollection Buttons { get { return ((ButtonEditPropertiesBase)base.Properties).Buttons; } }

		protected override void RenderEditor(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderButtons(writer, ButtonsPosition.Left);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			RenderInput(writer);
			writer.RenderEndTag();
			RenderButtons(writer, ButtonsPosition.Right);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		protected virtual void RenderInput(HtmlTextWriter writer) { base.RenderEditor(writer); }

		protected virtual void RenderButtons(HtmlTextWriter writer, ButtonsPosition position)
		{
			ButtonEditPropertiesBase properties = (ButtonEditPropertiesBase)base.Properties;
			if (!properties.ShowButtons) return;
			foreach (EditButton button in properties.Buttons)
			{
				if (!button.Visible || button.Position != position) continue;
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_B" + button.Index.ToString(CultureInfo.InvariantCulture));
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
				if (!button.Enabled || !IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				if (!string.IsNullOrEmpty(button.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, button.ToolTip);
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var o = window[" + RenderUtils.GetScriptString(GetClientObjectName()) + "]; if (o && o.onButtonClick) o.onButtonClick(o, {buttonIndex: " + button.Index.ToString(CultureInfo.InvariantCulture) + "});");
				writer.RenderBeginTag(HtmlTextWriterTag.Button);
				button.Image.Render(writer, button.Enabled && IsEnabled);
				if (!string.IsNullOrEmpty(button.Text)) writer.WriteEncodedText(button.Text);
				else if (button.Image.IsEmpty) writer.Write("...");
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}
	}

	public class ASPxButtonEdit : ASPxButtonEditBase
	{
		public ASPxButtonEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new ButtonEditProperties(this); }
		public ButtonEditClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as ButtonEditClientSideEvents; } }
	}

	public class ASPxDropDownEditBase : ASPxButtonEditBase
	{
		public ASPxDropDownEditBase() { }

		protected override EditPropertiesBase CreateProperties() { return new DropDownEditProperties(this); }
	}

	public class ASPxDropDownEdit : ASPxDropDownEditBase
	{
		public ASPxDropDownEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new DropDownEditProperties(this); }

		public new DropDownEditProperties Properties { get { return base.Properties as DropDownEditProperties; } }
		public DropDownClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as DropDownClientSideEvents; } }
		public Unit DropDownWindowWidth { get { return Properties.DropDownWindowWidth; } set { Properties.DropDownWindowWidth = value; } }
		public Unit DropDownWindowHeight { get { return Properties.DropDownWindowHeight; } set { Properties.DropDownWindowHeight = value; } }
	}

	/// <summary>A combo box: renders a select with its items, the one of its value selected.</summary>
	public class ASPxComboBox : ASPxDropDownEditBase
	{
		public ASPxComboBox() { }

		protected override EditPropertiesBase CreateProperties() { return new ComboBoxProperties(this); }

		public new ComboBoxProperties Properties { get { return base.Properties as ComboBoxProperties; } }
		public ComboBoxClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as ComboBoxClientSideEvents; } }
		public ListEditItemCollection Items { get { return Properties.Items; } }
		public Type ValueType { get { return Properties.ValueType; } set { Properties.ValueType = value; } }
		public string ValueField { get { return Properties.ValueField; } set { Properties.ValueField = value; } }
		public string TextFormatString { get { return Properties.TextFormatString; } set { Properties.TextFormatString = value; } }
		public IncrementalFilteringMode IncrementalFilteringMode { get { return Properties.IncrementalFilteringMode; } set { Properties.IncrementalFilteringMode = value; } }
		public AppearanceStyleBase ItemStyle { get { return Properties.ItemStyle; } }
		public ListBoxColumnCollection Columns { get { return Properties.Columns; } }
		public object DataSource { get { return Properties.DataSource; } set { Properties.DataSource = value; } }

		public ListEditItem SelectedItem
		{
			get { return Items.FindByValue(Value); }
			set { Value = value != null ? value.Value : null; }
		}

		public override void DataBind()
		{
			base.DataBind();
			ListEditHelper.FillItems(Items, Properties.DataSource, Properties.TextField, Properties.ValueField, Properties.ImageUrlField);
		}

		/// <summary>
		/// This stub writes a native select element holding every item as an option, unlike the
		/// DevExpress combo box, which renders a text input with a drop-down button that opens a
		/// popup list of its items.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			if (AutoPostBack && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, ""));
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			ListEditHelper.RenderOptions(writer, Items, Value, true);
			writer.RenderEndTag();
		}
	}

	internal static class ListEditHelper
	{
		/// <summary>Fills items from a data source (a DataTable/DataView or a list of objects) by its text and value fields.</summary>
		public static void FillItems(ListEditItemCollection items, object dataSource, string textField, string valueField, string imageUrlField)
		{
			if (dataSource == null) return;
			items.Clear();
			foreach (object row in DataRows(dataSource))
			{
				object value = string.IsNullOrEmpty(valueField) ? row : GetField(row, valueField);
				object text = string.IsNullOrEmpty(textField) ? value : GetField(row, textField);
				string imageUrl = string.IsNullOrEmpty(imageUrlField) ? null : Convert.ToString(GetField(row, imageUrlField), CultureInfo.InvariantCulture);
				items.Add(Convert.ToString(text, CultureInfo.CurrentCulture), value, imageUrl);
			}
		}

		public static IEnumerable DataRows(object dataSource)
		{
			if (dataSource is DataTable) return ((DataTable)dataSource).DefaultView;
			if (dataSource is DataSet) return ((DataSet)dataSource).Tables.Count > 0 ? (IEnumerable)((DataSet)dataSource).Tables[0].DefaultView : new object[0];
			if (dataSource is IListSource) return ((IListSource)dataSource).GetList();
			if (dataSource is IEnumerable) return (IEnumerable)dataSource;
			return new object[0];
		}

		public static object GetField(object row, string fieldName)
		{
			if (row == null || string.IsNullOrEmpty(fieldName)) return null;
			if (row is DataRowView) return ((DataRowView)row).Row.Table.Columns.Contains(fieldName) ? ((DataRowView)row)[fieldName] : null;
			if (row is DataRow) return ((DataRow)row).Table.Columns.Contains(fieldName) ? ((DataRow)row)[fieldName] : null;
			if (row is IDictionary) return ((IDictionary)row)[fieldName];
			PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
			return property != null ? property.GetValue(row) : null;
		}

		public static void RenderOptions(HtmlTextWriter writer, ListEditItemCollection items, object value, bool addEmpty)
		{
			bool found = items.FindByValue(value) != null;
			if (addEmpty && !found)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, "");
				writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				writer.RenderEndTag();
			}
			bool selectedOne = false;
			foreach (ListEditItem item in items)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(item.Value, CultureInfo.InvariantCulture));
				if (!selectedOne && found && ListEditItemCollection.ValuesEqual(item.Value, value))
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
					selectedOne = true;
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				writer.WriteEncodedText(item.Text ?? "");
				writer.RenderEndTag();
			}
		}
	}

	/// <summary>A date editor: an input with the date in its edit format.</summary>
	public class ASPxDateEdit : ASPxDropDownEditBase
	{
		public ASPxDateEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new DateEditProperties(this); }

		public new DateEditProperties Properties { get { return base.Properties as DateEditProperties; } }

		/// <summary>
		/// Only the text input and any buttons from the base class are written. No calendar
		/// drop-down is rendered in this stub, unlike the DevExpress date editor, which opens a
		/// calendar popup from its drop-down button.
		/// </summary>
		protected override string GetInputText()
		{
			if (!(Value is DateTime)) return ToText(Value);
			return ((DateTime)Value).ToString(Properties.GetEditFormatString(), CultureInfo.CurrentCulture);
		}
	}

	public class ASPxSpinEditBase : ASPxButtonEditBase
	{
		public ASPxSpinEditBase() { }
	}

	/// <summary>A number editor: an input of type number.</summary>
	public class ASPxSpinEdit : ASPxSpinEditBase
	{
		public ASPxSpinEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new SpinEditProperties(this); }

		public new SpinEditProperties Properties { get { return base.Properties as SpinEditProperties; } }
		public SpinEditClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as SpinEditClientSideEvents; } }
		public decimal MinValue { get { return Properties.MinValue; } set { Properties.MinValue = value; } }
		public decimal MaxValue { get { return Properties.MaxValue; } set { Properties.MaxValue = value; } }
		public SpinEditNumberType NumberType { get { return Properties.NumberType; } set { Properties.NumberType = value; } }

		/// <summary>
		/// This stub writes a browser input of type number and leaves the stepping to the browser,
		/// unlike the DevExpress spin editor, which renders a text input with its own increment and
		/// decrement buttons.
		/// </summary>
		protected override void RenderInput(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "number");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value == null || Value is DBNull ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture));
			if (MinValue != 0 || MaxValue != 0)
			{
				writer.AddAttribute("min", MinValue.ToString(CultureInfo.InvariantCulture));
				writer.AddAttribute("max", MaxValue.ToString(CultureInfo.InvariantCulture));
			}
			writer.AddAttribute("step", NumberType == SpinEditNumberType.Integer ? "1" : "any");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}

	/// <summary>A time editor: an input with the time in its edit format.</summary>
	public class ASPxTimeEdit : ASPxSpinEditBase
	{
		public ASPxTimeEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new TimeEditProperties(this); }

		public new TimeEditProperties Properties { get { return base.Properties as TimeEditProperties; } }

		protected override string GetInputText()
		{
			if (!(Value is DateTime)) return ToText(Value);
			string format = Properties.EditFormat == EditFormat.Custom && !string.IsNullOrEmpty(Properties.EditFormatString) ? Properties.EditFormatString : "t";
			return ((DateTime)Value).ToString(format, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>A color editor: an input with the color text.</summary>
	public class ASPxColorEdit : ASPxDropDownEditBase
	{
		public ASPxColorEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new ColorEditProperties(this); }
	}

	/// <summary>A multi-line editor: renders a textarea with its text.</summary>
	public class ASPxMemo : ASPxTextEdit
	{
		public ASPxMemo() { }

		protected override EditPropertiesBase CreateProperties() { return new MemoProperties(this); }

		public new MemoProperties Properties { get { return base.Properties as MemoProperties; } }
		public TextEditClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as TextEditClientSideEvents; } }
		public int Rows { get { return Properties.Rows; } set { Properties.Rows = value; } }
		public int Columns { get { return Properties.Columns; } set { Properties.Columns = value; } }
		public int MaxLength { get { return Properties.MaxLength; } set { Properties.MaxLength = value; } }

		protected override void RenderEditor(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			if (Rows > 0) writer.AddAttribute(HtmlTextWriterAttribute.Rows, Rows.ToString(CultureInfo.InvariantCulture));
			if (Columns > 0) writer.AddAttribute(HtmlTextWriterAttribute.Cols, Columns.ToString(CultureInfo.InvariantCulture));
			if (MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString(CultureInfo.InvariantCulture));
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			AddInputStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
			writer.WriteEncodedText(GetInputText());
			writer.RenderEndTag();
		}
	}

	/// <summary>A check box: an input of type checkbox with its caption.</summary>
	public class ASPxCheckBox : ASPxEdit
	{
		public ASPxCheckBox() : base(HtmlTextWriterTag.Span) { }

		protected override EditPropertiesBase CreateProperties() { return new CheckBoxProperties(this); }

		public new CheckBoxProperties Properties { get { return base.Properties as CheckBoxProperties; } }
		public string Text { get; set; }
		public DefaultBoolean Wrap { get; set; } = DefaultBoolean.Default;
		public TextAlign TextAlign { get; set; } = TextAlign.Right;
		public string GroupName { get; set; }

		public bool Checked
		{
			get { return Value != null && ListEditItemCollection.ValuesEqual(Value, Properties.ValueChecked); }
			set { Value = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
		}

		protected virtual string InputType { get { return "checkbox"; } }

		protected override void RenderEditor(HtmlTextWriter writer)
		{
			if (Wrap == DefaultBoolean.False) writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
			writer.RenderBeginTag(HtmlTextWriterTag.Label);
			if (TextAlign == TextAlign.Left && !string.IsNullOrEmpty(Text)) writer.WriteEncodedText(Text);
			AddInputAttributes(writer);
			if (!string.IsNullOrEmpty(GroupName)) writer.AddAttribute(HtmlTextWriterAttribute.Name, GroupName);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "1");
			if (Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			if (TextAlign != TextAlign.Left && !string.IsNullOrEmpty(Text)) writer.WriteEncodedText(Text);
			writer.RenderEndTag();
		}
	}

	public class ASPxRadioButton : ASPxCheckBox
	{
		public ASPxRadioButton() { }

		protected override EditPropertiesBase CreateProperties() { return new RadioButtonProperties(this); }

		protected override string InputType { get { return "radio"; } }
	}

	/// <summary>Base of the editors that pick their value from items.</summary>
	public class ASPxListEdit : ASPxEdit
	{
		public ASPxListEdit() { }

		protected override EditPropertiesBase CreateProperties() { return new ListBoxProperties(this); }

		protected ListEditProperties ListProperties { get { return (ListEditProperties)base.Properties; } }
		public ListEditItemCollection Items { get { return ListProperties.Items; } }

		public override void DataBind()
		{
			base.DataBind();
			ListEditHelper.FillItems(Items, ListProperties.DataSource, ListProperties.TextField, ListProperties.ValueField, ListProperties.ImageUrlField);
		}
	}

	/// <summary>A list box: a select of several rows with its items.</summary>
	public class ASPxListBox : ASPxListEdit
	{
		public ASPxListBox() { }

		protected override EditPropertiesBase CreateProperties() { return new ListBoxProperties(this); }

		public new ListBoxProperties Properties { get { return base.Properties as ListBoxProperties; } }
		public ListEditSelectionMode SelectionMode { get { return Properties.SelectionMode; } set { Properties.SelectionMode = value; } }
		public int Rows { get { return Properties.Rows; } set { Properties.Rows = value; } }

		/// <summary>
		/// This stub writes a native multi-row select, unlike the DevExpress list box, which
		/// renders its items in its own scrollable list markup rather than as select options.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Size, Math.Max(2, Rows).ToString(CultureInfo.InvariantCulture));
			if (SelectionMode != ListEditSelectionMode.Single) writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			ListEditHelper.RenderOptions(writer, Items, Value, false);
			writer.RenderEndTag();
		}
	}

	/// <summary>A radio button list: one radio input per item, the one of its value checked.</summary>
	public class ASPxRadioButtonList : ASPxListEdit
	{
		public ASPxRadioButtonList() { }

		protected override EditPropertiesBase CreateProperties() { return new RadioButtonListProperties(this); }

		public new RadioButtonListProperties Properties { get { return base.Properties as RadioButtonListProperties; } }
		public RepeatDirection RepeatDirection { get { return Properties.RepeatDirection; } set { Properties.RepeatDirection = value; } }

		protected override void RenderEditor(HtmlTextWriter writer)
		{
			foreach (ListEditItem item in Items)
			{
				if (RepeatDirection == RepeatDirection.Vertical) writer.RenderBeginTag(HtmlTextWriterTag.Div);
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID + item.Index.ToString(CultureInfo.InvariantCulture));
				writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(item.Value, CultureInfo.InvariantCulture));
				if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				if (ListEditItemCollection.ValuesEqual(item.Value, Value)) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.WriteEncodedText(item.Text ?? "");
				writer.RenderEndTag();
				if (RepeatDirection == RepeatDirection.Vertical) writer.RenderEndTag();
			}
		}
	}

	public class ASPxStaticEdit : ASPxEditBase
	{
		public ASPxStaticEdit() : base(HtmlTextWriterTag.Span) { }
		protected ASPxStaticEdit(HtmlTextWriterTag tag) : base(tag) { }

		protected override EditPropertiesBase CreateProperties() { return new StaticEditProperties(this); }

		public StaticEditClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as StaticEditClientSideEvents; } }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			string click = ClientSideEvents != null ? ClientSideEvents.Click : "";
			if (!string.IsNullOrEmpty(click) && Attributes["onclick"] == null)
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "(" + click + ")(window[" + RenderUtils.GetScriptString(GetClientObjectName()) + "], {});");
		}
	}

	/// <summary>A label: a span with its text (encoded unless EncodeHtml is off).</summary>
	public class ASPxLabel : ASPxStaticEdit
	{
		public ASPxLabel() { }

		protected override EditPropertiesBase CreateProperties() { return new LabelProperties(this); }

		public new LabelProperties Properties { get { return base.Properties as LabelProperties; } }
		public string Text { get { return ToText(Value); } set { Value = value; } }
		public string AssociatedControlID { get; set; }
		public DefaultBoolean Wrap { get { return Properties.Wrap; } set { Properties.Wrap = value; } }

		protected override void Render(HtmlTextWriter writer)
		{
			if (Wrap == DefaultBoolean.False) Style[HtmlTextWriterStyle.WhiteSpace] = "nowrap";
			if (!string.IsNullOrEmpty(AssociatedControlID))
			{
				Control target = NamingContainer != null ? NamingContainer.FindControl(AssociatedControlID) : null;
				writer.AddAttribute(HtmlTextWriterAttribute.For, target != null ? target.ClientID : AssociatedControlID);
			}
			base.Render(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string text = Value is string ? (string)Value : GetDisplayText();
			if (EncodeHtml) writer.WriteEncodedText(text ?? "");
			else writer.Write(text);
			base.RenderContents(writer);
		}
	}

	/// <summary>A hyperlink: an a tag to its url with its text or image.</summary>
	public class ASPxHyperLink : ASPxStaticEdit
	{
		public ASPxHyperLink() : base(HtmlTextWriterTag.A) { }

		protected override EditPropertiesBase CreateProperties() { return new HyperLinkProperties(this); }

		public new HyperLinkProperties Properties { get { return base.Properties as HyperLinkProperties; } }
		public string NavigateUrl { get { return ToText(Value); } set { Value = value; } }
		public string Text { get { return Properties.Text; } set { Properties.Text = value; } }
		public string Target { get { return Properties.Target; } set { Properties.Target = value; } }
		public string ImageUrl { get { return Properties.ImageUrl; } set { Properties.ImageUrl = value; } }
		public DefaultBoolean Wrap { get; set; } = DefaultBoolean.Default;

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			string url = NavigateUrl;
			if (!string.IsNullOrEmpty(Properties.NavigateUrlFormatString) && !string.IsNullOrEmpty(url)) url = string.Format(CultureInfo.InvariantCulture, Properties.NavigateUrlFormatString, url);
			if (!string.IsNullOrEmpty(url) && IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Href, RenderUtils.ResolveUrl(url));
			if (!string.IsNullOrEmpty(Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, Target);
			if (Wrap == DefaultBoolean.False) writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(ImageUrl))
				new ImageProperties(ImageUrl).Render(writer, IsEnabled);
			else
				writer.WriteEncodedText(string.IsNullOrEmpty(Text) ? NavigateUrl : Text);
			base.RenderContents(writer);
		}
	}

	public class ASPxImageBase : ASPxStaticEdit
	{
		public ASPxImageBase() : base(HtmlTextWriterTag.Img) { }

		public string AlternateText { get; set; }
		public string EmptyImageUrl { get; set; }

		protected virtual string GetImageSource() { return ToText(Value); }

		/// <summary>The client value of an image is its url ('' when it shows none); SetValue shows another.</summary>
		protected override string GetStartupScript()
		{
			return "dxo.GetValue = function(){ return this.element ? this.element.getAttribute('src') || '' : ''; };"
				+ "dxo.SetValue = function(v){ if (this.element) this.element.setAttribute('src', v == null ? '' : v); };"
				+ base.GetStartupScript();
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			string source = GetImageSource();
			if (string.IsNullOrEmpty(source)) source = EmptyImageUrl;
			if (!string.IsNullOrEmpty(source)) writer.AddAttribute(HtmlTextWriterAttribute.Src, RenderUtils.ResolveUrl(source));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText ?? "");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderBeginTag(writer);
			RenderEndTag(writer);
			RenderClientScript(writer);
			// An img holds no children: the ones added to it (a popup menu) follow it.
			RenderChildren(writer);
		}
	}

	/// <summary>An image: an img tag with its url.</summary>
	public class ASPxImage : ASPxImageBase
	{
		public ASPxImage() { }

		protected override EditPropertiesBase CreateProperties() { return new ImageEditProperties(this); }

		public new ImageEditProperties Properties { get { return base.Properties as ImageEditProperties; } }
		public string ImageUrl { get { return ToText(Value); } set { Value = value; } }
		public ImageProperties EmptyImage { get { return Properties.EmptyImage; } }

		protected override string GetImageSource()
		{
			string url = ImageUrl;
			if (string.IsNullOrEmpty(url)) return Properties.EmptyImage.Url;
			return string.IsNullOrEmpty(Properties.ImageUrlFormatString) ? url : string.Format(CultureInfo.InvariantCulture, Properties.ImageUrlFormatString, url);
		}
	}

	/// <summary>An image from bytes: an img tag with a data url of its bytes.</summary>
	public class ASPxBinaryImage : ASPxImageBase
	{
		public ASPxBinaryImage() { }

		protected override EditPropertiesBase CreateProperties() { return new BinaryImageEditProperties(this); }

		public new BinaryImageEditProperties Properties { get { return base.Properties as BinaryImageEditProperties; } }

		protected override string GetImageSource()
		{
			byte[] bytes = Value as byte[];
			if (bytes == null || bytes.Length == 0) return Properties.EmptyImage.Url;
			return "data:" + GetContentType(bytes) + ";base64," + Convert.ToBase64String(bytes);
		}

		static string GetContentType(byte[] bytes)
		{
			if (bytes.Length > 3 && bytes[0] == 0x89 && bytes[1] == 0x50) return "image/png";
			if (bytes.Length > 2 && bytes[0] == 0xFF && bytes[1] == 0xD8) return "image/jpeg";
			if (bytes.Length > 2 && bytes[0] == 0x47 && bytes[1] == 0x49) return "image/gif";
			if (bytes.Length > 1 && bytes[0] == 0x42 && bytes[1] == 0x4D) return "image/bmp";
			return "application/octet-stream";
		}
	}

	/// <summary>A progress bar: a progress element at its position.</summary>
	public class ASPxProgressBar : ASPxEditBase
	{
		public ASPxProgressBar() { }

		protected override EditPropertiesBase CreateProperties() { return new ProgressBarProperties(this); }

		public new ProgressBarProperties Properties { get { return base.Properties as ProgressBarProperties; } }
		public decimal Minimum { get { return Properties.Minimum; } set { Properties.Minimum = value; } }
		public decimal Maximum { get { return Properties.Maximum; } set { Properties.Maximum = value; } }

		public decimal Position
		{
			get { return Value == null || Value is DBNull ? 0 : Convert.ToDecimal(Value, CultureInfo.CurrentCulture); }
			set { Value = value; }
		}

		/// <summary>
		/// This stub writes a browser progress element shifted so Minimum maps to 0, unlike the
		/// DevExpress progress bar, which draws its bar and position text in its own markup.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
			writer.AddAttribute("max", (Maximum - Minimum).ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Value, (Position - Minimum).ToString(CultureInfo.InvariantCulture));
			writer.RenderBeginTag("progress");
			writer.RenderEndTag();
			if (Properties.ShowPosition) writer.WriteEncodedText(" " + Position.ToString(CultureInfo.CurrentCulture));
		}
	}

	/// <summary>A calendar: an input of type date with its selected date.</summary>
	public class ASPxCalendar : ASPxEdit
	{
		public ASPxCalendar() { }

		protected override EditPropertiesBase CreateProperties() { return new CalendarProperties(this); }

		public DateTime SelectedDate
		{
			get { return Value is DateTime ? (DateTime)Value : DateTime.MinValue; }
			set { Value = value; }
		}

		/// <summary>
		/// This stub writes a browser input of type date, unlike the DevExpress calendar, which
		/// renders a full month grid of days with navigation between months.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer)
		{
			AddInputAttributes(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value is DateTime ? SelectedDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : "");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}

	/// <summary>A button: an input of type button (submit when UseSubmitBehavior) with its text.</summary>
	public class ASPxButton : ASPxWebControl, IButtonControl, IPostBackEventHandler
	{
		readonly ImageProperties FImage = new ImageProperties();

		public ASPxButton() : base(HtmlTextWriterTag.Button) { }

		public string Text { get; set; }
		public ImageProperties Image { get { return FImage; } }
		public bool AutoPostBack { get; set; } = true;
		public bool UseSubmitBehavior { get; set; } = true;
		public bool CausesValidation { get; set; } = true;
		public string ValidationGroup { get; set; }
		public string CommandName { get; set; }
		public string CommandArgument { get; set; }
		public string PostBackUrl { get; set; }
		public DefaultBoolean Wrap { get; set; } = DefaultBoolean.Default;

		public ButtonClientSideEvents ClientSideEvents { get { return ClientSideEventsInternal as ButtonClientSideEvents; } }

		protected override ClientSideEventsBase CreateClientSideEvents() { return new ButtonClientSideEvents(this); }

		public event EventHandler Click;
		public event CommandEventHandler Command;

		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null) Click(this, e);
		}

		/// <summary>A post back of the button raises Click, then Command with its name and argument.</summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if (CausesValidation && Page != null) Page.Validate(ValidationGroup);
			OnClick(EventArgs.Empty);
			if (Command != null) Command(this, new CommandEventArgs(CommandName, CommandArgument));
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, UseSubmitBehavior && AutoPostBack ? "submit" : "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if (!IsEnabled || !ClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			if (Wrap == DefaultBoolean.False) writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
			string click = ClientSideEvents.Click;
			if (!string.IsNullOrEmpty(click))
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var o = window[" + RenderUtils.GetScriptString(GetClientObjectName()) + "]; var e = {processOnServer: " + (AutoPostBack ? "true" : "false") + "}; (" + click + ")(o, e); if (!e.processOnServer) return false;");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			FImage.Render(writer, IsEnabled);
			if (!string.IsNullOrEmpty(Text)) writer.WriteEncodedText(Text);
		}

		protected override string GetStartupScript()
		{
			return "dxo.SetEnabled = function(e){ if (this.element) this.element.disabled = !e; };"
				+ "dxo.SetVisible = function(v){ if (this.element) this.element.style.display = v ? '' : 'none'; };"
				+ "dxo.SetText = function(t){ if (this.element) this.element.textContent = t; };"
				+ "dxo.GetText = function(){ return this.element ? this.element.textContent : ''; };";
		}
	}
}
