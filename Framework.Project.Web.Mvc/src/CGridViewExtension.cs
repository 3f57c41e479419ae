/*
 * Adapts the DevExpress MVC grid extension so that it renders a CMVCxGridView carrying a column
 * auto-generation flag, copies the grid settings onto that control, and offers static export
 * helpers. A constructor stores the flag. CreateControl builds the custom control from whatever
 * value the flag holds when it is called. AssignInitialProperties then copies attributes, styles,
 * columns, sub-settings and event handlers from Settings onto Control, and ends by wiring Load and
 * PreRender through AssignLoadEvent. For exporting, WriteToResponseTo builds an exporter over the
 * same Control using Settings.SettingsExport. The format-specific methods (PDF, XLS, XLSX, RTF,
 * CSV) each hand that exporter to the matching write call.
 */
using System.Drawing;
using System.Web.Mvc;
using DevExpress.Utils;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxGridView.Export;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Framework.Project.Web.Mvc
{
    public class CGridViewExtension : GridViewExtension
    {
        /// <summary>
        /// Flag handed to the CMVCxGridView in CreateControl; it stays false unless the
        /// three-argument constructor is given true.
        /// </summary>
        public bool AutoGenerateColumns = false;

        #region " Constructors "

        public CGridViewExtension(GridViewSettings gridSettings)
            : base(gridSettings)
        {
        }

        public CGridViewExtension(GridViewSettings gridSettings, ViewContext viewContext)
            : base(gridSettings, viewContext)
        {

        }

        /// <summary>
        /// Sets the flag only after the base constructor has run, so the value exists before any
        /// later CreateControl call reads it.
        /// </summary>
        public CGridViewExtension(GridViewSettings gridSettings, ViewContext viewContext, bool AutoGenerateColumns = false)
            : base(gridSettings, viewContext)
        {
            this.AutoGenerateColumns = AutoGenerateColumns;
        }
        #endregion

        /// <summary>
        /// Exposes the protected base Control as the MVC grid type, so that AssignLoadEvent and
        /// callers outside the class can reach the control instance.
        /// </summary>
        public MVCxGridView GetControl()
        {
            return base.Control;
        }
        /// <summary>
        /// Replaces the base control with CMVCxGridView, bound to this extension's ViewContext, and
        /// copies AutoGenerateColumns onto it at creation time; changing the field afterwards does
        /// not reach an already created control.
        /// </summary>
        protected override DevExpress.Web.ASPxClasses.ASPxWebControl CreateControl()
        {
            CMVCxGridView c = new CMVCxGridView(this.ViewContext);
            c.AutoGenerateColumns = AutoGenerateColumns;
            return c;
        }
        /// <summary>
        /// Subscribes the Load and PreRender handlers held on the settings object to the control's
        /// events. Settings must really be a CGridViewSettings, or the cast throws
        /// InvalidCastException. Each call adds one more subscription, so a handler runs once per
        /// call made.
        /// </summary>
        public void AssignLoadEvent()
        {
            this.GetControl().Load += ((CGridViewSettings)Settings).Load;
            this.GetControl().PreRender += ((CGridViewSettings)Settings).PreRender;
        }

        /// <summary>
        /// Copies the settings onto the control in a fixed sequence: HTML attributes and inline
        /// styles key by key, then appearance, then columns, then the nested settings blocks, then
        /// event subscriptions, and finally the Load and PreRender wiring.
        /// </summary>
        protected override void AssignInitialProperties()
        {

            string key;

            // Each attribute key is added to the control's own attribute collection, so the
            // rendered markup carries the same name/value pairs as the settings.
            foreach (string tempLoopVar_key in this.Settings.Attributes.Keys)
            {
                key = tempLoopVar_key;
                this.Control.Attributes.Add(key, this.Settings.Attributes[key]);
            }

            this.Control.ControlStyle.CopyFrom(this.Settings.ControlStyle);
            this.Control.Enabled = this.Settings.Enabled;
            this.Control.EnableTheming = this.Settings.EnableTheming;
            this.Control.EncodeHtml = this.Settings.EncodeHtml;
            this.Control.Height = this.Settings.Height;
            // The settings Name becomes the control ID, which also identifies the grid in the
            // rendered page.
            this.Control.ID = this.Settings.Name;
            this.Control.SkinID = this.Settings.SkinID;

            foreach (string tempLoopVar_key in this.Settings.Style.Keys)
            {
                key = tempLoopVar_key;
                this.Control.Style.Add(key, this.Settings.Style[key]);
            }

            this.Control.TabIndex = this.Settings.TabIndex;
            this.Control.ToolTip = this.Settings.ToolTip;
            this.Control.Width = this.Settings.Width;

            this.Control.CallbackRouteValues = this.Settings.CallbackRouteValues;
            this.Control.Caption = this.Settings.Caption;
            this.Control.ClientSideEvents.Assign(this.Settings.ClientSideEvents);
            this.Control.ClientVisible = this.Settings.ClientVisible;
            int i = 0;

            // Adds the settings columns in their original order, reading each one by the running
            // index i rather than from the loop variable; for three columns, i takes the values 0,
            // 1 and 2.
            foreach (var tempLoopVar_c in this.Settings.Columns)
            {
                var c = tempLoopVar_c;
                this.Control.Columns.Add(this.Settings.Columns[i]);
                i++;
            }

            // The command column is appended after all data columns, so it renders as the last
            // column whenever HasCommandColumn returns true.
            if (HasCommandColumn())
                this.Control.Columns.Add(this.Settings.CommandColumn);

            this.Control.GroupSummary.Assign(this.Settings.GroupSummary);
            this.Control.Images.CopyFrom(this.Settings.Images);
            this.Control.KeyboardSupport = this.Settings.KeyboardSupport;
            this.Control.KeyFieldName = this.Settings.KeyFieldName;
            this.Control.PreviewFieldName = this.Settings.PreviewFieldName;
            this.Control.Settings.Assign(this.Settings.Settings);
            this.Control.SettingsBehavior.Assign(this.Settings.SettingsBehavior);
            this.Control.SettingsCookies.Assign(this.Settings.SettingsCookies);
            this.Control.SettingsLoadingPanel.Assign(this.Settings.SettingsLoadingPanel);
            this.Control.SettingsPager.Assign(this.Settings.SettingsPager);
            this.Control.SettingsText.Assign(this.Settings.SettingsText);
            this.Control.SettingsCustomizationWindow.Assign(this.Settings.SettingsCustomizationWindow);
            this.Control.SettingsDetail.Assign(this.Settings.SettingsDetail);
            this.Control.SettingsEditing.Assign(this.Settings.SettingsEditing);
            this.Control.Styles.CopyFrom(this.Settings.Styles);
            this.Control.StylesEditors.CopyFrom(this.Settings.StylesEditors);
            this.Control.StylesPager.CopyFrom(this.Settings.StylesPager);
            this.Control.SummaryText = this.Settings.SummaryText;
            this.Control.TotalSummary.Assign(this.Settings.TotalSummary);
            this.Control.AccessibilityCompliant = this.Settings.AccessibilityCompliant;
            this.Control.RightToLeft = this.Settings.RightToLeft;
            // Event handlers are attached with +=, so handlers already attached to the control
            // stay attached and the settings handlers run alongside them.
            this.Control.AutoFilterCellEditorCreate += this.Settings.AutoFilterCellEditorCreate;
            this.Control.AutoFilterCellEditorInitialize += this.Settings.AutoFilterCellEditorInitialize;
            this.Control.BeforeColumnSortingGrouping += this.Settings.BeforeColumnSortingGrouping;
            this.Control.BeforeGetCallbackResult += this.Settings.BeforeGetCallbackResult;
            this.Control.CellEditorInitialize += this.Settings.CellEditorInitialize;
            this.Control.ClientLayout += this.Settings.ClientLayout;
            this.Control.CommandButtonInitialize += this.Settings.CommandButtonInitialize;
            this.Control.CustomButtonInitialize += this.Settings.CustomButtonInitialize;
            this.Control.CustomCallback += this.Settings.CustomCallback;
            this.Control.CustomDataCallback += this.Settings.CustomDataCallback;
            this.Control.CustomJSProperties += this.Settings.CustomJSProperties;
            this.Control.CustomUnboundColumnData += this.Settings.CustomUnboundColumnData;
            this.Control.CustomSummaryCalculate += this.Settings.CustomSummaryCalculate;
            this.Control.CustomGroupDisplayText += this.Settings.CustomGroupDisplayText;
            this.Control.CustomColumnDisplayText += this.Settings.CustomColumnDisplayText;
            this.Control.CustomColumnGroup += this.Settings.CustomColumnGroup;
            this.Control.CustomColumnSort += this.Settings.CustomColumnSort;
            this.Control.DataBound += this.Settings.DataBound;
            this.Control.HeaderFilterFillItems += this.Settings.HeaderFilterFillItems;
            this.Control.HtmlDataCellPrepared += this.Settings.HtmlDataCellPrepared;
            this.Control.HtmlEditFormCreated += this.Settings.HtmlEditFormCreated;
            this.Control.HtmlFooterCellPrepared += this.Settings.HtmlFooterCellPrepared;
            this.Control.HtmlRowCreated += this.Settings.HtmlRowCreated;
            this.Control.HtmlRowPrepared += this.Settings.HtmlRowPrepared;
            this.Control.InitNewRow += this.Settings.InitNewRow;
            this.Control.PageIndexChanged += this.Settings.PageIndexChanged;
            this.Control.SummaryDisplayText += this.Settings.SummaryDisplayText;
            this.Control.RowValidating += this.Settings.RowValidating;

            // Load and PreRender are wired last, after every property and the other handlers have
            // been copied onto the control.
            AssignLoadEvent();
        }

        #region " Static Methods "

        /// <summary>
        /// Builds and configures an exporter over the extension's control but writes nothing
        /// itself; the Write*ToResponseTo helpers below call this first and then perform the actual
        /// output. Every exporter made here gets the fixed ID "gveExporter".
        /// </summary>
        public static CMVCxGridViewExporter WriteToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = new CMVCxGridViewExporter(extension.Control);
            exporter.ID = "gveExporter";
            // AssignExporterSettingsTo runs next and sets FileName again from
            // SettingsExport.FileName, so the exporter keeps the export settings' file name rather
            // than this parameter.
            exporter.FileName = FileName;
            AssignExporterSettingsTo(exporter, extension.Settings.SettingsExport);
            return exporter;
        }

        public static string WritePdfToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = WriteToResponseTo(extension, FileName);
            // The FileName argument is passed again to the exporter's write call, separately from
            // the FileName property set during configuration; the same pattern repeats in the XLS,
            // XLSX, RTF and CSV helpers.
            return exporter.WritePdfToResponseTo(FileName);
        }

        public static string WriteXlsToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = WriteToResponseTo(extension, FileName);
            return exporter.WriteXlsToResponseTo(FileName);
        }

        public static string WriteXlsxToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = WriteToResponseTo(extension, FileName);
            return exporter.WriteXlsxToResponseTo(FileName);
        }

        public static string WriteRtfToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = WriteToResponseTo(extension, FileName);
            return exporter.WriteRtfToResponseTo(FileName);
        }

        public static string WriteCsvToResponseTo(CGridViewExtension extension, string FileName)
        {
            CMVCxGridViewExporter exporter = WriteToResponseTo(extension, FileName);
            return exporter.WriteCsvToResponseTo(FileName);
        }

        /// <summary>
        /// Copies the MVC export settings onto any ASPxGridViewExporter: the RenderBrick handler
        /// subscription, layout and paper values, styles, page header and footer text and fonts,
        /// report header and footer, and detail-grid options. Margins, orientation and paper
        /// settings mostly shape paged formats such as PDF.
        /// </summary>
        public static void AssignExporterSettingsTo(ASPxGridViewExporter exporter, MVCxGridViewExportSettings settings)
        {
            // Adds the RenderBrick handler with +=, so calling this twice on the same exporter
            // makes the handler run twice for each brick.
            exporter.RenderBrick += settings.RenderBrick;
            exporter.FileName = settings.FileName;
            exporter.MaxColumnWidth = settings.MaxColumnWidth;
            exporter.PrintSelectCheckBox = settings.PrintSelectCheckBox;
            exporter.PreserveGroupRowStates = settings.PreserveGroupRowStates;
            exporter.ExportedRowType = settings.ExportedRowType;
            exporter.BottomMargin = settings.BottomMargin;
            exporter.TopMargin = settings.TopMargin;
            exporter.LeftMargin = settings.LeftMargin;
            exporter.RightMargin = settings.RightMargin;
            exporter.Landscape = settings.Landscape;
            exporter.Styles.Assign(settings.Styles);
            exporter.PageHeader.Center = settings.PageHeader.Center;
            // Header and footer fonts go through CopyFrom into the exporter's existing font
            // objects, while their text and alignment are assigned directly.
            exporter.PageHeader.Font.CopyFrom(settings.PageHeader.Font);
            exporter.PageHeader.Left = settings.PageHeader.Left;
            exporter.PageHeader.Right = settings.PageHeader.Right;
            exporter.PageHeader.VerticalAlignment = settings.PageHeader.VerticalAlignment;
            exporter.PageFooter.Center = settings.PageFooter.Center;
            exporter.PageFooter.Font.CopyFrom(settings.PageFooter.Font);
            exporter.PageFooter.Left = settings.PageFooter.Left;
            exporter.PageFooter.Right = settings.PageFooter.Right;
            exporter.PageFooter.VerticalAlignment = settings.PageFooter.VerticalAlignment;
            exporter.ReportHeader = settings.ReportHeader;
            exporter.ReportFooter = settings.ReportFooter;
            exporter.DetailVerticalOffset = settings.DetailVerticalOffset;
            exporter.DetailHorizontalOffset = settings.DetailHorizontalOffset;
            exporter.ExportEmptyDetailGrid = settings.ExportEmptyDetailGrid;
            exporter.PaperKind = settings.PaperKind;
            exporter.PaperName = settings.PaperName;
        }
        #endregion
    }
}
