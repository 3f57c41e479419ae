/*
 * Builds a part form's buttons and links from its button definitions, and serves the static page
 * methods that run a button's action or read and write a field of a cached part's active row. Each
 * created control gets a client click script that calls CallButton with the form and button
 * numbers. CallButton then looks up the cached part by objectID, finds the form and the button,
 * checks access and runs the bound command or part command. GetFieldValue and SetFieldValue also
 * look up the part by objectID and work on the active row of the field's owning table. Helper
 * methods get and set client enabled and visible state across several DevExpress and ASP.NET
 * control types, and copy caption appearance onto layout cells.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;
using System.IO;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Framework.Project.Adapter;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Web.UI;
using DevExpress.XtraCharts;
using Framework.Project.Data;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Data.Web.UI;
using DevExpress.Web.ASPxClasses;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Web.ASPxEditors;
using DevExpress.Utils;
using DevExpress.Web.ASPxTabControl;
using Framework.Project.Web.Mvc;
using Framework.Project.Adapter.Native;
using Framework.Web;
using DevExpress.Web.ASPxNavBar;
using DevExpress.Web.ASPxUploadControl;
using DevExpress.Web.ASPxHtmlEditor;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.XtraReports;
using System.Drawing.Imaging;
using DevExpress.XtraReports.UI;
using Telerik.Web.Mvc.Extensions;
using System.CodeDom;
using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        /// <summary>
        /// Checks types in a fixed order and reads the first matching property; the callback panel
        /// reports server Enabled rather than ClientEnabled, and any other object, null included,
        /// counts as enabled.
        /// </summary>
        public bool GetClientEnabled(object Control)
        {
            if (Control is ASPxButton) return (Control as ASPxButton).ClientEnabled;
            else if (Control is ASPxEditBase) return (Control as ASPxEditBase).ClientEnabled;
            else if (Control is TabPage) return (Control as TabPage).ClientEnabled;
            else if (Control is global::DevExpress.Web.ASPxMenu.MenuItem) return (Control as global::DevExpress.Web.ASPxMenu.MenuItem).ClientEnabled;
            else if (Control is global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel) return (Control as global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel).Enabled;
            else if (Control is WebControl) return (Control as WebControl).Enabled;
            return true;
        }

        /// <summary>
        /// Mirrors GetClientEnabled type for type; an object of any other type, null included, is
        /// left unchanged with no error.
        /// </summary>
        public void SetClientEnabled(object Control, bool Enabled)
        {
            if (Control is ASPxButton) (Control as ASPxButton).ClientEnabled = Enabled;
            else if (Control is ASPxEditBase) (Control as ASPxEditBase).ClientEnabled = Enabled;
            else if (Control is TabPage) (Control as TabPage).ClientEnabled = Enabled;
            else if (Control is global::DevExpress.Web.ASPxMenu.MenuItem) (Control as global::DevExpress.Web.ASPxMenu.MenuItem).ClientEnabled = Enabled;
            else if (Control is global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel) (Control as global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel).Enabled = Enabled;
            else if (Control is WebControl) (Control as WebControl).Enabled = Enabled;
        }

        /// <summary>
        /// For a plain WebControl, visibility comes from the inline display style. An empty value
        /// means visible (""→true), and so does any value that CUtils.InvariantCompare does not
        /// match with "none" ("none"→false).
        /// </summary>
        public bool GetClientVisible(object Control)
        {
            if (Control is ASPxButton) return (Control as ASPxButton).ClientVisible;
            if (Control is ASPxEditBase) return (Control as ASPxEditBase).ClientVisible;
            if (Control is global::DevExpress.Web.ASPxPanel.ASPxPanelBase) return (Control as global::DevExpress.Web.ASPxPanel.ASPxPanelBase).ClientVisible;
            if (Control is global::DevExpress.Web.ASPxTabControl.ASPxTabControlBase) return (Control as global::DevExpress.Web.ASPxTabControl.ASPxTabControlBase).ClientVisible;
            if (Control is TabPage) return (Control as TabPage).ClientVisible;
            if (Control is global::DevExpress.Web.ASPxMenu.MenuItem) return (Control as global::DevExpress.Web.ASPxMenu.MenuItem).ClientVisible;
            else if (Control is global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel) return (Control as global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel).ClientVisible;
            else if (Control is WebControl) return String.IsNullOrEmpty((Control as WebControl).Style[System.Web.UI.HtmlTextWriterStyle.Display]) || !CUtils.InvariantCompare((Control as WebControl).Style[System.Web.UI.HtmlTextWriterStyle.Display], "none");
            return true;
        }

        /// <summary>
        /// The WebControl fallback writes display "none" or clears it to "", which is the same
        /// style that GetClientVisible reads back.
        /// </summary>
        public void SetClientVisible(object Control, bool Visible)
        {
            if (Control is ASPxButton) (Control as ASPxButton).ClientVisible = Visible;
            else if (Control is ASPxEditBase) (Control as ASPxEditBase).ClientVisible = Visible;
            else if (Control is global::DevExpress.Web.ASPxPanel.ASPxPanelBase) (Control as global::DevExpress.Web.ASPxPanel.ASPxPanelBase).ClientVisible = Visible;
            else if (Control is global::DevExpress.Web.ASPxTabControl.ASPxTabControlBase) (Control as global::DevExpress.Web.ASPxTabControl.ASPxTabControlBase).ClientVisible = Visible;
            else if (Control is TabPage) (Control as TabPage).ClientVisible = Visible;
            else if (Control is global::DevExpress.Web.ASPxMenu.MenuItem) (Control as global::DevExpress.Web.ASPxMenu.MenuItem).ClientVisible = Visible;
            else if (Control is global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel) (Control as global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel).ClientVisible = Visible;
            else if (Control is WebControl) (Control as WebControl).Style[System.Web.UI.HtmlTextWriterStyle.Display] = (Visible ? "" : "none");
        }

        /// <summary>
        /// Each caption option is copied only when it is set (not Default and not an empty color),
        /// so the cell keeps its own style for anything left unset.
        /// </summary>
        public void SetLayoutCellAppearanceOptions(TORDAZATableCell Cell, CLayoutItemAppearanceOptions AppearanceItemCaption)
        {
            if (AppearanceItemCaption.TextOptions.HAlignment != CHorzAlignment.Default) 
                Cell.Style[System.Web.UI.HtmlTextWriterStyle.TextAlign] = Helper.GetTextAlignStyle(AppearanceItemCaption.TextOptions.HAlignment);
            if (AppearanceItemCaption.TextOptions.VAlignment != CVertAlignment.Default)
                Cell.Style[System.Web.UI.HtmlTextWriterStyle.VerticalAlign] = Helper.GetVerticalAlignStyle(AppearanceItemCaption.TextOptions.VAlignment);
            // A non-default WordWrap becomes a plain boolean: Wrap gives true and any other
            // explicit value gives false.
            if (AppearanceItemCaption.TextOptions.WordWrap != CWordWrap.Default) Cell.Wrap = AppearanceItemCaption.TextOptions.WordWrap == CWordWrap.Wrap;
            if (!AppearanceItemCaption.BackColor.IsEmpty) Cell.BackColor = AppearanceItemCaption.BackColor;
            if (!AppearanceItemCaption.ForeColor.IsEmpty) Cell.ForeColor = AppearanceItemCaption.ForeColor;
            if (!AppearanceItemCaption.BorderColor.IsEmpty)
            {
                Cell.BorderColor = AppearanceItemCaption.BorderColor;
                // A border color alone would not show without a border style, so a solid border is
                // forced along with it.
                Cell.BorderStyle = BorderStyle.Solid;
            }
        }

        #region Methods

        #region CreateButtons
        /// <summary>
        /// Uses an empty name prefix and discards the result, because each CreateButton call
        /// registers its own control in _dxList.
        /// </summary>
        public void CreateButtons()
        {
            foreach (CPartFormButtonInfo ButtonInfo in _formInfo.Buttons) CreateButton(ButtonInfo, "");
        }

        public bool CanShowRemoveButton(CPartFormTableControlInfo ControlInfo)
        {
            return CProjectHelper.CanShowRemoveButton(ControlInfo.BarManagerItems.New, ControlInfo.BarManagerItems.Open, ControlInfo.PartTableInfo, _formInfo.PartTableInfo);
        }

        /// <summary>
        /// Turns one button definition into an ASPxButton or a link, builds the client click script
        /// and sets tooltip, BI attribute, access-based Enabled, expression-driven client state and
        /// the explanation popup. It returns null when the layout does not hold the button's name.
        /// </summary>
        public virtual ASPxWebControl CreateButton(CPartFormButtonInfo ButtonInfo, string NamePrefix)
        {
            #region Variable Definitions
            // Variable Definitions
            ASPxWebControl Result = null;
            // Without ImageInfo both URLs stay empty, so the control shows no image.
            string ImageUrl = "";
            string DisabledImageUrl = "";
            if (ButtonInfo.ImageInfo != null)
            {
                // The disabled image uses the same resource as the normal one and is set only for
                // the Button type, because CreateLink takes no disabled URL.
                ImageUrl = GetResourceUrl(ButtonInfo.ImageInfo.Caption);
                if (ButtonInfo.ButtonType == CPartFormButtonType.Button)
                    DisabledImageUrl = GetResourceUrl(ButtonInfo.ImageInfo.Caption);
            }
            #endregion

            #region OnClickScript
            // "{0}" is a placeholder for the CallButton call. The confirmation wrappers chosen
            // below keep the same placeholder, so the call ends up inside them.
            string OnClickScript = "{0}";
            // Delete counts as one row and Remove as all rows. The wrapper is used only when the
            // matching Ask flag is set; for example Delete with remove allowed and AskRemoveRow
            // set gives "ControlRemove('{0}')".
            if ((ButtonInfo.CommandType == CPartFormStandardCommandType.Delete) ||
                (ButtonInfo.CommandType == CPartFormStandardCommandType.Remove))
            {
                bool CanShowRemoveButton = this.CanShowRemoveButton(ButtonInfo.PartTableInfo.ControlInfo);
                bool OneRow = ButtonInfo.CommandType == CPartFormStandardCommandType.Delete;
                if ((CanShowRemoveButton && AskRemoveRow && OneRow) ||
                    (CanShowRemoveButton && AskRemoveAllRows && !OneRow) ||
                    (!CanShowRemoveButton && AskDeleteRow && OneRow) ||
                    (!CanShowRemoveButton && AskDeleteAllRows && !OneRow)) OnClickScript = CanShowRemoveButton ? "ControlRemove('{0}')" : "ControlDelete('{0}')";
            }
            // showLoadingPaneScript comes before the call, and objectID goes in as a JavaScript
            // expression. For form 3 and button 7 the result is "...
            // PageMethods.CallButton(PageMethods.objectID, 3, 7,
            // "PageMethods.closeModalWindow(PageMethods.objectID)");". The close script uses
            // double quotes, so it fits inside the single-quoted wrapper argument.
            OnClickScript = String.Format(OnClickScript, String.Format("{0} PageMethods.CallButton({1}, {2}, {3}, \"{4}\");", showLoadingPaneScript, "PageMethods.objectID", _formInfo.No, ButtonInfo.No, "PageMethods.closeModalWindow(PageMethods.objectID)"));
            // Doubled braces are literal braces in String.Format. The call runs when the "EVG"
            // group validates, or when the client editor library is not loaded at all.
            if (ButtonInfo.Validate) OnClickScript = String.Format("if (typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')) {{{1}}}", "EVG", OnClickScript);
            // Wraps the script as a DevExpress client event handler taking sender and event
            // arguments.
            OnClickScript = " function (s, e) { " + OnClickScript + " } ";
            #endregion

            #region Create Button
            // Both factories return null when the generated name is not a layout item, and then
            // all later setup is skipped.
            if (ButtonInfo.ButtonType == CPartFormButtonType.Button) Result = CreateButton(NamePrefix, ButtonInfo.Name, ButtonInfo.Caption, ImageUrl, DisabledImageUrl, ButtonInfo.DisplayType, ButtonInfo.Validate, false, OnClickScript);
            else Result = CreateLink(NamePrefix, ButtonInfo.Name, ButtonInfo.Caption, ImageUrl, ButtonInfo.DisplayType, ButtonInfo.Validate, false, OnClickScript);
            if (Result != null)
            {
                ButtonLoadHandler(Result, new EventArgs());
                // The explanation is preferred as tooltip, with the caption as fallback.
                Result.ToolTip = !String.IsNullOrEmpty(ButtonInfo.Explanation) ? ButtonInfo.Explanation : ButtonInfo.Caption;
                // Stores an encoded reference to the button definition, which ButtonLoadHandler
                // decodes with Helper.GetButtonInfoFromAttribute.
                Result.Attributes["BI"] = Helper.GetButtonInfoAttribute(ButtonInfo);
                // Server Enabled comes from access rights, and the client-side refinements below
                // run only when that access allows the button.
                Result.Enabled = ProjectAdapter.IsAccessible(ButtonInfo, true);
                CServerPartTable ServerPartTable = _part.Tables[ButtonInfo.PartTableInfo.TableIndex];
                if (Result.Enabled)
                {
                    // A standard interactive command with no bound object takes its state from the
                    // table's row existence and new-row status. An enabled expression checked next
                    // overrides this.
                    if (ButtonInfo.ObjectInfo == null && CProjectInfoHelper.IsInteractivePartFormStandardCommand(ButtonInfo.CommandType))
                        SetClientEnabled(Result, GetPartFormStandardCommandEnabled(ButtonInfo.CommandType, ServerPartTable, ServerPartTable.RowExists, ServerPartTable.IsNewActiveRowView()));
                    // Needs an active row and IsButtonEnabled, and the expression is cast to bool,
                    // so it must evaluate to a boolean.
                    if (ButtonInfo.HasEnabledExpression)
                        SetClientEnabled(Result, _part.ActiveRowView != null && ServerPartTable.IsButtonEnabled(ButtonInfo) &&
                            (bool)ServerPartTable.Evaluate(ButtonInfo.EnabledExpression, ServerPartTable.ActiveRowView, typeof(bool)));
                }
                // Visibility is set whether or not the button is enabled, using the same
                // active-row and IsButtonEnabled conditions.
                if (ButtonInfo.HasVisibleExpression) SetClientVisible(Result, _part.ActiveRowView != null && ServerPartTable.IsButtonEnabled(ButtonInfo) &&
                    (bool)ServerPartTable.Evaluate(ButtonInfo.VisibleExpression, ServerPartTable.ActiveRowView, typeof(bool)));
                // The popup is needed for an explanation, or for a glyph-only button whose caption
                // has to appear somewhere.
                if (!String.IsNullOrEmpty(ButtonInfo.Explanation) || ButtonInfo.DisplayType == CButtonDisplayType.Glyph) CreateAndSetExplanationPopupControl();
            }
            #endregion

            return Result;
        }

        /// <summary>
        /// Creates the control only if its generated name is among the layout's
        /// NotInCustomizationFormItems. Ampersands are removed from the caption. Glyph shows only
        /// the image, Caption shows only the text, and other display types show both. AutoPostBack
        /// is off, so a click runs only the client script.
        /// </summary>
        public virtual ASPxButton CreateButton(string NamePrefix, string Name, string Caption, string ImageUrl, string DisabledImageUrl, CButtonDisplayType DisplayType, bool Validate, bool Standard, string OnClick)
        {
            string ButtonName = CProjectInfoHelper.GetPartFormButtonName(NamePrefix, Name, Standard);
            if (_formInfo.LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(ButtonName) == null) return null;
            ASPxButton Button = new ASPxButton();
            Button.ID = ButtonName;
            Button.EnableClientSideAPI = true;
            Button.SkinID = "";
            Button.EnableTheming = true;
            Application.HtmlVirtualHelper_ViewPage.ApplyTheme(CPageBase.Application.ThemeName_DevEx, Button);
            if (DisplayType != CButtonDisplayType.Glyph) Button.Text = Caption.Replace("&", "");
            if (DisplayType != CButtonDisplayType.Caption)
            {
                Button.Image.Url = ImageUrl;
                Button.Image.UrlDisabled = DisabledImageUrl;
            }
            Button.AutoPostBack = false;
            Button.Wrap = DefaultBoolean.False;
            Button.ClientSideEvents.Click = OnClick;
            CViewDxAspNetComponentBase RealBoundControlComponentContainer = CreateDxAspNetComponentContainer(Button);
            // Registers the button's component container in _dxList.
            _dxList.Add(RealBoundControlComponentContainer);
            return Button;
        }

        /// <summary>
        /// Same as the ASPxButton factory, but for a link, which has a single image URL and no
        /// AutoPostBack or wrap settings.
        /// </summary>
        public virtual CLinkButton CreateLink(string NamePrefix, string Name, string Caption, string ImageUrl, CButtonDisplayType DisplayType, bool Validate, bool Standard, string OnClick)
        {
            string ButtonName = CProjectInfoHelper.GetPartFormButtonName(NamePrefix, Name, Standard);
            if (_formInfo.LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(ButtonName) == null) return null;
            CLinkButton Button = new CLinkButton();
            Button.ID = ButtonName;
            Button.EnableClientSideAPI = true;
            Button.SkinID = "";
            Button.EnableTheming = true;
            Application.HtmlVirtualHelper_ViewPage.ApplyTheme(CPageBase.Application.ThemeName_DevEx, Button);
            if (DisplayType != CButtonDisplayType.Glyph) Button.Text = Caption.Replace("&", "");
            if (DisplayType != CButtonDisplayType.Caption) Button.ImageUrl = ImageUrl;
            Button.ClientSideEvents.Click = OnClick;
            CViewDxAspNetComponentBase ButtonDxAspNetComponentContainer = CreateDxAspNetComponentContainer(Button);
            _dxList.Add(ButtonDxAspNetComponentContainer);
            return Button;
        }

        /// <summary>
        /// Decodes the BI attribute back to the button definition and quietly returns when the
        /// attribute is missing or does not resolve.
        /// </summary>
        protected void ButtonLoadHandler(object sender, EventArgs e)
        {
            ASPxWebControl Button = sender as ASPxWebControl;
            string BI = Button.Attributes["BI"];
            if (String.IsNullOrEmpty(BI)) return;
            CPartFormButtonInfo ButtonInfo = Helper.GetButtonInfoFromAttribute(_part.PartInfo, BI);
            if (ButtonInfo == null) return;
            // Hooks explanation events with the explanation text, or with the caption for a
            // glyph-only button.
            if (!String.IsNullOrEmpty(ButtonInfo.Explanation) || ButtonInfo.DisplayType == CButtonDisplayType.Glyph)
                SetControlExplanationEvents(Button, !String.IsNullOrEmpty(ButtonInfo.Explanation) ? ButtonInfo.Explanation : ButtonInfo.Caption);
            // For the form's accept button it becomes the default button of its nearest container,
            // and a link also gets the client init handler "DefaultLinkButtonInit".
            if (ButtonInfo.FormInfo.AcceptButtonInfo == ButtonInfo)
            {
                SetDefaultButton(Button);
                if (Button is CLinkButton) (Button as CLinkButton).ClientSideEvents.Init = "DefaultLinkButtonInit";
            }
        }

        protected void SetDefaultButton(ASPxWebControl Button)
        {
            SetDefaultButton(Button.Parent, Button);
        }

        /// <summary>
        /// Climbs the parent chain to the first HtmlForm, Panel or ASPxPanelBase and sets its
        /// DefaultButton to the button's UniqueID. If none is found before the root, nothing is
        /// set.
        /// </summary>
        protected void SetDefaultButton(Control Control, ASPxWebControl Button)
        {
            if (Control is HtmlForm) (Control as HtmlForm).DefaultButton = Button.UniqueID;
            else if (Control is Panel) (Control as Panel).DefaultButton = Button.UniqueID;
            else if (Control is global::DevExpress.Web.ASPxPanel.ASPxPanelBase) (Control as global::DevExpress.Web.ASPxPanel.ASPxPanelBase).DefaultButton = Button.UniqueID;
            else if (Control.Parent != null) SetDefaultButton(Control.Parent, Button);
        }
        #endregion

        #region Web Methods
        #region CallButton
        /// <summary>
        /// Resolves the objects in order (cache, part, form, button) and runs the access check. Any
        /// failure returns an error script for objectID instead of throwing. On success it returns
        /// the command's message, or the access check's result when the button has no bound object.
        /// </summary>
        [CWebMethod]
        public static string CallButton(string objectID, int FormNo, int ButtonNo, string CloseScript = "")
        {
            CPartCacheObject cacheObject = CPageBase.Application.GetCache<CPartCacheObject>(objectID);
            if (cacheObject == null) return CRecordListPage.GetAjaxProcessErrorScript(objectID, CouldntFindCacheInfoMessage);
            CServerPart part = cacheObject.part;
            if (part == null) return CRecordListPage.GetAjaxProcessErrorScript(objectID, CouldntFindPartInfoMessage);
            CPartFormInfo FormInfo = part.PartInfo.Forms.GetByNo(FormNo);
            if (FormInfo == null) return CRecordListPage.GetAjaxProcessErrorScript(objectID, CouldntFindPartFormInfoMessage);
            CPartFormButtonInfo ButtonInfo = FormInfo.Buttons.GetByNo(ButtonNo);
            if (ButtonInfo == null) return CRecordListPage.GetAjaxProcessErrorScript(objectID, CouldntFindPartButtonInfoMessage);
            string WarningMessage = Helper.CheckIsAccessible(ButtonInfo, true, true);
            if (!String.IsNullOrEmpty(WarningMessage)) return CRecordListPage.GetAjaxProcessErrorScript(objectID, WarningMessage);
            if (ButtonInfo.ObjectInfo != null)
            {
                // A part command is refused when the part does not hold real data; a plain command
                // still runs.
                if (part.RealData == false && ButtonInfo.ObjectInfo is CPartCommandInfo)
                    return CRecordListPage.GetAjaxProcessErrorScript(objectID, strProcessCanNotBeDone);
                // Command buttons run through CWebCommand against the part; part-command buttons
                // go through Helper.CallPartCommand with the owning table.
                if (ButtonInfo.ObjectType == CPartFormButtonObjectType.Command) WarningMessage = CWebCommand.Create(ButtonInfo.ObjectInfo as CCommandInfo, part.ProjectAdapter).Execute(part);
                else if (ButtonInfo.ObjectType == CPartFormButtonObjectType.PartCommand) WarningMessage = Helper.CallPartCommand(objectID, ButtonInfo.ObjectInfo as CPartCommandInfo, FormInfo, part.Tables[ButtonInfo.PartTableInfo.TableIndex]);
            }
            return WarningMessage;
        }
        #endregion
        #region GetFieldValue
        /// <summary>
        /// Resolves the field from the editor attribute and returns its value in the owning table's
        /// active row, converted to string. A missing cache, part, field or active row gives a
        /// script pointing to the list URL.
        /// </summary>
        [CWebMethod]
        public static string GetFieldValue(string objectID, string Attribute)
        {
            CPartCacheObject cacheObject = CPageBase.Application.GetCache<CPartCacheObject>(objectID);
            if (cacheObject == null) return GetAjaxProcessErrorScript(GetListUrl(objectID));
            CServerPart part = cacheObject.part;
            if (part == null) return GetAjaxProcessErrorScript(GetListUrl(objectID));
            CPartFieldInfo FieldInfo = Helper.GetEditorFieldInfoFromAttribute(cacheObject.part.PartInfo, Attribute);
            if (FieldInfo == null) return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindFieldInfoMessage);
            DataRowView ActiveRowView = part.Tables[FieldInfo.Owner.TableIndex].ActiveRowView;
            if (ActiveRowView == null) return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindActiveRowViewMessage);
            return (string)CConversion.ChangeType(CDataHelper.GetData(ActiveRowView, FieldInfo.Name), typeof(string));
        }
        #endregion

        #region SetFieldValue
        /// <summary>
        /// Writes a client editor's value into the active row and returns the script that hides the
        /// loading pane and applies the resulting field interactions. The value is one value, or a
        /// serialized array when the field updates several related fields.
        /// </summary>
        [CWebMethod]
        public static string SetFieldValue(string objectID, string Attribute, object Value, string Prefix)
        {
            CPartCacheObject cacheObject = CPageBase.Application.GetCache<CPartCacheObject>(objectID);
            // On these error paths objectID is decoded from Base64 before the list URL is built.
            if (cacheObject == null) return GetAjaxProcessErrorScript(GetListUrl(Helper.FromBase64String(objectID)));
            CServerPart part = cacheObject.part;
            CPartFormInfo FormInfo = null, ParentFormInfo = null;
            CPartFormTableControlInfo ControlInfo = null;
            CPartFieldInfo FieldInfo = null;
            // Fills the form, the parent form, the table control and the field from the attribute;
            // if they cannot be resolved a warning script is returned.
            if (!Helper.GetEditorFieldInfoFromAttribute(part.PartInfo, Attribute, ref FormInfo, ref ParentFormInfo, ref ControlInfo, ref FieldInfo)) return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(Helper.FromBase64String(objectID)), CouldntFindFieldInfoMessage);
            CPartFieldInfo UpdatedFieldInfo = FieldInfo;
            CFieldInfoList UpdatedRelationedFields = FieldInfo.GetNotUseForSelectionFilterFieldsForFixedList();
            // When exactly one related field is found, that field is written directly as a single
            // value; with two or more, Value must hold one value per field.
            if (UpdatedRelationedFields != null && UpdatedRelationedFields.Count == 1)
            {
                UpdatedFieldInfo = UpdatedRelationedFields[0] as CPartFieldInfo;
                UpdatedRelationedFields = null;
            }
            CServerPartTable ServerPartTable = part.Tables[FieldInfo.Owner.TableIndex];
            DataRowView ActiveRowView = ServerPartTable.ActiveRowView;
            if (ActiveRowView == null) return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(Helper.FromBase64String(objectID)), CouldntFindActiveRowViewMessage);
            object DecodedValue = null;
            if (UpdatedRelationedFields == null) DecodedValue = CorrectValue(UpdatedFieldInfo, ActiveRowView, ref Value);
            else
            {
                // Throws when the number of deserialized values differs from the number of related
                // fields.
                object[] RelationedValues = CPageBase.Serializer.Deserialize(Value.ToString(), typeof(object[])) as object[];
                if (UpdatedRelationedFields.Count != RelationedValues.Length) throw new CProjectException("Değiştirmek istediğiniz alanların sayısı ile değerlerin sayısı aynı değil !");
                object[] DecodedObjects = new object[RelationedValues.Length];
                // CorrectValue can rewrite each raw value by reference, so the change checks below
                // compare against the corrected input.
                for (int i = 0; i < RelationedValues.Length; i++) DecodedObjects[i] = CorrectValue(UpdatedRelationedFields[i], ActiveRowView, ref RelationedValues[i]);
                DecodedValue = DecodedObjects;
                Value = RelationedValues;
            }
            // Records the modified flag before the write, so the interaction script can tell
            // whether the part was already modified.
            bool PartModified = part.Modified;
            // The finally block ends tracing even if the write or script building throws.
            part.StartTraceModifiedFields();
            try
            {
                if (UpdatedRelationedFields == null)
                {
                    // Reads the value back after writing. The original field is marked modified
                    // only when the stored value differs from the submitted value, as happens when
                    // the stored type differs.
                    CDataHelper.SetData(ActiveRowView, UpdatedFieldInfo.Name, DecodedValue, true);
                    DecodedValue = CDataHelper.GetData(ActiveRowView, UpdatedFieldInfo.Name);
                    if (!Object.Equals(Value, DecodedValue)) ServerPartTable.ModifiedFields.AddIfNotContains(FieldInfo);
                }
                else
                {
                    // Each related field whose stored value differs from its submitted value at
                    // the same index is marked modified.
                    part.SetObjectRelationItemRelationedFieldsValues(UpdatedRelationedFields, DecodedValue as object[], ActiveRowView);
                    DecodedValue = CProjectDataHelper.GetFieldValues(UpdatedRelationedFields.Fields, ActiveRowView);
                    for (int i = 0; i < UpdatedRelationedFields.Count; i++)
                        if (!Object.Equals((Value as object[])[i], (DecodedValue as object[])[i])) ServerPartTable.ModifiedFields.AddIfNotContains(UpdatedRelationedFields[i]);
                }
                // A parent form gets a second interaction script with a "parent." prefix and a
                // null value, reusing the same decoded value.
                return hideLoadingPaneScript + GetModifiedFieldsInteractionScript(objectID, part, FormInfo, ParentFormInfo, ServerPartTable, ControlInfo, FieldInfo, Value, DecodedValue, PartModified, Prefix)
                    + (ParentFormInfo != null ? GetModifiedFieldsInteractionScript(objectID, part, ParentFormInfo, null, ServerPartTable, ControlInfo, FieldInfo, null, DecodedValue, PartModified, "parent." + Prefix) : "");
            }
            finally
            {
                part.EndTraceModifiedFields();
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
