/*
 * Builds the inner table of the four-part address editor. The constructor creates one text box per
 * part before any rendering, and CreateCells places them in a single row with a dot cell between
 * neighbours. Editors exposes the same array the cells hold.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Inner control of CIPEditor: four text boxes of up to three digits, separated by dots.
    /// </summary>
    public class CIPEditorControl : TableBasedControl
    {
        public const int PartCount = 4;
        /// <summary>
        /// Filled in the constructor, so the boxes exist before CreateCells or any caller reads
        /// Editors.
        /// </summary>
        protected ASPxTextBox[] FEditors = new ASPxTextBox[PartCount];

        public CIPEditorControl(CIPEditor Editor)
            : base(Editor)
        {
            for (int i = 0; i < PartCount; i++)
            {
                ASPxTextBox editor = new ASPxTextBox();
                editor.ID = "Part" + i.ToString();
                // Three characters per box is the longest a decimal part such as 255 needs.
                editor.MaxLength = 3;
                editor.Width = Unit.Percentage(100);
                editor.EnableClientSideAPI = true;
                editor.ValidationSettings.Display = Display.None;
                FEditors[i] = editor;
            }
        }

        public ASPxTextBox[] Editors
        {
            get { return FEditors; }
        }

        protected override void CreateCells(TableRow row)
        {
            base.CreateCells(row);
            // Drops whatever cells the base call added, so the row ends up with exactly seven
            // cells: four 25% part cells and three dot cells.
            row.Cells.Clear();
            for (int i = 0; i < PartCount; i++)
            {
                if (i > 0)
                {
                    TableCell dot = RenderUtils.CreateTableCell();
                    dot.Text = ".";
                    row.Cells.Add(dot);
                }
                TableCell cell = RenderUtils.CreateTableCell();
                cell.Width = Unit.Percentage(25);
                cell.Controls.Add(FEditors[i]);
                row.Cells.Add(cell);
            }
        }
    }
}
