#pragma warning disable 1591

namespace Framework.Project.Common.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.Project.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static global::System.Drawing.Bitmap BO_Reports {
            get {
                object obj = ResourceManager.GetObject("BO_Reports", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap BO_Unknown {
            get {
                object obj = ResourceManager.GetObject("BO_Unknown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Category {
            get {
                object obj = ResourceManager.GetObject("Category", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap component {
            get {
                object obj = ResourceManager.GetObject("component", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap events16x16 {
            get {
                object obj = ResourceManager.GetObject("events16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Form {
            get {
                object obj = ResourceManager.GetObject("Form", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string strAreYouSureToDoThis {
            get {
                return ResourceManager.GetString("strAreYouSureToDoThis", resourceCulture);
            }
        }
        
        public static string strChangePasswordExplanation {
            get {
                return ResourceManager.GetString("strChangePasswordExplanation", resourceCulture);
            }
        }
        
        public static string strChecked {
            get {
                return ResourceManager.GetString("strChecked", resourceCulture);
            }
        }
        
        public static string strCommands {
            get {
                return ResourceManager.GetString("strCommands", resourceCulture);
            }
        }
        
        public static string strCouldntFindActiveRecord {
            get {
                return ResourceManager.GetString("strCouldntFindActiveRecord", resourceCulture);
            }
        }
        
        public static string strCouldntLocateToFirstRecord {
            get {
                return ResourceManager.GetString("strCouldntLocateToFirstRecord", resourceCulture);
            }
        }
        
        public static string strCouldntLocateToLastRecord {
            get {
                return ResourceManager.GetString("strCouldntLocateToLastRecord", resourceCulture);
            }
        }
        
        public static string strHaveNoRight {
            get {
                return ResourceManager.GetString("strHaveNoRight", resourceCulture);
            }
        }
        
        public static string strIndeterminate {
            get {
                return ResourceManager.GetString("strIndeterminate", resourceCulture);
            }
        }
        
        public static string strListMustBeUnSorted {
            get {
                return ResourceManager.GetString("strListMustBeUnSorted", resourceCulture);
            }
        }
        
        public static string strLoadedByAnotherUser {
            get {
                return ResourceManager.GetString("strLoadedByAnotherUser", resourceCulture);
            }
        }
        
        public static string strManagedViews {
            get {
                return ResourceManager.GetString("strManagedViews", resourceCulture);
            }
        }
        
        public static string strNewPasswordAndNewPasswordConfirmationAreNotSame {
            get {
                return ResourceManager.GetString("strNewPasswordAndNewPasswordConfirmationAreNotSame", resourceCulture);
            }
        }
        
        public static string strNoNextRecord {
            get {
                return ResourceManager.GetString("strNoNextRecord", resourceCulture);
            }
        }
        
        public static string strNoPreviousRecord {
            get {
                return ResourceManager.GetString("strNoPreviousRecord", resourceCulture);
            }
        }
        
        public static string strPartMainTableFormNotAssigned {
            get {
                return ResourceManager.GetString("strPartMainTableFormNotAssigned", resourceCulture);
            }
        }
        
        public static string strPartManagers {
            get {
                return ResourceManager.GetString("strPartManagers", resourceCulture);
            }
        }
        
        public static string strParts {
            get {
                return ResourceManager.GetString("strParts", resourceCulture);
            }
        }
        
        public static string strPartTableFormNotAssigned {
            get {
                return ResourceManager.GetString("strPartTableFormNotAssigned", resourceCulture);
            }
        }
        
        public static string strPasswordAndNewPasswordCanNotBeSame {
            get {
                return ResourceManager.GetString("strPasswordAndNewPasswordCanNotBeSame", resourceCulture);
            }
        }
        
        public static string strPasswordNewPasswordNewPasswordConfirmationCanNotBeEmpty {
            get {
                return ResourceManager.GetString("strPasswordNewPasswordNewPasswordConfirmationCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string strReports {
            get {
                return ResourceManager.GetString("strReports", resourceCulture);
            }
        }
        
        public static string strSqlCommands {
            get {
                return ResourceManager.GetString("strSqlCommands", resourceCulture);
            }
        }
        
        public static string strStillSureToDelete {
            get {
                return ResourceManager.GetString("strStillSureToDelete", resourceCulture);
            }
        }
        
        public static string strSubObjects {
            get {
                return ResourceManager.GetString("strSubObjects", resourceCulture);
            }
        }
        
        public static string strSureToDelete {
            get {
                return ResourceManager.GetString("strSureToDelete", resourceCulture);
            }
        }
        
        public static string strSureToDeleteAll {
            get {
                return ResourceManager.GetString("strSureToDeleteAll", resourceCulture);
            }
        }
        
        public static string strSureToEndSession {
            get {
                return ResourceManager.GetString("strSureToEndSession", resourceCulture);
            }
        }
        
        public static string strSureToRemove {
            get {
                return ResourceManager.GetString("strSureToRemove", resourceCulture);
            }
        }
        
        public static string strSureToRemoveAll {
            get {
                return ResourceManager.GetString("strSureToRemoveAll", resourceCulture);
            }
        }
        
        public static string strTable {
            get {
                return ResourceManager.GetString("strTable", resourceCulture);
            }
        }
        
        public static string strTables {
            get {
                return ResourceManager.GetString("strTables", resourceCulture);
            }
        }
        
        public static string strThisProcessCanNotBeDone {
            get {
                return ResourceManager.GetString("strThisProcessCanNotBeDone", resourceCulture);
            }
        }
        
        public static string strUnchecked {
            get {
                return ResourceManager.GetString("strUnchecked", resourceCulture);
            }
        }
        
        public static string strUnitedViews {
            get {
                return ResourceManager.GetString("strUnitedViews", resourceCulture);
            }
        }
        
        public static string strUnManagedViews {
            get {
                return ResourceManager.GetString("strUnManagedViews", resourceCulture);
            }
        }
        
        public static string strUserReports {
            get {
                return ResourceManager.GetString("strUserReports", resourceCulture);
            }
        }
        
        public static string strViews {
            get {
                return ResourceManager.GetString("strViews", resourceCulture);
            }
        }
        
        public static string strWantToChangePassword {
            get {
                return ResourceManager.GetString("strWantToChangePassword", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap table {
            get {
                object obj = ResourceManager.GetObject("table", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap table_view {
            get {
                object obj = ResourceManager.GetObject("table_view", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap text_code {
            get {
                object obj = ResourceManager.GetObject("text_code", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
