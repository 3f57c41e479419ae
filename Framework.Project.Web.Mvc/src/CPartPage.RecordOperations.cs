/*
 * Static web methods that client script calls with a base-64 object ID. Each call finds the cached
 * server part for that ID, acts on the part's data (pick a related record, accept or reject
 * changes, attach or clear an uploaded file, or create, save, delete, copy and refresh records)
 * and returns JavaScript text for the browser to run. When the cache entry or its part is gone,
 * most methods instead return a script that sends the browser to the list URL. Record operations
 * usually return UpdatePanelUpdateScript, which leads the client to call UpdatePanel. UpdatePanel
 * re-renders the page that is handling the current request and returns JSON with html, script and
 * updateId, which the script in its CJsonResultMethod attribute applies. The methods share three
 * pieces of state: the application cache, the session's uploaded-file list and the active row view
 * of each part table.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using DevExpress.Web.ASPxHtmlEditor;
using DevExpress.Web.ASPxTreeList;

using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    #region CPartPage
    public partial class CPartPage : CDataEditorPage
    {
        #region StaticMethods
        /// <summary>
        /// Builds the script that opens a record list in choose mode, so the user can pick a
        /// related record for one field of one part table. The lookups run in a chain: cache, part,
        /// table info by number, field info by number, the field's real object relation, then the
        /// relation item that fits the active row. A missing cache entry gives an error script. Any
        /// other missing link gives a warning script with its own message, so the client sees which
        /// step failed instead of getting an exception.
        /// </summary>
        [CWebMethod]
        public static string GetShowObjectRelationRecordListFormScript(string objectID, int PartTableNo, int FieldNo, string ChooseScript, string CloseScript = "")
        {
            CPartCacheObject partCache = Application.GetCache<CPartCacheObject>(objectID);
            if (partCache == null)
            {
                return CRecordListPage.GetAjaxProcessErrorScript(GetListUrl(objectID));
            }
            CServerPart part = partCache.part;
            // The table info is found by its number, and its TableIndex is used below to reach the
            // runtime table in part.Tables.
            CPartTableInfo partTableInfo = part.PartInfo.Tables.GetByNo(PartTableNo);
            if (partTableInfo == null)
            {
                return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindPartTableInfoMessage);
            }
            CPartFieldInfo partFieldInfo = partTableInfo.GetByNo(FieldNo);
            if (partFieldInfo == null)
            {
                return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindFieldInfoMessage);
            }
            CObjectRelationInfo objectRelationInfo = partFieldInfo.RealObjectRelation;
            if (objectRelationInfo == null)
            {
                return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindObjectRelationInfoMessage);
            }
            CServerPartTable partTable = part.Tables[partTableInfo.TableIndex];
            // The relation item is chosen with the table's active row view, so the selection form
            // can depend on the row currently being edited.
            CObjectRelationItemInfo objectRelationItemInfo = partTable.GetSuitableObjectRelationItem(objectRelationInfo, partTable.ActiveRowView, false);
            if (objectRelationItemInfo == null)
            {
                return CPartRecordListPage.GetAjaxProcessWarningScriptWithCustomMessage(GetListUrl(objectID), CouldntFindObjectRelationItemInfoMessage);
            }
            // Passes Part as the object type, the project and part numbers, the table number, the
            // selection object's form, choose mode, the field's simple-selection flag and
            // ChooseScript. The other boolean arguments are fixed values.
            return
                CRecordListPage.GetShowFormScript(
                                                     CArrivalTreeItemObjectType.Part,
                                                     part.ProjectAdapter.ProjectInfo.No,
                                                     part.PartInfo.No,
                                                     PartTableNo,
                                                     objectRelationItemInfo.SelectionObjectInfo.FormInfo,
                                                     CRecordListFormMode.Choose,
                                                     partFieldInfo.IsSimpleSelectionMethod,
                                                     false,
                                                     ChooseScript,
                                                     false,
                                                     true);
        }

        /// <summary>
        /// Returns the choose-mode record list URL for a part table rather than a script. A missing
        /// cache entry still returns an error script, so the caller can receive either kind of
        /// text. No table or field lookup is done here, so the table number is passed through
        /// without checks.
        /// </summary>
        [CWebMethod]
        public static string GetObjectRelationRecordListUrl(string ObjectID, int PartTableNo, int FieldNo, string ChooseScript)
        {
            CPartCacheObject partCache = Application.GetCache<CPartCacheObject>(ObjectID);
            if (partCache == null)
            {
                return CRecordListPage.GetAjaxProcessErrorScript(GetListUrl(ObjectID));
            }
            CServerPart part = partCache.part;
            return
                CRecordListPage.GetUrl(
                                           Application.VirtualPath,
                                           CArrivalTreeItemObjectType.Part,
                                           part.ProjectAdapter.ProjectInfo.No,
                                           part.PartInfo.No,
                                           PartTableNo,
                                           CRecordListFormMode.Choose,
                                           true,
                                           false,
                                           ChooseScript);
        }
        /// <summary>
        /// Either discards or commits all pending changes of the cached part, then returns
        /// ReturningScript unchanged for the client to run next. If the cache entry or its part is
        /// missing, "{0}" in DocumentLocationScript is replaced by the list URL. That URL is built
        /// from the object ID after decoding it from base-64, which the two methods above do not
        /// do.
        /// </summary>
        [CWebMethod]
        public static string ProcessChanges(string ObjectID, bool Reject, string ReturningScript)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(ObjectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(ObjectID)));

            if (Reject)
                partCache.part.RejectChanges();
            else
                partCache.part.AcceptChanges();
            return ReturningScript;
        }
        /// <summary>
        /// Returns the record info form script with the HTML5 flag fixed to false.
        /// hideLoadingPaneScript follows it, so the loading pane is cleared after the form script
        /// has run.
        /// </summary>
        [CWebMethod]
        public static string ShowRecordInfoPage(string objectID, int partTableNo, object keyValue)
        {
            bool isHtml5Browser = false;

            return CRecordInfoPage.GetShowFormScript(objectID, isHtml5Browser, partTableNo, keyValue) + hideLoadingPaneScript;
        }
        #region UploadedFile_Operation
        /// <summary>
        /// Applies or clears a file that an earlier upload stored in the session's UploadedFileList
        /// under FileName. With processInfo "upload", the name, size and type go into the active
        /// row of the file info table and the bytes go into the active row of the content table;
        /// the session entry is then released. Any other value releases the session entry if it is
        /// present and blanks the same fields. A missing cache entry or part returns an empty
        /// string, so the client has nothing to run.
        /// </summary>
        [CWebMethod]
        public static string FileUploadProcessEvent(string objectID, string processInfo, string FileName, string FileInfoTableName, string FileContentTableName)
        {
            string additionalInitScript = "";

            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null)
                return "";

            CServerPart part = partCache.part;

            if (part == null)
                return "";

            if (processInfo == "upload")
            {
                // Both tables are looked up by the names the caller passes.
                CServerPartTable fileInfo = part.Tables[FileInfoTableName];
                CServerPartTable fileContent = part.Tables[FileContentTableName];
                // When FileName is not in the session list, the upload branch does nothing and the
                // method returns an empty string, with no caption or menu script.
                if (Application.SessionVariables.UploadedFileList.ContainsKey(FileName))
                {
                    // Modified is set before the copy, so the script built in finally reports the
                    // part as modified even when the copy throws.
                    part.Modified = true;
                    try
                    {
                        if (processInfo == "upload")
                        {
                            CUploadFileInfo uploadFileInfo = Application.SessionVariables.UploadedFileList[FileName];
                            fileInfo.ActiveRowView[UploadFieldInfos.FileName_FieldName] = uploadFileInfo.FileName;
                            fileInfo.ActiveRowView[UploadFieldInfos.FileSize_FieldName] = uploadFileInfo.ContentLength;
                            fileInfo.ActiveRowView[UploadFieldInfos.FileType_FieldName] = uploadFileInfo.ContentType;
                            // The content is copied out as a byte array before its session entry
                            // is released below.
                            fileContent.ActiveRowView[UploadFieldInfos.FileContent_FieldName] = uploadFileInfo.FileContent.ToArray();

                            // Clearing the reference and removing the entry means a second call
                            // with the same FileName finds nothing. The forced collection and
                            // WaitForPendingFinalizers then block this request until a full
                            // collection and all pending finalizers have finished.
                            uploadFileInfo.FileContent = null;
                            Application.SessionVariables.UploadedFileList.Remove(FileName);
                            uploadFileInfo = null;
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                    }
                    catch (Exception exception)
                    {
                        // Only the exception message is logged. The caller still receives the
                        // script built in finally, and no error dialog is shown.
                        CPageBase.Log(exception.Message);
                    }
                    finally
                    {
                        // The page title is computed for the main table's form in Edit process
                        // type. The returned script then sets the window caption, the part's
                        // modified flag and the menu item states from the current main table.
                        CPartFormInfo partFormInfo = part.PartInfo.MainTableInfo.ControlInfo.TableFormInfo;
                        CServerPartTable mainPartTable = part.MainTable;
                        CPartPageRecordProcessType procType = CPartPageRecordProcessType.Edit;
                        string pageTitle = GetPageTitle(partFormInfo, part, mainPartTable, procType);

                        additionalInitScript += CDataPage.SetWindowCaptionScript(pageTitle);
                        additionalInitScript += GetSetPartModifiedScript("", part.Modified) + GetMenuItemsStateScript(partFormInfo, mainPartTable);
                    }
                }
            }
            else
            {
                // This branch disposes the content stream before dropping it, then runs the same
                // forced collection as the upload branch.
                if (Application.SessionVariables.UploadedFileList.ContainsKey(FileName))
                {
                    CUploadFileInfo uploadFileInfo = Application.SessionVariables.UploadedFileList[FileName];
                    if (uploadFileInfo != null)
                    {
                        uploadFileInfo.FileContent.Dispose();
                        uploadFileInfo.FileContent = null;
                        Application.SessionVariables.UploadedFileList.Remove(FileName);
                        uploadFileInfo = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
                CServerPartTable fileInfo = part.Tables[FileInfoTableName];
                CServerPartTable fileContent = part.Tables[FileContentTableName];
                // The name and type are set to a single space and the size to 0; the content field
                // is also assigned 0. The part is then marked modified.
                fileInfo.ActiveRowView[UploadFieldInfos.FileName_FieldName] = " ";
                fileInfo.ActiveRowView[UploadFieldInfos.FileSize_FieldName] = 0;
                fileInfo.ActiveRowView[UploadFieldInfos.FileType_FieldName] = " ";
                fileContent.ActiveRowView[UploadFieldInfos.FileContent_FieldName] = 0;
                part.Modified = true;

                // This script is built the same way as in the upload branch's finally block, so
                // both paths refresh the caption, the modified flag and the menus.
                CPartFormInfo partFormInfo = part.PartInfo.MainTableInfo.ControlInfo.TableFormInfo;
                CServerPartTable mainPartTable = part.MainTable;
                CPartPageRecordProcessType procType = CPartPageRecordProcessType.Edit;
                string pageTitle = GetPageTitle(partFormInfo, part, mainPartTable, procType);

                additionalInitScript += CDataPage.SetWindowCaptionScript(pageTitle);
                additionalInitScript += GetSetPartModifiedScript("", part.Modified) + GetMenuItemsStateScript(partFormInfo, mainPartTable);
            }
            return additionalInitScript;
        }
        #endregion UploadedFile_Operation
        /// <summary>
        /// The attribute's script consumes this method's JSON. It finds the element whose id is
        /// updateId and, on IE with PIE loaded, detaches PIE from elements that have box-shadow or
        /// border-radius. It then empties the element, sets its innerHTML to html and appends a
        /// script element that carries script. After reattaching PIE to window and group box
        /// elements, it waits 50 ms, runs aspxCAInit if that is defined, then runs
        /// PartStartupScript and hides the loading pane.
        /// </summary>
        [CJsonResultMethod(
                        @" var element = document.getElementById(ajaxObject.JsonObject[0].updateId); " +
                        @" if (element) " +
                        @" { " +
                        @"    if ((PageMethods.isIE) && (window.PIE)) { $('*').each(function() { if ( ($(this).css('box-shadow') != '') )   { PIE.detach(this);  }; } ) }; " +
                        @"    if ((PageMethods.isIE) && (window.PIE)) { $('*').each(function() { if ( ($(this).css('border-radius') != '') ) { PIE.detach(this);  }; } ) }; " +
                        @"    if (!PageMethods.isIE) { DeleteChildren(element); } else { $(element).find('*').remove(); }; " +
                        @"    element.innerHTML = ajaxObject.JsonObject[0].html; " +
                        @"    var scriptElement = document.createElement('script'); " +
                        @"    scriptElement.type = 'text/javascript'; " +
                        @"    scriptElement.id = ajaxObject.JsonObject[0].scriptId; " +
                        @"    scriptElement.text = ajaxObject.JsonObject[0].script; " +
                        @"    element.appendChild(scriptElement); " +
                        @"    if ((PageMethods.isIE) && (window.PIE)) { $('.selnovia-window').each(function () { PIE.attach(this);} ) }; " +
                        @"    if ((PageMethods.isIE) && (window.PIE)) { $('.selnovia-groupbox').each(function () { PIE.attach(this);} ) }; " + 
                        @"    window.setTimeout(' if ( (typeof (aspxCAInit) != ""undefined"") && (typeof (aspxCAInit) != ""null"" ) )  { aspxCAInit(); }; ' + " +
                        @"                      ' PartStartupScript(); PageMethods.hideLoadingPane();', 50); " +
                        @" }; "
                     )]
        [CWebMethod, CUpdatePanelMethod]
        public static string UpdatePanel(string url)
        {
            // The route is matched on the URL without the virtual path, but the page check below
            // compares urlWithVirtualPath with the original url. The result starts as
            // hideLoadingPaneScript, so a request that does not match only hides the loading pane.
            string _url = CPageBase.GetUrlWithOutVirtualPath(url);
            string result = hideLoadingPaneScript;
            KeyValuePair<string, CHttpHandlerRouteProp> pathHandlerKeyValue;
            JsonResult[] resultObj = new JsonResult[1];

            if (CMvcRouteHandler.IsMatchUrl(_url, out pathHandlerKeyValue))
            {
                CHttpHandlerRouteProp hrp = pathHandlerKeyValue.Value;

                CPartPage page = null;

                // The page is rebuilt only when the route uses the framework handler and the
                // handler of the current HTTP request is a CPartPage for exactly this URL. That
                // page object is the one rendered.
                if (hrp.handlerType == CHttpHandlerType.FrameworkHandler &&
                   HttpContext.Current.CurrentHandler != null &&
                   HttpContext.Current.CurrentHandler is CPartPage && ((HttpContext.Current.CurrentHandler as CPartPage).urlWithVirtualPath == url))
                {
                    page = HttpContext.Current.CurrentHandler as CPartPage;
                    // UpdatePanelActive is set before labels are loaded and the body is built, so
                    // both steps run in update-panel mode.
                    page.UpdatePanelActive = true;
                    page.GetAllLabelFromDB();
                    BaseElementWithAttribute bodyObject = page.GetAndBuildBodyObject();
                    BaseElementWithAttribute elementToRender = null;
                    string updateId = "";
                    // With a master or template page, the content page element is re-rendered
                    // under the id contentPageStr. Otherwise the element named after the main
                    // control is re-rendered.
                    if (page.IsUseMasterPage || page.IsUseTemplatePage)
                    {
                        updateId = CPageBase.contentPageStr;
                        elementToRender = page.FindContentPageElement_FromBody(bodyObject);
                    }
                    else
                    {
                        updateId = page.mainControl.Name;
                        elementToRender = page.FindElement(updateId, bodyObject);
                    }

                    resultObj[0] = new JsonResult();
                    // The rendered HTML is split into markup and script, and the script tag is
                    // removed from the script part. On IE the script also passes through
                    // CorrectEvaluationScript_ForIE.
                    string html = elementToRender.GetHtmlString(RenderMode.NormalWithValue);
                    CRecordListPage.SeparateHtmlAndJavascript(html, out resultObj[0].html, out resultObj[0].script);
                    if (!Application.IsBrowserIE)
                        resultObj[0].script = CRecordListPage.GetScriptFromScriptTag(resultObj[0].script);
                    else
                        resultObj[0].script = Helper.CorrectEvaluationScript_ForIE(CRecordListPage.GetScriptFromScriptTag(resultObj[0].script));

                    resultObj[0].updateId = updateId;

                    // The result is a one-element JSON array, because the client script reads
                    // JsonObject[0].
                    result = Serializer.Serialize(resultObj);
                }
            }
            return result;
        }
        /// <summary>
        /// Re-renders a single DevExpress editor instead of the whole panel. Its client script
        /// matches UpdatePanel's except that it does no PIE handling, and after 50 ms it only runs
        /// aspxCAInit, with no PartStartupScript and no hiding of the loading pane.
        /// </summary>
        [CJsonResultMethod(
                        @" var element = document.getElementById(ajaxObject.JsonObject[0].updateId); " +
                        @" if (element) " +
                        @" { " +
                        @"    if (!PageMethods.isIE) { DeleteChildren(element); } else { $(element).find('*').remove(); }; " +
                        @"    element.innerHTML = ajaxObject.JsonObject[0].html; " +
                        @"    var scriptElement = document.createElement('script'); " +
                        @"    scriptElement.type = 'text/javascript'; " +
                        @"    scriptElement.id = ajaxObject.JsonObject[0].scriptId; " +
                        @"    scriptElement.text = ajaxObject.JsonObject[0].script; " +
                        @"    element.appendChild(scriptElement); " +
                        @"    window.setTimeout(' if ( (typeof (aspxCAInit) != ""undefined"") && (typeof (aspxCAInit) != ""null"" ) )  { aspxCAInit(); }; ', 50); " +
                        @" }; "
                     )]
        [CWebMethod, CUpdatePanelMethod]
        public static string UpdatePartialView(string url, string AttributeValue)
        {
            string _url = CPageBase.GetUrlWithOutVirtualPath(url);
            string result = hideLoadingPaneScript;
            KeyValuePair<string, CHttpHandlerRouteProp> pathHandlerKeyValue;
            JsonResult[] resultObj = new JsonResult[1];

            if (CMvcRouteHandler.IsMatchUrl(_url, out pathHandlerKeyValue))
            {
                CHttpHandlerRouteProp hrp = pathHandlerKeyValue.Value;

                CPartPage page = null;

                if (hrp.handlerType == CHttpHandlerType.FrameworkHandler &&
                   HttpContext.Current.CurrentHandler != null &&
                   HttpContext.Current.CurrentHandler is CPartPage && ((HttpContext.Current.CurrentHandler as CPartPage).urlWithVirtualPath == url))
                {
                    page = HttpContext.Current.CurrentHandler as CPartPage;
                    page.UpdatePanelActive = true;
                    page.GetAllLabelFromDB();
                    BaseElementWithAttribute bodyObject = page.GetAndBuildBodyObject();
                    CPartFormInfo partFormInfo = null;
                    CPartFormInfo partFormInfoTableControl = null;
                    CPartFormTableControlInfo partFormTableControlInfo = null;
                    CPartFieldInfo partFieldInfo = null;

                    BaseElementWithAttribute elementToRefresh = bodyObject;
                    string updateId = "";

                    // AttributeValue is resolved to a form, a table control and a field of the
                    // part. If it cannot be resolved, the result stays hideLoadingPaneScript.
                    if (CPageBase.Helper.GetEditorFieldInfoFromAttribute((page.Part as CServerPart).PartInfo, AttributeValue, ref partFormInfo, ref partFormInfoTableControl, ref partFormTableControlInfo, ref partFieldInfo))
                    {
                        // The editor name built from these infos is used twice: to find the owner
                        // element in the built body, whose id becomes updateId, and to find the
                        // DevExpress control in page._dxList. Only that control's own HTML
                        // replaces the owner element's content on the client.
                        string dxEditorName = CProjectInfoHelper.GetPartFormEditorName("", partFormInfo, partFormTableControlInfo, partFieldInfo);

                        BaseElementWithAttribute ownerElementOfEditor = page.FindOwnerElement(dxEditorName, elementToRefresh);

                        DevExpress.Web.ASPxClasses.ASPxWebControl dxControl = page.FindDxControl(page._dxList, dxEditorName);

                        CViewDxAspNetComponentBase dxView = CPageBase.CreateDxAspNetComponentContainer(dxControl);

                        updateId = ownerElementOfEditor.Attributes["id"];
                        resultObj[0] = new JsonResult();
                        string html = dxView.GetHtml(false);
                        CRecordListPage.SeparateHtmlAndJavascript(html, out resultObj[0].html, out resultObj[0].script);
                        if (!Application.IsBrowserIE)
                            resultObj[0].script = CRecordListPage.GetScriptFromScriptTag(resultObj[0].script);
                        else
                            resultObj[0].script = Helper.CorrectEvaluationScript_ForIE(CRecordListPage.GetScriptFromScriptTag(resultObj[0].script));

                        resultObj[0].updateId = updateId;
                        result = Serializer.Serialize(resultObj);
                    }
                }
            }
            return result;
        }
        #region RecordOperations
        /// <summary>
        /// Adding a record requires CanAdd. A non-empty authorization message means access is
        /// denied: the page switches to its not-authorized handler and the message is returned as
        /// the script. Otherwise the cache entry is marked as New, the part creates the record and
        /// the client is told to refresh the panel.
        /// </summary>
        [CWebMethod]
        public static string NewRecord(string ObjectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(ObjectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(ObjectID)));

            string checkAuthorizationMessage = Helper.CheckIsAccessible(partCache.part.PartInfo, partCache.part.MainTable.CanAdd, true);
            if (!string.IsNullOrEmpty(checkAuthorizationMessage))
            {
                SetPageNotAuthorizePageHandler();
                return checkAuthorizationMessage;
            }

            partCache.recordOpenType = CPartPageRecordProcessType.New;
            partCache.part.NewRecord();
            return
                UpdatePanelUpdateScript;
        }
        /// <summary>
        /// The save logic shared by the three save web methods. Successfull stays false unless
        /// Part.SaveRecord returns true. Access is checked against CanEditOnActiveRowView. An
        /// exception from the save becomes a warning dialog that uses the default 3 seconds. On
        /// success the reply is SetRecordCheckedScript, then the save notification, then the
        /// caller's SuccessScript, so SuccessScript runs only after a successful save.
        /// </summary>
        public static string InternalSaveRecord(CServerPart Part, string SuccessScript, ref bool Successfull)
        {
            // These literals are matched with Contains against the part's last error text. When a
            // literal no longer appears in that text, the raw error is shown instead of the label.
            string unProperCustomFilterMessage = "sahip daha önceden oluşturulmuş kayıt var";
            string saveProcessNotSuccessfullMessage = "başka bir kullanıcı tarafından değiştirilmiş !";
            string oldPasswordAndNewPasswordIsNotSameScript = "Şifre ile şifre onayı aynı olmalı !";

            Successfull = false;

            string checkAuthorizationMessage = Helper.CheckIsAccessible(Part.PartInfo, Part.MainTable.CanEditOnActiveRowView, true);
            if (!string.IsNullOrEmpty(checkAuthorizationMessage))
            {
                SetPageNotAuthorizePageHandler();
                return checkAuthorizationMessage;
            }

            try
            {
                Successfull = Part.SaveRecord();
            }
            catch (Exception exp)
            {
                return GetAjaxProcessErrorScript(Helper.CorrectEvaluationScript(exp.Message));
            }

            if (Successfull)
                return SetRecordCheckedScript + CPageBase.Application.SaveNotificationScript + SuccessScript;
            else
            {
                // The last error is read and then reset, so the next operation does not see it
                // again. The checks below run in order on the possibly replaced text.
                string error = Part.GetLastError();
                Part.ResetLastError();
                if (error.Contains(unProperCustomFilterMessage))
                    error = CPartPage.strRecordIsExist;
                // For this message the part's changes are rejected. The client then refreshes the
                // record first and after that shows the warning for 2 seconds.
                if (error.Contains(saveProcessNotSuccessfullMessage))
                {
                    Part.RejectChanges();
                    error = CPartPage.strRecordChanged;
                    return " PageMethods.RefreshRecord(PageMethods.objectID); " +
                           GetAjaxProcessErrorScript(Helper.CorrectEvaluationScript(error), 2);
                }
                if (error.Contains(oldPasswordAndNewPasswordIsNotSameScript))
                    error = CPartPage.strOldPasswordAndNewPasswordNotSame;

                return
                    GetAjaxProcessErrorScript(Helper.CorrectEvaluationScript(error), 2);
            }
        }

        /// <summary>
        /// Sets the open type to Edit before saving, so a new record saved here is afterwards
        /// treated as being edited. On success the modified flag is cleared and the panel is
        /// refreshed.
        /// </summary>
        [CWebMethod]
        public static string SaveRecord(string objectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            partCache.recordOpenType = CPartPageRecordProcessType.Edit;
            bool Successfull = false;
            string additionalScript =
                 GetSetPartModifiedScript("", false) +
                 UpdatePanelUpdateScript;
            return
                InternalSaveRecord(partCache.part, additionalScript, ref Successfull);
        }
        /// <summary>
        /// Leaves the open type unchanged. On success it clears the modified flag and closes the
        /// modal window for this object ID.
        /// </summary>
        [CWebMethod]
        public static string SaveRecordAndCloseForm(string objectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            bool Successfull = false;
            string additionalScript =
                 GetSetPartModifiedScript("", false) +
                 CDataPage.CloseModalWindow(objectID);
            return
                InternalSaveRecord(partCache.part, additionalScript, ref Successfull);
        }
        /// <summary>
        /// Sets the open type to New before the save, whether or not the save succeeds. On success
        /// the client calls PageMethods.NewRecord, which comes back to the NewRecord web method
        /// above, where the CanAdd check runs again.
        /// </summary>
        [CWebMethod]
        public static string SaveRecordAndNewRecord(string objectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            partCache.recordOpenType = CPartPageRecordProcessType.New;
            bool Successfull = false;
            string additionalScript =
                 GetSetPartModifiedScript("", false) +
                  "PageMethods.NewRecord(PageMethods.objectID);";
            return
                InternalSaveRecord(partCache.part, additionalScript, ref Successfull);
        }

        /// <summary>
        /// The caption is a label looked up in the login page section with the "Warning..." text.
        /// The reply hides the loading pane, then shows a warning dialog for Second seconds (3 by
        /// default; the save failures above pass 2).
        /// </summary>
        public static string GetAjaxProcessErrorScript(string Error, int Second = 3)
        {
            string strWarNING = "Warning...";
            string caption = CPageBase.GetLabelFromDB(ConstantPageLabels.SectionName_LoginPage, strWarNING);

            return hideLoadingPaneScript + CPageBase.PageMethods_showDialogScript(caption,
                                                                                  Error,
                                                                                  PageMethodDialogType.warning,
                                                                                  Second,
                                                                                  "");
        }
        /// <summary>
        /// Deleting requires CanDelete. The reference object ID is read before the part is checked.
        /// When it is set, a successful delete closes the modal window; when it is null or empty,
        /// the client starts a new record instead.
        /// </summary>
        [CWebMethod]
        public static string DeleteRecord(string objectID)
        {
            string strCannotDeleteLoggedUserInEn = "Programa giriş yapmış kullanıcı silinemez";
            string strCannotDeleteSaUserInEn = "Cannot Delete UserName";

            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            string objectRelationReferenceObjectID = partCache != null ? partCache.ReferenceObjectID : null;

            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            string checkAuthorizationMessage = Helper.CheckIsAccessible(partCache.part.PartInfo, partCache.part.MainTable.CanDelete, true);
            if (!string.IsNullOrEmpty(checkAuthorizationMessage))
            {
                SetPageNotAuthorizePageHandler();
                return checkAuthorizationMessage;
            }

            if (partCache.part.DeleteRecord())
                return
                    hideLoadingPaneScript +
                    GetSetPartModifiedScript("", false) +
                    (string.IsNullOrEmpty(objectRelationReferenceObjectID) ? " PageMethods.NewRecord(PageMethods.objectID); " : CDataPage.CloseModalWindow(objectID));
            else
            {
                // The last error is read and reset. Two known fragments are then swapped for the
                // localized labels of the record list page, and anything else is shown as it is.
                string error = partCache.part.GetLastError();
                partCache.part.ResetLastError();
                if (error.Contains(strCannotDeleteSaUserInEn))
                    error = CPartRecordListPage.strCannotDeleteSaUser;
                if (error.Contains(strCannotDeleteLoggedUserInEn))
                    error = CPartRecordListPage.strCannotDeleteLoggedUser;
                return
                    hideLoadingPaneScript +
                    GetAjaxProcessErrorScript(Helper.CorrectEvaluationScript(error));
            }
        }
        /// <summary>
        /// Requires CanAdd. When access is denied, the message is returned without switching to the
        /// not-authorized handler. After the part copies its data, the reply sets the modified flag
        /// to true and refreshes the panel.
        /// </summary>
        [CWebMethod]
        public static string CopyRecord(string objectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            string checkAuthorizationMessage = Helper.CheckIsAccessible(partCache.part.PartInfo, partCache.part.MainTable.CanAdd, true);
            if (!string.IsNullOrEmpty(checkAuthorizationMessage))
                return checkAuthorizationMessage;

            partCache.part.CopyData();
            return
                GetSetPartModifiedScript("", true) +
                UpdatePanelUpdateScript;
        }
        /// <summary>
        /// Reloads the part's data, clears the modified flag and refreshes the panel.
        /// </summary>
        [CWebMethod]
        public static string RefreshRecord(string objectID)
        {
            CPartCacheObject partCache = Application.GetPartCacheObject(objectID);
            if (partCache == null || partCache.part == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(Helper.FromBase64String(objectID)));

            partCache.part.Refresh();
            return
                GetSetPartModifiedScript("", false) +
                UpdatePanelUpdateScript;
        }
        #endregion RecordOperations

        /// <summary>
        /// Every shorter overload below ends here. This overload passes the table's
        /// ObjectInfo.ControlInfo and three nulls to the full overload.
        /// </summary>
        public static string GetModifiedFieldsInteractionScript(
                                        string ObjectID,
                                        CServerPart Part,
                                        CPartFormInfo FormInfo,
                                        CPartFormInfo ParentFormInfo,
                                        CServerPartTable Table,
                                        bool PreviousModified,
                                        string Prefix)
        {
            return GetModifiedFieldsInteractionScript(ObjectID, Part, FormInfo, ParentFormInfo, Table, Table.ObjectInfo.ControlInfo, null, null, null, PreviousModified, Prefix);
        }
        /// <summary>
        /// Forwards with a null ParentFormInfo.
        /// </summary>
        public static string GetModifiedFieldsInteractionScript(
                                        string ObjectID,
                                        CServerPart Part,
                                        CPartFormInfo FormInfo,
                                        CServerPartTable Table,
                                        bool PreviousModified,
                                        string Prefix)
        {
            return GetModifiedFieldsInteractionScript(ObjectID, Part, FormInfo, null, Table, PreviousModified, Prefix);
        }
        /// <summary>
        /// Forwards with an empty prefix.
        /// </summary>
        public static string GetModifiedFieldsInteractionScript(
                                        string ObjectID,
                                        CServerPart Part,
                                        CPartFormInfo FormInfo,
                                        CServerPartTable Table,
                                        bool PreviousModified)
        {
            return GetModifiedFieldsInteractionScript(ObjectID, Part, FormInfo, Table, PreviousModified, "");
        }
        /// <summary>
        /// Forwards with PreviousModified set to false.
        /// </summary>
        public static string GetModifiedFieldsInteractionScript(
                                string ObjectID,
                                CServerPart Part,
                                CPartFormInfo FormInfo,
                                CServerPartTable Table,
                                string Prefix)
        {
            return GetModifiedFieldsInteractionScript(ObjectID, Part, FormInfo, Table, false, Prefix);
        }

        /// <summary>
        /// The shortest form: an empty prefix and a PreviousModified of false. For example, a call
        /// (id, part, form, table) becomes (id, part, form, table, "") and then (id, part, form,
        /// table, false, ""). Next comes (id, part, form, null, table, false, ""), and finally the
        /// table's control info with three nulls is added.
        /// </summary>
        public static string GetModifiedFieldsInteractionScript(
                                        string ObjectID,
                                        CServerPart Part,
                                        CPartFormInfo FormInfo,
                                        CServerPartTable Table)
        {
            return GetModifiedFieldsInteractionScript(ObjectID, Part, FormInfo, Table, "");
        }
        #endregion StaticMethods
    }
    #endregion CPartPage
}
