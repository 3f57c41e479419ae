/*
 * Builds JavaScript statements as strings that drive DevExpress controls on the client, mostly
 * through calls on `{Prefix}PageMethods.DevEx`. Prefix is put in front of each call so the script
 * can reach the page methods in another window or frame. The two ModifiedFields methods take a set
 * of changed fields and look for toolbar and menu items whose enabled or visible expression names
 * one of those fields. Each such item's expression is evaluated on the server against the active
 * row of the item's table, and the result is emitted as a script. The other builders each format
 * one fixed call, write booleans as 0 or 1, and put attribute and text values inside single
 * quotes.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.Configuration;

using Framework.Globalization;
using Framework.Utils;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Serialization;
using CommonUtils = Framework.Utils.CUtils;
using CPartArrivalTreeItemInfo = Framework.Project.Info.CArrivalTreeItemInfo<Framework.Project.Info.CPartArrivalTreeItemObjectType>;
using Framework.Logging;
using Framework.Cryptography;

using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Data.Web.UI;
using Framework.Project.Adapter.Native;

using DevExpress.Web;
using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        #region GetModifiedFieldsSetMenuItemEnabledScript
        /// <summary>
        /// Returns the concatenated statements, or an empty string if no item expression mentions
        /// any field in Fields. Items whose expressions name none of the fields get no script, so
        /// they keep their current client state. Form toolbars are checked only when Table is the
        /// form's own part table. Table-control toolbars are checked for every control bound to
        /// Table, whichever table that is.
        /// </summary>
        public static string GetModifiedFieldsSetMenuItemEnabledScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix)
        {
            string Result = "";
            if (FormInfo.PartTableInfo == Table.ObjectInfo)
            {
                foreach (CPartFormToolbarInfo Toolbar in FormInfo.Toolbars)
                {
                    string MenuToolbar = CPageBase.Helper.GetToolbarInfoAttribute(Toolbar);
                    foreach (CPartArrivalTreeItemInfo Item in Toolbar.ArrivalTreeInfo.Items)
                        if (Item.HasEnabledExpression)
                            foreach (CFieldInfo FieldInfo in Fields)
                                if (CommonUtils.IsInExpression(Item.EnabledExpression.Expression, FieldInfo.Name))
                                {
                                    // The expression is evaluated in the item's own data object
                                    // table, looked up in the same part, which is not necessarily
                                    // Table itself.
                                    CServerPartTable T = Table.Part.Tables[Item.DataObjectInfo];
                                    string Key = CPageBase.Helper.GetItemKey(Item, null);
                                    bool Enabled = false;
                                    // The && short-circuits, so the expression is evaluated only
                                    // when the item itself is enabled; otherwise Enabled stays
                                    // false. The unboxing cast requires Evaluate to return a boxed
                                    // bool.
                                    Enabled = T.IsArrivalTreeItemEnabled(Item) && (bool)T.Evaluate(Item.EnabledExpression, T.ActiveRowView, typeof(bool));
                                    Result += EnableMenuScript_DevEx(Prefix, MenuToolbar, Key, Enabled);
                                    // The same items also appear in the main menu or the standard
                                    // toolbar when those are built from this toolbar's arrival
                                    // tree. The same state is then emitted for those attributes as
                                    // well, so all copies stay in step.
                                    if (FormInfo.CreateMenu && FormInfo.MenuArrivalTreeInfo == Toolbar.ArrivalTreeInfo)
                                        Result += EnableMenuScript_DevEx(Prefix, MenuMainAttributeValue, Key, Enabled);
                                    if (FormInfo.CreateToolbar && FormInfo.ToolbarArrivalTreeInfo == Toolbar.ArrivalTreeInfo)
                                        Result += EnableMenuScript_DevEx(Prefix, MenuStandardAttributeValue, Key, Enabled);
                                    // Stops after the first matching field, so each item produces
                                    // one set of statements even when several modified fields
                                    // appear in its expression.
                                    break;
                                }
                }
            }
            // Second pass covers toolbars owned by table controls. Unlike the first pass, it is
            // not limited to the form's main table, and it emits only to that control's own
            // toolbar attribute.
            foreach (CPartFormTableControlInfo ControlInfo in FormInfo.AllTableControls)
                if ((ControlInfo.PartTableInfo == Table.ObjectInfo) && ControlInfo.CreateToolbar && (ControlInfo.ToolbarArrivalTreeInfo != null))
                    foreach (CPartArrivalTreeItemInfo Item in ControlInfo.ToolbarArrivalTreeInfo.Items)
                        if (Item.HasEnabledExpression)
                            foreach (var FieldInfo in Fields)
                                if (CommonUtils.IsInExpression(Item.EnabledExpression.Expression, FieldInfo.Name))
                                {
                                    var T = Table.Part.Tables[Item.DataObjectInfo];
                                    var MenuToolbar = CPageBase.Helper.GetTableControlInfoAttribute(FormInfo, ControlInfo);
                                    var Key = CPageBase.Helper.GetItemKey(Item, null);
                                    var Enabled = false;
                                    Enabled = T.IsArrivalTreeItemEnabled(Item) && (bool)T.Evaluate(Item.EnabledExpression, T.ActiveRowView, typeof(bool));
                                    Result += CDataPage.EnableMenuScript_DevEx(Prefix, MenuToolbar, Key, Enabled);
                                    break;
                                }
            return Result;
        }
        #endregion

        #region GetModifiedFieldsSetMenuItemVisibleScript
        /// <summary>
        /// Mirrors the enabled variant, but uses VisibleExpression and emits show or hide calls.
        /// Visible is still gated by IsArrivalTreeItemEnabled, so an item that is not enabled is
        /// emitted as hidden regardless of its expression.
        /// </summary>
        public static string GetModifiedFieldsSetMenuItemVisibleScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix)
        {
            string Result = "";
            if (FormInfo.PartTableInfo == Table.ObjectInfo)
            {
                foreach (CPartFormToolbarInfo Toolbar in FormInfo.Toolbars)
                {
                    string MenuToolbar = CPageBase.Helper.GetToolbarInfoAttribute(Toolbar);
                    foreach (CPartArrivalTreeItemInfo Item in Toolbar.ArrivalTreeInfo.Items)
                        if (Item.HasVisibleExpression)
                            foreach (CFieldInfo FieldInfo in Fields)
                                if (CommonUtils.IsInExpression(Item.VisibleExpression.Expression, FieldInfo.Name))
                                {
                                    CServerPartTable T = Table.Part.Tables[Item.DataObjectInfo];
                                    string Key = CPageBase.Helper.GetItemKey(Item, null);
                                    bool Visible = false;
                                    Visible = T.IsArrivalTreeItemEnabled(Item) && (bool)T.Evaluate(Item.VisibleExpression, T.ActiveRowView, typeof(bool));
                                    Result += ShowMenuScript_DevEx(Prefix, MenuToolbar, Key, Visible);
                                    if (FormInfo.CreateMenu && FormInfo.MenuArrivalTreeInfo == Toolbar.ArrivalTreeInfo)
                                        Result += ShowMenuScript_DevEx(Prefix, MenuMainAttributeValue, Key, Visible);
                                    if (FormInfo.CreateToolbar && FormInfo.ToolbarArrivalTreeInfo == Toolbar.ArrivalTreeInfo)
                                        Result += ShowMenuScript_DevEx(Prefix, MenuStandardAttributeValue, Key, Visible);
                                    // One script per item, as in the enabled variant; any later
                                    // fields in Fields are not examined for this item.
                                    break;
                                }
                }
            }
            foreach (CPartFormTableControlInfo ControlInfo in FormInfo.AllTableControls)
                if ((ControlInfo.PartTableInfo == Table.ObjectInfo) && ControlInfo.CreateToolbar && (ControlInfo.ToolbarArrivalTreeInfo != null))
                    foreach (CPartArrivalTreeItemInfo Item in ControlInfo.ToolbarArrivalTreeInfo.Items)
                        if (Item.HasVisibleExpression)
                            foreach (var FieldInfo in Fields)
                                if (CommonUtils.IsInExpression(Item.VisibleExpression.Expression, FieldInfo.Name))
                               {
                                    var T = Table.Part.Tables[Item.DataObjectInfo];
                                    var MenuToolbar = CPageBase.Helper.GetTableControlInfoAttribute(FormInfo, ControlInfo);
                                    var Key = CPageBase.Helper.GetItemKey(Item, null);
                                    var Visible = false;
                                    // As in the form pass, a disabled item is reported as not
                                    // visible without evaluating its expression.
                                    Visible = T.IsArrivalTreeItemEnabled(Item) && (bool)T.Evaluate(Item.VisibleExpression, T.ActiveRowView, typeof(bool));
                                    Result += CDataPage.ShowMenuScript_DevEx(Prefix, MenuToolbar, Key, Visible);
                                    break;
                                }
            return Result;
        }
        #endregion

        #region GetSetButtonEnabledScript
        public static string GetSetButtonEnabledScript(string Prefix, string Attribute, bool Enabled)
        {
            // Convert.ToInt32 turns the flag into a numeric literal. For example, Prefix
            // "parent.", Attribute "Save" and true give
            // "parent.PageMethods.DevEx.SetButtonEnabled('Save', 1);".
            return String.Format("{0}PageMethods.DevEx.SetButtonEnabled('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Enabled));
        }
        #endregion

        #region GetSetButtonVisibleScript
        public static string GetSetButtonVisibleScript(string Prefix, string Attribute, bool Visible)
        {
            return String.Format("{0}PageMethods.DevEx.SetButtonVisible('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Visible));
        }
        #endregion

        #region GetSetButtonTextScript
        public static string GetSetButtonTextScript(string Prefix, string Attribute, string Text)
        {
            // Non-null text goes through CorrectEvaluationScript before being placed inside the
            // quotes. When IsNull holds, Text is passed unchanged, and String.Format writes a null
            // argument as an empty string.
            return String.Format("{0}PageMethods.DevEx.SetButtonText('{1}', '{2}');",
                Prefix, Attribute, CommonUtils.IsNull(Text) ? Text : CPageBase.Helper.CorrectEvaluationScript(Text));
        }
        #endregion

        #region GetSetStandardButtonEnabledScript
        public static string GetSetStandardButtonEnabledScript(string Prefix, string Attribute, bool Enabled)
        {
            // Same pattern as the button setters, but it targets the standard button call, so the
            // client resolves Attribute differently.
            return String.Format("{0}PageMethods.DevEx.SetStandardButtonEnabled('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Enabled));
        }
        #endregion

        #region GetSetStandardButtonVisibleScript
        public static string GetSetStandardButtonVisibleScript(string Prefix, string Attribute, bool Visible)
        {
            return String.Format("{0}PageMethods.DevEx.SetStandardButtonVisible('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Visible));
        }
        #endregion

        #region GetSetStandardButtonTextScript
        public static string GetSetStandardButtonTextScript(string Prefix, string Attribute, string Text)
        {
            return String.Format("{0}PageMethods.DevEx.SetStandardButtonText('{1}', '{2}');",
                Prefix, Attribute, CommonUtils.IsNull(Text) ? Text : CPageBase.Helper.CorrectEvaluationScript(Text));
        }
        #endregion

        #region GetSetEditorEnabledScript
        public static string GetSetEditorEnabledScript(string Prefix, string Attribute, bool Enabled)
        {
            // One string holds two statements, so the editor and its label always change state
            // together.
            return String.Format("{0}PageMethods.DevEx.SetEditorEnabled('{1}', {2});" + 
                                 "{0}PageMethods.DevEx.SetEditorLabelEnabled('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Enabled));
        }
        #endregion
        #region GetSetEditorVisibleScript
        public static string GetSetEditorVisibleScript(string Prefix, string Attribute, bool Visible)
        {
            // Besides the editor and its label, the script finds the element carrying
            // EditorFieldInfoAttributeName equal to Attribute and sets its parent's display. An
            // empty value restores the stylesheet default, and 'none' hides the whole container.
            // The braces group these statements into one block, and the null checks skip the step
            // when the element or its parent is absent.
            return String.Format("{0}PageMethods.DevEx.SetEditorVisible('{1}', {2});" +
                                 "{0}PageMethods.DevEx.SetEditorLabelVisible('{1}', {2});",
                Prefix, Attribute, Convert.ToInt32(Visible)) +
            "{" +
                String.Format("var Element = {0}PageMethods.getElementByAttribute('{1}', '{2}'); if (Element && Element.parentNode) Element.parentNode.style.display = '{3}';",
                    Prefix, EditorFieldInfoAttributeName, Attribute, Visible ? "" : "none") +
            ";}";
        }
        #endregion
        #region GetSetEditorLabelTextScript
        public static string GetSetEditorLabelTextScript(string Prefix, string Attribute, string Text)
        {
            return String.Format("{0}PageMethods.DevEx.SetEditorLabelText('{1}', '{2}');",
                Prefix, Attribute, CommonUtils.IsNull(Text) ? Text : CPageBase.Helper.CorrectEvaluationScript(Text));
        }
        #endregion
        #region GetFocusEditorScript
        public static string GetFocusEditorScript(string Prefix, string Attribute)
        {
            return String.Format("{0}PageMethods.DevEx.FocusEditor('{1}');",
                Prefix, Attribute); ;
        }
        #endregion
        #region GetSetLayoutItemTextScript
        public static string GetSetLayoutItemTextScript(string Prefix, string Attribute, string Text)
        {
            // Text is inserted as given, without the CorrectEvaluationScript step that the other
            // text setters apply.
            return String.Format("{0}PageMethods.DevEx.SetLayoutItemText('{1}', '{2}');",
                Prefix, Attribute, Text); ;
        }
        #endregion
        #region GetSetActiveTabScript
        public static string GetSetActiveTabScript(string Prefix, string Attribute, string TabIndexScript)
        {
            // Finds the layout item by LayoutItemNameAttributeName and takes the window that owns
            // its document (defaultView, or parentWindow as a fallback). It then calls
            // SetActiveTabIndex on the client object stored in that window under the element's id.
            // TabIndexScript is spliced in as a raw JavaScript expression, not as a quoted value.
            return
                "{" + 
                "var Element = " + GetElementByAttributeScript(Prefix, LayoutItemNameAttributeName, Attribute) + ";" +
                "if (Element) {var window_ = Element.ownerDocument.defaultView || Element.ownerDocument.parentWindow; window_[Element.id].SetActiveTabIndex(" + TabIndexScript + ");}" +
                "}";
        }
        public static string GetSetActiveTabScript(string Prefix, string Attribute, int TabIndex)
        {
            // The integer overload just renders the index as a literal, e.g. 2 becomes
            // "SetActiveTabIndex(2)".
            return GetSetActiveTabScript(Prefix, Attribute, TabIndex.ToString());
        }
        #endregion
        #region GetSetNextPreviousTabScript
        public static string GetSetNextPreviousTabScript(string Prefix, string Attribute, bool Next, int Count)
        {
            // Builds a relative index expression that uses the window_ and Element variables
            // declared by GetSetActiveTabScript. For example, Next true and Count 2 give
            // "window_[Element.id].GetActiveTabIndex() + 2". The generated script does no bounds
            // check on the result.
            return GetSetActiveTabScript(Prefix, Attribute, "window_[Element.id].GetActiveTabIndex() " + (Next ? "+" : "-") + " " + Count);

        }
        public static string GetSetNextTabScript(string Prefix, string Attribute, int Count = 1)
        {
            return GetSetNextPreviousTabScript(Prefix, Attribute, true, Count);
        }
        public static string GetSetPreviousTabScript(string Prefix, string Attribute, int Count = 1)
        {
            return GetSetNextPreviousTabScript(Prefix, Attribute, false, Count);
        }
        #endregion
        #region GetEvaluateGridViewMethodScript
        public static string GetEvaluateGridViewMethodScript(string Prefix, CPartFormInfo FormInfo, CPartFormTableControlInfo ControlInfo, string Script)
        {
            // Script is placed inside single quotes for the client-side EvaluateGridViewMethod
            // call, and the grid is located through the control's table-control attribute.
            return String.Format("{0}PageMethods.DevEx.EvaluateGridViewMethod('{1}', '{2}');",
                Prefix, CPageBase.Helper.GetTableControlInfoAttribute(FormInfo, ControlInfo), Script);
        }
        #endregion
        #region GetCallGridViewPerformCallbackScript
        public static string GetCallGridViewPerformCallbackScript(string Prefix, string Attribute)
        {
            // The verbatim string has no escapes, so it formats the same way as the ordinary
            // strings above.
            return String.Format(
            @"{0}PageMethods.DevEx.CallGridViewPerformCallback('{1}');",
                    Prefix, Attribute);
        }
        #endregion
        #region GetCallGridPerformCallbackScript
        public static string GetCallGridPerformCallbackScript(string Prefix, CPartFormInfo FormInfo, CPartTableInfo TableInfo)
        {
            // Starts with the table's own ControlInfo, but only if the form contains it and it
            // creates a grid. It then appends a callback for each TableControls entry bound to
            // TableInfo that creates a grid. Result stays empty when neither condition matches.
            string Result = (FormInfo.AllTableControls.Contains(TableInfo.ControlInfo) && TableInfo.ControlInfo.CreateGrid) ? GetCallGridPerformCallbackScript(Prefix, CPageBase.Helper.GetTableControlInfoAttribute(FormInfo, TableInfo.ControlInfo)) : "";
            foreach (CPartFormTableControlInfo ControlInfo in FormInfo.TableControls)
                if ((ControlInfo.PartTableInfo == TableInfo) && ControlInfo.CreateGrid)
                    Result += GetCallGridPerformCallbackScript(Prefix, CPageBase.Helper.GetTableControlInfoAttribute(FormInfo, ControlInfo));
            return Result;

        }
        #endregion
        #region GetSetPartModifiedScript
        public static string GetSetPartModifiedScript(string Prefix, bool Modified)
        {
            // Unlike the other builders, this calls SetPartModified directly on Prefix rather than
            // through PageMethods, passing 0 or 1.
            return String.Format("{0}SetPartModified({1});", Prefix, Convert.ToInt32(Modified));
        }
        #endregion

        /// <summary>
        /// Convenience overload that always passes true as the third argument to the three-argument
        /// CreateChooseGrid.
        /// </summary>
        public CGridViewExtension CreateChooseGrid(CPartFormTableControlInfo ControlInfo, string NamePrefix)
        {
            return CreateChooseGrid(ControlInfo, NamePrefix, true);
        }
    }
}
