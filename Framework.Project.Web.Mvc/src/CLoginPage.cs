/*
 * Builds the login page through the head and body builders set in the constructor, and answers the
 * page method Authenticate. The head gets a charset meta tag, two stylesheets, a title and script
 * links. The body gets the logo, three input rows, an error area and a button whose onclick calls
 * PageMethods.Authenticate with the values of the elements with ids username, password and
 * rememberme. Authenticate returns script text for the client to run: a move to the main page, a
 * warning dialog that leads to the change password page, or an error message. The ids in the body
 * and in the scripts have to match.
 */
using System;
using Framework.Project.Info.Security;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Login page: a form with user name, password and "remember me" whose button posts to the
    /// page method Authenticate. The answer of Authenticate is a script: it moves on to the main
    /// page, to the change password page, or shows the reason the login failed.
    /// </summary>
    public class CLoginPage : CPageBase
    {
        #region Public Members

        /// <summary>
        /// Passed as the section to every GetLabelFromDB call here and shown in the page title; it
        /// is static, so a change applies to every login page.
        /// </summary>
        public static string LoginSectionName = ConstantPageLabels.SectionName_LoginPage;

        /// <summary>
        /// Logo shown above the form; the framework logo when not set.
        /// </summary>
        public static string LoginPageLogo = null;

        /// <summary>
        /// Each text is passed with LoginSectionName to GetLabelFromDB to get the caption that is
        /// shown.
        /// </summary>
        protected static string strAuthenticationSuccessfull = "Please Wait...";
        protected static string strAuthenticationUnSuccessfull = "UserName or Password Wrong !";
        protected static string strAuthenticationAccountDisabled = "Your account is disabled !";
        protected static string strAuthenticationAccountExpired = "Your account is expired !";
        protected static string strAuthenticationPasswordExpired = "Your password is expired, please change your password !";
        protected static string strAuthenticationMustChangePassword = "You must change your password !";
        protected static string strAuthenticationAuthenticatedBefore = "This user is already logged in !";
        protected static string strAuthenticationServerNotFound = "Server not found !";
        protected static string strAuthenticationError = "An error occurred while logging in !";
        /// <summary>
        /// Authenticate fills {0} with the number of wrong entries and {1} with the allowed number,
        /// e.g. "Wrong password ! (2 of 5 attempts)"; this formatting is done only for
        /// WrongPassword.
        /// </summary>
        protected static string strAuthenticationWrongPassword = "Wrong password ! ({0} of {1} attempts)";
        protected static string strAuthenticationWarning = "Warning";

        #endregion

        /// <summary>
        /// Hands the two builders to the base page and ties the page to LoginSectionName; jQuery is
        /// linked unless a caller sets IsRequiredJquery to false afterwards.
        /// </summary>
        public CLoginPage()
        {
            IsRequiredJquery = true;
            onAfterBuildHead = AfterBuildHead;
            onAfterBuildBody = AfterBuildBody;
            SectionName = LoginSectionName;
        }

        /// <summary>
        /// When false, jQuery is not linked by this page.
        /// </summary>
        public bool IsRequiredJquery { get; set; }

        /// <summary>
        /// Virtual so a derived page can show its own version after the "Release:" caption; the
        /// default is a fixed string.
        /// </summary>
        public virtual string VersionInfo
        {
            get { return "1.0.0.0"; }
        }

        /// <summary>
        /// Maps each result to its label; any value without a case of its own gets the wrong user
        /// name or password text.
        /// </summary>
        public static string GetAuthenticationResultText(CAuthenticationResult Value)
        {
            switch (Value)
            {
                case CAuthenticationResult.Successfull:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationSuccessfull);
                case CAuthenticationResult.AccountDisabled:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationAccountDisabled);
                case CAuthenticationResult.AccountExpired:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationAccountExpired);
                case CAuthenticationResult.PasswordExpired:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationPasswordExpired);
                case CAuthenticationResult.MustChangePassword:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationMustChangePassword);
                case CAuthenticationResult.AuthenticatedBefore:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationAuthenticatedBefore);
                case CAuthenticationResult.ServerNotFound:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationServerNotFound);
                case CAuthenticationResult.Error:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationError);
                case CAuthenticationResult.WrongPassword:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationWrongPassword);
                default:
                    return GetLabelFromDB(LoginSectionName, strAuthenticationUnSuccessfull);
            }
        }

        #region Ajax Methods

        /// <summary>
        /// Called by the login button's onclick with the three field values.
        /// </summary>
        [CWebMethod]
        public static string Authenticate(string UserName, string Password, bool RememberMe)
        {
            // Every answer starts by hiding the loading pane the onclick showed and any earlier
            // error message.
            string script = hideLoadingPaneScript + hideErrorMsgScript;
            CAuthenticateResult result = CNativeProjectAdapterExtension.Authenticate_v2(ProjectAdapter, UserName, Password, false, true);

            // MustChangePassword and PasswordExpired are treated as a login: the application is
            // authenticated and the cookie may be written, but the user is then shown a warning
            // dialog that carries the change password redirect.
            if (result.Result == CAuthenticationResult.Successfull
                || result.Result == CAuthenticationResult.MustChangePassword || result.Result == CAuthenticationResult.PasswordExpired)
            {
                Application.Authenticate();
                // With RememberMe the session flag is set and the user info cookie gets the user
                // name and password.
                if (RememberMe)
                {
                    Application.SessionVariables.RememberMe = true;
                    SetUserInfoCookie(UserName, Password, "");
                }
                if (result.Result == CAuthenticationResult.Successfull)
                    return script + DocumentLocationScript.Replace("{0}", GetUrlWithVirtualPath(Application.ApplicationVariables.MainPageUrlName));
                // DocumentLocationScript has its {0} replaced by the page's URL; the script built
                // here is handed to the dialog.
                string changePassword = DocumentLocationScript.Replace("{0}", GetUrlWithVirtualPath(Application.ApplicationVariables.ChangePasswordPageUrlName));
                return script + PageMethods_showDialogScript(GetLabelFromDB(LoginSectionName, strAuthenticationWarning),
                    GetAuthenticationResultText(result.Result), PageMethodDialogType.warning, 3, changePassword);
            }

            // The failure path: the result's label becomes the text of the error message.
            string msg = GetAuthenticationResultText(result.Result);
            if (result.Result == CAuthenticationResult.WrongPassword)
                msg = string.Format(msg, result.WrongPasswordEntryCount, result.AllowedWrongPasswordEntryCount);
            // The message is placed inside a single-quoted script string, so each quote is
            // escaped; a label such as it's becomes it\'s.
            return script + changeErrorMsgScript + "('" + msg.Replace("'", "\\'") + "');" + showErrorMsgScript;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The reset stylesheet is added before the page stylesheet, so the page's rules come later
        /// in the cascade.
        /// </summary>
        public void AfterBuildHead(Object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            HeadElement headElement = (HeadElement)baseElement;
            MetaElement meta = new MetaElement() { ContentType = MetaContentType.charset };

            LinkElement resetCss = new LinkElement();
            resetCss.AddOrChangeAttributes("rel", "stylesheet");
            resetCss.AddOrChangeAttributes("type", "text/css");
            resetCss.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("resetcss_min.css", false));
            LinkElement loginCss = new LinkElement();
            loginCss.AddOrChangeAttributes("rel", "stylesheet");
            loginCss.AddOrChangeAttributes("type", "text/css");
            loginCss.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("changepassword.css", false));

            TitleElement title = new TitleElement();
            title.elementValue = ProjectWebPageTitleName + " - " + LoginSectionName;
            headElement.AddElements(meta, resetCss, loginCss, title);

            // When linked, jQuery comes ahead of the other three script links.
            if (IsRequiredJquery)
                headElement.AddElements(CreateScriptLink("jquery.min.js"));
            headElement.AddElements(CreateScriptLink("TordazaAjaxLibrary.js"), CreateScriptLink("TordazaJsLibrary.js"), CreateScriptLink("changepassword.js"));
        }

        /// <summary>
        /// Makes a script tag whose src is the framework resource URL of FileName.
        /// </summary>
        private static ScriptElement CreateScriptLink(string FileName)
        {
            ScriptElement script = new ScriptElement();
            script.AddOrChangeAttributes("type", "text/javascript");
            script.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl(FileName, false));
            return script;
        }

        public void AfterBuildBody(Object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            BodyElement bodyElement = (BodyElement)baseElement;
            // Puts the cursor in the user name box once the page has loaded.
            bodyElement.AddOrChangeAttributes("onload", "document.getElementById('username').focus();");

            DivElement maindiv = new DivElement() { Id = "maindiv" };

            ImgElement logo = new ImgElement();
            // A null LoginPageLogo falls back to the framework's logo.png.
            logo.AddOrChangeAttributes("src", LoginPageLogo ?? CFrameworkResourceModule.GetUrl("logo.png", false));
            logo.AddOrChangeAttributes("alt", "logo");
            DivElement caption = new DivElement() { Id = "changepasswordbaslik" };
            caption.AddElements(logo);

            // The ids given here are the ones the onload script and the button's onclick read.
            TableElement table = new TableElement() { Id = "cpwdinfo" };
            table.AddElements(
                CreateInputRow("UserName:", "text", "username"),
                CreateInputRow("Password:", "password", "password"),
                CreateInputRow("Remember Me:", "checkbox", "rememberme"));

            DivElement errormsg = new DivElement() { Id = "errormsg" };
            ImgElement errimg = new ImgElement();
            errimg.AddOrChangeAttributes("id", "errorimg");
            errimg.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("error.png", false));
            SpanElement errtext = new SpanElement();
            errtext.AddOrChangeAttributes("id", "errortext");
            errormsg.AddElements(errimg, errtext);

            ButtonElement loginBtn = new ButtonElement();
            // A button of type button does not submit the form, so a login happens only through
            // the page method call.
            loginBtn.AddOrChangeAttributes("type", "button");
            loginBtn.AddOrChangeAttributes("id", "loginbtn");
            loginBtn.AddOrChangeAttributes("onclick", "PageMethods.showLoadingPane(); PageMethods.Authenticate(" +
                "document.getElementById('username').value, document.getElementById('password').value, document.getElementById('rememberme').checked);");
            loginBtn.AddElements(new LabelElement() { elementValue = "Login" });

            DivElement footer = new DivElement() { Id = "changepasswordfooter" };
            footer.AddElements(errormsg, loginBtn);

            FormElement form = new FormElement();
            form.AddOrChangeAttributes("action", "");
            form.AddOrChangeAttributes("name", "Login");
            form.AddOrChangeAttributes("method", "post");
            form.AddElements(caption, table, footer);

            DivElement progversion = new DivElement() { Id = "progversion" };
            LabelElement releasetext = new LabelElement() { elementValue = "Release:" };
            // The Release caption gets a language key; the version label instead gets the
            // multilngdisabled attribute, with the same text as name and value.
            releasetext.AddOrChangeAttributes("lngkey", CLanguageKeys.Release);
            LabelElement version = new LabelElement() { elementValue = VersionInfo };
            version.AddOrChangeAttributes(multilngdisabled, multilngdisabled);
            progversion.AddElements(releasetext, version);

            maindiv.AddElements(form, progversion);
            bodyElement.AddElements(maindiv);
        }

        /// <summary>
        /// Makes a two-cell row: a 120px caption cell and a cell with an input whose id and name
        /// are both Id.
        /// </summary>
        private static TableRowElement CreateInputRow(string Caption, string InputType, string Id)
        {
            TableCellElement labelCell = new TableCellElement();
            labelCell.AddOrChangeAttributes("width", "120px");
            labelCell.AddElements(new LabelElement() { elementValue = Caption });
            InputElement input = new InputElement();
            input.AddOrChangeAttributes("type", InputType);
            input.AddOrChangeAttributes("id", Id);
            input.AddOrChangeAttributes("name", Id);
            TableCellElement inputCell = new TableCellElement();
            inputCell.AddElements(input);
            TableRowElement row = new TableRowElement();
            row.AddElements(labelCell, inputCell);
            return row;
        }

        #endregion
    }
}
