/*
 * Admin login page. Authenticate runs as a web method that returns script text for the client. It
 * first looks up the user name among the current project's Users rows. When a row is found, the
 * matching UsersAdminRole row must exist and allow admin panel access, or an error-message script
 * is returned without checking the password. It then authenticates the credentials and, by result,
 * redirects to the change-password or main page, or shows the failure text.
 */
using System;

using System.Web;

using Framework.Project.Web.Mvc;
using Framework.Project.Info;
using ZalraDor.Common.Library;

namespace ZalraDor.Admin.Web.Server
{
    public class CAdminLoginPage : CLoginPage
    {
        /// <summary>
        /// Passed with the login section name to GetLabelFromDB to get the text shown when admin
        /// access is refused.
        /// </summary>
        public static string StrAuthorizeMsg = "You are not authorized to access Admin Panel !";

        public CAdminLoginPage()
            : base()
        {
            this.IsRequiredJquery = false;
            // LoginPageLogo is static on CLoginPage, so building this page changes the logo for
            // every CLoginPage in the application domain.
            CLoginPage.LoginPageLogo = CFrameworkResourceModule.GetUrl("ZalraDor_Admin_Login.png", false);
        }

        public override string VersionInfo
        {
            get
            {
                return CZalraDorCommon.VersionInfo;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        [CWebMethod]
        public static string Authenticate(string UserName, string Password, bool RememberMe)
        {
            // Prefix that hides the error box, empties its text and hides the loading pane; every
            // return uses it except the must-change-password path.
            string AuthenticateScript = CPageBase.hideErrorMsgScript + CPageBase.changeErrorMsgScript + "('');" + "PageMethods.hideLoadingPane();";

            //Check Authorization
            // get table info
            CTableInfo tableInfo = ProjectAdapter.DesignerProjectInfo.Tables["Users"];

            // get where search fields 
            CFieldInfoList whereSearchfields = new CFieldInfoList(tableInfo.Indexes.UniqueIndexedFields.Fields);
            // Unique-index fields plus ProjectNo, UserNo and UserName, with no duplicates, go to
            // LoadDataObject with a condition on ProjectNo and UserName.
            whereSearchfields.AddIfNotContains(tableInfo["ProjectNo"]);
            whereSearchfields.AddIfNotContains(tableInfo["UserNo"]);
            whereSearchfields.AddIfNotContains(tableInfo["UserName"]);

            // get select fields 
            CFieldInfoList selectfields = tableInfo.Fields;

            // get filter condition 
            CConditionInfo whereCondition = new CConditionInfo(selectfields, new CBaseConditionItemInfo[] { new CConditionItemInfo(tableInfo["ProjectNo"], ProjectAdapter.ProjectInfo.No), new CConditionItemInfo(tableInfo["UserName"], UserName) });

            // loading data base on search condition 
            System.Data.DataTable dt = ProjectAdapter.LoadDataObject(tableInfo, whereSearchfields, whereCondition);

            // When no Users row matches the name, the role check is skipped and control goes
            // straight to password authentication.
            if (dt.DefaultView.Count > 0)
            {
                // get table info
                tableInfo = ProjectAdapter.ProjectInfo.Tables["UsersAdminRole"];

                // get where search fields 
                whereSearchfields = new CFieldInfoList(tableInfo.Indexes.UniqueIndexedFields.Fields);
                whereSearchfields.AddIfNotContains(tableInfo["ProjectNo"]);
                whereSearchfields.AddIfNotContains(tableInfo["UserNo"]);
                whereSearchfields.AddIfNotContains(tableInfo["AccessAdminPanel"]);

                // get select fields 
                selectfields = tableInfo.Fields;

                // get filter condition 
                whereCondition = new CConditionInfo(selectfields, new CBaseConditionItemInfo[] { new CConditionItemInfo(tableInfo["ProjectNo"], ProjectAdapter.ProjectInfo.No), new CConditionItemInfo(tableInfo["UserNo"], dt.DefaultView[0]["UserNo"]) });

                // loading data base on search condition 
                System.Data.DataTable dtUserRoles = ProjectAdapter.LoadDataObject(tableInfo, whereSearchfields, whereCondition);

                string warningMessage = CPageBase.GetLabelFromDB(CLoginPage.LoginSectionName, CAdminLoginPage.StrAuthorizeMsg);
                string warningScript = CPageBase.changeErrorMsgScript + "('" + warningMessage + "');" + CPageBase.showErrorMsgScript;

                // A user with no role row is refused the same way as one whose AccessAdminPanel is
                // false.
                if (dtUserRoles.DefaultView.Count == 0)
                {
                    return AuthenticateScript + warningScript;
                }
                else
                {
                    bool result = Convert.ToBoolean(dtUserRoles.Rows[0]["AccessAdminPanel"]);
                    if (result == false)
                        return AuthenticateScript + warningScript;
                }
            }

            // Only reached by users with panel access, or by names that matched no Users row.
            Framework.Project.Info.Security.CAuthenticateResult result2 = CNativeProjectAdapterExtension.Authenticate_v2(ProjectAdapter, UserName, Password, false, true);

            // For these two results the session is still authenticated, and the client gets a
            // warning dialog whose target is the change-password page.
            if (result2.Result == Framework.Project.Info.Security.CAuthenticationResult.MustChangePassword || result2.Result == Framework.Project.Info.Security.CAuthenticationResult.PasswordExpired)
            {
                Application.Authenticate();
                string warningMessage = CPageBase.GetLabelFromDB(LoginSectionName, strAuthenticationMustChangePassword);
                string warningScript = CPageBase.GetLabelFromDB(LoginSectionName, strAuthenticationWarning);
                // Only the session flag is stored here; unlike the success path, no user-info
                // cookie is written.
                if (RememberMe == true) Application.SessionVariables.RememberMe = RememberMe;
                string url = "document.location='{0}'".Replace("{0}", CPageBase.GetUrlWithVirtualPath(Application.ApplicationVariables.ChangePasswordPageUrlName));
                return "PageMethods.hideLoadingPane();" + CPageBase.PageMethods_showDialogScript(warningScript, warningMessage, PageMethodDialogType.warning, 3, url);
            }
            else
            {
                // On success the redirect assignment is appended to the prefix, so the client
                // hides the error box and loading pane before navigating.
                if (result2.Result == Framework.Project.Info.Security.CAuthenticationResult.Successfull)
                {
                    Application.Authenticate();
                    if (RememberMe == true)
                    {
                        Application.SessionVariables.RememberMe = RememberMe;
                        // Writes a cookie from the user name and password just entered.
                        CPageBase.SetUserInfoCookie(UserName, Password, "");
                    }

                    string url = "document.location='{0}'".Replace("{0}", CPageBase.GetUrlWithVirtualPath(Application.ApplicationVariables.MainPageUrlName));
                    AuthenticateScript += url;
                }
                else
                {
                    // On any other result a remembered login is dropped, both the cookie and the
                    // session flag.
                    if (CPageBase.UserInfoCookieExists("") == true)
                    {
                        Application.SessionVariables.RememberMe = false;
                        CPageBase.RemoveUserInfoCookie("");
                    }

                    string msg = GetAuthenticationResultText(result2.Result);
                    // For WrongPassword the text is filled by string.Format with the wrong-entry
                    // count as argument 0 and the allowed count as argument 1, so with 2 and 5 a
                    // text "{0}/{1}" becomes "2/5".
                    if (result2.Result == Framework.Project.Info.Security.CAuthenticationResult.WrongPassword)
                        msg = string.Format(msg, result2.WrongPasswordEntryCount.ToString(), result2.AllowedWrongPasswordEntryCount.ToString());

                    // The message goes between single quotes inside the script call.
                    AuthenticateScript = AuthenticateScript + CPageBase.changeErrorMsgScript + "('" + msg + "');" + CPageBase.showErrorMsgScript;
                }
            }

            return AuthenticateScript;
        }
    }
}
