// Stand-in for the DevExpress ASP.NET editors' settings classes (DevExpress.Web.ASPxEditors *Properties,
// validation and mask settings, edit buttons, list items, client-side-event holders), written from the
// callers in this tree. It is a stand-in, not the vendor's code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
	#region Args
	public class CreateEditorArgs : EventArgs
	{
		public CreateEditorArgs(object editValue, Type dataType) { EditValue = editValue; DataType = dataType; }
		public object EditValue { get; set; }
		public Type DataType { get; set; }
	}

	/// <summary>The value to show and what it is shown in; GetDisplayText turns EditValue into text.</summary>
	public class CreateDisplayControlArgs : CreateEditorArgs
	{
		public CreateDisplayControlArgs(object editValue, Type dataType, string displayText, object textFormatString, object imageUrl, object dataItem, Control parent, bool isExport)
			: base(editValue, dataType)
		{
			DisplayText = displayText;
			Parent = parent;
			IsExport = isExport;
		}

		public string DisplayText { get; set; }
		public Control Parent { get; private set; }
		public bool IsExport { get; private set; }
	}
	#endregion

	#region Client side events
	public class EditClientSideEventsBase : ClientSideEvents
	{
		public EditClientSideEventsBase() { }

		public string GotFocus { get { return GetEventHandler("GotFocus"); } set { SetEventHandler("GotFocus", value); } }
	}

	public class EditClientSideEvents : EditClientSideEventsBase
	{
		public EditClientSideEvents() { }

		public string ValueChanged { get { return GetEventHandler("ValueChanged"); } set { SetEventHandler("ValueChanged", value); } }
		public string Validation { get { return GetEventHandler("Validation"); } set { SetEventHandler("Validation", value); } }
	}

	public class TextEditClientSideEvents : EditClientSideEvents
	{
		public TextEditClientSideEvents() { }

		public string KeyDown { get { return GetEventHandler("KeyDown"); } set { SetEventHandler("KeyDown", value); } }
		public string KeyPress { get { return GetEventHandler("KeyPress"); } set { SetEventHandler("KeyPress", value); } }
		public string KeyUp { get { return GetEventHandler("KeyUp"); } set { SetEventHandler("KeyUp", value); } }
	}

	public class ButtonEditClientSideEvents : TextEditClientSideEvents
	{
		public ButtonEditClientSideEvents() { }

		public string ButtonClick { get { return GetEventHandler("ButtonClick"); } set { SetEventHandler("ButtonClick", value); } }
	}

	public class DropDownClientSideEvents : ButtonEditClientSideEvents
	{
		public DropDownClientSideEvents() { }

		public string DropDown { get { return GetEventHandler("DropDown"); } set { SetEventHandler("DropDown", value); } }
		public string CloseUp { get { return GetEventHandler("CloseUp"); } set { SetEventHandler("CloseUp", value); } }
	}

	public class AutoCompleteBoxClientSideEvents : DropDownClientSideEvents
	{
		public AutoCompleteBoxClientSideEvents() { }
		public string EndCallback { get { return GetEventHandler("EndCallback"); } set { SetEventHandler("EndCallback", value); } }
	}

	public class ComboBoxClientSideEvents : AutoCompleteBoxClientSideEvents
	{
		public ComboBoxClientSideEvents() { }
	}

	public class DateEditClientSideEvents : DropDownClientSideEvents
	{
		public DateEditClientSideEvents() { }
	}

	public class SpinEditClientSideEvents : ButtonEditClientSideEvents
	{
		public SpinEditClientSideEvents() { }
	}

	public class CheckBoxClientSideEvents : EditClientSideEvents
	{
		public CheckBoxClientSideEvents() { }
	}

	public class ListEditClientSideEvents : EditClientSideEvents
	{
		public ListEditClientSideEvents() { }
	}

	public class ButtonClientSideEvents : ClientSideEvents
	{
		public ButtonClientSideEvents() { }
		public ButtonClientSideEvents(IPropertiesOwner owner) : base(owner) { }

		public string Click { get { return GetEventHandler("Click"); } set { SetEventHandler("Click", value); } }
	}
	#endregion

	#region Enums
	public enum ErrorDisplayMode { ImageWithText, ImageWithTooltip, Text, None }
	public enum Display { None, Static, Dynamic }
	public enum MaskIncludeLiteralsMode { All, None, DecimalSymbol }
	public enum EditFormat { Date, DateTime, Time, Custom }
	public enum SpinEditNumberType { Float, Integer }
	public enum IncrementalFilteringMode { Contains, StartsWith, None }
	public enum DropDownStyle { DropDownList, DropDown }
	public enum ButtonsPosition { Right, Left }
	#endregion

	#region Validation and mask settings
	public class ValidationPattern : PropertiesBase
	{
		public string ErrorText { get; set; }
	}

	public class RequiredFieldValidationPattern : ValidationPattern
	{
		public bool IsRequired { get; set; }
	}

	public class RegularExpressionValidationPattern : ValidationPattern
	{
		public string ValidationExpression { get; set; }
	}

	public class ValidationSettings : PropertiesBase
	{
		readonly RequiredFieldValidationPattern FRequiredField = new RequiredFieldValidationPattern();
		readonly RegularExpressionValidationPattern FRegularExpression = new RegularExpressionValidationPattern();

		public ValidationSettings() { }

		public RequiredFieldValidationPattern RequiredField { get { return FRequiredField; } }
		public RegularExpressionValidationPattern RegularExpression { get { return FRegularExpression; } }
		public Display Display { get; set; } = Display.Static;
		public ErrorDisplayMode ErrorDisplayMode { get; set; } = ErrorDisplayMode.ImageWithText;
		public bool SetFocusOnError { get; set; }
		public string ValidationGroup { get; set; }
		public bool EnableCustomValidation { get; set; }
		public string ErrorText { get; set; } = "Invalid value";
	}

	public class MaskSettings : PropertiesBase
	{
		public MaskSettings() { }

		public string Mask { get; set; }
		public bool AllowMouseWheel { get; set; } = true;
		public MaskIncludeLiteralsMode IncludeLiterals { get; set; }
		public string ErrorText { get; set; }
	}
	#endregion

	#region Buttons and list items
	/// <summary>A button shown beside a button editor's text.</summary>
	public class EditButton : PropertiesBase
	{
		readonly ImageProperties FImage = new ImageProperties();

		public EditButton() { }

		public string Text { get; set; }
		public string ToolTip { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public ButtonsPosition Position { get; set; }
		public ImageProperties Image { get { return FImage; } }
		public int Index { get; internal set; }
	}

	public class EditButtonCollection : Collection<EditButton>
	{
		protected override void InsertItem(int index, EditButton item)
		{
			base.InsertItem(index, item);
			Renumber();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Renumber();
		}

		void Renumber()
		{
			for (int i = 0; i < Count; i++) this[i].Index = i;
		}

		public void Assign(EditButtonCollection source)
		{
			Clear();
			foreach (EditButton button in source)
			{
				EditButton copy = new EditButton();
				copy.Assign(button);
				Add(copy);
			}
		}
	}

	public class ListEditItemBase
	{
		public string Text { get; set; }
		public object Value { get; set; }
		public int Index { get; internal set; }
	}

	/// <summary>An item of a list editor (combo box, list box, radio button list).</summary>
	public class ListEditItem : ListEditItemBase
	{
		public ListEditItem(string text, object value) { Text = text; Value = value; }
		public ListEditItem(string text, object value, string imageUrl) : this(text, value) { ImageUrl = imageUrl; }

		public string ImageUrl { get; set; }
		public ListEditItemCollection Collection { get; internal set; }

		public override string ToString() { return Text; }
	}

	public class ListEditItemCollection : Collection<ListEditItem>
	{
		public ListEditItem Add(string text, object value)
		{
			ListEditItem item = new ListEditItem(text, value);
			Add(item);
			return item;
		}

		public ListEditItem Add(string text, object value, string imageUrl)
		{
			ListEditItem item = new ListEditItem(text, value, imageUrl);
			Add(item);
			return item;
		}

		protected override void InsertItem(int index, ListEditItem item)
		{
			base.InsertItem(index, item);
			item.Collection = this;
			Renumber();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Renumber();
		}

		void Renumber()
		{
			for (int i = 0; i < Count; i++) this[i].Index = i;
		}

		/// <summary>The first item whose value equals value (compared also as text, so 1 finds "1"); null when none.</summary>
		public ListEditItem FindByValue(object value)
		{
			foreach (ListEditItem item in this)
				if (ValuesEqual(item.Value, value)) return item;
			return null;
		}


		public void Assign(ListEditItemCollection source)
		{
			Clear();
			foreach (ListEditItem item in source) Add(new ListEditItem(item.Text, item.Value, item.ImageUrl));
		}

		internal static bool ValuesEqual(object a, object b)
		{
			if (a == null || a is DBNull) return b == null || b is DBNull;
			if (b == null || b is DBNull) return false;
			if (a.Equals(b)) return true;
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
		}
	}

	public class ListBoxColumn : PropertiesBase
	{
		public ListBoxColumn(string fieldName) { FieldName = fieldName; }
		public ListBoxColumn(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		public ListBoxColumn(string fieldName, string caption, Unit width) : this(fieldName, caption) { Width = width; }

		public string FieldName { get; set; }
		public string Caption { get; set; }
		public Unit Width { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class ListBoxColumnCollection : Collection<ListBoxColumn>
	{
		public void Assign(ListBoxColumnCollection source)
		{
			Clear();
			foreach (ListBoxColumn column in source) Add(new ListBoxColumn(column.FieldName, column.Caption, column.Width));
		}
	}
	#endregion

	#region Properties
	/// <summary>
	/// Settings of an editor kind. An editor makes its settings (CreateProperties) and the settings
	/// make their editor (CreateEditInstance); GetDisplayText turns a value into the text shown for it.
	/// </summary>
	public class EditPropertiesBase : PropertiesBase
	{
		readonly AppearanceStyleBase FStyle = new AppearanceStyleBase();
		ClientSideEventsBase FClientSideEvents;

		public EditPropertiesBase() { }
		public EditPropertiesBase(IPropertiesOwner owner) : base(owner) { }

		public string DisplayFormatString { get; set; }
		public string NullDisplayText { get; set; }
		public bool EnableClientSideAPI { get; set; }
		public string ClientInstanceName { get; set; }
		public bool EncodeHtml { get; set; } = true;
		public AppearanceStyleBase Style { get { return FStyle; } }

		public ClientSideEventsBase ClientSideEvents
		{
			get { return FClientSideEvents ?? (FClientSideEvents = CreateClientSideEvents()); }
		}

		protected virtual ClientSideEventsBase CreateClientSideEvents() { return new ClientSideEvents(); }

		/// <summary>Makes an empty editor of this kind.</summary>
		protected virtual ASPxEditBase CreateEditInstance() { return new ASPxTextBox(); }

		/// <summary>The text shown for args.EditValue: null text for no value, else the value formatted with DisplayFormatString.</summary>
		public virtual string GetDisplayText(CreateDisplayControlArgs args, bool encode)
		{
			string text = FormatValue(args.EditValue);
			return encode ? HttpUtility.HtmlEncode(text) : text;
		}

		public string GetDisplayText(CreateDisplayControlArgs args) { return GetDisplayText(args, false); }

		public string GetDisplayText(object value)
		{
			return GetDisplayText(new CreateDisplayControlArgs(value, value != null ? value.GetType() : typeof(object), null, null, null, null, null, false), false);
		}

		protected virtual string FormatValue(object value)
		{
			if (value == null || value is DBNull) return NullDisplayText ?? "";
			return FormatWith(DisplayFormatString, value);
		}

		/// <summary>"{0:...}" style formats go through string.Format, bare ones ("n2", "dd.MM.yyyy") through IFormattable.</summary>
		internal static string FormatWith(string format, object value)
		{
			if (value == null || value is DBNull) return "";
			if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
			if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
			IFormattable formattable = value as IFormattable;
			if (formattable == null) return Convert.ToString(value, CultureInfo.CurrentCulture);
			try { return formattable.ToString(format, CultureInfo.CurrentCulture); }
			catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
		}
	}

	public class EditProperties : EditPropertiesBase
	{
		readonly AppearanceStyleBase FFocusedStyle = new AppearanceStyleBase();
		readonly AppearanceStyleBase FReadOnlyStyle = new AppearanceStyleBase();
		readonly ValidationSettings FValidationSettings = new ValidationSettings();

		public EditProperties() { }
		public EditProperties(IPropertiesOwner owner) : base(owner) { }

		public AppearanceStyleBase FocusedStyle { get { return FFocusedStyle; } }
		public AppearanceStyleBase ReadOnlyStyle { get { return FReadOnlyStyle; } }
		public ValidationSettings ValidationSettings { get { return FValidationSettings; } }
		public bool EnableFocusedStyle { get; set; } = true;

		public new EditClientSideEvents ClientSideEvents { get { return (EditClientSideEvents)base.ClientSideEvents; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new EditClientSideEvents(); }
	}

	public class TextEditProperties : EditProperties
	{
		public TextEditProperties() { }
		public TextEditProperties(IPropertiesOwner owner) : base(owner) { }

		public string NullText { get; set; }
		public bool DisplayFormatInEditMode { get; set; }

		public new TextEditClientSideEvents ClientSideEvents { get { return (TextEditClientSideEvents)base.ClientSideEvents; } }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new TextEditClientSideEvents(); }
	}

	public class TextBoxPropertiesBase : TextEditProperties
	{
		public TextBoxPropertiesBase() { }
		public TextBoxPropertiesBase(IPropertiesOwner owner) : base(owner) { }

		public int MaxLength { get; set; }
		public bool Password { get; set; }
	}

	public class TextBoxProperties : TextBoxPropertiesBase
	{
		readonly MaskSettings FMaskSettings = new MaskSettings();

		public TextBoxProperties() { }
		public TextBoxProperties(IPropertiesOwner owner) : base(owner) { }

		public MaskSettings MaskSettings { get { return FMaskSettings; } }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxTextBox(); }
	}

	public class ButtonEditPropertiesBase : TextBoxPropertiesBase
	{
		readonly EditButtonCollection FButtons = new EditButtonCollection();

		public ButtonEditPropertiesBase() { }
		public ButtonEditPropertiesBase(IPropertiesOwner owner) : base(owner) { }

		public EditButtonCollection Buttons { get { return FButtons; } }
		public bool ShowButtons { get; set; } = true;
		protected override ClientSideEventsBase CreateClientSideEvents() { return new ButtonEditClientSideEvents(); }
	}

	public class ButtonEditProperties : ButtonEditPropertiesBase
	{
		public ButtonEditProperties() { }
		public ButtonEditProperties(IPropertiesOwner owner) : base(owner) { }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxButtonEdit(); }
	}

	public class DropDownEditPropertiesBase : ButtonEditPropertiesBase
	{
		public DropDownEditPropertiesBase() { }
		public DropDownEditPropertiesBase(IPropertiesOwner owner) : base(owner) { }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new DropDownClientSideEvents(); }
	}

	public class DropDownEditProperties : DropDownEditPropertiesBase
	{
		public DropDownEditProperties() { }
		public DropDownEditProperties(IPropertiesOwner owner) : base(owner) { }
		public Unit DropDownWindowWidth { get; set; }
		public Unit DropDownWindowHeight { get; set; }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxDropDownEdit(); }
	}

	/// <summary>Settings of an editor that picks its value from items.</summary>
	public class AutoCompleteBoxPropertiesBase : DropDownEditPropertiesBase
	{
		readonly ListEditItemCollection FItems = new ListEditItemCollection();
		readonly ListBoxColumnCollection FColumns = new ListBoxColumnCollection();
		readonly AppearanceStyleBase FItemStyle = new AppearanceStyleBase();

		public AutoCompleteBoxPropertiesBase() { }
		public AutoCompleteBoxPropertiesBase(IPropertiesOwner owner) : base(owner) { }

		public ListEditItemCollection Items { get { return FItems; } }
		public ListBoxColumnCollection Columns { get { return FColumns; } }
		public AppearanceStyleBase ItemStyle { get { return FItemStyle; } }
		public Type ValueType { get; set; } = typeof(string);
		public string TextField { get; set; }
		public string ValueField { get; set; }
		public string ImageUrlField { get; set; }
		public string TextFormatString { get; set; }
		public object DataSource { get; set; }
		public IncrementalFilteringMode IncrementalFilteringMode { get; set; } = IncrementalFilteringMode.Contains;
		protected override ClientSideEventsBase CreateClientSideEvents() { return new AutoCompleteBoxClientSideEvents(); }

		/// <summary>The value is shown by the text of its item when there is one.</summary>
		protected override string FormatValue(object value)
		{
			ListEditItem item = FItems.FindByValue(value);
			if (item != null) return item.Text;
			return base.FormatValue(value);
		}
	}

	public class ComboBoxProperties : AutoCompleteBoxPropertiesBase
	{
		public ComboBoxProperties() { }
		public ComboBoxProperties(IPropertiesOwner owner) : base(owner) { }

		public bool ShowImageInEditBox { get; set; }
		public DropDownStyle DropDownStyle { get; set; }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new ComboBoxClientSideEvents(); }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxComboBox(); }
	}

	public class DateEditProperties : DropDownEditPropertiesBase
	{
		public DateEditProperties() { }
		public DateEditProperties(IPropertiesOwner owner) : base(owner) { }

		public EditFormat EditFormat { get; set; }
		public string EditFormatString { get; set; }
		public bool UseMaskBehavior { get; set; }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new DateEditClientSideEvents(); }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxDateEdit(); }

		/// <summary>The format used in the text box: EditFormatString for a custom format, else by EditFormat.</summary>
		public string GetEditFormatString()
		{
			switch (EditFormat)
			{
				case EditFormat.Custom: return string.IsNullOrEmpty(EditFormatString) ? "d" : EditFormatString;
				case EditFormat.DateTime: return "g";
				case EditFormat.Time: return "t";
				default: return "d";
			}
		}
	}

	public class SpinEditPropertiesBase : ButtonEditPropertiesBase
	{
		public SpinEditPropertiesBase(IPropertiesOwner owner) : base(owner) { }
	}

	public class SpinEditProperties : SpinEditPropertiesBase
	{
		public SpinEditProperties(IPropertiesOwner owner) : base(owner) { }

		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public SpinEditNumberType NumberType { get; set; }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new SpinEditClientSideEvents(); }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxSpinEdit(); }
	}

	public class TimeEditProperties : SpinEditPropertiesBase
	{
		public TimeEditProperties(IPropertiesOwner owner) : base(owner) { }

		public EditFormat EditFormat { get; set; } = EditFormat.Time;
		public string EditFormatString { get; set; }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxTimeEdit(); }
	}

	public class ColorEditProperties : DropDownEditPropertiesBase
	{
		public ColorEditProperties() { }
		public ColorEditProperties(IPropertiesOwner owner) : base(owner) { }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxColorEdit(); }
	}

	public class MemoProperties : TextEditProperties
	{
		public MemoProperties() { }
		public MemoProperties(IPropertiesOwner owner) : base(owner) { }

		public int Rows { get; set; }
		public int Columns { get; set; }
		public int MaxLength { get; set; }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxMemo(); }
	}

	public class CheckBoxProperties : EditProperties
	{
		public CheckBoxProperties(IPropertiesOwner owner) : base(owner) { }

		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public string DisplayTextChecked { get; set; }
		public string DisplayTextUnchecked { get; set; }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new CheckBoxClientSideEvents(); }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxCheckBox(); }

		protected override string FormatValue(object value)
		{
			if (ListEditItemCollection.ValuesEqual(value, ValueChecked) && DisplayTextChecked != null) return DisplayTextChecked;
			if (ListEditItemCollection.ValuesEqual(value, ValueUnchecked) && DisplayTextUnchecked != null) return DisplayTextUnchecked;
			return base.FormatValue(value);
		}
	}

	public class RadioButtonProperties : CheckBoxProperties
	{
		public RadioButtonProperties(IPropertiesOwner owner) : base(owner) { }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxRadioButton(); }
	}

	public class ListEditProperties : EditProperties
	{
		readonly ListEditItemCollection FItems = new ListEditItemCollection();
		public ListEditProperties(IPropertiesOwner owner) : base(owner) { }

		public ListEditItemCollection Items { get { return FItems; } }
		public string TextField { get; set; }
		public string ValueField { get; set; }
		public string ImageUrlField { get; set; }
		public object DataSource { get; set; }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new ListEditClientSideEvents(); }

		protected override string FormatValue(object value)
		{
			ListEditItem item = FItems.FindByValue(value);
			return item != null ? item.Text : base.FormatValue(value);
		}
	}

	public class ListBoxProperties : ListEditProperties
	{
		public ListBoxProperties(IPropertiesOwner owner) : base(owner) { }

		public ListEditSelectionMode SelectionMode { get; set; }
		public int Rows { get; set; } = 7;

		protected override ASPxEditBase CreateEditInstance() { return new ASPxListBox(); }
	}

	public enum ListEditSelectionMode { Single, Multiple, CheckColumn }

	public class RadioButtonListProperties : ListEditProperties
	{
		public RadioButtonListProperties(IPropertiesOwner owner) : base(owner) { }

		public RepeatDirection RepeatDirection { get; set; } = RepeatDirection.Vertical;

		protected override ASPxEditBase CreateEditInstance() { return new ASPxRadioButtonList(); }
	}

	public class StaticEditProperties : EditPropertiesBase
	{
		public StaticEditProperties() { }
		public StaticEditProperties(IPropertiesOwner owner) : base(owner) { }
		protected override ClientSideEventsBase CreateClientSideEvents() { return new StaticEditClientSideEvents(); }
	}

	public class LabelProperties : StaticEditProperties
	{
		public LabelProperties(IPropertiesOwner owner) : base(owner) { }

		public DefaultBoolean Wrap { get; set; } = DefaultBoolean.Default;

		protected override ASPxEditBase CreateEditInstance() { return new ASPxLabel(); }
	}

	public class HyperLinkProperties : StaticEditProperties
	{
		public HyperLinkProperties() { }
		public HyperLinkProperties(IPropertiesOwner owner) : base(owner) { }

		public string NavigateUrlFormatString { get; set; }
		public string Target { get; set; }
		public string Text { get; set; }
		public string ImageUrl { get; set; }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxHyperLink(); }
	}

	public class ImageEditPropertiesBase : StaticEditProperties
	{
		readonly ImageProperties FEmptyImage = new ImageProperties();

		public ImageEditPropertiesBase() { }
		public ImageEditPropertiesBase(IPropertiesOwner owner) : base(owner) { }

		public ImageProperties EmptyImage { get { return FEmptyImage; } }
	}

	public class ImageEditProperties : ImageEditPropertiesBase
	{
		public ImageEditProperties() { }
		public ImageEditProperties(IPropertiesOwner owner) : base(owner) { }

		public string ImageUrlFormatString { get; set; }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxImage(); }
	}

	public class BinaryImageEditProperties : ImageEditPropertiesBase
	{
		public BinaryImageEditProperties(IPropertiesOwner owner) : base(owner) { }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxBinaryImage(); }
	}

	public class ProgressBarProperties : EditProperties
	{
		public ProgressBarProperties(IPropertiesOwner owner) : base(owner) { }

		public decimal Minimum { get; set; }
		public decimal Maximum { get; set; } = 100;
		public bool ShowPosition { get; set; } = true;

		protected override ASPxEditBase CreateEditInstance() { return new ASPxProgressBar(); }
	}

	public class CalendarProperties : EditProperties
	{
		public CalendarProperties(IPropertiesOwner owner) : base(owner) { }

		protected override ASPxEditBase CreateEditInstance() { return new ASPxCalendar(); }
	}
	#endregion
}
