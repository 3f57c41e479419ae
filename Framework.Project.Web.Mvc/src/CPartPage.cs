/*
 * Builds the page that shows a single part record as a form, either inside a modal window or in a
 * plain div container. The constructor wires ContentInitialize, ContentFinalize and
 * ContentPageRender into the base page's content events. ContentInitialize either parses the URL
 * and builds the data object, or restores cached objects on update-panel requests; ContentFinalize
 * caches them again. CreateTORDAZAWindow must run before CreateMenuComponent, because it sets
 * mainControl, the container the menu is added to. Client script is registered along the way:
 * focus helpers, DevExpress layout helpers and the update-panel trigger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.UI;
using System.Drawing;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxHtmlEditor;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.XtraReports.Web;
using Framework.Project.Info;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public partial class CPartPage : CDataEditorPage
    {
        protected const string                      PartStartupScriptName = "PartStartupScript";
        /// <summary>
        /// Calls the client function of the same name. GetStartupScript defines that function and
        /// then appends this call, so the function always exists before it runs.
        /// </summary>
        protected const string                      PartStartupScript = @" PartStartupScript(); ";
        public const  string                        SetRecordCheckedScript = @" window.RecordChecked = true; ";
        /// <summary>
        /// The triple braces escape to literal braces around each argument. For example, formatting
        /// with "a();" and "b();" gives " if (!window.RecordChecked){a();} else {b();} ".
        /// </summary>
        public const  string                        CheckRecordUnCheckedScript = @" if (!window.RecordChecked){{{0}}} else {{{1}}} ";
        /// <summary>
        /// Placeholder {0} is a prefix written before the call. Placeholders {1}, {6}, {7} and {8}
        /// are wrapped in single quotes as string arguments, while {2} to {5} are inserted as raw
        /// script expressions.
        /// </summary>
        public const  string                        SetObjectRelationValuesScript = @"{0}PageMethods.SetObjectRelationValues('{1}', {2}, {3}, {4}, {5}, '{6}', '{7}', '{8}');";

        #region protected fields
        protected int                               _projectNo;
        protected CProjectInfo                      _projectInfo;
        protected CProjectObjectType                _listObjectType;
        protected int                               _partObjectNo;
        protected CNumberedObject                   _partObjectInfo;
        protected string                            _keyValue;
        /// <summary>
        /// The new, edit and copy flags describe how the record was opened. CreateTORDAZAWindow
        /// checks _copyRecord before _editRecord when it picks the window icon.
        /// </summary>
        protected bool                              _newRecord = false;
        protected bool                              _editRecord = false;
        protected bool                              _copyRecord = false;
        public    bool                              isNewRow = false;
        /// <summary>
        /// Defaults to New. GetPageTitle adds a bracketed state label only when the value is not
        /// New.
        /// </summary>
        public    CPartPageRecordProcessType        _recordOpenType = CPartPageRecordProcessType.New;
        protected bool                              _readOnly = false;
        protected CServerPart                       _part = null;
                                                    
        protected CPartFormInfo                     _formInfo = null;
                                                    
        public    CServerPartTable                  _table = null;
        public    CPartFormInfo                     _parentFormInfo = null;
                                                    
        protected InputElement                      _partModifiedControl = null;
        protected InputElement                      _partModifiedWarningControl = null;
                                                    
        /// <summary>
        /// Holds either the modal window or the div container created in CreateTORDAZAWindow.
        /// CreateMenuComponent adds the toolbar menu to its children.
        /// </summary>
        protected CViewComponentBaseContainer       mainControl = null;
                                                    
        /// <summary>
        /// Set only when the form's display type is Modal; otherwise it stays null.
        /// </summary>
        protected TORDAZAWindow                         tordazaWnd = null;
        protected string                            tordazaWndImageName = "component.png";
                                                     
        public CPartCacheObject                     CacheObject = null;
                                                    
        public  TORDAZATable                            Layout = null;
                                                    
        public Menu                                 menuStandart = null;
                                                    
        public MenuItem                             miNew = null;
        public MenuItem                             miSave = null;
        public MenuItem                             miSaveAndClose = null;
        public MenuItem                             miSaveAndNew = null;
        public MenuItem                             miCheck = null;
        public MenuItem                             miCheckAndClose = null;
        public MenuItem                             miDelete = null;
        public MenuItem                             miCopy = null;
        public MenuItem                             miChoose = null;
        public MenuItem                             miCancel = null;
        public MenuItem                             miFind = null;
        public MenuItem                             miTextFind = null;
        public MenuItem                             miFilter = null;
        public MenuItem                             miTextFilter = null;
        public MenuItem                             miFilters = null;
        public MenuItem                             miActiveFilter = null;
        public MenuItem                             miPrintPreview = null;
        public MenuItem                             miPrint = null;
        public MenuItem                             miPageSettings = null;
        public MenuItem                             miActiveReport = null;
        public MenuItem                             miExport = null;
        public MenuItem                             miPdfExport = null; 
        public MenuItem                             miXlsExport = null;
        public MenuItem                             miXlsxExport = null;
        public MenuItem                             miRtfExport = null;
        public MenuItem                             miCsvExport = null;
        public MenuItem                             miTableExport = null;
        public MenuItem                             miClose = null;
        public MenuItem                             miRefresh = null;
        public MenuItem                             miMoveFirst = null;
        public MenuItem                             miPrevious = null;
        public MenuItem                             miNext = null;
        public MenuItem                             miMoveLast = null;
        public MenuItem                             miSelectAll = null;
        public MenuItem                             miUnSelectAll = null;
        public MenuItem                             miViewMode = null;
        public MenuItem                             miEditMode = null;
        public MenuItem                             miRecordInfo = null;
                                                    
        /// <summary>
        /// Starts from the application-wide setting read in the constructor, and can then be
        /// changed per page.
        /// </summary>
        public bool                                 CheckUnSavedPartOnTabChange = false;
                                                    
        public ASPxPopupControl                     ExplanationPopupControl = null;
                                                    
        /// <summary>
        /// When set, the startup script focuses this editor on the client by its ClientID.
        /// </summary>
        public ASPxEdit                             FirstEditor = null;
        public ASPxDateEdit                         PopupCalendarEditor = null;                    
        public ASPxComboBox                         cmbActiveReport = null;                    
                                                    
        protected object                            _partModifiedWarning = null;                    
                                                    
        public string                               FormNoParameterName = "FormNo";
                                                    
        /// <summary>
        /// Created anew in ContentInitialize. Dispose disposes each control in the list and then
        /// clears it.
        /// </summary>
        protected List<CViewDxAspNetComponentBase>  _dxList = null;
        #endregion

        /// <summary>
        /// These four confirmation switches start from the class defaults and can be changed per
        /// page instance.
        /// </summary>
        public bool AskDeleteRow = DefaultAskDeleteRow;
        public bool AskDeleteAllRows = DefaultAskDeleteAllRows;
        public bool AskRemoveRow = DefaultAskRemoveRow;
        public bool AskRemoveAllRows = DefaultAskRemoveAllRows;

        #region public constructor, properties and destructor
        /// <summary>
        /// The content handlers are assigned here so that the base page calls this class's
        /// overridable methods at each content stage.
        /// </summary>
        public CPartPage()
        {         
            onContentInitialize = new CPageBaseEventHandler(ContentInitialize);
            onContentFinalize = new CPageBaseEventHandler(ContentFinalize);
            onContentPageRender = new CPageBaseEventHandler(ContentPageRender);
            
            CheckUnSavedPartOnTabChange = CPageBase.Application.CheckUnSavedPartOnTabChange;
        }

        public CServerPart Part
        {
            get
            {
                // Read-only access. The part is held in _part and is not replaced through this
                // property.
                return _part;
            }
        }

        /// <summary>
        /// Belleği temizler
        /// </summary>
        public override void Dispose()
        {
            // Each wrapped DevExpress control is disposed and its reference dropped before the
            // list is cleared and the base page is disposed.
            foreach (CViewDxAspNetComponentBase c in _dxList)
            {
                ((Control)c.DxControl).Dispose();
                c.DxControl = null;
            }

            _dxList.Clear();

            base.Dispose();
        }
        #endregion

        #region public methods     
        public override void MasterPageChangeLabels(object sender, EventArgs e)
        {
            base.MasterPageChangeLabels(sender, e);

            // Each message field holds its own label key. When multi-language is enabled, it is
            // replaced by the translation looked up from memory; otherwise it keeps its current
            // text.
            CouldntFindFieldInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindFieldInfoMessage) : CouldntFindFieldInfoMessage;
            CouldntFindActiveRowViewMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindActiveRowViewMessage) : CouldntFindActiveRowViewMessage;
            CouldntFindPartTableInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindPartTableInfoMessage) : CouldntFindPartTableInfoMessage;
            CouldntFindObjectRelationInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindObjectRelationInfoMessage) : CouldntFindObjectRelationInfoMessage;
            CouldntFindObjectRelationItemInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindObjectRelationItemInfoMessage) : CouldntFindObjectRelationItemInfoMessage;
            CouldntFindPartFormInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindPartFormInfoMessage) : CouldntFindPartFormInfoMessage;
            CouldntFindCacheInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindCacheInfoMessage) : CouldntFindCacheInfoMessage;
            CouldntFindPartInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindPartInfoMessage) : CouldntFindPartInfoMessage;
            CouldntFindPartButtonInfoMessage = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(CouldntFindPartButtonInfoMessage) : CouldntFindPartButtonInfoMessage;
            strWantToCancelChanges = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strWantToCancelChanges) : strWantToCancelChanges;
            strAreYouSureDelete = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strAreYouSureDelete) : strAreYouSureDelete;
            strAreYouSureDeleteAll = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strAreYouSureDeleteAll) : strAreYouSureDeleteAll;
            strAreYouSureRemove = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strAreYouSureRemove) : strAreYouSureRemove;
            strAreYouSureRemoveAll = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strAreYouSureRemoveAll) : strAreYouSureRemoveAll;
            strRecordIsExist = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strRecordIsExist) : strRecordIsExist;
            strRecordChanged = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strRecordChanged) : strRecordChanged;
            strOldPasswordAndNewPasswordNotSame = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strOldPasswordAndNewPasswordNotSame) : strOldPasswordAndNewPasswordNotSame;
            strCannotDeleteLoggedUser = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strCannotDeleteLoggedUser) : strCannotDeleteLoggedUser;
            strCannotDeleteSaUser = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strCannotDeleteSaUser) : strCannotDeleteSaUser;
            strProcessCanNotBeDone = CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strProcessCanNotBeDone) : strProcessCanNotBeDone;
        }        
        
        public override string GetStartupScript()
        {
            // The function body focuses the editor only if the client object exists on window. If
            // no editor is set, an empty function is registered so that the appended call still
            // resolves.
            if (FirstEditor != null)
                RegisterClientScript("function PartStartupScript () { " + string.Format("if (window.{0}) window.{0}.Focus();", FirstEditor.ClientID) + " } ", bodyElement);
            else
                RegisterClientScript("function PartStartupScript () { } ", bodyElement);

            // The call is appended after the base startup script, so the base script runs first.
            return base.GetStartupScript() + PartStartupScript;
        }
        public override void AfterBuildHead(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // The base head is built first, then the DevEx helper functions are registered after
            // it.
            base.AfterBuildHead(sender, e, baseElement);

            // Each helper narrows to EvaluateObjectMethod with a type prefix: 'lim' for layout
            // items, 'tcgi' for grid views, 'bi' for buttons, 'sbi' for standard buttons and 'cfi'
            // for child forms. For example, SetButtonText('x', 'Save') becomes
            // EvaluateButtonMethod('x', "SetText('Save')") and then EvaluateObjectMethod('bi',
            // 'x', "SetText('Save')"). Tabbed helpers first select a tab with GetTabByName(name).
            ScriptElement script = new ScriptElement();
            script.ScriptCode = 
@" PageMethods.DevEx.EvaluateLayoutItemMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('lim', attributevalue, script);
  };
  PageMethods.DevEx.SetLayoutItemVisible = function (attributevalue, visible)
  {
    PageMethods.DevEx.EvaluateLayoutItemMethod(attributevalue, 'SetVisible(' + visible + ')');
  };
  PageMethods.DevEx.SetLayoutItemEnabled = function (attributevalue, enabled)
  {
    PageMethods.DevEx.EvaluateLayoutItemMethod(attributevalue, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetLayoutItemText = function (attributevalue, text)
  {
    PageMethods.DevEx.EvaluateLayoutItemMethod(attributevalue, 'SetValue(\'' + text + '\')');
  };
  PageMethods.DevEx.SetGroupLayoutItemText = function (attributevalue, text)
  {
    PageMethods.DevEx.EvaluateLayoutItemMethod(attributevalue, 'SetHeaderText(\'' + text + '\')');
  };
  PageMethods.DevEx.EvaluateTabbedLayoutItemMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('lim', attributevalue, script);
  };
  PageMethods.DevEx.EvaluateTabbedLayoutItemTabMethod = function (attributevalue, tabname, script)
  {
    PageMethods.DevEx.EvaluateTabbedLayoutItemMethod(attributevalue, 'GetTabByName(\'' + tabname + '\').' + script);
  };
  PageMethods.DevEx.SetTabbedLayoutItemVisible = function (attributevalue, tabname, visible)
  {
    PageMethods.DevEx.EvaluateTabbedLayoutItemTabMethod(attributevalue, tabname, 'SetVisible(' + visible + ')');
  };
  PageMethods.DevEx.SetTabbedLayoutItemEnabled = function (attributevalue, tabname, enabled)
  {
    PageMethods.DevEx.EvaluateTabbedLayoutItemTabMethod(attributevalue, tabname, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetTabbedLayoutItemText = function (attributevalue, tabname, text)
  {
    PageMethods.DevEx.EvaluateTabbedLayoutItemTabMethod(attributevalue, tabname, 'SetText(\'' + text + '\')');
  };
  PageMethods.DevEx.EvaluateGridViewMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('tcgi', attributevalue, script);
  };
  PageMethods.DevEx.CallGridViewPerformCallback = function (attributevalue)
  {
    PageMethods.DevEx.EvaluateGridViewMethod(attributevalue, 'PerformCallback()');
  };
  PageMethods.DevEx.EvaluateButtonMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('bi', attributevalue, script);
  };
  PageMethods.DevEx.EvaluateStandardButtonMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('sbi', attributevalue, script);
  };
  PageMethods.DevEx.EvaluateChildFormMethod = function (attributevalue, script)
  {
    PageMethods.DevEx.EvaluateObjectMethod('cfi', attributevalue, script);
  };
  PageMethods.DevEx.GetFieldValueValueOnSuccess = function (value, context)
  {
    context.SetValue(value);
  };
  PageMethods.DevEx.SetEditorLabelEnabled = function (attributevalue, enabled)
  {
    PageMethods.DevEx.EvaluateEditorLabelMethod(attributevalue, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetEditorLabelVisible = function (attributevalue, visible)
  {
    PageMethods.DevEx.EvaluateEditorLabelMethod(attributevalue, 'SetVisible(' + visible + ')');
  };
  PageMethods.DevEx.SetEditorLabelText = function (attributevalue, text)
  {
    PageMethods.DevEx.EvaluateEditorLabelMethod(attributevalue, 'SetValue(\'' + text + '\')');
  };
  PageMethods.DevEx.SetButtonEnabled = function (attributevalue, enabled)
  {
    PageMethods.DevEx.EvaluateButtonMethod(attributevalue, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetButtonVisible = function (attributevalue, visible)
  {
    PageMethods.DevEx.EvaluateButtonMethod(attributevalue, 'SetVisible(' + visible + ')');
  };
  PageMethods.DevEx.SetButtonText = function (attributevalue, text)
  {
    PageMethods.DevEx.EvaluateButtonMethod(attributevalue, 'SetText(\'' + text + '\')');
  };
  PageMethods.DevEx.SetStandardButtonEnabled = function (attributevalue, enabled)
  {
    PageMethods.DevEx.EvaluateStandardButtonMethod(attributevalue, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetStandardButtonVisible = function (attributevalue, visible)
  {
    PageMethods.DevEx.EvaluateStandardButtonMethod(attributevalue, 'SetVisible(' + visible + ')');
  };
  PageMethods.DevEx.SetStandardButtonText = function (attributevalue, text)
  {
    PageMethods.DevEx.EvaluateStandardButtonMethod(attributevalue, 'SetText(\'' + text + '\')');
  };
  PageMethods.DevEx.SetChildFormEnabled = function (attributevalue, enabled)
  {
    PageMethods.DevEx.EvaluateChildFormMethod(attributevalue, 'SetEnabled(' + enabled + ')');
  };
  PageMethods.DevEx.SetChildFormVisible = function (attributevalue, visible)
  {
    PageMethods.DevEx.EvaluateChildFormMethod(attributevalue, 'SetVisible(' + visible + ')');
  }; ";
            
            RegisterClientScript(script);
        }

        public virtual void ContentInitialize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // A fresh list is made on every request, because Dispose clears it.
            _dxList = new List<CViewDxAspNetComponentBase>();

            // A full request reads the URL and builds the data object. An update-panel request
            // restores the objects from the cache instead (under the object ID BuildDataObject
            // decodes from the query string), and ContentFinalize stores them back.
            if (!UpdatePanelActive)
            {                
                ParseUrl();
                BuildDataObject();
            } else {
                objectID = Helper.FromBase64String(Application.GetParameter<String>(ObjectIDParameterName));
                GetObjectsFromCaching();
            }

            // The update-panel helper script is registered only for pages built from a template.
            if (_isUseTemplatePage)
            {                
                RegisterUpdateUpdatePanelMethod();                
            }
        }

        public void RegisterUpdateUpdatePanelMethod() 
        {
            // Stores the page's callback URL on the client. UpdateUpdatePanel defers
            // PageMethods.UpdatePanel by 5 ms and uses the stored URL when no argument is given. A
            // given url is spliced into the timer's code text, so it is read as script source
            // rather than passed as a value.
            string strScript = 
@" PageMethods.callbackUrl = '" + urlWithVirtualPath + @"';
  function UpdateUpdatePanel(url) 
  {
    if ( (typeof (url) === 'undefined') || (typeof (url) === null) )
        window.setTimeout('PageMethods.UpdatePanel(PageMethods.callbackUrl);', 5);
    else
       window.setTimeout('PageMethods.UpdatePanel(' + url + ');', 5);
  }; ";
            
            RegisterClientScript(strScript);
        }

        public override string GetOnUnloadScript()
        {
            // A refresh is requested only when unload events are allowed and a reference object ID
            // is present. On unload, the parent window's RefreshRecords then receives that ID.
            bool need_reload = AllowFireOnUnload && ! String.IsNullOrEmpty(ReferenceObjectID);
            string onunloadscript = "";

            if (need_reload)
                onunloadscript = @" window.parent.PageMethods.RefreshRecords('" + ReferenceObjectID + "'); ";

            return base.GetOnUnloadScript() + onunloadscript;
        }

        public virtual void ContentFinalize(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // Stores the page objects in the cache so that the next update-panel request can
            // restore them in ContentInitialize.
            CachingObjects();
        }

        public virtual string GetTORDAZAWindowName()
        {
            // Both the modal window and the div container get this name. For example, a part named
            // Orders gives TORDAZAWindow_Orders.
            return "TORDAZAWindow_" + _part.PartName;
        }        
        #endregion

        #region static public methods        
        public static string GetPageTitle(CPartFormInfo FormInfo, CPartBase Part, CDataObjectBase Table, CPartPageRecordProcessType RecordOpenType)
        {
            string viewTitle = "";

            // A caption from the arrival tree takes precedence over the form caption. Either
            // caption is translated from the database when multi-language is enabled.
            CArrivalTreeItemInfo treeItemInfo = GetTreeItemFromArrivalTrees();

            if (treeItemInfo != null)
            {
                viewTitle = CPageBase.Application.MultiLanguageEnabled ? CPageBase.GetLabelFromDB(CPageBase.Application.VirtualPath, treeItemInfo.Caption) : treeItemInfo.Caption;
            }
            else
            {
                viewTitle = CPageBase.Application.MultiLanguageEnabled ? CPageBase.GetLabelFromDB(CPageBase.Application.VirtualPath, FormInfo.Caption) : FormInfo.Caption;
            }

            // The record's identity values are appended only when the table has an active row
            // (Position is not -1) and the table's object info equals the form's part table info.
            if ((Table != null)
                &&
                (Table.Position != -1)
                && (Table.ObjectInfo == FormInfo.PartTableInfo))
            {
                DataRowView activeRowView = Table.ActiveRowView;
                string recordTitle = CProjectHelper.GetFieldValuesText(FormInfo.PartTableInfo.IdentityFields.Fields, activeRowView, false);

                if (!String.IsNullOrEmpty(recordTitle))
                {
                    viewTitle += "  [" + recordTitle + "]  ";
                }
            }

            if (Part != null)
            {
                // The state label opens with "[ " and is closed by one of the branches below. For
                // example, Edit with unsaved changes gives "[ Edit (*) ]", and Edit without
                // changes gives "[ Edit ]". A New record with changes gets only " (*) ", and a New
                // record without changes gets nothing.
                string recordState = "";

                if (RecordOpenType != CPartPageRecordProcessType.New)
                {
                    recordState = "[ " + (CPageBase.Application.MultiLanguageEnabled ? CPageBase.GetLabelFromDB(CPageBase.Application.VirtualPath, Enum.GetName(typeof(CPartPageRecordProcessType), RecordOpenType)) : Enum.GetName(typeof(CPartPageRecordProcessType), RecordOpenType));
                }

                if (Part.Modified)
                {
                    viewTitle += String.IsNullOrEmpty(recordState) ? " (*) " : recordState + " (*) ]";
                }
                else if (!Part.Modified && (RecordOpenType != CPartPageRecordProcessType.New))
                {
                    viewTitle += recordState + " ]";
                }

                // When another user holds the record, the UsedByAnotherUser label is formatted
                // with that user's name and appended in brackets.
                if (Part.RecordOwnerExists)
                {
                    viewTitle += "  [" + String.Format(CPageBase.GetLabelFromDB(CPageBase.Application.VirtualPath, UsedByAnotherUser), Part.RecordOwnerUserName) + "] ";
                }
            }

            return viewTitle;
        }        
        #endregion

        #region protected methods
        public virtual void CreateTORDAZAWindow()
        {
            // Only Modal forms get a window with a header, an icon and a computed size. Every
            // other display type gets a bare div container with the same name.
            if (_part.PartInfo.FormInfo.DisplayType == CFormDisplayType.Modal)
            {
                tordazaWnd = new TORDAZAWindow(HtmlVirtualHelper.ViewContext, new ClientSideObjectWriterFactory());                
                tordazaWnd.header_height = tordazaWnd_HeaderHeight;
                mainControl = tordazaWnd;

                Type tpcn = typeof(TORDAZAWindow);

                // Tags the window with the class name that the lookup table maps to the window
                // type. AddComponentFilesToList then registers the files this component needs.
                tordazaWnd.HtmlAttributes[ThirdPartyComponentClassName] = CTelerikComponentRequiredJsList.ComponentTypeToTPCCN[tpcn];

                AddComponentFilesToList(tordazaWnd);

                // The title is built from the form, the part, the table and the open type. It is
                // left empty when there is no form info.
                if (_formInfo != null)
                {
                    PageTitle = GetPageTitle(_formInfo, _part, _table, _recordOpenType);
                }
                else
                {
                    PageTitle = "";
                }

                CArrivalTreeItemInfo treeItemInfo = GetTreeItemFromArrivalTrees();

                // The icon comes from the arrival tree item's image caption if one is found.
                // Otherwise a copy icon is chosen before an edit icon, and when neither flag is
                // set imageUrl is not assigned here.
                if (treeItemInfo != null)
                {
                    tordazaWnd.imageUrl = CHttpApplication.FrameworkResourcePrefix + "?" + CFrameworkResourceModule.QueryKeyName + "=" + treeItemInfo.ImageInfo.Caption;
                }
                else
                {
                    if (_copyRecord)
                    {
                        tordazaWnd.imageUrl = CHttpApplication.FrameworkResourcePrefix + "?" + CFrameworkResourceModule.QueryKeyName + "=MenuBar_Copy.png";
                    }
                    else if (_editRecord)
                    {
                        tordazaWnd.imageUrl = CHttpApplication.FrameworkResourcePrefix + "?" + CFrameworkResourceModule.QueryKeyName + "=MenuBar_Edit.png";
                    }
                }

                tordazaWnd.Name = GetTORDAZAWindowName();
                // Width = (form width + extra width) × the factor, with the product truncated to int.
                // For example, a width of 600, an extra of 20 and a factor of 1.5 give 620 × 1.5 = 930.
                // These lines also need _formInfo to be set, even though the title code above allows
                // it to be null.
                tordazaWnd.width = (int)((_formInfo.Size.Width + CPageBase.Application.PartPageExtraWidth) * CPageBase.Application.PartPageWidthFactor);
                // Height = (form height + header height + extra height) × the factor, truncated to
                // int. For example, 400 + 30 + 10 with a factor of 1.0 gives 440.
                tordazaWnd.height = (int)((_formInfo.Size.Height + tordazaWnd.header_height + CPageBase.Application.PartPageExtraHeight) * CPageBase.Application.PartPageHeightFactor);                

                // The toolbar height is added after the factor is applied, so it is not scaled. It
                // matches the pixel height that CreateMenuComponent gives the menu.
                if (_formInfo.CreateToolbar)
                {
                    tordazaWnd.height += CRecordListPage.menuStandart_Height;
                }
            }
            else 
            {
                DivComponentBuilder div = CPageBase.Application.HtmlVirtualHelper.Telerik().TORDAZADivContainer();
                mainControl = div.ToComponent();
                mainControl.Name = GetTORDAZAWindowName();
            }
        }

        /// <summary>
        /// Requires CreateTORDAZAWindow to have run first, since the menu is added to mainControl.
        /// </summary>
        public virtual void CreateMenuComponent()
        {
            // No menu is built when the form has no toolbar, and menuStandart then stays null.
            if (_formInfo.CreateToolbar)
            {
                MenuBuilder menuBuilder = HtmlVirtualHelper.Telerik().Menu();
                
                // OpenOnClick(false) makes submenus open on hover, and the zero durations below
                // turn off open and close animation.
                menuBuilder.OpenOnClick(false);
                menuBuilder.Orientation(MenuOrientation.Horizontal);               
                menuStandart = menuBuilder.ToComponent();
                menuStandart.Effects.OpenDuration = 0;
                menuStandart.Effects.CloseDuration = 0;
                // The inline height uses the same constant that CreateTORDAZAWindow adds to the
                // window height, so the form area keeps its computed size.
                menuStandart.HtmlAttributes["style"] = "height: " + CRecordListPage.menuStandart_Height.ToString() + "px; margin-bottom: 1px;";                
                menuStandart.Name = "TORDAZAMenu_" + _part.PartName;

                Type tpcn = typeof(Menu);

                // As with the window, the class-name attribute comes from the type lookup.
                // MenuMainAttributeValue is written as both the attribute name and its value to
                // mark this as the main menu.
                menuStandart.HtmlAttributes[ThirdPartyComponentClassName] = CTelerikComponentRequiredJsList.ComponentTypeToTPCCN[tpcn];
                menuStandart.HtmlAttributes[MenuMainAttributeValue] = MenuMainAttributeValue;
                    
                // Added as a child of the window or div built earlier. Its component files are
                // registered afterwards.
                mainControl.ChildrenList.Add(menuStandart);

                AddComponentFilesToList(menuStandart);
            }
        }

        #endregion
    }
}
