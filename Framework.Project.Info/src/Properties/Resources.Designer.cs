namespace Framework.Project.Info.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.Project.Info.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string strAuthenticationAccountDisabled {
            get {
                return ResourceManager.GetString("strAuthenticationAccountDisabled", resourceCulture);
            }
        }

        internal static string strAuthenticationAccountExpired {
            get {
                return ResourceManager.GetString("strAuthenticationAccountExpired", resourceCulture);
            }
        }

        internal static string strAuthenticationAuthenticatedBefore {
            get {
                return ResourceManager.GetString("strAuthenticationAuthenticatedBefore", resourceCulture);
            }
        }

        internal static string strAuthenticationError {
            get {
                return ResourceManager.GetString("strAuthenticationError", resourceCulture);
            }
        }

        internal static string strAuthenticationMustChangePassword {
            get {
                return ResourceManager.GetString("strAuthenticationMustChangePassword", resourceCulture);
            }
        }

        internal static string strAuthenticationPasswordExpired {
            get {
                return ResourceManager.GetString("strAuthenticationPasswordExpired", resourceCulture);
            }
        }

        internal static string strAuthenticationServerNotFound {
            get {
                return ResourceManager.GetString("strAuthenticationServerNotFound", resourceCulture);
            }
        }

        internal static string strAuthenticationSuccessfull {
            get {
                return ResourceManager.GetString("strAuthenticationSuccessfull", resourceCulture);
            }
        }

        internal static string strAuthenticationUnSuccessfull {
            get {
                return ResourceManager.GetString("strAuthenticationUnSuccessfull", resourceCulture);
            }
        }

        internal static string strBegin {
            get {
                return ResourceManager.GetString("strBegin", resourceCulture);
            }
        }

        internal static string strBetween {
            get {
                return ResourceManager.GetString("strBetween", resourceCulture);
            }
        }

        internal static string strCancel {
            get {
                return ResourceManager.GetString("strCancel", resourceCulture);
            }
        }

        internal static string strCancelAndClose {
            get {
                return ResourceManager.GetString("strCancelAndClose", resourceCulture);
            }
        }

        internal static string strChangePasswordCanNotChangePassword {
            get {
                return ResourceManager.GetString("strChangePasswordCanNotChangePassword", resourceCulture);
            }
        }

        internal static string strChangePasswordEmptyPassword {
            get {
                return ResourceManager.GetString("strChangePasswordEmptyPassword", resourceCulture);
            }
        }

        internal static string strChangePasswordRepeatedPassword {
            get {
                return ResourceManager.GetString("strChangePasswordRepeatedPassword", resourceCulture);
            }
        }

        internal static string strChangePasswordSamePassword {
            get {
                return ResourceManager.GetString("strChangePasswordSamePassword", resourceCulture);
            }
        }

        internal static string strChangePasswordSuccessfull {
            get {
                return ResourceManager.GetString("strChangePasswordSuccessfull", resourceCulture);
            }
        }

        internal static string strChangePasswordUnSuccessfull {
            get {
                return ResourceManager.GetString("strChangePasswordUnSuccessfull", resourceCulture);
            }
        }

        internal static string strChangePasswordWeakPassword {
            get {
                return ResourceManager.GetString("strChangePasswordWeakPassword", resourceCulture);
            }
        }

        internal static string strChangePasswordWrongPassword {
            get {
                return ResourceManager.GetString("strChangePasswordWrongPassword", resourceCulture);
            }
        }

        internal static string strChangePasswordWrongPasswordLength {
            get {
                return ResourceManager.GetString("strChangePasswordWrongPasswordLength", resourceCulture);
            }
        }

        internal static string strCheck {
            get {
                return ResourceManager.GetString("strCheck", resourceCulture);
            }
        }

        internal static string strCheckAndClose {
            get {
                return ResourceManager.GetString("strCheckAndClose", resourceCulture);
            }
        }

        internal static string strClose {
            get {
                return ResourceManager.GetString("strClose", resourceCulture);
            }
        }

        internal static string strCopy {
            get {
                return ResourceManager.GetString("strCopy", resourceCulture);
            }
        }

        internal static string strDelete {
            get {
                return ResourceManager.GetString("strDelete", resourceCulture);
            }
        }

        internal static string strDeleteAll {
            get {
                return ResourceManager.GetString("strDeleteAll", resourceCulture);
            }
        }

        internal static string strEditMode {
            get {
                return ResourceManager.GetString("strEditMode", resourceCulture);
            }
        }

        internal static string strEnd {
            get {
                return ResourceManager.GetString("strEnd", resourceCulture);
            }
        }

        internal static string strEqual {
            get {
                return ResourceManager.GetString("strEqual", resourceCulture);
            }
        }

        internal static string strFind {
            get {
                return ResourceManager.GetString("strFind", resourceCulture);
            }
        }

        internal static string strFirst {
            get {
                return ResourceManager.GetString("strFirst", resourceCulture);
            }
        }

        internal static string strFirstQuarter {
            get {
                return ResourceManager.GetString("strFirstQuarter", resourceCulture);
            }
        }

        internal static string strForthQuarter {
            get {
                return ResourceManager.GetString("strForthQuarter", resourceCulture);
            }
        }

        internal static string strGreat {
            get {
                return ResourceManager.GetString("strGreat", resourceCulture);
            }
        }

        internal static string strGreatEqual {
            get {
                return ResourceManager.GetString("strGreatEqual", resourceCulture);
            }
        }

        internal static string strInclude {
            get {
                return ResourceManager.GetString("strInclude", resourceCulture);
            }
        }

        internal static string strInList {
            get {
                return ResourceManager.GetString("strInList", resourceCulture);
            }
        }

        internal static string strIsNull {
            get {
                return ResourceManager.GetString("strIsNull", resourceCulture);
            }
        }

        internal static string strLast {
            get {
                return ResourceManager.GetString("strLast", resourceCulture);
            }
        }

        internal static string strLast15Days {
            get {
                return ResourceManager.GetString("strLast15Days", resourceCulture);
            }
        }

        internal static string strLast30Days {
            get {
                return ResourceManager.GetString("strLast30Days", resourceCulture);
            }
        }

        internal static string strLast60Days {
            get {
                return ResourceManager.GetString("strLast60Days", resourceCulture);
            }
        }

        internal static string strLast7Days {
            get {
                return ResourceManager.GetString("strLast7Days", resourceCulture);
            }
        }

        internal static string strLast90Days {
            get {
                return ResourceManager.GetString("strLast90Days", resourceCulture);
            }
        }

        internal static string strLastMonth {
            get {
                return ResourceManager.GetString("strLastMonth", resourceCulture);
            }
        }

        internal static string strLastQuarter {
            get {
                return ResourceManager.GetString("strLastQuarter", resourceCulture);
            }
        }

        internal static string strLastWeek {
            get {
                return ResourceManager.GetString("strLastWeek", resourceCulture);
            }
        }

        internal static string strLastYear {
            get {
                return ResourceManager.GetString("strLastYear", resourceCulture);
            }
        }

        internal static string strLess {
            get {
                return ResourceManager.GetString("strLess", resourceCulture);
            }
        }

        internal static string strLessEqual {
            get {
                return ResourceManager.GetString("strLessEqual", resourceCulture);
            }
        }

        internal static string strLike {
            get {
                return ResourceManager.GetString("strLike", resourceCulture);
            }
        }

        internal static string strMoveDown {
            get {
                return ResourceManager.GetString("strMoveDown", resourceCulture);
            }
        }

        internal static string strMoveUp {
            get {
                return ResourceManager.GetString("strMoveUp", resourceCulture);
            }
        }

        internal static string strNew {
            get {
                return ResourceManager.GetString("strNew", resourceCulture);
            }
        }

        internal static string strNext {
            get {
                return ResourceManager.GetString("strNext", resourceCulture);
            }
        }

        internal static string strNextMonth {
            get {
                return ResourceManager.GetString("strNextMonth", resourceCulture);
            }
        }

        internal static string strNextQuarter {
            get {
                return ResourceManager.GetString("strNextQuarter", resourceCulture);
            }
        }

        internal static string strNextWeek {
            get {
                return ResourceManager.GetString("strNextWeek", resourceCulture);
            }
        }

        internal static string strNextYear {
            get {
                return ResourceManager.GetString("strNextYear", resourceCulture);
            }
        }

        internal static string strNone {
            get {
                return ResourceManager.GetString("strNone", resourceCulture);
            }
        }

        internal static string strNotBegin {
            get {
                return ResourceManager.GetString("strNotBegin", resourceCulture);
            }
        }

        internal static string strNotBetween {
            get {
                return ResourceManager.GetString("strNotBetween", resourceCulture);
            }
        }

        internal static string strNotEnd {
            get {
                return ResourceManager.GetString("strNotEnd", resourceCulture);
            }
        }

        internal static string strNotEqual {
            get {
                return ResourceManager.GetString("strNotEqual", resourceCulture);
            }
        }

        internal static string strNotInclude {
            get {
                return ResourceManager.GetString("strNotInclude", resourceCulture);
            }
        }

        internal static string strNotInList {
            get {
                return ResourceManager.GetString("strNotInList", resourceCulture);
            }
        }

        internal static string strNotIsNull {
            get {
                return ResourceManager.GetString("strNotIsNull", resourceCulture);
            }
        }

        internal static string strNotLike {
            get {
                return ResourceManager.GetString("strNotLike", resourceCulture);
            }
        }

        internal static string strOpen {
            get {
                return ResourceManager.GetString("strOpen", resourceCulture);
            }
        }

        internal static string strPageSetup {
            get {
                return ResourceManager.GetString("strPageSetup", resourceCulture);
            }
        }

        internal static string strPrevious {
            get {
                return ResourceManager.GetString("strPrevious", resourceCulture);
            }
        }

        internal static string strPrint {
            get {
                return ResourceManager.GetString("strPrint", resourceCulture);
            }
        }

        internal static string strPrintDirect {
            get {
                return ResourceManager.GetString("strPrintDirect", resourceCulture);
            }
        }

        internal static string strPrintPreview {
            get {
                return ResourceManager.GetString("strPrintPreview", resourceCulture);
            }
        }

        internal static string strRecordInfo {
            get {
                return ResourceManager.GetString("strRecordInfo", resourceCulture);
            }
        }

        internal static string strRefresh {
            get {
                return ResourceManager.GetString("strRefresh", resourceCulture);
            }
        }

        internal static string strReports {
            get {
                return ResourceManager.GetString("strReports", resourceCulture);
            }
        }

        internal static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }

        internal static string strSaveAndClose {
            get {
                return ResourceManager.GetString("strSaveAndClose", resourceCulture);
            }
        }

        internal static string strSaveAndNew {
            get {
                return ResourceManager.GetString("strSaveAndNew", resourceCulture);
            }
        }

        internal static string strSecondQuarter {
            get {
                return ResourceManager.GetString("strSecondQuarter", resourceCulture);
            }
        }

        internal static string strTextFind {
            get {
                return ResourceManager.GetString("strTextFind", resourceCulture);
            }
        }

        internal static string strThirdQuarter {
            get {
                return ResourceManager.GetString("strThirdQuarter", resourceCulture);
            }
        }

        internal static string strThisMonth {
            get {
                return ResourceManager.GetString("strThisMonth", resourceCulture);
            }
        }

        internal static string strThisQuarter {
            get {
                return ResourceManager.GetString("strThisQuarter", resourceCulture);
            }
        }

        internal static string strThisWeek {
            get {
                return ResourceManager.GetString("strThisWeek", resourceCulture);
            }
        }

        internal static string strThisYear {
            get {
                return ResourceManager.GetString("strThisYear", resourceCulture);
            }
        }

        internal static string strToday {
            get {
                return ResourceManager.GetString("strToday", resourceCulture);
            }
        }

        internal static string strTomorrow {
            get {
                return ResourceManager.GetString("strTomorrow", resourceCulture);
            }
        }

        internal static string strViewMode {
            get {
                return ResourceManager.GetString("strViewMode", resourceCulture);
            }
        }

        internal static string strYesterday {
            get {
                return ResourceManager.GetString("strYesterday", resourceCulture);
            }
        }
    }
}
