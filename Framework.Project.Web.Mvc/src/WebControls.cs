/*
 * Server controls built on Telerik and DevExpress. CTrackBarControl lays out a slider and, when
 * the editor's ShowValue is set, a numeric spin editor in one table row. OnLoad copies state from
 * the owning CTrackBar onto both controls, and CreateCells builds the cells. OnPreRender wires
 * client-side handlers so each control updates the other. CSeperatedDateEditorProperties supplies
 * CSeperatedDateEditor instances.
 */
namespace Framework.Project.Web.Mvc
{
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;


//
// CTrackBarControl
//
/// <summary>
/// Track bar control.
/// </summary>
public class CTrackBarControl : TableBasedControl
{
	/// <summary>
	/// Created in the constructor and placed in the first cell by CreateCells.
	/// </summary>
	protected RadSlider FTrackBar = null;
    /// <summary>
    /// Created in the constructor but added to the row only when the editor's ShowValue is set.
    /// </summary>
    protected ASPxSpinEdit FValueEditor = null;

	public CTrackBarControl(CTrackBar Editor) : base(Editor)
	{
		FTrackBar = new RadSlider();
        FTrackBar.Width = Unit.Percentage(100);
		FValueEditor = new ASPxSpinEdit();
		FValueEditor.Width = Unit.Percentage(100);
		FValueEditor.EnableClientSideAPI = true;
		FValueEditor.AutoResizeWithContainer = true;
	}

	/// <summary>
	/// Onload event.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		TrackBar.AutoPostBack = Edit.AutoPostBack;
		// The slider combines the server and client enabled and visible flags into one value each,
		// while the spin editor below receives them separately.
		TrackBar.Enabled = Edit.Enabled && Edit.ClientEnabled;
		TrackBar.Visible = Edit.Visible && Edit.ClientVisible;

		ValueEditor.AutoPostBack = Edit.AutoPostBack;
		ValueEditor.Enabled = Edit.Enabled;
		ValueEditor.Visible = Edit.Visible;
		ValueEditor.ReadOnly = Edit.ReadOnly;
		ValueEditor.ClientEnabled = Edit.ClientEnabled;
		ValueEditor.ClientVisible = Edit.ClientVisible;
		ValueEditor.NumberType = SpinEditNumberType.Integer;
		ValueEditor.MaxValue = Edit.MaximumValue;
		ValueEditor.MinValue = Edit.MinimumValue;

		// Every attribute on the owning editor is copied onto this control, overwriting any with
		// the same key.
		foreach (string key in this.Edit.Attributes.Keys)
		{
			this.Attributes[key] = this.Edit.Attributes[key];
		}
	}

	/// <summary>
	/// Prerender event.
	/// </summary>
	protected override void OnPreRender(EventArgs e)
	{
		base.OnPreRender(e);

		// When the slider changes, the client handler calls OnValueChanged on the editor's window
		// object. With ShowValue set it also copies the slider value into the spin editor, but
		// only when the two differ, so a value relayed from the spin editor is not set again.
		TrackBar.OnClientValueChanged = string.Format("function(s, e){{window.{0}.OnValueChanged();{1}}}", Edit.ClientID, Edit.ShowValue ? string.Format("if (s.get_value() != window.{0}.GetValue()) window.{0}.SetValue(s.get_value());", ValueEditor.ClientID) : "");
		// The reverse link pushes the spin editor's value into the slider when they differ. It is
		// wired only when the spin editor is shown.
		if (Edit.ShowValue) ValueEditor.ClientSideEvents.ValueChanged = string.Format("function(s, e){{if ($find('{0}').get_value() != s.GetValue()) $find('{0}').set_value(s.GetValue());}}", TrackBar.ClientID);
	}

	/// <summary>
	/// Create cells.
	/// </summary>
	protected override void CreateCells(TableRow row)
	{
		base.CreateCells(row);
		// The row is cleared after the base builds it, so only the cells added below remain.
		row.Cells.Clear();

		TableCell cell = RenderUtils.CreateTableCell();
		cell.Controls.Add(FTrackBar);

		row.Controls.Add(cell);

		if (Edit.ShowValue)
		{
			// The input length is the digit count of the maximum. For example, a maximum of 100
			// gives length 3 and a width of 3*10+20 = 50 pixels, which the cell then matches.
			ValueEditor.MaxLength = Edit.MaximumValue.ToString().Length;
			ValueEditor.Width = ValueEditor.MaxLength * 10 + 20;

			cell = RenderUtils.CreateTableCell();
			cell.Width = ValueEditor.Width;
            cell.Controls.Add(ValueEditor);

			row.Controls.Add(cell);
		}
	}

	protected CTrackBar Edit
	{
		// Returns null if the editor passed to the base is not a CTrackBar.
		get {return base.Edit as CTrackBar;}
	}

	public RadSlider TrackBar
	{
		get {return FTrackBar;}
	}

    public ASPxSpinEdit ValueEditor
	{
		get {return FValueEditor;}
	}
}


#region CSeperatedDateEditorProperties
/// <summary>
/// Project asp.net editor properties.
/// </summary>
public class CSeperatedDateEditorProperties : EditProperties
{
    //
    // Constructor
    //
    public CSeperatedDateEditorProperties() : base() {}
    public CSeperatedDateEditorProperties(DevExpress.Web.ASPxClasses.IPropertiesOwner owner) : base(owner) {}

    //
    // Protected Methods
    //
    protected override ASPxEditBase CreateEditInstance()
    {
        // Each edit instance these properties create is a CSeperatedDateEditor.
        return new CSeperatedDateEditor();
    }
}
#endregion CSeperatedDateEditorProperties
}
