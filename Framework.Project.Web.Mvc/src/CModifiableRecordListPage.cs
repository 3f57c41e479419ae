/*
 * Extends the record-list page with New, View, Edit, Delete, Copy and MoveUp/MoveDown toolbar
 * commands. CreateMenusAndToolbarSubItems builds these items into menuStandart from the
 * bar-manager flags and the form mode, and stores each one in a public field. SetMenuItemsState
 * then enables or disables only the items that were actually created. The static PositionChanged
 * web method serves client cursor moves: it finds the cached record list by objectID, moves it to
 * the given key and returns a script that refreshes menu state in the browser. The two instance
 * methods share the item fields, so items must be built before their state is set; otherwise every
 * field is still null and no state is applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.Web;
using System.Web;
using System.Web.UI;
using Framework.Globalization;
using Framework.Project.Adapter.Native;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Utils;
using Framework.Project.Common;
using Framework.Project.Web.Extension;
using Framework.Web;
using System.Web.Razor;
using Framework.Project.Adapter;
using Telerik.Web.Mvc.UI;
using Telerik.Web.Mvc;
using Framework.Web.UI;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Each menu item field stays null unless CreateMenusAndToolbarSubItems created it, and every
    /// later access checks for null first.
    /// </summary>
    public class CModifiableRecordListPage : CRecordListPage
    {
        // UI Start UI
        public MenuItem miNew = null;
        public MenuItem miView = null;
        public MenuItem miEdit = null;
        public MenuItem miDelete = null;
        public MenuItem miCopy = null;
        public MenuItem miMoveUp = null;
        public MenuItem miMoveDown = null;
        // UI End
		
		#region Constructor/Destructor
        public CModifiableRecordListPage()
            : base()
        {            
        }
		
        /// <summary>
        /// Only calls the base implementation, as do the three content overrides below.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
		#endregion

        #region Overrides
        public override void ContentInitialize(
            object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            base.ContentInitialize(sender, e, baseElement);
        }

        public override void ContentFinalize(
            object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            base.ContentFinalize(sender, e, baseElement);
        }

        public override void ContentPageRender(
            object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            base.ContentPageRender(sender, e, baseElement);
        }
        #endregion

        #region UI
#region Properties
        /// <summary>
        /// Casts the record list's bar-manager items with "as", so the result is null for any other
        /// type. Callers read flags from it without a check, so the record list must carry
        /// CModifiableRecordListFormBarManagerItems.
        /// </summary>
        public CModifiableRecordListFormBarManagerItems BarManagerItems
        {
            get
            {
                return _recordList.BarManagerItems as CModifiableRecordListFormBarManagerItems;
            }
        }
#endregion        
        /// <summary>
        /// Adds items only when the page is not in simple selection mode and the form info asks for
        /// a toolbar. The base method is called in every case and runs after these items are added,
        /// so the items here come first in menuStandart, in the order New, View, Edit, Delete,
        /// Copy, MoveUp, MoveDown.
        /// </summary>
        public override void CreateMenusAndToolbarSubItems()
        {
            if (!SimpleSelectionMode)
            {
                if (_recordList.FormInfo.CreateToolbar)
                {                               
                    // New is offered in every mode except Choose; the other commands need List
                    // mode.
                    if (BarManagerItems.New && FormMode != CRecordListFormMode.Choose)
                    {
                        miNew = new MenuItem();
                        miNew.Text = "New";
                        miNew.HtmlAttributes["id"] = "miNew";
                        miNew.ImageUrl = GetResourceUrl(DefaultNewImage);
                        menuStandart.Items.Add(miNew);  
                    }
                    if (BarManagerItems.View && FormMode == CRecordListFormMode.List)
                    {
                        miView = new MenuItem();
                        miView.Text = "View";
                        miView.HtmlAttributes["id"] = "miView";
                        miView.ImageUrl = GetResourceUrl(DefaultViewImage);
                        menuStandart.Items.Add(miView);
                    }
                    // The Edit item is gated by the Open flag, and SetMenuItemsState uses the Open
                    // command type for it.
                    if (BarManagerItems.Open && FormMode == CRecordListFormMode.List)
                    {
                        miEdit = new MenuItem();
                        miEdit.Text = "Edit";
                        miEdit.HtmlAttributes["id"] = "miEdit";
                        miEdit.ImageUrl = GetResourceUrl(DefaultEditImage);
                        menuStandart.Items.Add(miEdit);
                    }
                    if (BarManagerItems.Delete && FormMode == CRecordListFormMode.List)
                    {
                        miDelete = new MenuItem();
                        miDelete.Text = "Delete";
                        miDelete.HtmlAttributes["id"] = "miDelete";
                        miDelete.ImageUrl = GetResourceUrl(DefaultDeleteImage);
                        menuStandart.Items.Add(miDelete);
                    }
                    if (BarManagerItems.Copy && FormMode == CRecordListFormMode.List)
                    {
                        miCopy = new MenuItem();
                        miCopy.Text = "Copy";
                        miCopy.HtmlAttributes["id"] = "miCopy";
                        miCopy.ImageUrl = GetResourceUrl(DefaultCopyImage);
                        menuStandart.Items.Add(miCopy);
                    }
                    // MoveUp and MoveDown are added as a pair. They also require that the record
                    // list reports it can move rows, not just that the Movement flag is set.
                    if (BarManagerItems.Movement && _recordList.CanMoveRow() && FormMode == CRecordListFormMode.List)
                    {
                        miMoveUp = new MenuItem();
                        miMoveUp.Text = "MoveUp";
                        miMoveUp.HtmlAttributes["id"] = "miMoveUp";
                        miMoveUp.ImageUrl = GetResourceUrl(DefaultMoveUpImage);
                        menuStandart.Items.Add(miMoveUp);
                        
                        miMoveDown = new MenuItem();
                        miMoveDown.Text = "MoveDown";
                        miMoveDown.HtmlAttributes["id"] = "miMoveDown";
                        miMoveDown.ImageUrl = GetResourceUrl(DefaultMoveDownImage);
                        menuStandart.Items.Add(miMoveDown);
                    }
                    // Localization runs after every item exists, with the English text as the
                    // lookup key. For example, "Delete" is passed to GetLabelFromMemory, and the
                    // returned label replaces it. Items that were not created are skipped by the
                    // null checks.
                    if (CPageBase.Application.MultiLanguageEnabled)
                    {
                        if (miNew != null) miNew.Text = GetLabelFromMemory(miNew.Text);
                        if (miView != null) miView.Text = GetLabelFromMemory(miView.Text);
                        if (miEdit != null) miEdit.Text = GetLabelFromMemory(miEdit.Text);
                        if (miDelete != null) miDelete.Text = GetLabelFromMemory(miDelete.Text);
                        if (miCopy != null) miCopy.Text = GetLabelFromMemory(miCopy.Text);
                        if (miMoveUp != null) miMoveUp.Text = GetLabelFromMemory(miMoveUp.Text);
                        if (miMoveDown != null) miMoveDown.Text = GetLabelFromMemory(miMoveDown.Text);
                    }
                }
            }
            base.CreateMenusAndToolbarSubItems();
        }

        /// <summary>
        /// All seven enabled states are computed even when their items were never created; only the
        /// non-null items receive a value. The base method runs last, so it can still change the
        /// states set here.
        /// </summary>
        public override void SetMenuItemsState()
        {
            // Reads RowExists once and passes the same value to every command check. This keeps
            // all seven decisions consistent with one snapshot of the row state.
            bool rowExists = _recordList.RowExists;
            bool miNewEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.New, _recordList, rowExists);
            bool miViewEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.View, _recordList, rowExists);
            bool miEditEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.Open, _recordList, rowExists);
            bool miDeleteEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.Delete, _recordList, rowExists);
            bool miCopyEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.Copy, _recordList, rowExists);
            bool miMoveUpEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.MoveUp, _recordList, rowExists);
            bool miMoveDownEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.MoveDown, _recordList, rowExists);
            
            if (miNew != null) miNew.Enabled = miNewEnabled;
            if (miView != null) miView.Enabled = miViewEnabled;
            if (miEdit != null) miEdit.Enabled = miEditEnabled;
            if (miDelete != null) miDelete.Enabled = miDeleteEnabled;
            if (miCopy != null) miCopy.Enabled = miCopyEnabled;
            if (miMoveUp != null) miMoveUp.Enabled = miMoveUpEnabled;
            if (miMoveDown != null) miMoveDown.Enabled = miMoveDownEnabled;

            base.SetMenuItemsState();
        }
        
        /// <summary>
        /// PositionChanged event handler
        /// </summary>
        [CWebMethod]
        public static string PositionChanged(string objectID, object keyValue)
        {
            // keyValue can be null
            CRecordListCacheObject recordListCacheObject = CPageBase.Application.GetRecordListCacheObject(
                objectID);
            // An unknown objectID, for example an entry no longer in the application cache, yields
            // the error script instead of a menu update.
            if (recordListCacheObject == null) return GetAjaxProcessErrorScript(objectID);
            
            CServerDataObject recordList = recordListCacheObject.DataObject;           
            // Without a toolbar there are no menu items to refresh, so an empty script is
            // returned.
            if (!recordList.FormInfo.CreateToolbar) return "";

            // The client may send the literal string "null" for a missing key; it is turned into a
            // real null here so that the key checks below treat it as no key.
            if (Object.Equals(keyValue, "null")) keyValue = null;
            string script = "";
            if (keyValue != null)
            {
                // If the key cannot be located, an empty script is returned before the base
                // PositionChanged runs, so the client gets no update.
                if (!recordList.LocateRecordByCorrectedKeyValue(keyValue)) return "";
            }
            script = CRecordListPage.PositionChanged(objectID, keyValue);
            // With no current record, the full menu-state script for every command is appended
            // instead of only the move commands.
            if (keyValue == null)
            {
                script += CPartRecordListPage.GetMenuItemsStateScript(recordList);
                return script;
            }            
            // With Movement off, no move items exist, so only the base script is returned.
            if (!(recordList.BarManagerItems as
                CModifiableRecordListFormBarManagerItems).Movement) return script;
            bool rowExists = recordList.RowExists;
            List<string> scriptArray = new List<string>();
            bool miMoveUpEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.MoveUp, recordList, rowExists);
            bool miMoveDownEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(
                CRecordListFormStandardCommandType.MoveDown, recordList, rowExists);
            // An enabled item keeps its normal image, and a disabled one switches to the _Disabled
            // variant. For example, on the first row MoveUp would normally be disabled and show
            // DefaultMoveUpImage_Disabled, though the result depends on CProjectHelper.
            scriptArray.Add(
                miMoveUpEnabled ?
                CDataPage.EnableMenuScript(
                    MenuMainAttributeValue, "miMoveUp", GetResourceUrl(DefaultMoveUpImage)) :
                CDataPage.DisableMenuScript(
                    MenuMainAttributeValue, "miMoveUp", GetResourceUrl(DefaultMoveUpImage_Disabled)));
            scriptArray.Add(
                miMoveDownEnabled ?
                CDataPage.EnableMenuScript(
                    MenuMainAttributeValue, "miMoveDown", GetResourceUrl(DefaultMoveDownImage)) :
                CDataPage.DisableMenuScript(
                    MenuMainAttributeValue, "miMoveDown", GetResourceUrl(DefaultMoveDownImage_Disabled)));
            // The leading ";" separates the appended MoveUp and MoveDown scripts from the script
            // returned by the base PositionChanged.
            script += ";" + scriptArray.ToCustomString(';');
            scriptArray.Clear();
            scriptArray = null;
            return script;
        }        
        #endregion
    }
}
