/*
 * Builds the DevExpress editors for a part-form table, and supplies the layout arithmetic that
 * turns designed item positions into HTML table cells. CreateEditors walks the control's fields
 * and creates and themes one editor per field placed on the layout. It wires client scripts that
 * call PageMethods with the object, form, table and field numbers, applies the active row's
 * read-only, visible and required rules, and adds each wrapped editor to _dxList. Every
 * explanation text shares one lazily created popup. The sizing helpers either pass designer values
 * through or replace them with project defaults, and CreateLayoutCellByLocationAndSize uses them
 * to set a cell's width, spans and padding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPopupControl;
using Framework.Data;
using Framework.Project.Data.Web.UI;
using Framework.Web.UI;
using Framework.Project.Info;
using Telerik.Web.Mvc.UI;
using Framework.Utils;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Common;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {

        /// <summary>
        /// Creates one editor per field of ControlInfo that has CreateEditor and MayVisible set.
        /// Each editor is themed, scripted and checked against the table's active row, then wrapped
        /// and appended to _dxList.
        /// </summary>
        public virtual void CreateEditors(CPartFormTableControlInfo ControlInfo, string NamePrefix)
        {
            // The server-side table for this control supplies the active row, edit permission and
            // key value used by the scripts and expressions below.
            Framework.Project.Adapter.Native.CServerPartTable processingPartTable = _part.Tables[ControlInfo.PartTableInfo];
            CViewPage htmlVirtualHelper_ViewPage = Application.HtmlVirtualHelper_ViewPage;

            foreach (CPartFieldInfo fieldInfo in ControlInfo.Fields)
            {
                if (fieldInfo.CreateEditor && fieldInfo.MayVisible)
                {
                    string editorName = CProjectInfoHelper.GetPartFormEditorName(NamePrefix, _formInfo, ControlInfo, fieldInfo);

                    // A field whose editor name is not among the layout's
                    // NotInCustomizationFormItems gets no editor.
                    if (_formInfo.LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(editorName) == null)
                        continue;

                    ASPxEditBase editor = Helper.CreateEditor(fieldInfo);

                    editor.ID = editorName;

                    // Clearing SkinID and enabling theming before ApplyTheme lets the DevEx theme
                    // decide the editor's look.
                    editor.SkinID = "";
                    editor.EnableTheming = true;
                    htmlVirtualHelper_ViewPage.ApplyTheme(Application.ThemeName_DevEx, editor);

                    // The attribute holds the field info string, and the image editor scripts
                    // below reuse it as the field identifier sent to PageMethods.
                    editor.Attributes[EditorFieldInfoAttributeName] = Helper.GetEditorFieldInfoAttribute(_formInfo, _parentFormInfo, fieldInfo);

                    EditClientSideEvents clientSideEvents = editor.GetClientSideEvents() as EditClientSideEvents;
                    // Only editors whose client events are EditClientSideEvents report value
                    // changes through the client SetFieldValue function.
                    if (clientSideEvents != null)
                        clientSideEvents.ValueChanged = "SetFieldValue";

                    // A field explanation or a regular expression explanation needs the shared
                    // popup, which is created once for the page and not once per editor.
                    if (!string.IsNullOrEmpty(fieldInfo.Explanation) || (fieldInfo.RegularExpressionInfo != null && !string.IsNullOrEmpty(fieldInfo.RegularExpressionInfo.Explanation)))
                        CreateAndSetExplanationPopupControl();

                    // The editor is disabled on the client when the active row can't be edited.
                    // The read-only check further down cannot re-enable it, because that check
                    // also requires CanEditOnActiveRowView.
                    if (!processingPartTable.CanEditOnActiveRowView) editor.ClientEnabled = false;

                    if (editor is CImageEditor)
                    {
                        string ValueField = editor.Attributes[EditorFieldInfoAttributeName];

                        CImageEditor imageEditor = editor as CImageEditor;
                        // The upload form gets the object, the table object number, the field
                        // number and the active row key. On completion it runs
                        // PageMethods.SetImageEditorValue with the same identifiers, so the image
                        // is stored in that row.
                        imageEditor.UploadScript = CUploadPartImagePage.GetShowFormScript(ObjectID, processingPartTable.ObjectInfo.No, fieldInfo.No
                         , processingPartTable.ActiveKeyValue, imageEditor.AllowedFileExtensions, imageEditor.MaxFileSize, imageEditor.MaxImageWidth, imageEditor.MaxImageHeight
                         , string.Format("PageMethods.SetImageEditorValue('{0}', {1}, {2}, {3}, '{4}', '{5}', '{6}');", ObjectID, ControlInfo.PartTableInfo.No, fieldInfo.No, processingPartTable.ActiveKeyValue, ValueField, ParentWindowPrefixScript, ""), "");
                        // Clearing the image sends null through SetFieldValue for the field named
                        // by the attribute value.
                        imageEditor.ClearScript = "PageMethods.SetFieldValue('" + ObjectID + "', '" + ValueField + "', null, '');";
                    }
                    else if ((editor is CObjectRelationEditor || editor is CObjectRelationDropDownEditor || editor is CObjectRelationComboBoxEditor) && fieldInfo.RealObjectRelation != null && fieldInfo.RealObjectRelation.Items.Count > 0)
                    {
                        // Relation scripts are set up only when the field's relation has at least
                        // one item. The drop-down editor is prepared with the first item.
                        if (editor is CObjectRelationEditor)
                        {
                            CObjectRelationEditor objectRelationEditor = editor as CObjectRelationEditor;

                            // The button asks the server for the record list form script. The
                            // selection callback is built from SetObjectRelationValuesScript and
                            // wrapped to run on the parent window. Its single quotes are escaped
                            // because it is embedded in a single-quoted JavaScript string.
                            objectRelationEditor.ClientSideEvents.ButtonClick = " function(s, e) { PageMethods.GetShowObjectRelationRecordListFormScript(PageMethods.objectID, " + ControlInfo.PartTableInfo.No + ", " + fieldInfo.No + ", '" + CDataPage.GetScriptOnTheParentWindow(string.Format(SetObjectRelationValuesScript, "", ObjectID, _formInfo.No, _parentFormInfo == null ? 0 : _parentFormInfo.No, ControlInfo.PartTableInfo.No, fieldInfo.No, Helper.GetPartObjectRelationObjectID(ObjectID), ParentWindowPrefixScript, CloseWindowScript)).Replace("'", "\\'") + "', '');}";
                        }
                        else if (editor is CObjectRelationDropDownEditor)
                            (editor as CObjectRelationDropDownEditor).Prepare(ObjectID, _formInfo, _parentFormInfo, processingPartTable, fieldInfo, fieldInfo.RealObjectRelation.Items[0], fieldInfo.IsSimpleSelectionMethod);
                        else if (editor is CObjectRelationComboBoxEditor)
                        {
                            (editor as CObjectRelationComboBoxEditor).CustomJSProperties += new CustomJSPropertiesEventHandler(EditorCustomJSPropertiesHandler);
                            (editor as CObjectRelationComboBoxEditor).ClientSideEvents.EndCallback = "function(s, e){s.SetValue(s.cpValue);s.SetEnabled(s.GetEnabled());}";
                        }

                        // The combo box gets no key handling. It was set up above to send its
                        // value as cpValue and to restore that value after each callback.
                        if (!(editor is CObjectRelationComboBoxEditor))
                        {
                            TextEditClientSideEvents textClientSideEvents = clientSideEvents as TextEditClientSideEvents;
                            // Delete (46) or Backspace (8) on an enabled editor clears the
                            // relation by calling SetObjectRelationValues with empty values.
                            // Alt+Down on the drop-down editor, or Ctrl+Enter on the other
                            // relation editor, calls s.OnButtonClick().
                            textClientSideEvents.KeyDown = "function(s, e){if (s.GetEnabled() && (GetKeyCode(e.htmlEvent) == " + (int)System.Windows.Forms.Keys.Delete + " || GetKeyCode(e.htmlEvent) == " + (int)System.Windows.Forms.Keys.Back + ")) PageMethods.SetObjectRelationValues('" + ObjectID + "', " + _formInfo.No + ", " + (_parentFormInfo == null ? 0 : _parentFormInfo.No) + ", " + ControlInfo.PartTableInfo.No + ", " + fieldInfo.No + ", '', '', ''); if (s.GetEnabled() && " + (editor is CObjectRelationDropDownEditor ? "e.htmlEvent.altKey && GetKeyCode(e.htmlEvent) == " + (int)System.Windows.Forms.Keys.Down : "e.htmlEvent.ctrlKey && GetKeyCode(e.htmlEvent) == " + (int)System.Windows.Forms.Keys.Enter) + ") s.OnButtonClick();}";
                        }
                    }
                    else if (editor is CPartFormContainerDropDownEditor)
                    {
                        CPartFormContainerDropDownEditor partFormDropDownEditor = editor as CPartFormContainerDropDownEditor;
                        // A part-form drop-down must name its form. An empty name, or a name not
                        // found in _formInfo.Forms, stops page building with a CProjectException
                        // that carries the identifier message and the field or form name.
                        if (string.IsNullOrEmpty(partFormDropDownEditor.FormName))
                            throw new CProjectException("Pencere editörüne ait pencere adı boş geçilemez !" + Environment.NewLine + _formInfo.PartTableInfo.GetIdentifierMessage() + Environment.NewLine + "FieldName=" + fieldInfo.Name);

                        CPartFormInfo partFormInfo = _formInfo.Forms[partFormDropDownEditor.FormName];
                        if (partFormInfo == null)
                            throw new CProjectException("Pencere editörüne ait pencere bulunamadı !" + Environment.NewLine + _formInfo.PartInfo.GetIdentifierMessage() + Environment.NewLine + "FormName=" + partFormDropDownEditor.FormName);

                        // The found form is prepared with the current form as its parent, together
                        // with the active table and field.
                        partFormDropDownEditor.Prepare(ObjectID, partFormInfo, _formInfo, processingPartTable, fieldInfo);
                    }

                    // Every editor based on ASPxDropDownEditBase, including the relation and
                    // part-form drop-downs, gets the shared drop-down and close-up events.
                    if (editor is ASPxDropDownEditBase)
                        SetDropDownAndCloseUpEvents(editor as ASPxDropDownEditBase);

                    // With an active row, each expression is evaluated against that row. Without
                    // one the editor is only disabled, and its visibility and required rule stay
                    // as created.
                    if (processingPartTable.ActiveRowView != null)
                    {
                        if (fieldInfo.HasReadOnlyExpression)
                            SetClientEnabled(editor, processingPartTable.CanEditOnActiveRowView && !processingPartTable.EvaluateReadOnly(fieldInfo, processingPartTable.ActiveRowView));
                        if (fieldInfo.HasVisibleExpression)
                            SetClientVisible(editor, processingPartTable.EvaluateVisible(fieldInfo, processingPartTable.ActiveRowView));
                        // Only ASPxEdit editors can carry the validator. The rule is enforced only
                        // when the evaluation yields CRequirementType.Required.
                        if (editor is ASPxEdit && fieldInfo.HasRequiredExpression)
                            Helper.PrepareEditorRequiredValidatorWithoutDisplay(editor as ASPxEdit, processingPartTable.EvaluateRequired(fieldInfo, processingPartTable.ActiveRowView) == CRequirementType.Required);
                    }
                    else
                        SetClientEnabled(editor, false);

                    // The three handlers are called directly, in Load, PreRender, CustomRender
                    // order, with empty arguments, instead of being attached as events.
                    EditorLoadHandler(editor, EventArgs.Empty);
                    EditorPreRenderHandler(editor, EventArgs.Empty);
                    EditorCustomRenderHandler(editor, EventArgs.Empty);

                    // The wrapper, not the editor itself, is what goes into _dxList.
                    CViewDxAspNetComponentBase control = CreateDxAspNetComponentContainer(editor);

                    _dxList.Add(control);
                }
            }


        }
        
        #region Örn. PageMethod JS çalıştırmak istersek bu şekilde kullanılabilir.   

        /// <summary>
        /// Builds a client call to PageMethods.GetFieldValue that takes the object id from the
        /// client's PageMethods.objectID. Attribute is quoted and ajaxObject goes in as raw script.
        /// For example, Attribute "F1" and ajaxObject "obj" give "
        /// PageMethods.GetFieldValue(PageMethods.objectID, 'F1', obj ) ".
        /// </summary>
        public static string GetGetFieldValueScript(string ObjectID, string Attribute, string ajaxObject)
        {
            return string.Format(" PageMethods.GetFieldValue(PageMethods.objectID, '{0}', {1} ) ", Attribute, ajaxObject);
        }

        #endregion

        /// <summary>
        /// Converts a posted client value into ValueField's system type, writes it back through
        /// Value and also returns it. DateTime values arrive as milliseconds since 1970-01-01 and
        /// Guid values as text. A null input becomes the field's empty value, or null for byte[]
        /// fields.
        /// </summary>
        public static object CorrectValue(CFieldInfo ValueField, DataRowView RowView, ref object Value)
        {
            object force = null;
            if (!CUtils.IsNull(Value))
            {
                if (ValueField.SystemType == typeof(DateTime))
                {
                    DateTime firstValue;

                    // The milliseconds are counted from midnight 1970-01-01 and taken as UTC by
                    // ToLocalTime. For example, 86400000 gives 1970-01-02 00:00 UTC, shifted into
                    // the server's local time zone.
                    DateTime valueDate = new DateTime(1970, 1, 1);
                    valueDate = valueDate.AddMilliseconds(Convert.ToDouble(Value));
                    firstValue = valueDate.ToLocalTime();

                    Value = TimeZone.CurrentTimeZone.ToLocalTime(firstValue);

                    // For a Date field, only the date part comes from the posted value, and the
                    // time of day is kept from the row. A row value of 2000-05-10 14:30 with a
                    // posted date of 2000-06-01 gives 2000-06-01 14:30.
                    if (ValueField.DataType == CDataType.Date)
                    {
                        DateTime valueTime = CUtils.GetNotNullDateTimeValue(CDataHelper.GetData(RowView, ValueField.Name, DataRowVersion.Default));
                        Value = ((DateTime)Value).Date + valueTime.TimeOfDay;

                    }
                }
                else if (ValueField.SystemType == typeof(Guid))
                    Value = Guid.Parse(Value.ToString());

                // After the type-specific steps, the value is converted to the field's system
                // type, and a null result is replaced by that type's not-null value.
                Value = force = CUtils.GetNotNullValue(CConversion.ChangeType(Value, ValueField.SystemType), ValueField.SystemType);
            }
            else
            {
                Value = force = ValueField.GetEmptyValue();

                // Binary fields are set to null instead of the empty value.
                if (ValueField.SystemType == typeof(byte[]))
                    Value = force = null;
            }
            return force;

        }

        /// <summary>
        /// Sends the editor's current server value to the client as cpValue, which the combo box's
        /// EndCallback reads to restore its value.
        /// </summary>
        protected void EditorCustomJSPropertiesHandler(object sender, DevExpress.Web.ASPxClasses.CustomJSPropertiesEventArgs e)
        {
            e.Properties["cpValue"] = (sender as ASPxEditBase).Value;
        }

        /// <summary>
        /// Explanation PopupControl Factory
        /// </summary>
        /// <returns></returns>
        public virtual ASPxPopupControl CreateExplanationPopupControl()
        {
            CViewPage htmlVirtualHelper_ViewPage = Application.HtmlVirtualHelper_ViewPage;

            // Builds the page's single explanation popup. It has no header, footer or close
            // button, cannot be dragged or resized, opens on mouse over and has no close action of
            // its own, so hiding is left to the script from SetControlExplanationEvents. With
            // EncodeHtml off, the explanation text renders as HTML.
            ASPxPopupControl popupControl = new ASPxPopupControl();
            popupControl.ID = "ExplanationPopupControl";

            popupControl.ShowHeader = false;
            popupControl.ShowFooter = false;
            popupControl.ShowCloseButton = false;
            popupControl.AllowDragging = false;
            popupControl.AllowResize = false;
            popupControl.EncodeHtml = false;

            popupControl.PopupAction = PopupAction.MouseOver;
            popupControl.CloseAction = CloseAction.None;
            // The popup lines up with the right and top sides of its target, shifted 1 pixel
            // horizontally.
            popupControl.PopupHorizontalAlign = PopupHorizontalAlign.RightSides;
            popupControl.PopupVerticalAlign = PopupVerticalAlign.TopSides;
            popupControl.PopupHorizontalOffset = 1;

            // The high z-index keeps the popup above the page's other layers.
            popupControl.Style[HtmlTextWriterStyle.ZIndex] = "29000";

            popupControl.SkinID = "";
            popupControl.EnableTheming = true;
            htmlVirtualHelper_ViewPage.ApplyTheme(Application.ThemeName_DevEx, popupControl);

            // The popup is wrapped and added to mainControl, so it renders once for the page.
            CViewDxAspNetComponentBase control = CreateDxAspNetComponentContainer(popupControl);
            AddControl(mainControl, control);

            return popupControl;
        }

        /// <summary>
        /// Explanation PopupControl yoksa oluşturur
        /// </summary>
        public void CreateAndSetExplanationPopupControl()
        {
            // Because creation is lazy, every field with an explanation shares one popup.
            if (ExplanationPopupControl == null)
                ExplanationPopupControl = CreateExplanationPopupControl();
        }

        /// <summary>
        /// Kontrola ait Explanation eventlerini ayarlar
        /// </summary>
        /// <param name="Control">Kontrol</param>
        /// <param name="Explanation">Açıklama</param>
        public void SetControlExplanationEvents(WebControl Control, string Explanation)
        {
            // The mouse-over script passes the control's client object, found as window plus
            // ClientID. The explanation text goes through Helper.CorrectEvaluationScript before it
            // is placed in the single-quoted script argument.
            Control.Attributes["onmouseover"] = "ShowExplanationPopupControl(window." + Control.ClientID + ", '" + Helper.CorrectEvaluationScript(Explanation) + "');";
            Control.Attributes["onmouseout"] = "HideExplanationPopupControl()";
        }

        /// <summary>
        /// Turns designer markup such as &lt;color=...&gt;text&lt;/color&gt; into span elements
        /// with an inline color style, repeating until no complete tag remains. For example,
        /// "A&lt;color=red&gt;B&lt;/color&gt;C" gives "A&lt;span
        /// style='color:red'&gt;B&lt;/span&gt;C".
        /// </summary>
        public string ConvertLayoutControlHtmlTags(string Value)
        {
            string resultValue = Value;

            while (true)
            {
                // The loop stops when "<color", "</color>", the "=" after the opening tag or the
                // ">" after it is missing, and the remaining text is left unchanged.
                int ind1 = CUtils.InvariantIndexOf(resultValue, "<color");
                if (ind1 != -1)
                {
                    int ind2 = CUtils.InvariantIndexOf(resultValue, "</color>");
                    if (ind2 != -1)
                    {
                        int ind3 = CUtils.InvariantIndexOf(resultValue, "=", ind1);
                        if (ind3 != -1)
                        {
                            int ind4 = CUtils.InvariantIndexOf(resultValue, ">", ind3);
                            if (ind4 != -1)
                            {
                                // The color is the text between "=" and ">", and the content lies
                                // between that ">" and "</color>". The text after "</color>" is
                                // appended unchanged.
                                resultValue = resultValue.Substring(0, ind1) +
                                              "<span style='color:" + resultValue.Substring(ind3 + 1, ind4 - ind3 - 1) + "'>" +
                                              resultValue.Substring(ind4 + 1, ind2 - ind4 - 1) +
                                              "</span>" +
                                              resultValue.Substring(ind2 + "</color>".Length);
                                continue;
                            }
                        }
                    }
                }

                break;
            }

            return resultValue;
        }


        #region Formdaki View nesnelerin (Layoutcontrol, Grid vb.) boyutları verilirken pixel mi yoksa oranlı (%) mı vereceğimiz.

        /// <summary>
        /// Application.PartPagePixelSizeMode chooses between pixel and percentage sizes, and a null
        /// ItemInfo counts as width -1. In pixel mode the result is ParentWidth as a pixel Unit. In
        /// percentage mode it is ParentWidth divided by the item width, times 100, rounded to four
        /// decimals: ParentWidth 300 with width 600 gives 50%, and no width gives 100%.
        /// </summary>
        public Unit GetWidth(CLayoutItemInfo ItemInfo, int ParentWidth)
        {

            int width = (ItemInfo != null ? ItemInfo.Width : -1);

            if (CPageBase.Application.PartPagePixelSizeMode)
            {

                if (width != -1)
                    return width != ParentWidth ? ParentWidth : width;
                else
                    return ParentWidth;
            }
            else
            {
                if (width != -1)
                    return Unit.Percentage(Math.Round(((double)ParentWidth / (double)width) * 100, 4));

                else
                    return Unit.Percentage(100);
            }
        }

        /// <summary>
        /// Heights are always in pixels, and with or without an item height the result is
        /// ParentHeight.
        /// </summary>
        public Unit GetHeight(CLayoutItemInfo ItemInfo, int ParentHeight)
        {
            int height = (ItemInfo != null ? ItemInfo.Height : -1);
            if (height != -1)
                return height != ParentHeight ? ParentHeight : height;
            else
                return ParentHeight;

        }

        /// <summary>
        /// When the project forces default design settings, container items get the group padding
        /// and all other items the item padding; otherwise Value passes through. GetSpacing and
        /// GetPaddingAndSpacing follow the same rule.
        /// </summary>
        public int GetPadding(CLayoutItemInfo ItemInfo, int Value)
        {
            if (_formInfo.ProjectInfo.FormDesignUseAlwaysDefaultSettings)
                if (ItemInfo is CLayoutItemContainerInfo)
                    return _formInfo.ProjectInfo.FormDesignDefaultGroupPadding;
                else
                    return _formInfo.ProjectInfo.FormDesignDefaultPadding;
            else
                return Value;
        }

        public int GetSpacing(CLayoutItemInfo ItemInfo, int Value)
        {
            if (_formInfo.ProjectInfo.FormDesignUseAlwaysDefaultSettings)
                if (ItemInfo is CLayoutItemContainerInfo)
                    return _formInfo.ProjectInfo.FormDesignDefaultGroupSpacing;
                else
                    return _formInfo.ProjectInfo.FormDesignDefaultSpacing;
            else
                return Value;
        }

        /// <summary>
        /// With defaults forced, the result is padding plus spacing, so padding 4 and spacing 2
        /// give 6. Otherwise Value, which the caller built from the item's own padding and spacing,
        /// is returned unchanged.
        /// </summary>
        public int GetPaddingAndSpacing(CLayoutItemInfo ItemInfo, int Value)
        {
            if (_formInfo.ProjectInfo.FormDesignUseAlwaysDefaultSettings)
                if (ItemInfo is CLayoutItemContainerInfo)
                    return _formInfo.ProjectInfo.FormDesignDefaultGroupPadding + _formInfo.ProjectInfo.FormDesignDefaultGroupSpacing;
                else
                    return _formInfo.ProjectInfo.FormDesignDefaultPadding + _formInfo.ProjectInfo.FormDesignDefaultSpacing;
            else
                return Value;
        }

        /// <summary>
        /// There is a single default distance, used for containers and items alike.
        /// </summary>
        public int GetTextToControlDistance(CLayoutItemInfo ItemInfo, int Value)
        {

            if (_formInfo.ProjectInfo.FormDesignUseAlwaysDefaultSettings)
                return _formInfo.ProjectInfo.FormDesignDefaultTextToControlDistance;
            else
                return Value;

        }

        /// <summary>
        /// Gives the width of the label area: text width plus left padding plus text-to-control
        /// distance plus 10, capped at the item's width. For example, 80 + 5 + 5 + 10 = 100, which
        /// is cut to 90 for a 90-wide item. The height is the item's full height.
        /// </summary>
        public Size GetLayoutItemTextSize(CLayoutItemInfo ItemInfo)
        {
            int w = ItemInfo.TextSize.Width + GetPadding(ItemInfo, ItemInfo.Padding.Left) + GetTextToControlDistance(ItemInfo, ItemInfo.TextToControlDistance) + 10;
            if (w > ItemInfo.Width)
                w = ItemInfo.Width;
            return new Size(w, ItemInfo.Height);
        }
        #endregion


        /// <summary>
        /// Creates the cell for one layout item, named "cll" plus the item name. Its spans come
        /// from the sibling boundaries that fall inside the rectangle given by Location and Size.
        /// </summary>
        public TORDAZATableCell CreateLayoutCellByLocationAndSize(ViewContext viewContext, ClientSideObjectWriterFactory csowf, Framework.Project.Info.CLayoutItemInfo ProcessingItemInfo, Point Location, Size Size)
        {
            TORDAZATableCell cell = new TORDAZATableCell(viewContext, csowf);
            cell.Name = "cll" + ProcessingItemInfo.Name;

            // The lists collect the distinct x and y boundaries inside the cell, starting with the
            // cell's own corner, so a sibling at that same corner adds nothing.
            List<int> gridX = new List<int>();
            List<int> gridY = new List<int>();

            gridX.Add(Location.X);
            gridY.Add(Location.Y);
            // Siblings are the other items of the same parent that are not in the customization
            // form.
            foreach (CLayoutItemInfo itemInfo in ProcessingItemInfo.Parent.Items)
                if (itemInfo != ProcessingItemInfo && !itemInfo.InCustomizationForm)
                {
                    // For example, a cell at X 0 that is 200 wide, with a sibling at Left 100,
                    // collects {0, 100} and spans two columns. A sibling at Left 200 lies outside
                    // the cell and adds nothing.
                    if (itemInfo.Left >= Location.X && itemInfo.Left < Location.X + Size.Width && !gridX.Contains(itemInfo.Left)) gridX.Add(itemInfo.Left);
                    // A control item whose label shows at the default, left or top position also
                    // adds a boundary at the label's right edge, taken from GetLayoutItemTextSize.
                    if (itemInfo is CLayoutControlItemInfo && itemInfo.TextVisible && (itemInfo.TextLocation == CLayoutTextLocation.Default || itemInfo.TextLocation == CLayoutTextLocation.Left || itemInfo.TextLocation == CLayoutTextLocation.Top))
                    {
                        Size textSize = GetLayoutItemTextSize(itemInfo);
                        if (itemInfo.Left + textSize.Width >= Location.X && itemInfo.Left + textSize.Width < Location.X + Size.Width && !gridX.Contains(itemInfo.Left + textSize.Width)) gridX.Add(itemInfo.Left + textSize.Width);
                    }
                    if (itemInfo.Top >= Location.Y && itemInfo.Top < Location.Y + Size.Height && !gridY.Contains(itemInfo.Top)) gridY.Add(itemInfo.Top);
                }

            // The width comes from the parent item's width and this cell's width, through
            // GetWidth.
            cell.Width = GetWidth(ProcessingItemInfo.Parent, Size.Width);

            // Spans are set only when more than one boundary was found.
            if (gridX.Count > 1) cell.ColumnSpan = gridX.Count;
            if (gridY.Count > 1) cell.RowSpan = gridY.Count;

            System.Windows.Forms.Padding p = ProcessingItemInfo.Padding;
            // Spacing is added to padding, so each side gets the sum of the two.
            if (ProcessingItemInfo.Spacing != System.Windows.Forms.Padding.Empty)
                p = System.Windows.Forms.Padding.Add(p, ProcessingItemInfo.Spacing);

            // Padding.All is -1 when the sides differ. Equal sides give one padding style;
            // otherwise each non-zero side gets its own style, and every value passes through
            // GetPaddingAndSpacing.
            if (p.All != -1)
                cell.Style[HtmlTextWriterStyle.Padding] = GetPaddingAndSpacing(ProcessingItemInfo, p.All) + "px";
            else
            {
                if (p.Left != 0)
                    cell.Style[HtmlTextWriterStyle.PaddingLeft] = GetPaddingAndSpacing(ProcessingItemInfo, p.Left) + "px";
                if (p.Top != 0)
                    cell.Style[HtmlTextWriterStyle.PaddingTop] = GetPaddingAndSpacing(ProcessingItemInfo, p.Top) + "px";
                if (p.Right != 0)
                    cell.Style[HtmlTextWriterStyle.PaddingRight] = GetPaddingAndSpacing(ProcessingItemInfo, p.Right) + "px";
                if (p.Bottom != 0)
                    cell.Style[HtmlTextWriterStyle.PaddingBottom] = GetPaddingAndSpacing(ProcessingItemInfo, p.Bottom) + "px";
            }
            return cell;
        }
 

        #region Tasarımdaki her bir item için hücre bilgisi yaratma.

        /// <summary>
        /// Layout building starts at the root item, with null passed as the second argument to
        /// CreateLayoutGroup.
        /// </summary>
        public virtual TORDAZATable CreateLayout(CLayoutControlInfo LayoutInfo)
        {
            return CreateLayoutGroup(LayoutInfo.Root, null);
        }



        #endregion

    }
}
