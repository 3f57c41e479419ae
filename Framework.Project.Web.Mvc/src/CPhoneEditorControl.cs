/*
 * Creates the three part text boxes once, in the constructor, and places them only when the table
 * row is built. CreatePartEditor gives all three the same settings, and AddCell wraps each box in
 * a cell of a given width. The getters return these same instances, so a caller that changes a box
 * changes what is rendered.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Inner control of CPhoneEditor: country code, area code and number text boxes in one row
    /// (20%, 25% and 55% wide).
    /// </summary>
    public class CPhoneEditorControl : TableBasedControl
    {
        public CPhoneEditorControl(CPhoneEditor Editor)
            : base(Editor)
        {
            FCountryCodeEditor = CreatePartEditor("CountryCode");
            FAreaCodeEditor = CreatePartEditor("AreaCode");
            FCodeEditor = CreatePartEditor("Code");
        }

        private static ASPxTextBox CreatePartEditor(string ID)
        {
            ASPxTextBox editor = new ASPxTextBox();
            editor.ID = ID;
            editor.Width = Unit.Percentage(100);
            editor.EnableClientSideAPI = true;
            // Display.None keeps each box from showing its own validation message next to it.
            editor.ValidationSettings.Display = Display.None;
            return editor;
        }

        protected ASPxTextBox FCountryCodeEditor = null;
        public ASPxTextBox CountryCodeEditor { get { return FCountryCodeEditor; } }

        protected ASPxTextBox FAreaCodeEditor = null;
        public ASPxTextBox AreaCodeEditor { get { return FAreaCodeEditor; } }

        protected ASPxTextBox FCodeEditor = null;
        public ASPxTextBox CodeEditor { get { return FCodeEditor; } }

        protected override void CreateCells(TableRow row)
        {
            base.CreateCells(row);
            // The cells made by the base row are cleared, so the row holds only the three part
            // cells, whose widths add up to 100%.
            row.Cells.Clear();
            AddCell(row, FCountryCodeEditor, 20);
            AddCell(row, FAreaCodeEditor, 25);
            AddCell(row, FCodeEditor, 55);
        }

        private static void AddCell(TableRow row, ASPxTextBox editor, int percent)
        {
            TableCell cell = RenderUtils.CreateTableCell();
            // The percentage is of the row width, while each box fills its whole cell (Width 100%
            // in CreatePartEditor).
            cell.Width = Unit.Percentage(percent);
            cell.Controls.Add(editor);
            row.Cells.Add(cell);
        }
    }
}
