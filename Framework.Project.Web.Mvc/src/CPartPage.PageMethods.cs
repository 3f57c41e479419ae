/*
 * Builds, caches and restores the state of a part edit page, and produces the URLs and client
 * script that go with it. BuildDataObject reads the part info and the Base64 list object ID. It
 * creates or loads a CServerPart for a new, edited or copied record, then picks the form and table
 * to show. CachingObjects stores that state in a CPartCacheObject under objectID.
 * GetObjectsFromCaching and the static Notify read it back under the same key. Static helpers
 * build the list and part route URLs and the script that opens a form modally or by navigation,
 * sized from the part's table form, while instance members register the hidden inputs and client
 * functions that track unsaved changes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxCallback;
using DevExpress.Web.ASPxCallbackPanel;

using Framework.Globalization;
using Framework.Serialization;


using Framework.Web;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc.Html;
using System.Web.Mvc;
using DevExpress.Web.ASPxPopupControl;

#endregion

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        /// <summary>
        /// Sets _part, _table, _formInfo, objectID and ReferenceObjectID, which CachingObjects then
        /// stores, so it has to run before caching. It relies on the _newRecord, _editRecord and
        /// _copyRecord flags and on _keyValue being set before it is called.
        /// </summary>
        protected virtual void BuildDataObject()
        {
            // A part's main table is swapped for its owning part info, so a request for the main
            // table opens the whole part; any other non-part info leaves Info null on the next
            // line.
            if (_partObjectInfo is CPartTableInfo && (_partObjectInfo as CPartTableInfo).IsMainTable) _partObjectInfo = (_partObjectInfo as CPartTableInfo).PartInfo;
            CPartInfo Info = _partObjectInfo as CPartInfo;
            // The part is checked before it is loaded, as CRecordListPage does: loading a part the user
            // may not open throws the adapter's security exception.
            if (!String.IsNullOrEmpty(Helper.CheckIsAccessible(_partObjectInfo, true, true))) CPageBase.SetPageNotAuthorizePageHandler();
            CServerPartRecordList RecordList = null;
            // The list object ID arrives Base64-encoded in the query string (for a new record too:
            // GetShowFormScript adds it in every mode) and is decoded into the page's objectID, under
            // which CachingObjects keeps the part and the page methods find it.
            objectID = Application.GetParameter<String>(ObjectIDParameterName);
            objectID = Helper.FromBase64String(objectID);
            // For edit and copy, the record list is taken from the cache entry the list page left
            // under the same objectID when one exists, so the record is found in the list the user
            // saw; otherwise a new list is built with the required filters and default values.
            if (!_newRecord) 
            {
                CRecordListCacheObject recordListCacheObject = Application.GetRecordListCacheObject(objectID);
                if (recordListCacheObject == null)
                {
                    RecordList = CServerPartRecordList.Create(Application.ProjectAdapter, Info, null);
                    CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, Info.ProjectInfo, Info.MainTableInfo, Info.MainTableInfo.Fields, RecordList.InitialFilter, RecordList.DefaultValues);
                    // The new list's records are loaded here only when the part has no filter part
                    // or skips it.
                    if (Info.FilterPartInfo == null || Info.SkipFilterPart) RecordList.LoadRecords();
                }
                else
                {
                    // ReferenceObjectID is set only on the cached-list path, and CachingObjects
                    // carries it into the part's cache entry.
                    ReferenceObjectID = objectID;
                    RecordList = recordListCacheObject.DataObject as CServerPartRecordList;
                }
            }

            if (_newRecord)
            {
                // A new record needs no record list: the part is created on its own, its initial
                // filter and main table defaults are filled, and then NewRecord adds the row.
                _part = CServerPart.Create(Application.ProjectAdapter, Info, null);
                CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, Info.ProjectInfo, Info.MainTableInfo, Info.MainTableInfo.Fields, _part.InitialFilter, _part.MainTable.DefaultValues);
                _part.NewRecord();
            }
            else if (_editRecord)
            {
                // LocateRecordByCorrectedKeyValue moves the list's active row to the key from the
                // URL; LoadActiveRecord then builds the part for that active row, read-only when
                // _readOnly is set.
                if (!RecordList.LocateRecordByCorrectedKeyValue(_keyValue)) SetPageNotFoundPageHandler();
                _part = RecordList.LoadActiveRecord(_readOnly);
            }
            else if (_copyRecord)
            {
                // Copy locates the source row the same way as edit, loads it into a fresh part
                // from the list, and only then calls CopyData, so the copy starts from the source
                // row's values.
                if (!RecordList.LocateRecordByCorrectedKeyValue(_keyValue)) SetPageNotFoundPageHandler();
                _part = RecordList.CreatePart();
                _part.LoadRecord(RecordList.ActiveRowView);
                _part.CopyData();
            }
            // The form number comes from the query string; when no form has that number, the main
            // table's table form is used, and when that is also missing the page is routed to not
            // found.
            _formInfo = _part.PartInfo.Forms.GetByNo(Application.GetParameter<int>(FormNoParameterName));
            if (_formInfo == null) _formInfo = _part.PartInfo.MainTableInfo.ControlInfo.TableFormInfo;
            if (_formInfo == null) SetPageNotFoundPageHandler();
            // Access is checked on the form separately from the part, so a user can open a part
            // yet be refused one of its forms.
            String ErrorText = Helper.CheckIsAccessible(_formInfo, true, true);
            if (!String.IsNullOrEmpty(ErrorText)) CPageBase.SetPageNotAuthorizePageHandler();
            // A form without a layout control is treated as not found.
            if (_formInfo.LayoutControlInfo == null) SetPageNotFoundPageHandler();
            // The edited table is picked by the form's table index, so a form on a detail table
            // edits that table rather than the main one.
            _table = _part.Tables[_formInfo.PartTableInfo.TableIndex];

            // PartFormNewRow is read and reset at once, so it affects only this page build; the
            // next page sees false unless it is set again.
            isNewRow = Application.PartFormNewRow;
            Application.PartFormNewRow = false;
            bool isModal = Application.GetParameter<bool>(ModalParameterName);
            // In modal display the background colour is appended to any inline style already on
            // the body, so earlier declarations are kept.
            if (isModal)
            {
                string style = "";
                if (bodyElement.Attributes.ContainsKey("style"))
                    style = bodyElement.Attributes["style"];

                bodyElement.Attributes["style"] = style + " background-color: #E4E4E4";
            }
        }

        /// <summary>
        /// When caching is off, nothing is stored and no script is registered. Otherwise the entry
        /// is saved under objectID, and testID and objectID are written JavaScript-encoded into
        /// client script, so later page-method calls such as SetFieldValue send the key that finds
        /// this entry.
        /// </summary>
        public virtual void CachingObjects()
        {
            if (Application.CachingEnabled)
            {
                CacheObject = new CPartCacheObject();
                CacheObject.part = _part;
                CacheObject.table = _table;
                CacheObject.formInfo = _formInfo;
                CacheObject.windowCaption = PageTitle;
                CacheObject.updateId = "";
                CacheObject.setPageTitle = SetPageTitle;
                CacheObject.ReferenceObjectID = ReferenceObjectID;
                CacheObject.recordOpenType = _recordOpenType;
                CacheObject.objectList = new List<Object>();
                // The base hook adds nothing, so objectList stays empty unless a subclass
                // overrides AddObjectToCacheList.
                AddObjectToCacheList(CacheObject.objectList);
                Application.SetCache(objectID, CacheObject);
                RegisterClientScript("PageMethods.testID = '" + System.Web.HttpUtility.JavaScriptStringEncode(_part.ID.ToString()) + "'; PageMethods.objectID = '" + System.Web.HttpUtility.JavaScriptStringEncode(objectID) + "';", bodyElement);
            }
        }

        /// <summary>
        /// Override to store extra objects with the cache entry; the list is created just before
        /// this call and read back by Notify.
        /// </summary>
        public virtual void AddObjectToCacheList(List<object> objectList)
        {
        }

        /// <summary>
        /// objectID must already be set. When caching is off or no entry exists, the fields keep
        /// their current values. windowCaption, setPageTitle, updateId and objectList are stored
        /// but not restored here.
        /// </summary>
        public virtual void GetObjectsFromCaching()
        {
            if (Application.CachingEnabled)
            {
                CPartCacheObject cacheObject;
                cacheObject=Application.GetPartCacheObject(objectID);
                if (cacheObject != null)
                {
                    _part = cacheObject.part;
                    _table = cacheObject.table;
                    _formInfo = cacheObject.formInfo;
                    ReferenceObjectID = cacheObject.ReferenceObjectID;
                    _recordOpenType = cacheObject.recordOpenType;
                }

            }
        }

        #region PageMethods
        /// <summary>
        /// Starts from CDataPage.Notify's script. If no part cache entry exists for the ID, it
        /// returns a navigation script to the list instead, putting the list URL in place of the
        /// "{0}" placeholder of DocumentLocationScript.
        /// </summary>
        [CWebMethod]
        public static String Notify(String objectID)
        {
            String notifyScript = CDataPage.Notify(objectID);
            CPartCacheObject CacheObject = Application.GetPartCacheObject(objectID);
            if (CacheObject == null)
                return DocumentLocationScript.Replace("{0}", GetListUrl(CPageBase.Helper.FromBase64String(objectID))); //objectID a list objectID

            CServerPart Part = CacheObject.part;
            CServerPartTable Table = CacheObject.table;
            CPartFormInfo FormInfo = CacheObject.formInfo;
            String UpdateId = CacheObject.updateId;
            String WindowCaption = CacheObject.windowCaption;
            CPartPageRecordProcessType RecordOpenType = CacheObject.recordOpenType;
            
            Boolean SetPageTitle = CacheObject.setPageTitle;

            String ReferenceObjectID = CacheObject.ReferenceObjectID;
            List<Object> objectList = CacheObject.objectList;
            if (objectList.Count > 0)
            {
                foreach (Object obj in objectList)
                {
                }
                
            }

            return notifyScript;
        }

        #endregion
        /// <summary>
        /// Splits the ID on '/' with empty entries dropped and keeps segments 2 and 3, shifted by
        /// one when a virtual path is set, under "Part/List". For example, segments [x, y, 3, 7]
        /// give Part/List/3/7, and with virtual path app, segments [app, x, y, 3, 7] give
        /// app/Part/List/3/7. Both are wrapped in CUrlRoutingModule.SLASH. Too few segments throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static String GetListUrl(String objectID)
        {
            String Url = "";
            String[] UrlSegments= null;
            int PageAdjustNumber = 0;
            Boolean spec = !String.IsNullOrEmpty(CPageBase.Application.VirtualPath);
            if (spec)
                PageAdjustNumber = 1;
           
            UrlSegments = new String[4 + PageAdjustNumber];

            String[] Segments = objectID.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);         
            if (spec)
                UrlSegments[0] = CPageBase.Application.VirtualPath;
            UrlSegments[0 + PageAdjustNumber] = "Part";
            UrlSegments[1 + PageAdjustNumber] = "List";
            UrlSegments[2 + PageAdjustNumber] = Segments[2 + PageAdjustNumber];
            UrlSegments[3 + PageAdjustNumber] = Segments[3 + PageAdjustNumber];

            Url = CUrlRoutingModule.SLASH + String.Join("/", UrlSegments) + CUrlRoutingModule.SLASH;
            return Url;
        }
        /// <summary>
        /// listObjectID arrives Base64-encoded and is decoded only to look up size and display type
        /// and to build the route. The query-string value is encoded once more, so after
        /// BuildDataObject decodes it once, the page's objectID equals listObjectID as passed here.
        /// </summary>
        public static String GetShowFormScript(String listObjectID, CPartPageRecordProcessType processType, String keyValue, Boolean isEditRecord = false, Boolean isUseMasterPage = false, Boolean isModal = true)
        {
            var Find = false;
            var Width = -1;
            var Height = -1;
            var DisplayType = CFormDisplayType.Modal;
            var objectID = CPageBase.Helper.FromBase64String(listObjectID);
            GetPageWidthAndHeightValue(objectID, out Find, out Width, out Height, out DisplayType);

            string showFormScript = "";
            // Modal display opens the URL in a window of the computed size, which is -1 by -1 when
            // the form was not found. Every other display type navigates the current document with
            // the master page on and modal off.
            if (DisplayType == CFormDisplayType.Modal)
            {
                var url = GetPartPageUrl(objectID, processType, keyValue, isEditRecord);

                var urlParams =
                new[] { ObjectIDParameterName, MasterPageParameterName, ModalParameterName };
                var urlParamVals =
                    new object[] { CPageBase.Helper.ToBase64String(listObjectID), Convert.ToString(isUseMasterPage), Convert.ToString(isModal) };
                showFormScript = OpenModalWindow(
                    CWebHelper.GetUrlWithQueryString(url, urlParams, urlParamVals),
                    Width,
                    Height);
            }
            else
            {
                var documentLocationScript = CPartPage.DocumentLocationScript;
                var url = GetPartPageUrl(objectID, processType, keyValue, isEditRecord);
                var urlParams =
                new[] { ObjectIDParameterName, MasterPageParameterName, ModalParameterName };
                var urlParamVals =
                    new object[] { CPageBase.Helper.ToBase64String(listObjectID), Convert.ToString(true), Convert.ToString(false) };
                // The URL takes the place of the {0} placeholder in DocumentLocationScript.
                showFormScript = String.Format(documentLocationScript, CWebHelper.GetUrlWithQueryString(url, urlParams, urlParamVals));
            }
            return showFormScript;
        }
        /// <summary>
        /// The array length is the registered handler's constant plus parameter segment counts for
        /// the mode, plus one for a virtual path, and slot 1 holds the mode name. For example, with
        /// no virtual path and list segments [a, b, 3, 7], Edit with key 15 and isEditRecord true
        /// gives Part/Edit/3/7/15/1. Edit needs at least 6 slots, Copy 5 and New 4.
        /// </summary>
        public static String GetPartPageUrl(String listObjectID, CPartPageRecordProcessType processType, String keyValue, Boolean isEditRecord = false)
        {
            String Url = "";
            String[] Segments = listObjectID.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            String[] PageSegments =null;
            int PageLength = 0;
            int PageAdjustNumber = 0;
            Boolean spec = !String.IsNullOrEmpty(CPageBase.Application.VirtualPath);
            if (spec)
                PageAdjustNumber = 1;
           
            if (processType == CPartPageRecordProcessType.New)
            {
                PageLength = CPageBase.Application.Handlers[CPageBase.Application.PartPageNewRecordUrlName].urlConstantSegmentCount + CPageBase.Application.Handlers[CPageBase.Application.PartPageNewRecordUrlName].urlParameterSegmentCount;
                PageSegments = new String[PageLength + PageAdjustNumber];
                PageSegments[1 + PageAdjustNumber] = "New";
            }
            else if (processType == CPartPageRecordProcessType.Copy)
            {
                PageLength = CPageBase.Application.Handlers[CPageBase.Application.PartPageCopyRecordUrlName].urlConstantSegmentCount + CPageBase.Application.Handlers[CPageBase.Application.PartPageCopyRecordUrlName].urlParameterSegmentCount;
                PageSegments = new String[PageLength + PageAdjustNumber];
                PageSegments[1 + PageAdjustNumber] = "Copy";
            }
            else if (processType == CPartPageRecordProcessType.Edit)
            {
                PageLength = CPageBase.Application.Handlers[CPageBase.Application.PartPageEditRecordUrlName].urlConstantSegmentCount + CPageBase.Application.Handlers[CPageBase.Application.PartPageEditRecordUrlName].urlParameterSegmentCount;
                PageSegments = new String[PageLength + PageAdjustNumber];
                PageSegments[1 + PageAdjustNumber] = "Edit";
            }

            if (spec)
                PageSegments[0] = CPageBase.Application.VirtualPath;
            PageSegments[0+PageAdjustNumber] = "Part";
            PageSegments[2 + PageAdjustNumber] = Segments[2 + PageAdjustNumber];
            PageSegments[3 + PageAdjustNumber] = Segments[3 + PageAdjustNumber];
            // The key fills slot 4 for Edit and Copy, and Edit adds a 1 or 0 flag in slot 5. Slots
            // the handler counts allow but nothing fills are null, and String.Join writes them as
            // empty segments.
            if (processType == CPartPageRecordProcessType.Edit || processType == CPartPageRecordProcessType.Copy)
                PageSegments[4 + PageAdjustNumber] = keyValue;
            if (processType == CPartPageRecordProcessType.Edit)
                PageSegments[5 + PageAdjustNumber] = (isEditRecord? 1:0).ToString();

            Url = CUrlRoutingModule.SLASH + String.Join("/", PageSegments) + CUrlRoutingModule.SLASH;
            return Url;
        }

        /// <summary>
        /// Builds the same kind of route from project and object numbers directly, without handler
        /// segment counts or a list ID. Edit always appends Convert.ToString(true), which is
        /// "True", where GetPartPageUrl writes 1 or 0. Any other process type yields only the Part
        /// segment.
        /// </summary>
        public static String GetUrl(String VirtualPath, CPartPageRecordProcessType processType, int ProjectNo, int ObjectNo, String keyValue, Boolean isEditRecord = false)
        {
            List<String> segments = new List<String>();
            bool spec = !String.IsNullOrEmpty(VirtualPath);
            if (spec) segments.Add(VirtualPath);
            segments.Add("Part");
            switch (processType)
            {
                case CPartPageRecordProcessType.New:
                    segments.Add("New");
                    segments.Add(Convert.ToString(ProjectNo));
                    segments.Add(Convert.ToString(ObjectNo));
                    break;
                case CPartPageRecordProcessType.Edit:
                    segments.Add("Edit");
                    segments.Add(Convert.ToString(ProjectNo));
                    segments.Add(Convert.ToString(ObjectNo));
                    segments.Add(Convert.ToString(keyValue));
                    segments.Add(Convert.ToString(true));
                    break;
                case CPartPageRecordProcessType.Copy:
                    segments.Add("Copy");
                    segments.Add(Convert.ToString(ProjectNo));
                    segments.Add(Convert.ToString(ObjectNo));
                    segments.Add(Convert.ToString(keyValue));
                    break;
            }
            return CUrlRoutingModule.SLASH + segments.ToCustomString('/') + CUrlRoutingModule.SLASH;

        }

        /// <summary>
        /// The outputs keep their defaults (false, -1, -1, Modal) when the project, part or table
        /// form is not found. DisplayType is still taken from the part once the part is found, even
        /// if its table form is missing.
        /// </summary>
        public static void GetPageWidthAndHeightValue(String urlWithVirtualPath, out Boolean Find, out int Width, out int Height, out CFormDisplayType DisplayType)
        {
            Find = false;
            Width = -1;
            Height = -1;
            DisplayType = CFormDisplayType.Modal;
            
            String[] Segments = urlWithVirtualPath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int j = 0;
            // With no virtual path, j is 1, so the project and part numbers are read from segments
            // 2 and 3, the same positions GetListUrl and GetPartPageUrl copy; with a virtual path,
            // they come from 3 and 4.
            if (String.IsNullOrEmpty(Application.VirtualPath))
                j = 1;
            int ProjectNo = Convert.ToInt32(Segments[3-j]);
            CProjectInfo ProjectInfo = CPageBase.ProjectAdapter.Projects.GetByNo(ProjectNo);
            if (ProjectInfo == null) return;
            int PartNo = Convert.ToInt32(Segments[4-j]);
            CPartInfo PartInfo = ProjectInfo.Parts.GetByNo(PartNo);
            if (PartInfo == null) return;
            DisplayType = PartInfo.FormInfo.DisplayType;
            

            CPartFormInfo PartFormInfo = PartInfo.MainTableInfo.ControlInfo.TableFormInfo;
            if (PartFormInfo == null) return;

            Find = true;
            // Worked example: a form width of 600 with extra width 20 and factor 1 gives 620. The
            // product is truncated to int, so a factor of 1.5 gives 930.
            Width = (int)((PartFormInfo.Size.Width + CPageBase.Application.PartPageExtraWidth) * Application.PartPageWidthFactor);
            // Height also adds the window header height before scaling. The toolbar height is
            // added after the cast, so the factor never scales it: a scaled height of 500 with a
            // toolbar becomes 500 plus menuStandart_Height.
            Height = (int)((PartFormInfo.Size.Height + CPartPage.tordazaWnd_HeaderHeight + CPageBase.Application.PartPageExtraHeight) * Application.PartPageHeightFactor);
            if (PartFormInfo.CreateToolbar)
                Height = Height + CRecordListPage.menuStandart_Height;
        }
        #region ClientScriptCode

        /// <summary>
        /// Setting the title also keeps the window's caption in step, and CachingObjects stores the
        /// title as windowCaption.
        /// </summary>
        public override String PageTitle
        {
            get
            {
                return base.PageTitle;
            }
            set
            {
                base.PageTitle = value;
                // This test is true when the runtime type of mainControl is TORDAZAWindow itself
                // or a class derived from TORDAZAWindow.
                if ((mainControl != null) && typeof(TORDAZAWindow).IsAssignableFrom(mainControl.GetType()))
                    (mainControl as TORDAZAWindow).caption = value;
            }
        }

        /// <summary>
        /// True under the same test the PageTitle setter uses; CachingObjects stores it as
        /// setPageTitle.
        /// </summary>
        public virtual Boolean SetPageTitle
        {
            get
            {
                Boolean setPageTitle = false;
                if ((mainControl != null) && typeof(TORDAZAWindow).IsAssignableFrom(mainControl.GetType()))
                    setPageTitle = true;
                
                return setPageTitle;            
            }
        }
        /// <summary>
        /// The warning default is computed only while unset, so a value set earlier through
        /// PartModifiedWarning wins. By default it is on only for a valid main table of a part
        /// without a FilterRecordList. Both hidden inputs hold 0 or 1, and
        /// RegisterRequiredScriptForPartPage reads their ids, so this must run first.
        /// </summary>
        public virtual void AddModifiedInfoToPage(BaseElementWithAttribute baseElement)
        {
            if (_partModifiedWarning == null) _partModifiedWarning = _formInfo.PartTableInfo.IsValidMainTable && _part.FilterRecordList == null;

            _partModifiedControl = new InputElement() { InputType = InputTypeEnum.hidden, Id = "PartModified", elementValue = Convert.ToInt32(PartModified).ToString() };
            baseElement.AddElements(_partModifiedControl);

            _partModifiedWarningControl = new InputElement() { InputType = InputTypeEnum.hidden, Id = "PartModifiedWarning", elementValue = Convert.ToInt32(PartModifiedWarning).ToString() };
            baseElement.AddElements(_partModifiedWarningControl);
        }

        /// <summary>
        /// Register client scripts for page
        /// </summary>
        /// <param name="baseElement"></param>
        public virtual void RegisterRequiredScriptForPartPage(BaseElementWithAttribute baseElement)
        {
            // The client getters treat any input value other than '0' as set. GetCorrectValue
            // keeps text that parseFloat can read, so "12" stays "12", and turns other
            // date-parsable text into its Date.parse number. SetFieldValue sends the editor's efi
            // attribute and value with PageMethods.objectID, showing the loading pane first for
            // strings over 1024 characters. The explanation popup functions are emitted only when
            // ExplanationPopupControl exists.
            String scriptCode = 
@" function GetPartModified() " +
@" { " +
@"     return $('#" + _partModifiedControl.Id + @"').get(0).value != '0'; " +
@" } " + Environment.NewLine +

@" function SetPartModified(value) " +
@" { " +
@"   $('#" + _partModifiedControl.Id + @"').get(0).value = value; " +
@" } " + Environment.NewLine +

@" function GetPartModifiedWarning() " +
@" { " +
@"     return $('#" + _partModifiedWarningControl.Id + @"').get(0).value != '0'; " +
@" } " + Environment.NewLine +

@" function SetPartModifiedWarning(value) " +
@" { " +
@"   $('#" + _partModifiedWarningControl.Id + @"').get(0).value = value; " +
@" } " + Environment.NewLine +

@" function GetChangesHaveMadeWantToLooseChanges() " +
@" { " +
@"   return '" + CPartPage.strWantToCancelChanges + @"'; " +
@" } " + Environment.NewLine +

@" function GetCorrectValue(value) " +
@" { " +
@"   if (isNaN(Date.parse(value))) " +
@"    {  " +
@"      return value; " +
@"   } " +
@"    else " +
@"    {  " +
@"      if (isNaN(parseFloat(value))) " +
@"        return Date.parse(value); " +
@"      else " +
@"        return value " +
@"  } " +
@"  } " + Environment.NewLine +

@" function SetFieldValue(s, e) " +
@" { " +
@"   var Attribute = s.mainElement.attributes['efi'].value; " + Environment.NewLine +
@"   var Value = GetCorrectValue(s.GetValue()); " + Environment.NewLine +
@"   if (typeof Value == 'string' && Value.length > 1024) { PageMethods.showLoadingPane(); }; " + Environment.NewLine +
@"     PageMethods.SetFieldValue(PageMethods.objectID, Attribute, Value, ''); " + Environment.NewLine +
@" } " + Environment.NewLine +

@" function OnMemoKeyEvent(s, e)  " +
@"  " +
@"  { " +
@"    if (s.MaxLength && s.GetValue() != null && s.GetValue().length > s.MaxLength)" +
@"    {" +
@"       s.SetValue(s.GetValue().substring(0, s.MaxLength));" +
@"       s.RaiseValueChanged();" +
@"    }" +
@"  } " + Environment.NewLine +

@" function OnDropDown(s, e) " +
@" { " +
@"   if (top == window) return; " +
@"                                 " +
@"   $(window.frameElement.parentNode).css('position', 'relative'); " +
@"   $(window.frameElement.parentNode).css('z-index', '10000'); " +
@" } " + Environment.NewLine +

@" function OnCloseUp(s, e) " +
@" { " +
@"   if (top == window) return; " +
@"                                 " +
@"   $(window.frameElement.parentNode).css('position', ''); " +
@"   $(window.frameElement.parentNode).css('z-index', ''); " +
@" } " + Environment.NewLine +

@" function PrepareComboBox(Editor, EmptyValue) " +
@"	{ " +
@"   Editor.___SetEnabled___ = Editor.SetEnabled; " +
@" " +
@"   Editor.SetEnabled = function (enabled) " +
@"                       { " +
@"		                    this.___SetEnabled___(enabled); " +
@"		                    if (this.GetValue() == EmptyValue && this.GetSelectedItem()) " +
@"		                	   if (!enabled) " +
@"    		                     this.inputElement.value = ''; " +
@"		                       else " +
@"		                         this.inputElement.value = this.GetSelectedItem().text; " +
@"                      }; " +
@" " +
@"   Editor.SetEnabled(Editor.GetEnabled()); " +
@" } " + Environment.NewLine +

(ExplanationPopupControl != null ?
@" function ShowExplanationPopupControl(Editor, Explanation) " +
@" { " +
@"   window." + ExplanationPopupControl.ClientID + @".SetContentHtml(Explanation); " +
@"   window." + ExplanationPopupControl.ClientID + @".ShowAtElement(Editor.GetMainElement()); " +
@"   window." + ExplanationPopupControl.ClientID + @".SetSize(200, 10); " +
@"   window." + ExplanationPopupControl.ClientID + @".Hide(); " +
@"   window." + ExplanationPopupControl.ClientID + @".ShowAtElement(Editor.GetMainElement()); " +
@" } " + Environment.NewLine +

@" function HideExplanationPopupControl() " +
@" { " +
@"   window." + ExplanationPopupControl.ClientID + @".Hide();" +
@" }" : "") + Environment.NewLine +

@" PageMethods.DevEx.CallGridPerformCallback = function (attributevalue)" +
@" {"+
@"  PageMethods.DevEx.EvaluateObjectMethod('tci', attributevalue, 'PerformCallback()');"+
@" };" + Environment.NewLine +
@" function PartModifiedControl(scriptCodeForRun) " +
@" {" +
@"   if (GetPartModified())" +
@"      PageMethods.showDialog('" + Helper.CorrectEvaluationScript(GetLabelFromMemory("Confirm")) + @"', '" + CPartPage.strWantToCancelChanges + @"', 'confirm', 0, scriptCodeForRun);" +
@"   else" +
@"      eval(scriptCodeForRun);" +
@" }; " + Environment.NewLine +
@" PageMethods.callbackUrl = '" + System.Web.HttpUtility.JavaScriptStringEncode(urlWithVirtualPath) + @"'; " + Environment.NewLine +
@" function UpdateUpdatePanel(url) " +
@" { " +
@"   if ( (typeof (url) === 'undefined') || (typeof (url) === null) )"+
@"       window.setTimeout('PageMethods.UpdatePanel(PageMethods.callbackUrl);', 5); " +
@"   else"+
@"       window.setTimeout('PageMethods.UpdatePanel(' + url + ');', 5); " +
@" }; " + Environment.NewLine +
@" PageMethods.DevEx.CallEditorPerformCallback = function (attributevalue) {" +
@"    PageMethods.UpdatePartialView(PageMethods.callbackUrl, attributevalue);" +
@" };" + Environment.NewLine +
@" function ControlDelete(scriptCodeForRun) " +
@" {" +
@"   PageMethods.showDialog('" + Helper.CorrectEvaluationScript(GetLabelFromMemory("Confirm")) + @"', '" + CPartPage.strAreYouSureDelete + @"', 'confirm', 0, scriptCodeForRun);" +
@" }; " + Environment.NewLine +
@" function ControlDeleteAll(scriptCodeForRun) " +
@" {" +
@"   PageMethods.showDialog('" + Helper.CorrectEvaluationScript(GetLabelFromMemory("Confirm")) + @"', '" + CPartPage.strAreYouSureDeleteAll + @"', 'confirm', 0, scriptCodeForRun);" +
@" }; " + Environment.NewLine +
@" function ControlRemove(scriptCodeForRun) " +
@" {" +
@"   PageMethods.showDialog('" + Helper.CorrectEvaluationScript(GetLabelFromMemory("Confirm")) + @"', '" + CPartPage.strAreYouSureRemove + @"', 'confirm', 0, scriptCodeForRun);" +
@" }; " + Environment.NewLine +
@" function ControlRemoveAll(scriptCodeForRun) " +
@" {" +
@"   PageMethods.showDialog('" + Helper.CorrectEvaluationScript(GetLabelFromMemory("Confirm")) + @"', '" + CPartPage.strAreYouSureRemoveAll + @"', 'confirm', 0, scriptCodeForRun);" +
@" }; " + Environment.NewLine +

@" function DefaultLinkButtonInit(s, e){ " +
@"	var b = s.GetMainElement(); " +
@" " +
@"	b.click = function() {" +
@"		var result = true; if (b.onclick) {b.focus(); result = b.onclick();} " +
@"		if (typeof(result) == 'undefined' || result) {b.focus(); eval(b.getAttribute('href'));}" +
@"	}" +
@" } ";

            // The script is registered as a single element. PartModifiedControl asks for
            // confirmation only while the part is modified and otherwise evaluates the script at
            // once. The delete and remove helpers always ask. UpdateUpdatePanel defers the panel
            // update by 5 ms and falls back to PageMethods.callbackUrl.
            ScriptElement scriptElement = new ScriptElement();
            scriptElement.ScriptCode = scriptCode;
            RegisterClientScript(scriptElement);
        }

        /// <summary>
        /// Prefix is prepended verbatim: Prefix "x;" and Attribute "a1" give
        /// x;PageMethods.DevEx.CallEditorPerformCallback('a1');. The client function refreshes the
        /// partial view at PageMethods.callbackUrl.
        /// </summary>
        public static String GetCallEditorPerformCallbackScript(String Prefix, String Attribute)
        {
            return String.Format("{0}PageMethods.DevEx.CallEditorPerformCallback('{1}');", Prefix, Attribute);
        }
        /// <summary>
        /// The client function finds the grid by its 'tci' attribute through EvaluateObjectMethod
        /// and calls its PerformCallback.
        /// </summary>
        public static String GetCallGridPerformCallbackScript(String Prefix, String Attribute)
        {
            return String.Format("{0}PageMethods.DevEx.CallGridPerformCallback('{1}');", Prefix, Attribute);
        }

        /// <summary>
        /// An unset warning reads as false, since Convert.ToBoolean returns false for null.
        /// </summary>
        public Boolean PartModifiedWarning
        {
            get
            {
                return Convert.ToBoolean(_partModifiedWarning);
            }
            set
            {
                _partModifiedWarning = value;
            }
        }
        /// <summary>
        /// Reads false while no part is loaded, as during page construction.
        /// </summary>
        public Boolean PartModified
        {
            get
            {
                if (_part != null)
                    return _part.Modified;
                else
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Image fields in a CImageEditor get a URL to the image handler, built from the object ID,
        /// table number, field number and active key, instead of the bytes; an empty array leaves
        /// the URL unchanged. For other editors, empty byte arrays and upload controls are skipped.
        /// </summary>
        public void SetEditorValue(DevExpress.Web.ASPxEditors.ASPxEditBase Editor, CFieldInfo FieldInfo, Type DataType, Object Value)
        {
            // The check is active in debug builds only. One of the two is needed because the
            // system type passed below comes from FieldInfo when present and from DataType
            // otherwise.
            Debug.Assert((FieldInfo != null) || (DataType != null));
            if ((FieldInfo != null) && (Editor is CImageEditor) && (FieldInfo.DataType == CDataType.Image))
            {
                if ((Value is byte[]) && ((byte[])Value).Length > 0)
                    (Editor as CImageEditor).ImageUrl = CPageBase.Helper.AddRootPrefix(CPartImageHandler.GetUrl(ObjectID, _formInfo.PartTableInfo.No, FieldInfo.No, _table.ActiveKeyValue));
            }
            else
            {
                if ((Value is byte[] && ((byte[])Value).Length == 0) || Editor is CTelerikUploadControl)
                {
                    return;
                }
                else
                {
                    // A Guid is passed on as its string form.
                    if (Value is Guid) Value = Value.ToString();

                    DevExpress.Web.ASPxEditors.CreateDisplayControlArgs args = new DevExpress.Web.ASPxEditors.CreateDisplayControlArgs(Value, FieldInfo != null ? FieldInfo.SystemType : DataType, Framework.Utils.CUtils.GetNotNullStringValue(Value), null, null, null, Editor.Parent, false);

                    // args.EditValue is read after GetDisplayText, so the editor gets the value as
                    // the editor's properties leave it.
                    CPageBase.Helper.GetEditorProperties(Editor).GetDisplayText(args);
                    Editor.Value = args.EditValue;
                    // A combo box also gets its selected item set to the item FindByValue returns
                    // for the new value.
                    if (Editor is DevExpress.Web.ASPxEditors.ASPxComboBox)
                        (Editor as DevExpress.Web.ASPxEditors.ASPxComboBox).SelectedItem = (Editor as DevExpress.Web.ASPxEditors.ASPxComboBox).Items.FindByValue(Editor.Value);
                }
            }
        }

    }
}
