namespace Framework.Project.Web.Mvc.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture = new global::System.Globalization.CultureInfo("en");
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.Project.Web.Mvc.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        public static string strActiveFilter
        {
            get
            {
                return ResourceManager.GetString("strActiveFilter", resourceCulture);
            }
        }
        
        public static string strActiveReport
        {
            get
            {
                return ResourceManager.GetString("strActiveReport", resourceCulture);
            }
        }
        
        public static string strAdd
        {
            get
            {
                return ResourceManager.GetString("strAdd", resourceCulture);
            }
        }
        
        public static string strAdded
        {
            get
            {
                return ResourceManager.GetString("strAdded", resourceCulture);
            }
        }
        
        public static string strAddLink
        {
            get
            {
                return ResourceManager.GetString("strAddLink", resourceCulture);
            }
        }
        
        public static string strAll
        {
            get
            {
                return ResourceManager.GetString("strAll", resourceCulture);
            }
        }
        
        public static string strAllowedFileExtensions
        {
            get
            {
                return ResourceManager.GetString("strAllowedFileExtensions", resourceCulture);
            }
        }
        
        public static string strCancel
        {
            get
            {
                return ResourceManager.GetString("strCancel", resourceCulture);
            }
        }
        
        public static string strChange
        {
            get
            {
                return ResourceManager.GetString("strChange", resourceCulture);
            }
        }
        
        public static string strChangePassword
        {
            get
            {
                return ResourceManager.GetString("strChangePassword", resourceCulture);
            }
        }
        
        public static string strCheck
        {
            get
            {
                return ResourceManager.GetString("strCheck", resourceCulture);
            }
        }
        
        public static string strCheckAndClose
        {
            get
            {
                return ResourceManager.GetString("strCheckAndClose", resourceCulture);
            }
        }
        
        public static string strChoose
        {
            get
            {
                return ResourceManager.GetString("strChoose", resourceCulture);
            }
        }
        
        public static string strChooseItem
        {
            get
            {
                return ResourceManager.GetString("strChooseItem", resourceCulture);
            }
        }
        
        public static string strClear
        {
            get
            {
                return ResourceManager.GetString("strClear", resourceCulture);
            }
        }
        
        public static string strClose
        {
            get
            {
                return ResourceManager.GetString("strClose", resourceCulture);
            }
        }
        
        public static string strCopy
        {
            get
            {
                return ResourceManager.GetString("strCopy", resourceCulture);
            }
        }
        
        public static string strDay
        {
            get
            {
                return ResourceManager.GetString("strDay", resourceCulture);
            }
        }
        
        public static string strDelete
        {
            get
            {
                return ResourceManager.GetString("strDelete", resourceCulture);
            }
        }
        
        public static string strDeleteAll
        {
            get
            {
                return ResourceManager.GetString("strDeleteAll", resourceCulture);
            }
        }
        
        public static string strDownload
        {
            get
            {
                return ResourceManager.GetString("strDownload", resourceCulture);
            }
        }
        
        public static string strEdit
        {
            get
            {
                return ResourceManager.GetString("strEdit", resourceCulture);
            }
        }
        
        public static string strEditMode
        {
            get
            {
                return ResourceManager.GetString("strEditMode", resourceCulture);
            }
        }
        
        public static string strEndSession
        {
            get
            {
                return ResourceManager.GetString("strEndSession", resourceCulture);
            }
        }
        
        public static string strEnlarge
        {
            get
            {
                return ResourceManager.GetString("strEnlarge", resourceCulture);
            }
        }
        
        public static string strErrorInfo
        {
            get
            {
                return ResourceManager.GetString("strErrorInfo", resourceCulture);
            }
        }
        
        public static string strExport
        {
            get
            {
                return ResourceManager.GetString("strExport", resourceCulture);
            }
        }
        
        public static string strFile
        {
            get
            {
                return ResourceManager.GetString("strFile", resourceCulture);
            }
        }
        
        public static string strFileName
        {
            get
            {
                return ResourceManager.GetString("strFileName", resourceCulture);
            }
        }
        
        public static string strFilter
        {
            get
            {
                return ResourceManager.GetString("strFilter", resourceCulture);
            }
        }
        
        public static string strFilterBarClear
        {
            get
            {
                return ResourceManager.GetString("strFilterBarClear", resourceCulture);
            }
        }
        
        public static string strFilterBarCreateFilter
        {
            get
            {
                return ResourceManager.GetString("strFilterBarCreateFilter", resourceCulture);
            }
        }
        
        public static string strFilterControlPopupCaption
        {
            get
            {
                return ResourceManager.GetString("strFilterControlPopupCaption", resourceCulture);
            }
        }
        
        public static string strFilters
        {
            get
            {
                return ResourceManager.GetString("strFilters", resourceCulture);
            }
        }
        
        public static string strFind
        {
            get
            {
                return ResourceManager.GetString("strFind", resourceCulture);
            }
        }
        
        public static string strFirst
        {
            get
            {
                return ResourceManager.GetString("strFirst", resourceCulture);
            }
        }
        
        public static string strGridEmptyDataRow
        {
            get
            {
                return ResourceManager.GetString("strGridEmptyDataRow", resourceCulture);
            }
        }
        
        public static string strGridGroupContinuedOnNextPage
        {
            get
            {
                return ResourceManager.GetString("strGridGroupContinuedOnNextPage", resourceCulture);
            }
        }
        
        public static string strGridGroupPanel
        {
            get
            {
                return ResourceManager.GetString("strGridGroupPanel", resourceCulture);
            }
        }
        
        public static string strGridSummaryText
        {
            get
            {
                return ResourceManager.GetString("strGridSummaryText", resourceCulture);
            }
        }
        
        public static string strHeaderFilterShowAll
        {
            get
            {
                return ResourceManager.GetString("strHeaderFilterShowAll", resourceCulture);
            }
        }
        
        public static string strInvalidValue
        {
            get
            {
                return ResourceManager.GetString("strInvalidValue", resourceCulture);
            }
        }
        
        public static string strLast
        {
            get
            {
                return ResourceManager.GetString("strLast", resourceCulture);
            }
        }
        
        public static string strLastChanged
        {
            get
            {
                return ResourceManager.GetString("strLastChanged", resourceCulture);
            }
        }
        
        public static string strLoadFile
        {
            get
            {
                return ResourceManager.GetString("strLoadFile", resourceCulture);
            }
        }
        
        public static string strLoadImage
        {
            get
            {
                return ResourceManager.GetString("strLoadImage", resourceCulture);
            }
        }
        
        public static string strMaxFileSize
        {
            get
            {
                return ResourceManager.GetString("strMaxFileSize", resourceCulture);
            }
        }
        
        public static string strMaxImageSize
        {
            get
            {
                return ResourceManager.GetString("strMaxImageSize", resourceCulture);
            }
        }
        
        public static string strMonth
        {
            get
            {
                return ResourceManager.GetString("strMonth", resourceCulture);
            }
        }
        
        public static string strMoveDown
        {
            get
            {
                return ResourceManager.GetString("strMoveDown", resourceCulture);
            }
        }
        
        public static string strMoveUp
        {
            get
            {
                return ResourceManager.GetString("strMoveUp", resourceCulture);
            }
        }
        
        public static string strMustBeFilled
        {
            get
            {
                return ResourceManager.GetString("strMustBeFilled", resourceCulture);
            }
        }
        
        public static string strNew
        {
            get
            {
                return ResourceManager.GetString("strNew", resourceCulture);
            }
        }
        
        public static string strNewPassword
        {
            get
            {
                return ResourceManager.GetString("strNewPassword", resourceCulture);
            }
        }
        
        public static string strNewPasswordConfirmation
        {
            get
            {
                return ResourceManager.GetString("strNewPasswordConfirmation", resourceCulture);
            }
        }
        
        public static string strNext
        {
            get
            {
                return ResourceManager.GetString("strNext", resourceCulture);
            }
        }
        
        public static string strNoError
        {
            get
            {
                return ResourceManager.GetString("strNoError", resourceCulture);
            }
        }
        
        public static string strNone
        {
            get
            {
                return ResourceManager.GetString("strNone", resourceCulture);
            }
        }
        
        public static string strOk
        {
            get
            {
                return ResourceManager.GetString("strOk", resourceCulture);
            }
        }
        
        public static string strOpen
        {
            get
            {
                return ResourceManager.GetString("strOpen", resourceCulture);
            }
        }
        
        public static string strPage
        {
            get
            {
                return ResourceManager.GetString("strPage", resourceCulture);
            }
        }
        
        public static string strPageSettings
        {
            get
            {
                return ResourceManager.GetString("strPageSettings", resourceCulture);
            }
        }
        
        public static string strPassword
        {
            get
            {
                return ResourceManager.GetString("strPassword", resourceCulture);
            }
        }
        
        public static string strPrevious
        {
            get
            {
                return ResourceManager.GetString("strPrevious", resourceCulture);
            }
        }
        
        public static string strPrint
        {
            get
            {
                return ResourceManager.GetString("strPrint", resourceCulture);
            }
        }
        
        public static string strPrintPreview
        {
            get
            {
                return ResourceManager.GetString("strPrintPreview", resourceCulture);
            }
        }
        
        public static string strProcessing
        {
            get
            {
                return ResourceManager.GetString("strProcessing", resourceCulture);
            }
        }
        
        public static string strRecordInfo
        {
            get
            {
                return ResourceManager.GetString("strRecordInfo", resourceCulture);
            }
        }
        
        public static string strRecordListGridEmptyDataRow
        {
            get
            {
                return ResourceManager.GetString("strRecordListGridEmptyDataRow", resourceCulture);
            }
        }
        
        public static string strRecordsPerPage
        {
            get
            {
                return ResourceManager.GetString("strRecordsPerPage", resourceCulture);
            }
        }
        
        public static string strRefresh
        {
            get
            {
                return ResourceManager.GetString("strRefresh", resourceCulture);
            }
        }
        
        public static string strRememberMe
        {
            get
            {
                return ResourceManager.GetString("strRememberMe", resourceCulture);
            }
        }
        
        public static string strRemove
        {
            get
            {
                return ResourceManager.GetString("strRemove", resourceCulture);
            }
        }
        
        public static string strRemoveAll
        {
            get
            {
                return ResourceManager.GetString("strRemoveAll", resourceCulture);
            }
        }
        
        public static string strReports
        {
            get
            {
                return ResourceManager.GetString("strReports", resourceCulture);
            }
        }
        
        public static string strRowID
        {
            get
            {
                return ResourceManager.GetString("strRowID", resourceCulture);
            }
        }
        
        public static string strSave
        {
            get
            {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }
        
        public static string strSaveAndClose
        {
            get
            {
                return ResourceManager.GetString("strSaveAndClose", resourceCulture);
            }
        }
        
        public static string strSaveAndNew
        {
            get
            {
                return ResourceManager.GetString("strSaveAndNew", resourceCulture);
            }
        }
        
        public static string strSelectAll
        {
            get
            {
                return ResourceManager.GetString("strSelectAll", resourceCulture);
            }
        }
        
        public static string strSelectAllUnSelectAll
        {
            get
            {
                return ResourceManager.GetString("strSelectAllUnSelectAll", resourceCulture);
            }
        }
        
        public static string strSessionWillBeEndedWantToContinue
        {
            get
            {
                return ResourceManager.GetString("strSessionWillBeEndedWantToContinue", resourceCulture);
            }
        }
        
        public static string strTextFilter
        {
            get
            {
                return ResourceManager.GetString("strTextFilter", resourceCulture);
            }
        }
        
        public static string strTextFind
        {
            get
            {
                return ResourceManager.GetString("strTextFind", resourceCulture);
            }
        }
        
        public static string strTheme
        {
            get
            {
                return ResourceManager.GetString("strTheme", resourceCulture);
            }
        }
        
        public static string strToday
        {
            get
            {
                return ResourceManager.GetString("strToday", resourceCulture);
            }
        }
        
        public static string strTomorrow
        {
            get
            {
                return ResourceManager.GetString("strTomorrow", resourceCulture);
            }
        }
        
        public static string strUnlimited
        {
            get
            {
                return ResourceManager.GetString("strUnlimited", resourceCulture);
            }
        }
        
        public static string strUnSelectAll
        {
            get
            {
                return ResourceManager.GetString("strUnSelectAll", resourceCulture);
            }
        }
        
        public static string strUpload
        {
            get
            {
                return ResourceManager.GetString("strUpload", resourceCulture);
            }
        }
        
        public static string strUploadControlFileDoesNotExistErrorText
        {
            get
            {
                return ResourceManager.GetString("strUploadControlFileDoesNotExistErrorText", resourceCulture);
            }
        }
        
        public static string strUploadControlGeneralErrorText
        {
            get
            {
                return ResourceManager.GetString("strUploadControlGeneralErrorText", resourceCulture);
            }
        }
        
        public static string strUploadControlMaxFileSizeErrorText
        {
            get
            {
                return ResourceManager.GetString("strUploadControlMaxFileSizeErrorText", resourceCulture);
            }
        }
        
        public static string strUploadControlNotAllowedFileExtensionErrorText
        {
            get
            {
                return ResourceManager.GetString("strUploadControlNotAllowedFileExtensionErrorText", resourceCulture);
            }
        }
        
        public static string strUserEntry
        {
            get
            {
                return ResourceManager.GetString("strUserEntry", resourceCulture);
            }
        }
        
        public static string strUserName
        {
            get
            {
                return ResourceManager.GetString("strUserName", resourceCulture);
            }
        }
        
        public static string strValue
        {
            get
            {
                return ResourceManager.GetString("strValue", resourceCulture);
            }
        }
        
        public static string strView
        {
            get
            {
                return ResourceManager.GetString("strView", resourceCulture);
            }
        }
        
        public static string strViewMode
        {
            get
            {
                return ResourceManager.GetString("strViewMode", resourceCulture);
            }
        }
        
        public static string strWantToCancelChanges
        {
            get
            {
                return ResourceManager.GetString("strWantToCancelChanges", resourceCulture);
            }
        }
        
        public static string strWebServerUnavaliable
        {
            get
            {
                return ResourceManager.GetString("strWebServerUnavaliable", resourceCulture);
            }
        }
        
        public static string strYear
        {
            get
            {
                return ResourceManager.GetString("strYear", resourceCulture);
            }
        }
        
        public static string strYesterday
        {
            get
            {
                return ResourceManager.GetString("strYesterday", resourceCulture);
            }
        }
    }
}
