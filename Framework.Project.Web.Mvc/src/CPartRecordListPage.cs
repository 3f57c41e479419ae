/*
 * Runs a grid list of part records in an MVC page: it wires the grid's double-click and the menu
 * items to client-side PageMethods calls, and static web methods answer those calls with
 * JavaScript that the browser runs. Each web method looks up the list's cached state by objectID
 * through Application.GetRecordListCacheObject. It then usually locates the row by key, acts on
 * the cached data object and returns script that re-renders the grid, resets the menu item states
 * and hides the loading pane. Open, new and copy requests first check the main table form and
 * access rights, then emit a script that shows the part form. The static message fields are shared
 * by every instance and are overwritten with translated labels when the master page changes
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Framework.Globalization;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Data.Web.UI;
using Framework.Project.Info;
using Framework.Project.Web.Extension;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Record list page for part records that adds move up/down and opening the part form on top of
    /// the modifiable record list page.
    /// </summary>
    public class CPartRecordListPage : CModifiableRecordListPage
    {
        /// <summary>
        /// Messages shown in dialogs; they are static and mutable, so MasterPageChangeLabels
        /// replaces them for every page at once.
        /// </summary>
        public static string RecordCouldNotLocate = "Could not locate record !";
        public static string AreYouSureToDelete = "Are you sure to delete ?";
        public static string RecordIsUsed = "Unable to perform the delete operation, active record is used other screen(s)...";
        public static string MainTableFormNotAssigned = "Main Table Form is not assigned, Please contact support department !";
        public static string AuthorizeError = "You Are Not Authorized to View This Record !";
        public static string strCannotDeleteLoggedUser = "Cannot Delete Logged User !";
        public static string strCannotDeleteSaUser = "Cannot Delete UserName  \"advsa\" !";
        
        public CPartRecordListPage()
        {

        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Makes a row double-click open the focused row for editing (readOnly false), the same
        /// client call that the Edit menu item makes.
        /// </summary>
        protected override void BeforeCreateListControl(global::DevExpress.Web.Mvc.GridViewSettings gvGridViewSettings)
        {
            string javaScript = "function (s, e) { ";
            // Client-side expression, evaluated in the browser at click time, that reads the
            // focused row's key from the grid object named by GetGridScript.
            string strKeyValue = "PageMethods.DevEx.GetFocusedRowKeyValue(" + GetGridScript() + ")";
            gvGridViewSettings.ClientSideEvents.RowDblClick = javaScript + 
                "PageMethods.showLoadingPane(); PageMethods.OpenRecord(PageMethods.objectID, " + strKeyValue + ", false);  } ";
            base.BeforeCreateListControl(gvGridViewSettings);
        }

        public override void MasterPageChangeLabels(object sender, EventArgs e)
        {
            base.MasterPageChangeLabels(sender, e);
            // Each message is replaced by its label only when multi-language is enabled.
            // AreYouSureToDelete is not stored here; SetMenuClientScript translates it each time
            // it builds the delete dialog.
            RecordCouldNotLocate = Application.MultiLanguageEnabled ? GetLabelFromMemory(RecordCouldNotLocate) : RecordCouldNotLocate;
            RecordIsUsed = Application.MultiLanguageEnabled ? GetLabelFromMemory(RecordIsUsed) : RecordIsUsed;
            MainTableFormNotAssigned = Application.MultiLanguageEnabled ? GetLabelFromMemory(MainTableFormNotAssigned) : MainTableFormNotAssigned;
            AuthorizeError = Application.MultiLanguageEnabled ? GetLabelFromMemory(AuthorizeError) : AuthorizeError;
            strCannotDeleteLoggedUser=Application.MultiLanguageEnabled ? GetLabelFromMemory(strCannotDeleteLoggedUser) : strCannotDeleteLoggedUser;
            strCannotDeleteSaUser = Application.MultiLanguageEnabled ? GetLabelFromMemory(strCannotDeleteSaUser) : strCannotDeleteSaUser;
        }

        /// <summary>
        /// Binds each menu item that exists to its PageMethods call, and skips any item left null.
        /// View and Edit call the same OpenRecord and differ only in the readOnly flag, true for
        /// View and false for Edit.
        /// </summary>
        public override void SetMenuClientScript()
        {
            base.SetMenuClientScript();

            string strKeyValue = "PageMethods.DevEx.GetFocusedRowKeyValue(" + GetGridScript() + ")";
            if (miNew != null)
                miNew.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.NewRecord(PageMethods.objectID); ";
            if (miView != null)
                miView.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.OpenRecord(PageMethods.objectID, " + strKeyValue + ", true); ";
            if (miEdit != null)
                miEdit.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.OpenRecord(PageMethods.objectID, " + strKeyValue + ", false); ";
            if (miCopy != null)
                miCopy.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); PageMethods.CopyRecord(PageMethods.objectID, " + strKeyValue + "); ";

            // The delete call is not bound directly; it becomes the confirm action of a dialog, so
            // the request is sent only after the user confirms.
            string strScript = "PageMethods.showLoadingPane(); PageMethods.DeleteRecord(PageMethods.objectID, " + strKeyValue + " ); ";
            // The script is corrected before it is embedded inside the dialog script as its
            // action.
            strScript = Helper.CorrectEvaluationScript(strScript);
            if (miDelete != null)
                miDelete.HtmlAttributes["onclick"] = 
                    PageMethods_showDialogScript(GetLabelFromMemory("Confirm"), GetLabelFromMemory(AreYouSureToDelete), PageMethodDialogType.confirm, 0, strScript);

            // The IsDataRow check on the focused index keeps non-data rows from sending a move
            // request. The last argument is the Down flag: false here and true for move down.
            if (miMoveUp != null)
                miMoveUp.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); if ( " + GetGridScript() + ".IsDataRow(" + GetGridScript() + ".GetFocusedRowIndex()) ) {  PageMethods.MoveRow(PageMethods.objectID, " + strKeyValue + ", false ); }";
            if (miMoveDown != null)
                miMoveDown.HtmlAttributes["onclick"] = "PageMethods.showLoadingPane(); if ( " + GetGridScript() + ".IsDataRow(" + GetGridScript() + ".GetFocusedRowIndex()) ) {  PageMethods.MoveRow(PageMethods.objectID, " + strKeyValue + ", true ); }";

            
        }

        /// <summary>
        /// Builds one client statement per menu item that enables or disables it and swaps in the
        /// matching normal or disabled image. Each statement is wrapped in a jQuery existence
        /// check, so items missing from the page are skipped. Static so that web methods can call
        /// it after an operation changes the list.
        /// </summary>
        public static string GetMenuItemsStateScript(CDataObjectBase _recordList)
        {            
            var lScript = new List<string>();
            // Row existence is read once and passed to every command check. The New item's state
            // comes from the First command type.
            bool isRowExists = _recordList.RowExists;
            
            bool firstScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.First, _recordList, isRowExists);
            bool viewScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.View, _recordList, isRowExists);
            bool editScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.Open, _recordList, isRowExists);
            bool copyScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.Copy, _recordList, isRowExists);
            bool deleteScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.Delete, _recordList, isRowExists);
            bool moveUpScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.MoveUp, _recordList, isRowExists);
            bool moveDownScriptEnabled = CProjectHelper.GetRecordListFormStandartCommandEnabled(CRecordListFormStandardCommandType.MoveDown, _recordList, isRowExists);

            
            
            string sNewMenuScript = " if ($('#miNew').get(0) != null) { " + (firstScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miNew", CDataPage.GetResourceUrl(DefaultNewImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miNew", CDataPage.GetResourceUrl(DefaultNewImage_Disabled))) + " }";
            lScript.Add(sNewMenuScript);
            

            string sViewMenuScript = " if ($('#miView').get(0) != null) { " + (viewScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miView", CDataPage.GetResourceUrl(DefaultViewImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miView", CDataPage.GetResourceUrl(DefaultViewImage_Disabled))) + " }";
            lScript.Add(sViewMenuScript);
            
            
            string sEditMenuScript = " if ($('#miEdit').get(0) != null) { " + (editScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miEdit", CDataPage.GetResourceUrl(DefaultEditImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miEdit", CDataPage.GetResourceUrl(DefaultEditImage_Disabled))) + " }";
            lScript.Add(sEditMenuScript);
            
            
            string sCopyMenuScript = " if ($('#miCopy').get(0) != null) { " + (copyScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miCopy", CDataPage.GetResourceUrl(DefaultCopyImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miCopy", CDataPage.GetResourceUrl(DefaultCopyImage_Disabled))) + " }";
            lScript.Add(sCopyMenuScript);
            
            
            string sDeleteMenuScript = " if ($('#miDelete').get(0) != null) { " + (deleteScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miDelete", CDataPage.GetResourceUrl(DefaultDeleteImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miDelete", CDataPage.GetResourceUrl(DefaultDeleteImage_Disabled))) + " }";
            lScript.Add(sDeleteMenuScript);

            string sMoveUpMenuScript = " if ($('#miMoveUp').get(0) != null) { " + (moveUpScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miMoveUp", CDataPage.GetResourceUrl(DefaultMoveUpImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miMoveUp", CDataPage.GetResourceUrl(DefaultMoveUpImage_Disabled))) + " }";
            lScript.Add(sMoveUpMenuScript);
            
            
            string sMoveDownMenuScript = " if ($('#miMoveDown').get(0) != null) { " + (moveDownScriptEnabled
                ? CDataPage.EnableMenuScript(MenuMainAttributeValue, "miMoveDown", CDataPage.GetResourceUrl(DefaultMoveDownImage))
                : CDataPage.DisableMenuScript(MenuMainAttributeValue, "miMoveDown", CDataPage.GetResourceUrl(DefaultMoveDownImage_Disabled))) + " }";
            lScript.Add(sMoveDownMenuScript);

            // The base record list's own state script is appended after the seven items here.
            lScript.Add(CRecordListPage.GetMenuItemsStateScript(_recordList));
            // The parts are joined by ToCustomString with ';' and a final semicolon is added, so
            // the result can be concatenated with further script.
            string sScript = lScript.ToCustomString(';') + ";";
            lScript.Clear();
            lScript = null;
            return sScript;
        }

        /// <summary>
        /// Deletes the row with the given key from the cached list. On success it returns script
        /// that replaces the grid HTML and resets the menus; on failure it returns a warning dialog
        /// with a mapped error message. Either way the loading-pane hide script is appended at the
        /// end.
        /// </summary>
        [CWebMethod]
        public static string DeleteRecord(string objectID, object keyValue)
        {            
            var cHtml = Application.HtmlVirtualHelper;
            // Fixed substrings that are searched for in the data layer's error text to choose a
            // user-facing message.
            string strLoggedUserErrorMessage = "Programa giriş yapmış kullanıcı silinemez";
            string strSaUserErrorMessage = "Cannot Delete UserName";

            var rlCacheObject = Application.GetRecordListCacheObject(objectID);
            // An unknown or expired objectID has no cache entry, and the generic error script is
            // returned.
            if (rlCacheObject == null) return GetAjaxProcessErrorScript(objectID);

            var _object = rlCacheObject.DataObject;

            CGridViewExtension gvGridView = rlCacheObject.gvGridView;

            // Locating the row makes it the active record, which DeleteActiveRecord acts on, so
            // this must succeed first.
            if (!_object.LocateRecordByCorrectedKeyValue(keyValue))
                return GetAjaxProcessWarningScriptWithCustomMessage(objectID, RecordCouldNotLocate);

            // The cast requires the cached data object to be a CServerPartRecordList. The created
            // part is passed to the delete, and the last error is read back from it.
            var baseDataObject = ((CServerPartRecordList)_object).CreatePart();

            var result = _object.DeleteActiveRecord(baseDataObject);
            string returnScript = "";
            if (result)
            {
                // The grid is rebound and its layout refreshed before rendering, so the returned
                // HTML no longer holds the deleted row.
                gvGridView.GetControl().DataBind();
                ((CMVCxGridView)gvGridView.GetControl()).LayoutChange();

                var cViewComponent = CreateDxMvcComponentContainer();
                cViewComponent.DxControl = gvGridView;
                cViewComponent.Id = rlCacheObject.contentUpdateId;
                string strRefreshHeader = "";
                var htmlGrid = cViewComponent.GetHtml();
                // Wraps the rendered grid in a script that replaces the inner content of the
                // list's UpdateId element.
                htmlGrid = PageMethods_GetInnerUpdateScript(rlCacheObject.UpdateId, strRefreshHeader + htmlGrid,
                    gvGridView.GetControl().Attributes[CViewDxComponentBase.scriptIdName]);

                // Runs after the new HTML is inserted: it sets the grid height, initializes the
                // DevExpress controls, resets the menu states from the changed row set and hides
                // the loading pane.
                string sScript = CRecordListPage.GetSetGridHeightScript(_object, objectID) + DxUpdateInitializeScript + GetMenuItemsStateScript(_object) + hideLoadingPaneScript;
                htmlGrid += CRecordListPage.GetSetTimeoutScript("", Helper.CorrectEvaluationScript(sScript), 1);
                returnScript = htmlGrid;
            }
            else
            {
                // The error is reset right after it is read, so a later operation on the same part
                // does not report it again.
                string lastError = baseDataObject.GetLastError();
                baseDataObject.ResetLastError();

                // Later checks overwrite earlier ones. If the text matched both the in-use and the
                // logged-user substrings, strCannotDeleteLoggedUser would be shown. Text that
                // matches none is shown as is.
                if (lastError.Contains("İstediğiniz işlem gerçekleştirilemiyor !"))
                    lastError = RecordIsUsed;
                if (lastError.Contains(strSaUserErrorMessage))
                    lastError = strCannotDeleteSaUser;
                if (lastError.Contains(strLoggedUserErrorMessage))
                    lastError = strCannotDeleteLoggedUser;

                returnScript = GetAjaxProcessWarningScriptWithCustomMessage(objectID, Helper.CorrectEvaluationScript (lastError));
            }

            // The hide script is appended whatever branch produced returnScript.
            if (returnScript == "") 
                returnScript = hideLoadingPaneScript; 
            else
                returnScript += hideLoadingPaneScript;
            return returnScript;
        }

        /// <summary>
        /// Moves the located row one place down (Down true) or up (Down false), then returns the
        /// re-rendered grid with the same follow-up script that DeleteRecord uses.
        /// </summary>
        [CWebMethod]
        public static string MoveRow(string objectID, object keyValue, bool Down)
        {
            var cHtml = Application.HtmlVirtualHelper;
            var rlCacheObject = Application.GetRecordListCacheObject(objectID);
            if (rlCacheObject == null) return GetAjaxProcessErrorScript(objectID);

            var _object = rlCacheObject.DataObject;            
            if (!_object.LocateRecordByCorrectedKeyValue(keyValue))
                return GetAjaxProcessWarningScriptWithCustomMessage(objectID, RecordCouldNotLocate);


            CGridViewExtension gvGridView = rlCacheObject.gvGridView;

            // The move is applied to the data; the data object is reloaded only when some record
            // list editor field has VirtualAutoIncrement set.
            _object.MoveRowAndUpdate(Down);
            if (IsExistVirtualIncrementFieldInDataObject(_object))
                _object.Refresh();

            // The focus is placed back on the active record, so the moved row stays selected after
            // the grid is re-rendered.
            CProjectGridViewHelper.SetFocusedRow(gvGridView.GetControl(), _object);

            ((CMVCxGridView)gvGridView.GetControl()).LayoutChange();
            var cViewComponent = CreateDxMvcComponentContainer();
            cViewComponent.DxControl = gvGridView;
            cViewComponent.Id = rlCacheObject.contentUpdateId;
            string strRefreshHeader = "";
            var htmlGrid = cViewComponent.GetHtml();
            htmlGrid = PageMethods_GetInnerUpdateScript(rlCacheObject.UpdateId, strRefreshHeader + htmlGrid, 
                gvGridView.GetControl().Attributes[CViewDxComponentBase.scriptIdName]);

            string sScript = CRecordListPage.GetSetGridHeightScript(_object, objectID) + DxUpdateInitializeScript + GetMenuItemsStateScript(_object) + hideLoadingPaneScript;
            htmlGrid += CRecordListPage.GetSetTimeoutScript("", Helper.CorrectEvaluationScript(sScript), 1);
            return htmlGrid;
        }

        /// <summary>
        /// Builds a warning dialog with a title from the login page labels. The Base64-decoded
        /// objectID is substituted for {0} in DocumentLocationScript and becomes the dialog's
        /// action script.
        /// </summary>
        public static string GetAjaxProcessWarningScriptWithCustomMessage(string objectID, string customMsg)
        {
            string lMessage = "Warning...";
            string labelMsg = CPageBase.GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, lMessage);
            string sScript = DocumentLocationScript.Replace("{0}", CPageBase.Helper.FromBase64String(objectID));
            return hideLoadingPaneScript + PageMethods_showDialogScript(labelMsg, customMsg, PageMethodDialogType.warning, 3, sScript);
        }

        /// <summary>
        /// Same as the warning variant, but it uses the error dialog type and a different numeric
        /// argument.
        /// </summary>
        protected static string GetAjaxProcessErrorScriptWithCustomMessage(string objectID, string customMsg)
        {
            string lMessage = "Error...";
            string labelMsg = CPageBase.GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, lMessage);
            string sScript = DocumentLocationScript.Replace("{0}", CPageBase.Helper.FromBase64String(objectID));
            return hideLoadingPaneScript + PageMethods_showDialogScript(labelMsg, customMsg, PageMethodDialogType.error, 5, sScript);
        }

        
        /// <summary>
        /// Returns true at the first record list editor field with VirtualAutoIncrement set, and
        /// false when there is none, including an empty field list.
        /// </summary>
        protected static bool IsExistVirtualIncrementFieldInDataObject(CServerDataObject DataObject)
        {
            bool bResult = false;
            foreach (var item in DataObject.Fields.SuitableRecordListEditorFields)
            {
                if (item.VirtualAutoIncrement)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Returns script that shows the part form for the given key. Every check that fails
        /// returns a dialog script before any form is shown.
        /// </summary>
        [CWebMethod]
        public static string OpenRecord(string objectID, object keyValue, bool readOnly)
        {
            var rlCacheObject = Application.GetRecordListCacheObject(objectID);
            if (rlCacheObject == null) return GetAjaxProcessErrorScript(objectID);

            var _object = (CServerPartRecordList)rlCacheObject.DataObject;

            // Without a table form on the main table there is no form to open, so an error dialog
            // is returned.
            if (_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo == null)
                return GetAjaxProcessErrorScriptWithCustomMessage(objectID, MainTableFormNotAssigned);

            // Any non-empty message counts as denied; the returned text is not shown, and
            // AuthorizeError is shown in its place.
            string sAuthorizeErrorMsg = Helper.CheckIsAccessible(_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo, true, true);
            if (!string.IsNullOrEmpty(sAuthorizeErrorMsg))
                return hideLoadingPaneScript + GetAjaxProcessErrorScriptWithCustomMessage(objectID, AuthorizeError);

            // The row is located only after the form and access checks pass.
            if (!_object.LocateRecordByCorrectedKeyValue(keyValue))
                return GetAjaxProcessWarningScriptWithCustomMessage(objectID, RecordCouldNotLocate);

            CPartPageRecordProcessType iRecordProcessType;

            iRecordProcessType = CPartPageRecordProcessType.Edit;

            // The process type is Edit even for a read-only view; readOnly is inverted into the
            // editable argument. A null key is passed on as null and not as an empty string.
            return hideLoadingPaneScript + CPartPage.GetShowFormScript(objectID, iRecordProcessType, keyValue == null ? null : keyValue.ToString(), !readOnly, false, true);
        }


        [CWebMethod]
        public static string NewRecord(string objectID)
        {
            var rlCacheObject = Application.GetRecordListCacheObject(objectID);
            if (rlCacheObject == null) return GetAjaxProcessErrorScript(objectID);

            var _object = (CServerPartRecordList)rlCacheObject.DataObject;

            if (_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo == null)
                return GetAjaxProcessErrorScriptWithCustomMessage(objectID, MainTableFormNotAssigned);

            string sAuthorizeErrorMsg = Helper.CheckIsAccessible(_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo, true, true);
            if (!string.IsNullOrEmpty(sAuthorizeErrorMsg))
                return hideLoadingPaneScript + GetAjaxProcessErrorScriptWithCustomMessage(objectID, AuthorizeError);

            CPartPageRecordProcessType iRecordProcessType;

            iRecordProcessType = CPartPageRecordProcessType.New;

            return hideLoadingPaneScript + CPartPage.GetShowFormScript(objectID, iRecordProcessType, "", true, false, true);
        }


        [CWebMethod]
        public static string CopyRecord(string objectID, object keyValue)
        {
            
            var rlCacheObject = Application.GetRecordListCacheObject(objectID);
            if (rlCacheObject == null) return GetAjaxProcessErrorScript(objectID);

            var _object = (CServerPartRecordList)rlCacheObject.DataObject;

            if (_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo == null)
                return GetAjaxProcessErrorScriptWithCustomMessage(objectID, MainTableFormNotAssigned);
            
            string sAuthorizeErrorMsg = Helper.CheckIsAccessible(_object.PartInfo.MainTableInfo.ControlInfo.TableFormInfo, true, true);
            if (!string.IsNullOrEmpty(sAuthorizeErrorMsg))
                return hideLoadingPaneScript + GetAjaxProcessErrorScriptWithCustomMessage(objectID, AuthorizeError);

            CPartPageRecordProcessType iRecordProcessType;

            iRecordProcessType = CPartPageRecordProcessType.Copy;

            return hideLoadingPaneScript + CPartPage.GetShowFormScript(objectID, iRecordProcessType, keyValue == null ? null : keyValue.ToString(), true, false, true);
        }

        /// <summary>
        /// Delegates navigation to the base record list, then appends this class's menu state
        /// script so the part-specific items follow the new position. If the cache entry or its
        /// data object is missing, only the base result is returned.
        /// </summary>
        [CWebMethod]
        public static string MovePosition(System.String objectID, CRecordDirection Direction)
        {
            string result = CRecordListPage.MovePosition(objectID, Direction);

            var rlCacheObject = Application.GetRecordListCacheObject(objectID);

            string SetMenuItemsStateScript = "";

            if (rlCacheObject != null)
            {
                if (rlCacheObject.DataObject != null)
                {                    
                    SetMenuItemsStateScript = GetMenuItemsStateScript(rlCacheObject.DataObject);
                }
            }

            return result + SetMenuItemsStateScript;
        }
    }
}
