/*
 * Lays out day, month and year sub-editors side by side as cells of one table row inside a
 * separated date editor. All three are integer-valued, fill their cells, show no validation text
 * of their own, and send their value changes to the owning editor's client OnValueChanged. At load
 * the control copies the owner's enabled state and attributes, and before render it copies the
 * owner's appearance. Cell widths start at 20, 50 and 30 percent, and SetEditorCellWidths gives
 * the width of hidden cells to the visible ones.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Info;
using Framework.Utils;
using Framework.Web;

namespace Framework.Project.Web.Mvc
{
	public class CSeperatedDateEditorControl : TableBasedControl
	{
		public CSeperatedDateEditorControl(CSeperatedDateEditor Editor)
			: base(Editor)
		{
			this.FDayEditor = new CDayEditor();
			this.DayEditor.ValueType = typeof(Int32);
			// Validation text is hidden on each part, so any error display is left to the owning
			// editor rather than three separate messages.
			this.DayEditor.ValidationSettings.Display = Display.None;
			this.DayEditor.Width = Unit.Percentage(100);
			this.DayEditor.EnableClientSideAPI = true;
			this.DayEditor.AutoResizeWithContainer = true;

			this.FMonthEditor = new CMonthEditor();
			this.MonthEditor.ValueType = typeof(Int32);
			this.MonthEditor.ValidationSettings.Display = Display.None;
			this.MonthEditor.Width = Unit.Percentage(100);
			this.MonthEditor.EnableClientSideAPI = true;
			this.MonthEditor.AutoResizeWithContainer = true;

			this.FYearEditor = new CYearEditor();
			this.YearEditor.ValueType = typeof(Int32);
			this.YearEditor.ValidationSettings.Display = Display.None;
			this.YearEditor.Width = Unit.Percentage(100);
			this.YearEditor.EnableClientSideAPI = true;
			this.YearEditor.AutoResizeWithContainer = true;

			this.FDayEditorCell = RenderUtils.CreateTableCell();
			this.DayEditorCell.Controls.Add(this.DayEditor);

			this.FMonthEditorCell = RenderUtils.CreateTableCell();
			this.MonthEditorCell.Controls.Add(this.MonthEditor);

			this.FYearEditorCell = RenderUtils.CreateTableCell();
			this.YearEditorCell.Controls.Add(this.YearEditor);

			// The cells have just been created and are visible, so this call only sets the
			// 20/50/30 defaults. The method is internal so it can be called again after a cell's
			// visibility changes.
			this.SetEditorCellWidths();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Copied at load so the parts follow whatever enabled state and attributes the owner
			// has at that point.
			this.DayEditor.ClientEnabled = this.Edit.ClientEnabled;
			this.MonthEditor.ClientEnabled = this.Edit.ClientEnabled;
			this.YearEditor.ClientEnabled = this.Edit.ClientEnabled;

			foreach(string s in this.Edit.Attributes.Keys)
				this.Attributes[s] = this.Edit.Attributes[s];
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			CDefaultInstanceObject<CProjectWebHelper>.Default.AssignAppearanceStyle(this.Edit, this.DayEditor);
			CDefaultInstanceObject<CProjectWebHelper>.Default.AssignAppearanceStyle(this.Edit, this.MonthEditor);
			CDefaultInstanceObject<CProjectWebHelper>.Default.AssignAppearanceStyle(this.Edit, this.YearEditor);

			// One handler string is built here and shared by all three parts, so any part's change
			// notifies the owner through window.<owner ClientID>.OnValueChanged().
			this.DayEditor.ClientSideEvents.ValueChanged = "function(s, e){" + String.Format("window.{0}.OnValueChanged();", this.Edit.ClientID) + "}";
			this.MonthEditor.ClientSideEvents.ValueChanged = this.DayEditor.ClientSideEvents.ValueChanged;
			this.YearEditor.ClientSideEvents.ValueChanged = this.DayEditor.ClientSideEvents.ValueChanged;
		}

		protected override void CreateCells(TableRow row)
		{
			base.CreateCells(row);
			// The cells made by the base class are dropped, so the row holds exactly the day,
			// month and year cells in that order.
			row.Cells.Clear();
			row.Controls.Add(this.DayEditorCell);
			row.Controls.Add(this.MonthEditorCell);
			row.Controls.Add(this.YearEditorCell);
		}

		protected CSeperatedDateEditor Edit { get { return base.Edit as CSeperatedDateEditor; } }

		#region layoput controls
		protected CDayEditor FDayEditor = null;
		public CDayEditor DayEditor
		{
			get
			{
				return this.FDayEditor;
			}
		}

		protected CMonthEditor FMonthEditor = null;
		public CMonthEditor MonthEditor
		{
			get
			{
				return this.FMonthEditor;
			}
		}

		protected CYearEditor FYearEditor = null;
		public CYearEditor YearEditor
		{
			get
			{
				return this.FYearEditor;
			}
		}

		protected TableCell FDayEditorCell = null;
		public TableCell DayEditorCell
		{
			get
			{
				return this.FDayEditorCell;
			}
		}

		protected TableCell FMonthEditorCell = null;
		public TableCell MonthEditorCell
		{
			get
			{
				return this.FMonthEditorCell;
			}
		}

		protected TableCell FYearEditorCell = null;
		public TableCell YearEditorCell
		{
			get
			{
				return this.FYearEditorCell;
			}
		}

		/// <summary>
		/// Resets the widths to 20/50/30 first, so repeated calls don't add to each other.
		/// </summary>
		internal void SetEditorCellWidths()
		{
			this.DayEditorCell.Width = Unit.Percentage(20);
			this.MonthEditorCell.Width = Unit.Percentage(50);
			this.YearEditorCell.Width = Unit.Percentage(30);
			double dblWidth = 0;
			int iVisibleCellCount = 0;
			
			if (this.DayEditorCell.Visible)
				iVisibleCellCount++;
			else
				dblWidth += this.DayEditorCell.Width.Value;
			
            if (this.MonthEditorCell.Visible)
                iVisibleCellCount++;
            else
                dblWidth += this.MonthEditorCell.Width.Value;

            if (this.YearEditorCell.Visible)
                iVisibleCellCount++;
            else
                dblWidth += this.YearEditorCell.Width.Value;

            // The total width of the hidden cells is split evenly among the visible ones. For
            // example, with the day cell hidden, the 20 is split in two, giving month 60 and year
            // 40. Nothing is moved when all three cells or none are visible.
            if ((iVisibleCellCount > 0) && (iVisibleCellCount < 3))
			{
				dblWidth = dblWidth / iVisibleCellCount;
				if (this.DayEditorCell.Visible)
					this.DayEditorCell.Width = Unit.Percentage(this.DayEditorCell.Width.Value + dblWidth);
				if (this.MonthEditorCell.Visible)
					this.MonthEditorCell.Width = Unit.Percentage(this.MonthEditorCell.Width.Value + dblWidth);
				if (this.YearEditorCell.Visible)
						this.YearEditorCell.Width = Unit.Percentage(this.YearEditorCell.Width.Value + dblWidth);
			}
		}
		#endregion
	}
}
