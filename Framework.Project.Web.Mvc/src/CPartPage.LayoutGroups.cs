/*
 * Turns a layout group description into a TORDAZATable of rows and cells holding DevExpress
 * controls for a part form page. CreateLayoutGroup walks the group's items row by row by their Top
 * and Left coordinates, puts captions and controls into cells, and recurses into nested and tabbed
 * groups, whose tables are rendered to HTML and placed inside panel or tab page controls. Client
 * enabled, visible and caption state comes from the items' expressions through
 * GetLayoutItemExpressionValues, evaluated against the active row of _table. Rows are then
 * regrouped into sub-tables by matching cell widths, and CorrectCellWidths rounds percentage
 * widths when pixel size mode is off.
 */
#region Using Directives
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Data.Web.UI;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Extension;
using Framework.Utils;
using Telerik.Web.Mvc.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System;
using System.Web.UI;
using System.Drawing;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxPanel;
using System.Web.Mvc;
using DevExpress.Web.ASPxGridView;
using Framework.Project.Web.Mvc.Html;
using HtmlAgilityPack;
using Framework.Project.DevExpressHelper;
using DevExpress.Web.ASPxClasses.Internal;
#endregion

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        #region Public Methods
        /// <summary>
        /// Builds the table for one group. Parent is the container the result will sit in (null at
        /// top level) and is only used to look for an enclosing ASPxPageControl. Besides returning
        /// the table, each call may set FirstEditor and adds every created control's component
        /// files to the list.
        /// </summary>
        public TORDAZATable CreateLayoutGroup(CLayoutGroupInfo GroupInfo, System.Web.UI.Control Parent)
        {
            // page and viewContext come from application-level helper state, so the method relies
            // on them being set for the current view before it is called.
            CViewPage page = Application.HtmlVirtualHelper_ViewPage;
            ViewContext viewContext = Application.HtmlVirtualHelper_ViewContext;
            ClientSideObjectWriterFactory factory = new ClientSideObjectWriterFactory();

            TORDAZATable result = TORDAZATable.CreateTable(viewContext);

            result.Name = GroupInfo.Name;
            result.Width = GetWidth(GroupInfo, GroupInfo.Width);

            // top is the lowest Top value still to be scanned; each pass of the outer loop builds
            // one row from the items that share one Top value.
            int top = 0;
            while (true)
            {
                CLayoutItemInfo itemInfo = null;
                // Picks the item with the smallest Top at or below top, ties broken by the
                // smallest Left; items in the customization form or with a negative Left never
                // start a row. Example: A(Top 0, Left 0), B(Top 0, Left 100), C(Top 40, Left 0)
                // gives A first, then C with top at 1, then nothing.
                foreach (CLayoutItemInfo itemInfo2 in GroupInfo.Items)
                {
                    if (!itemInfo2.InCustomizationForm && itemInfo2.Left >= 0 && itemInfo2.Top >= top)
                    {
                        if (itemInfo == null || (itemInfo2.Top < itemInfo.Top || itemInfo2.Top <= itemInfo.Top && itemInfo2.Left < itemInfo.Left))
                        {
                            itemInfo = itemInfo2;
                        }
                    }
                }
                // No candidate left means every row has been built.
                if (itemInfo == null)
                {
                    break;
                }

                // Moving top just past this row's Top stops the next pass from picking an item of
                // the same row again.
                top = itemInfo.Top + 1;

                TORDAZATableRow row = new TORDAZATableRow(viewContext, factory);
                result.ChildrenList.Add(row);

                TORDAZATableCell cell = null;
                // Walks the row from left to right; the bottom of the loop body sets item to the
                // next item on the same Top, and null ends the row.
                for (CLayoutItemInfo item = itemInfo; item != null; )
                {
                    string caption = item.Caption;

                    #region Check For Part Form Object Name And Detect Required Sign (* for required field)
                    // A matching part form object replaces the layout caption, except a field
                    // whose caption is customizable, which keeps the layout caption.
                    CNamedObject namedObject = CProjectInfoHelper.GetPartFormNamedObject(_formInfo, item.Name);
                    if (namedObject != null && (!(namedObject is CFieldInfo) || (namedObject is CFieldInfo && !(namedObject as CFieldInfo).CaptionCustomizable)))
                        caption = namedObject.Caption;
                    #endregion

                    // With multi-language on, the resolved caption is translated through
                    // GetLabelFromMemory before it is used in labels and headers.
                    caption = Application.MultiLanguageEnabled ? GetLabelFromMemory(caption) : caption;

                    DevExpress.Web.ASPxEditors.ASPxLabel label = null;
                    CViewDxAspNetComponentBase labelComponent = null;

                    ASPxWebControl control = null;
                    CViewDxAspNetComponentBase controlComponent = null;

                    // Containers never get a label here; their caption goes into the round panel
                    // header or the tab texts further down.
                    if (item.TextVisible && !(item is CLayoutItemContainerInfo))
                    {
                        label = new DevExpress.Web.ASPxEditors.ASPxLabel();
                        label.EnableClientSideAPI = true;
                        label.EncodeHtml = false;
                        label.SkinID = "";
                        label.EnableTheming = true;
                        page.ApplyTheme(Application.ThemeName_DevEx, label);
                        label.Text = ConvertLayoutControlHtmlTags(caption);
                        // Required sign: fields use their own requirement, and part tables count
                        // as required when they do not allow an empty record.
                        if (namedObject is CFieldInfo && !(namedObject as CFieldInfo).CaptionCustomizable)
                            label.Text += Helper.GetRequiredSignWithHtmlTags(namedObject as CFieldInfo);
                        else if (namedObject is CPartTableInfo && !(namedObject as CPartTableInfo).AllowEmptyRecord)
                            label.Text += Helper.GetRequiredSignWithHtmlTags(CRequirementType.Required);
                        // A label item has no separate control, so the label doubles as the
                        // control and the later label != control checks keep it from being paired
                        // with itself.
                        if (item is CLayoutLabelItemInfo)
                            control = label;
                        labelComponent = CreateDxAspNetComponentContainer(label);
                        controlComponent = CreateDxAspNetComponentContainer(control);
                    }

                    if (item is CLayoutControlItemInfo && !String.IsNullOrEmpty((item as CLayoutControlItemInfo).ControlName))
                    {
                        CLayoutControlItemInfo controlItemInfo = item as CLayoutControlItemInfo;
                        // Control items look up an already created DevExpress control by name in
                        // _dxList; control stays null when nothing matches.
                        control = FindDxControl(_dxList, controlItemInfo.ControlName);
                        controlComponent = CreateDxAspNetComponentContainer(control);

                        // Images with no matching form object keep their own size; every other
                        // found control fills its cell width.
                        if (control != null && control != null && (namedObject != null || !(control is ASPxImage)))
                        {
                            control.Width = Unit.Percentage(100);
                            // Height comes from the layout only with custom constraints, or with
                            // default constraints and no max height. Example: ControlHeight 20
                            // with PartPageHeightFactor 1.5 gives 30; the int cast truncates
                            // fractions.
                            if ((item.MaxSize.Height == 0 && item.SizeConstraintsType == CLayoutSizeConstraintsType.Default) || item.SizeConstraintsType == CLayoutSizeConstraintsType.Custom)
                            {
                                control.Height = (int)(controlItemInfo.ControlHeight * Application.PartPageHeightFactor);
                            }
                            if (control is CImageEditor)
                            {
                                (control as CImageEditor).Border.BorderWidth = 1;
                                (control as CImageEditor).Border.BorderStyle = BorderStyle.Solid;
                                // Outside pixel size mode, a custom-sized image editor with a
                                // nonzero width gets a fixed scaled width instead of 100%.
                                if (!Application.PartPagePixelSizeMode && item.SizeConstraintsType == CLayoutSizeConstraintsType.Custom && controlItemInfo.ControlWidth != 0)
                                    control.Width = (int)(controlItemInfo.ControlWidth * Application.PartPageWidthFactor);
                            }
                        }
                    }

                    // One cell holds both label and control for non-control items, hidden
                    // captions, or captions on the left or right. Any other caption location on a
                    // control item goes to the else branch, which builds separate caption and
                    // control cells.
                    if (!(item is CLayoutControlItemInfo) || !item.TextVisible || (item.TextVisible && (item.TextLocation == CLayoutTextLocation.Left || item.TextLocation == CLayoutTextLocation.Right)))
                    {
                        // For group and tabbed group items this is also the cell that later
                        // receives the nested panel or tab control.
                        cell = CreateLayoutCellByLocationAndSize(viewContext, factory, item, item.Location, item.Size);
                        row.ChildrenList.Add(cell);

                        if (item is CLayoutControlItemInfo)
                        {
                            if (label != null && item.TextLocation == CLayoutTextLocation.Left)
                            {
                                AddControl(cell, labelComponent);
                                // The break puts the image editor on its own line under a left
                                // caption; the same is done above a right caption below.
                                if (control is CImageEditor)
                                {
                                    CViewDxAspNetComponentBase breakComponent = CreateDxAspNetComponentContainer(new CBreak());
                                    cell.ChildrenList.Add(breakComponent);
                                }
                            }

                            if (control != null)
                            {
                                AddControl(cell, controlComponent);
                                cell.VAlign = TORDAZAVerticalAlign.Top;
                                if (control is ASPxHyperLink)
                                    cell.Align = TORDAZACellAlign.Center;
                            }

                            if (label != null && item.TextLocation == CLayoutTextLocation.Right)
                            {
                                if (control is CImageEditor)
                                {
                                    CViewDxAspNetComponentBase breakComponent = CreateDxAspNetComponentContainer(new CBreak());
                                    cell.ChildrenList.Add(breakComponent);
                                }

                                AddControl(cell, labelComponent);
                            }
                        }
                        else
                            if (label != null)
                                AddControl(cell, labelComponent);
                    }
                    else
                        if (item is CLayoutControlItemInfo)
                        {
                            // Example: an item at Location (10, 0), Size 300x20, with an 80-pixel
                            // caption gives a caption cell at x 10, width 80, and a control cell
                            // at x 90, width 220.
                            Size labelSize = GetLayoutItemTextSize(item);
                            cell = CreateLayoutCellByLocationAndSize(viewContext, factory, item, item.Location, labelSize);
                            // The "lbl" prefix keeps the caption cell's name apart from the
                            // control cell built from the same item.
                            cell.Name = "lbl" + cell.Name;
                            cell.Wrap = false;
                            row.ChildrenList.Add(cell);

                            if (label != null)
                                AddControl(cell, labelComponent);

                            cell = CreateLayoutCellByLocationAndSize(viewContext, factory, item, item.Location + new Size(labelSize.Width, 0),
                                item.Size - new Size(labelSize.Width, 0));
                            row.ChildrenList.Add(cell);

                            if (control != null)
                                AddControl(cell, controlComponent);

                            // For Top, the caption cell, now second to last, is removed and
                            // appended again so it follows the control cell; afterwards cell
                            // refers to the caption cell.
                            if (item.TextLocation == CLayoutTextLocation.Top)
                            {
                                cell = cell = row.ChildrenList[row.ChildrenList.Count - 2] as TORDAZATableCell;
                                row.ChildrenList.Remove(cell);
                                row.ChildrenList.Add(cell);
                            }
                        }

                    // Nested groups render into a round panel with a header when borders are
                    // visible, otherwise into a plain panel, and their content comes from a
                    // recursive call.
                    if (item is CLayoutGroupInfo)
                    {
                        CLayoutGroupInfo groupInfo = item as CLayoutGroupInfo;
                        ASPxPanelBase groupControl = null;
                        if (groupInfo.GroupBordersVisible)
                        {
                            groupControl = new ASPxRoundPanel();
                            (groupControl as ASPxRoundPanel).EnableClientSideAPI = true;
                            (groupControl as ASPxRoundPanel).HeaderText = caption;
                            (groupControl as ASPxRoundPanel).ShowHeader = item.TextVisible;
                            (groupControl as ASPxRoundPanel).ContentPaddings.Padding = 0;
                        }
                        else
                        {
                            groupControl = new ASPxPanel();
                            (groupControl as ASPxPanel).EnableClientSideAPI = true;
                            (groupControl as ASPxPanel).Paddings.Padding = 0;
                        }
                        groupControl.SkinID = "";
                        groupControl.EnableTheming = true;
                        page.ApplyTheme(Application.ThemeName_DevEx, groupControl);

                        // The child table is turned into HTML with its init script and wrapped in
                        // a DxHtmlContainerControl so it can go into the panel's Controls
                        // collection.
                        TORDAZATable table = CreateLayoutGroup(groupInfo, groupControl);
                        string script = table.ToHtmlStringWithInitScript();
                        DxHtmlContainerControl htmlContainer = new DxHtmlContainerControl(script);
                        (groupControl as ASPxPanelContainerBase).Controls.Add(htmlContainer);
                        groupControl.Width = GetWidth(item, item.Width);
                        cell.VAlign = TORDAZAVerticalAlign.Top;

                        CViewDxAspNetComponentBase componentBase = CreateDxAspNetComponentContainer(groupControl);
                        AddControl(cell, componentBase);

                        // Assigning control lets the shared steps below give the panel its ID,
                        // client state, caption and layout item attribute.
                        control = groupControl;
                    }
                    else
                        if (item is CLayoutTabbedGroupInfo)
                        {
                            CLayoutTabbedGroupInfo tabbedGroupInfo = item as CLayoutTabbedGroupInfo;
                            ASPxPageControl tabControl = new ASPxPageControl();
                            tabControl.SkinID = "";
                            tabControl.EnableTheming = true;
                            page.ApplyTheme(Application.ThemeName_DevEx, tabControl);
                            tabControl.EnableCallBacks = false;
                            tabControl.EnableClientSideAPI = true;
                            tabControl.EnableTabScrolling = true;
                            tabControl.ContentStyle.Paddings.Padding = 0;
                            // Tab position follows the group's text location, and tabs are hidden
                            // only when ShowTabHeader is explicitly False.
                            tabControl.TabPosition = CProjectDevExpressWebHelper.GetTabPosition(tabbedGroupInfo.TextLocation);
                            tabControl.ShowTabs = tabbedGroupInfo.ShowTabHeader != CDefaultBoolean.False;
                            tabControl.Width = GetWidth(item, item.Width);
                            tabControl.LoadingPanelText = Application.MultiLanguageEnabled ? GetLabelFromMemory("Processing...") : "Processing...";

                            // The unsaved-changes prompt is attached only when Parent is null or
                            // no ASPxPageControl is found up its Parent chain. Tab pages pass
                            // their tab control as Parent, so a tabbed group placed directly in a
                            // tab page skips it. If the user accepts losing changes, the script
                            // calls PageMethods.ProcessChanges; declining cancels the tab switch.
                            if (Application.RejectUnSavedPart && CheckUnSavedPartOnTabChange && (Parent == null || GetParentPageControl(Parent) == null))
                                tabControl.ClientSideEvents.ActiveTabChanging = " function(s, e)  {" +
                                  "    if (GetPartModified())" +
                                  "    {" +
                                  "      e.cancel = !confirm(GetChangesHaveMadeWantToLooseChanges());" +
                                  "      if (!e.cancel)" +
                                  "      {" +
                                  "         PageMethods.ProcessChanges(PageMethods.objectID, true, 'UpdateUpdatePanel();');" +
                                  "      }" +
                                  "    }" +
                                  "  } ";

                            // selectedTabPage stays null when no tab page info is the same object
                            // as SelectedTabPage, and ActiveTabPage is then set to null.
                            TabPage selectedTabPage = null;
                            foreach (CLayoutGroupInfo tabPageInfo in tabbedGroupInfo.TabPages)
                            {
                                // Tab captions prefer the form object's caption, without the
                                // CaptionCustomizable check used for ordinary items.
                                namedObject = CProjectInfoHelper.GetPartFormNamedObject(_formInfo, tabPageInfo.Name);

                                if (namedObject != null)
                                    caption = Application.MultiLanguageEnabled ? GetLabelFromMemory(namedObject.Caption) : namedObject.Caption;
                                else
                                    caption = Application.MultiLanguageEnabled ? GetLabelFromMemory(tabPageInfo.Caption) : tabPageInfo.Caption;

                                TabPage tabPage = new TabPage(caption, tabPageInfo.Name);
                                // Each tab page's content is built recursively with the tab
                                // control as Parent and wrapped as HTML, as for group panels.
                                TORDAZATable table = CreateLayoutGroup(tabPageInfo, tabControl);
                                string script = table.ToHtmlStringWithInitScript();
                                DxHtmlContainerControl htmlContainer = new DxHtmlContainerControl(script);
                                tabPage.Controls.Add(htmlContainer);
                                tabControl.TabPages.Add(tabPage);
                                if (tabPageInfo == tabbedGroupInfo.SelectedTabPage)
                                    selectedTabPage = tabPage;

                                // Starting values are the tab page's current client state;
                                // expressions override only those they define, and the tab text
                                // changes only when a caption expression exists.
                                bool tabEnabled = GetClientEnabled(tabPage);
                                bool tabVisible = GetClientVisible(tabPage);
                                GetLayoutItemExpressionValues(tabPageInfo, ref tabEnabled, ref tabVisible, ref caption);
                                SetClientEnabled(tabPage, tabEnabled);
                                SetClientVisible(tabPage, tabVisible);
                                if (tabPageInfo.Extension.HasCaptionExpression)
                                    tabPage.Text = caption;
                            }
                            tabControl.ActiveTabPage = selectedTabPage;
                            cell.VAlign = TORDAZAVerticalAlign.Top;

                            CViewDxAspNetComponentBase componentBase = CreateDxAspNetComponentContainer(tabControl);
                            AddControl(cell, componentBase);

                            control = tabControl;
                        }
                        else
                            if ((item is CLayoutEmptySpaceItemInfo && !(item is CLayoutLabelItemInfo)))
                            {
                                // A spacer is skipped only when it is the last item of a group
                                // that has no parent group and has that group's full width; every
                                // other spacer is rendered.
                                if (item.Parent == null || item.Parent.Parent != null || item.Width != item.Parent.Width || item != item.Parent.Items.GetLastItem())
                                {
                                    // A spacer with a visible expression becomes a zero-width
                                    // image of the item's height, giving it client visibility that
                                    // the expression result can switch; otherwise a static div of
                                    // that height is used.
                                    if (item.Extension.HasVisibleExpression)
                                    {
                                        ASPxImage image = new ASPxImage();
                                        image.Width = 0;
                                        image.Height = item.Height;
                                        image.ImageUrl = CEmptyImageHandler.GetUrl();
                                        image.EnableTheming = false;
                                        image.EnableClientSideAPI = true;
                                        image.BackColor = Color.Transparent;
                                        image.Border.BorderStyle = BorderStyle.None;
                                        image.Style[HtmlTextWriterStyle.Padding] = "0px";
                                        image.Style[HtmlTextWriterStyle.Margin] = "0px";

                                        CViewDxAspNetComponentBase imageComponent = CreateDxAspNetComponentContainer(image);
                                        // The image is added straight to the cell's children
                                        // rather than through AddControl.
                                        cell.ChildrenList.Add(imageComponent);

                                        image.SkinID = "";
                                        image.EnableTheming = true;
                                        page.ApplyTheme(Application.ThemeName_DevEx, image);
                                        control = image;
                                    }
                                    else
                                    {
                                        // Example: an item Height of 12 gives an inline style of
                                        // "height:12px".
                                        DivElement div = new DivElement();
                                        div.InlineStyle = "height:" + item.Height.ToString() + "px";
                                        control = new DxHtmlContainerControl(div.GetHtmlString(RenderMode.NormalWithValue));
                                        CViewDxAspNetComponentBase htmlComponent = CreateDxAspNetComponentContainer(control);
                                        cell.ChildrenList.Add(htmlComponent);
                                    }
                                    // Spacers take the item name as ID, which the later ID check
                                    // then keeps.
                                    control.ID = item.Name;
                                }
                            }

                    // Caption appearance goes on whichever cell holds the label: the shared cell
                    // or the separate caption cell.
                    if (label != null)
                        SetLayoutCellAppearanceOptions(labelComponent.Parent as TORDAZATableCell, item.AppearanceItemCaption);
                    // The label ID is "lbl" plus the control's ID at this point, and
                    // AssociatedControlID points the label at the control.
                    if (label != null && control != null && label != control)
                    {
                        label.ID = "lbl" + control.ID;
                        label.AssociatedControlID = control.ID;
                        // Labels of editors bound to a field or an editor-grid table copy the
                        // editor's field info attribute; all other labels are tagged with the
                        // layout item name instead.
                        if (control is DevExpress.Web.ASPxEditors.ASPxEditBase && ((namedObject is CFieldInfo) || (namedObject is CPartTableInfo && (namedObject as CPartTableInfo).ControlInfo.IsEditorGridType) ||
                            (namedObject is CPartFormTableControlInfo && (namedObject as CPartFormTableControlInfo).IsEditorGridType)))
                        {
                            label.Attributes[EditorLabelFieldInfoAttributeName] =
                                (control as DevExpress.Web.ASPxEditors.ASPxEditBase).Attributes[EditorFieldInfoAttributeName];
                        }
                        else
                            label.Attributes[LayoutItemNameAttributeName] = item.Name;
                    }

                    if (control != null)
                    {
                        // The item name becomes the ID unless the control already has an ID
                        // contained in the name; for example ID "Amount" is kept for item
                        // "itemAmount" but replaced for item "Total".
                        if (String.IsNullOrEmpty(control.ID) || !item.Name.Contains(control.ID))
                            control.ID = item.Name;

                        // HTML containers get no client state. For others, the current client
                        // values are overridden by expressions, and part fields stay enabled only
                        // while their owning table's CanEditOnActiveRowView is true.
                        if (control != null && !(control is DxHtmlContainerControl))
                        {
                            bool enabled = GetClientEnabled(control);
                            bool visible = GetClientVisible(control);
                            GetLayoutItemExpressionValues(item, ref enabled, ref visible, ref caption);
                            if (enabled && namedObject is CPartFieldInfo)
                                enabled &= _part.Tables[(namedObject as CPartFieldInfo).Owner.TableIndex].CanEditOnActiveRowView;
                            SetClientEnabled(control, enabled);
                            SetClientVisible(control, visible);
                            // The label follows the control's enabled and visible state unless it
                            // is the control itself; with a caption expression it shows the
                            // evaluated text HTML-encoded and wrapping.
                            if (label != null)
                            {
                                if (label != control)
                                {
                                    SetClientEnabled(label, enabled);
                                    SetClientVisible(label, visible);
                                }
                                if (item.Extension.HasCaptionExpression)
                                {
                                    label.EncodeHtml = true;
                                    label.Wrap = DevExpress.Utils.DefaultBoolean.True;
                                    label.Text = caption;
                                }
                            }
                            else
                            {
                                // Without a label, a round panel's header is set to caption, which
                                // is the evaluated text when a caption expression exists.
                                if (control is ASPxRoundPanel)
                                    (control as ASPxRoundPanel).HeaderText = caption;
                            }

                            // Buttons and link buttons show the evaluated caption as their text.
                            if (item.Extension.HasCaptionExpression)
                                if (control is ASPxButton)
                                    (control as ASPxButton).Text = caption;
                                else
                                    if (control is CLinkButton)
                                        (control as CLinkButton).Text = caption;

                            control.Attributes[LayoutItemNameAttributeName] = item.Name;
                        }
                    }

                    // FirstEditor is only set while still null, so it keeps the first
                    // client-enabled editor in layout order that is bound to a field or an
                    // editor-grid table.
                    if (FirstEditor == null && ((namedObject is CFieldInfo) ||
                        (namedObject is CPartTableInfo && (namedObject as CPartTableInfo).ControlInfo.IsEditorGridType) || 
                        (namedObject is CPartFormTableControlInfo && (namedObject as CPartFormTableControlInfo).IsEditorGridType)) &&
                        control is ASPxEdit && (control as ASPxEdit).ClientEnabled)
                    {
                        FirstEditor = control as ASPxEdit;
                    }

                    if(control != null)
                        AddComponentFilesToList(control);

                    // The next item in the row is the nearest one to the right with exactly the
                    // same Top, skipping customization form items.
                    CLayoutItemInfo nextItem = null;

                    foreach (CLayoutItemInfo itemInfo2 in GroupInfo.Items)
                    {
                        if (!itemInfo2.InCustomizationForm && itemInfo2 != item && itemInfo2.Left > item.Left &&
                            itemInfo2.Top == item.Top && (nextItem == null || itemInfo2.Left < nextItem.Left))
                            nextItem = itemInfo2;
                    }
                    item = nextItem;
                }
            }

            // Consecutive rows stay in one sub-table while they have the same number of cells with
            // equal widths at each position; a row of a different shape starts a new sub-table.
            if (result.ChildrenList.Count > 1) // find rows with same columns and widths and group them into tables
            {
                List<TORDAZATable> list = new List<TORDAZATable>();
                TORDAZATable table = TORDAZATable.CreateTable(viewContext);
                table.Width = Unit.Percentage(100);
                list.Add(table);
                table.ChildrenList.Add(result.ChildrenList[0]);
                result.ChildrenList.RemoveAt(0);
                // thisSpan counts rows still covered by a RowSpan from above; while it is above 1,
                // rows are appended without comparing. Example: a cell with RowSpan 3 in the last
                // row raises thisSpan from 1 to 3, so the next two rows join the same table as it
                // drops to 2 and then 1.
                int thisSpan = 1;
                while (result.ChildrenList.Count > 0)
                {
                    TORDAZATableRow row1 = result.ChildrenList[0] as TORDAZATableRow;
                    TORDAZATableRow row2 = table.ChildrenList[table.ChildrenList.Count - 1] as TORDAZATableRow;
                    bool newTable = false;
                    foreach (TORDAZATableCell cell in row2.ChildrenList)
                    {
                        if (cell.RowSpan > 1 && cell.RowSpan > thisSpan)
                            thisSpan += cell.RowSpan - 1;
                    }
                    if (thisSpan == 1)
                    {
                        // The comparison is against the last row of the current table: a different
                        // cell count or any width mismatch starts a new table.
                        newTable = row1.ChildrenList.Count != row2.ChildrenList.Count;
                        if (!newTable)
                        {
                            for (int i = 0; i < row1.ChildrenList.Count; i++)
                            {
                                if ((row1.ChildrenList[i] as TORDAZATableCell).Width != (row2.ChildrenList[i] as TORDAZATableCell).Width)
                                {
                                    newTable = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                        thisSpan--;
                    if (newTable)
                    {
                        table = TORDAZATable.CreateTable(viewContext);
                        table.Width = Unit.Percentage(100);
                        list.Add(table);
                    }
                    table.ChildrenList.Add(row1);
                    result.ChildrenList.Remove(row1);
                }
                // With several sub-tables, each is wrapped in its own single-cell row of result,
                // which the loop above emptied. With one, that 100%-wide table replaces result, so
                // the Name and Width set at the start are not on the returned table.
                if (list.Count > 1)
                {
                    foreach (TORDAZATable tbl in list)
                    {
                        TORDAZATableRow row = new TORDAZATableRow(viewContext, factory);
                        result.ChildrenList.Add(row);
                        TORDAZATableCell cell = new TORDAZATableCell(viewContext, factory);
                        row.ChildrenList.Add(cell);
                        cell.ChildrenList.Add(tbl);
                    }
                }
                else
                    if (list.Count == 1)
                        result = list[0];
            }
            // In pixel size mode the widths are returned unrounded.
            if (!Application.PartPagePixelSizeMode)
                CorrectCellWidths(result);
            return result;
        }

        /// <summary>
        /// Rounds each row's percentage widths to whole numbers and keeps the row total from going
        /// over 100, then recurses into nested tables.
        /// </summary>
        public void CorrectCellWidths(TORDAZATable Table)
        {
            foreach (TORDAZATableRow row in Table.ChildrenList)
            {
                // extra carries the previous cell's change into the next cell's rounding; sumExtra
                // totals the row's widths after rounding, with empty widths counting as 0.
                double extra = 0, sumExtra = 0;
                foreach (TORDAZATableCell cell in row.ChildrenList)
                {
                    if (row.ChildrenList.Count > 1 && !cell.Width.IsEmpty)
                    {
                        Unit old = cell.Width;
                        // Example: 24.6, 25.6 and 49.8 become 25 (extra 0.4), round(26.0) = 26
                        // (extra 0.4) and round(50.2) = 50; the sum of 101 then takes the last
                        // cell down to 49.
                        cell.Width = Unit.Percentage(Math.Round(cell.Width.Value + extra));
                        extra = cell.Width.Value - old.Value;
                    }
                    sumExtra += cell.Width.Value;
                    // Only tables that are direct children of a cell are visited, such as the
                    // sub-tables created by the regrouping.
                    foreach (ViewComponentBase component in cell.ChildrenList)
                        if (component is TORDAZATable)
                            CorrectCellWidths(component as TORDAZATable);
                }
                // Any excess over 100 comes off the last cell only; a sum below 100 is left as it
                // is.
                if (row.ChildrenList.Count > 1 && sumExtra > 100)
                    (row.ChildrenList[row.ChildrenList.Count - 1] as TORDAZATableCell).Width = Unit.Percentage(
                        (row.ChildrenList[row.ChildrenList.Count - 1] as TORDAZATableCell).Width.Value - (sumExtra - 100));
            }
        }

        /// <summary>
        /// Returns Parent itself, or the nearest ancestor that is an ASPxPageControl, by following
        /// Control.Parent upward; returns null when the chain ends without one.
        /// </summary>
        public ASPxPageControl GetParentPageControl(System.Web.UI.Control Parent)
        {
            if (Parent == null)
                return null;
            else
                if (Parent is ASPxPageControl)
                    return Parent as ASPxPageControl;
                else
                    return GetParentPageControl(Parent.Parent);
        }

        /// <summary>
        /// Each ref value is replaced only when the item defines the matching expression, evaluated
        /// by _table against its active row view; otherwise the caller's value is kept, which is
        /// why callers pass in the current client state.
        /// </summary>
        public void GetLayoutItemExpressionValues(CLayoutItemInfo ItemInfo, ref bool Enabled, ref bool Visible, ref string Caption)
        {
            if (ItemInfo.Extension.HasEnabledExpression)
                Enabled = (bool)_table.Evaluate(ItemInfo.Extension.EnabledExpression, _table.ActiveRowView, typeof(bool));
            if (ItemInfo.Extension.HasVisibleExpression)
                Visible = (bool)_table.Evaluate(ItemInfo.Extension.VisibleExpression, _table.ActiveRowView, typeof(bool));
            if (ItemInfo.Extension.HasCaptionExpression)
                Caption = (string)_table.Evaluate(ItemInfo.Extension.CaptionExpression, _table.ActiveRowView, typeof(string));
        }
        #endregion
    }
}
