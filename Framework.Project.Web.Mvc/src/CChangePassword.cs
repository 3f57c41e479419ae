/*
 * Renders a change-password page and handles the Ajax request that the page sends. The constructor
 * hooks AfterBuildHead and AfterBuildBody into the base page, and these add the head's styles and
 * scripts and a body form with username, old, new and verify password fields. ChangePassword
 * checks its inputs, calls ProjectAdapter.ChangePassword and returns concatenated script text for
 * the client to run. Failure results become text through GetChangePasswordResultText, which passes
 * the section name and an English default string to GetLabelFromDB. GetErrorMsgJavaScript then
 * spreads long messages across two message areas.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.UI;

using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Web.Mvc;
using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Extension;
using Framework.Project.Info.Security;

#endregion

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Change Password Page Class
    /// </summary>
    public class CChangePassword : CPageBase
    {

        #region Public Members

        /// <summary>
        /// Section name passed to every GetLabelFromDB call in this class, and copied into
        /// SectionName by the constructor. The head title uses the constant directly, so changing
        /// this field leaves the title as it is.
        /// </summary>
        static public string ChangePasswordSectionName = ConstantPageLabels.SectionName_ChangePassword;

        /// <summary>
        /// Text for a Successfull result in GetChangePasswordResultText; the Ajax success dialog
        /// uses strChangePasswordPasswordSuccessfully instead.
        /// </summary>
        protected static string strChangePasswordSuccessfully = "Password successfully changed...";
        /// <summary>
        /// Shown by ChangePassword itself when NewPassword differs from VerifyPassword; no result
        /// value maps to it.
        /// </summary>
        protected static string strNewPasswordAndNewPasswordConfirmationAreNotSame = "New Password and Verify Password Not Same !";
        /// <summary>
        /// Used both by ChangePassword's own old-equals-new check and for a SamePassword result
        /// returned by the adapter.
        /// </summary>
        protected static string strOldPasswordAndNewPasswordAreSame = "Old Password and New Password Can Not Same !";
        protected static string strChangePasswordUnSuccessfull = "Could Not Change Password !"; 
        protected static string strChangePasswordEmptyPassword = "Old or New Password can not be Empty !";
        protected static string strChangePasswordWrongPassword = "Old Password Wrong !";
        protected static string strChangePasswordCanNotChangePassword = "You do not have permission to change password !";
        /// <summary>
        /// Its {0} is filled by the two-argument GetChangePasswordResultText with
        /// UserInfo.MinimumPasswordLength. For example, 8 gives "New Password must be minimum 8
        /// character !" as long as the looked-up label keeps the placeholder.
        /// </summary>
        protected static string strChangePasswordWrongPasswordLength = "New Password must be minimum {0} character !";
        protected static string strChangePasswordWeakPassword = "New Password is weak, please entry more strong password !";
        /// <summary>
        /// Its {0} is filled with UserInfo.UnrepeatedPasswordCount; for example, 3 gives "Password
        /// Can Not Same with Last 3 password !".
        /// </summary>
        protected static string strChangePasswordRepeatedPassword = "Password Can Not Same with Last {0} password !";
        /// <summary>
        /// Returned before any password check when UserName is null or empty.
        /// </summary>
        protected static string strChangePasswordUserNameCanNotEmpty = "UserName Can Not Empty !";
        protected static string strChangePasswordPasswordSuccessfully = "Password Changed With Successfully, Please Wait...";
        /// <summary>
        /// Passed as the first argument of the success dialog script, next to the looked-up success
        /// message.
        /// </summary>
        protected static string strChangePasswordSuccess = " ";

        /// <summary>
        /// Number of words GetmsgResultStrFirstSection passes to the first message area;
        /// GetmsgResultStrSecondSection starts from this index for the second.
        /// </summary>
        protected static int FirstErrorMsgLength = 5;

        /// <summary>
        /// Shown in the footer's progversion block beside the "Release:" label.
        /// </summary>
        public static string VersionInfo = "1.0.0.0";

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only the two build hooks and the section name, so the head and body content of this
        /// page comes from the handlers below.
        /// </summary>
        public CChangePassword()
        {
            // Registers the handlers through the base class's delegate fields so that the base can
            // call them while it builds the head and body.
            onAfterBuildHead = AfterBuildHead;
            onAfterBuildBody = AfterBuildBody;

            SectionName = ChangePasswordSectionName;

        }

        #endregion

        #region Public Methods

        #region Override GetHtmlString

        /// <summary>
        /// Adds nothing to the base rendering; this page's content comes from the hooks set in the
        /// constructor.
        /// </summary>
        public override string GetHtmlString(RenderMode rendermode)
        {

            return base.GetHtmlString(rendermode);

        }

        #endregion

        #region GetChangePasswordResultText

        /// <summary>
        /// Get Change Password Result
        /// </summary>
        /// <param name="Value">Şifre değiştirme sonucu enum'ı</param>
        /// <returns>Sonuçun açıklaması</returns>
        public static String GetChangePasswordResultText(CChangePasswordResult Value)
        {

            // Maps each result to its English default text and passes it, with the section name,
            // to GetLabelFromDB. Placeholders are left unfilled here, so callers that need the
            // numbers use the two-argument overload.
            switch (Value)
            {
                case CChangePasswordResult.Successfull:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordSuccessfully);

                case CChangePasswordResult.UnSuccessfull:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordUnSuccessfull);

                case CChangePasswordResult.EmptyPassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordEmptyPassword);

                case CChangePasswordResult.SamePassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strOldPasswordAndNewPasswordAreSame);

                case CChangePasswordResult.WrongPassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordWrongPassword);

                case CChangePasswordResult.CanNotChangePassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordCanNotChangePassword);

                case CChangePasswordResult.WrongPasswordLength:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordWrongPasswordLength);

                case CChangePasswordResult.WeakPassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordWeakPassword);

                case CChangePasswordResult.RepeatedPassword:
                    return GetLabelFromDB(ChangePasswordSectionName, strChangePasswordRepeatedPassword);

                // Any result value not listed above yields an empty string rather than a label.
                default:

                    return "";

            }

        }

        /// <summary>
        /// Performs the same lookup, then fills {0} for the two results that carry a number.
        /// UserInfo is dereferenced only for WrongPasswordLength and RepeatedPassword, so a null
        /// UserInfo throws only for those two.
        /// </summary>
        public static String GetChangePasswordResultText(CChangePasswordResult Value, CUserInfo UserInfo)
        {
            string strResult = GetChangePasswordResultText(Value);

            // Other results are returned unformatted, so braces in their labels never reach
            // string.Format.
            if (Value == CChangePasswordResult.WrongPasswordLength)
                strResult = string.Format(strResult, UserInfo.MinimumPasswordLength);

            else if (Value == CChangePasswordResult.RepeatedPassword)
                strResult = string.Format(strResult, UserInfo.UnrepeatedPasswordCount);

            return strResult;

        }

        #endregion

        #region GetErrorMsgJavaScript

        /// <summary>
        /// Builds the client script that writes an error message and shows it. Messages that split
        /// into more than four pieces go to two message areas; shorter ones use only the first.
        /// </summary>
        public static string GetErrorMsgJavaScript(string msgResultStr)
        {
            string js = "";

            // If SpaceChar is a single space, "Old Password Wrong !" has 4 pieces and stays in one
            // area. "Old or New Password can not be Empty !" has 9 pieces, so it takes the
            // two-area branch.
            if (GetmsgResultStrSectionCount(msgResultStr) > 4)
            {
                // Each part is placed between single quotes as the string argument of its change
                // script. Both show scripts are appended after the text has been set.
                js = changeErrorMsgScript + "('" + GetmsgResultStrFirstSection(msgResultStr) + "');" +
                     changeErrorMsg2Script + "('" + GetmsgResultStrSecondSection(msgResultStr) + "');" +
                     showErrorMsgScript + showErrorMsg2Script;
            }
            else
            {
                // The whole message goes to the first message area, and only that area is shown.
                js = changeErrorMsgScript + "('" + msgResultStr + "');" + showErrorMsgScript;
            }

            return js;
        }

        /// <summary>
        /// Counts the pieces String.Split returns when any character of SpaceChar acts as a
        /// separator. Consecutive separators produce empty pieces, and these are counted too; a
        /// null msgResultStr throws.
        /// </summary>
        public static int GetmsgResultStrSectionCount(string msgResultStr)
        {
            return msgResultStr.Split(SpaceChar.ToCharArray()).Length;
        }

        /// <summary>
        /// Calls the Split extension overload with a start of 0 and a length of FirstErrorMsgLength
        /// to get the opening words.
        /// </summary>
        public static string GetmsgResultStrFirstSection(string msgResultStr)
        {
            return msgResultStr.Split(0, FirstErrorMsgLength, SpaceChar);
        }

        /// <summary>
        /// Calls the Split extension overload starting at FirstErrorMsgLength to get the remaining
        /// words.
        /// </summary>
        public static string GetmsgResultStrSecondSection(string msgResultStr)
        {
            return msgResultStr.Split(FirstErrorMsgLength, SpaceChar);
        }

        #endregion

        #region Ajax Methods

        /// <summary>
        /// Change Password PageMethods function
        /// </summary>
        [CWebMethod]
        public static string ChangePassword(string UserName, string OldPassword, string NewPassword, string VerifyPassword)
        {

            // Sets the required cultures before any label lookup below, so every message is
            // fetched under them.
            Application.SetRequiredCultures();

            // Every script this method returns begins with hideLoadingPaneScript, whichever branch
            // returns it.
            string msgResultStr = hideLoadingPaneScript;

            // Rejects only null or ""; a whitespace-only name passes on to the adapter. The early
            // return skips all password checks.
            if (UserName == null || UserName == "")
            {
                string strError = GetLabelFromDB(ChangePasswordSectionName, strChangePasswordUserNameCanNotEmpty);
                msgResultStr += GetErrorMsgJavaScript(strError);
                return msgResultStr;
            }

            // The mismatch test runs before the old-equals-new test, so a mismatched verify field
            // hides a same-password error. Two null values compare equal here.
            if (NewPassword != VerifyPassword)
            {
                string strError = GetLabelFromDB(ChangePasswordSectionName, strNewPasswordAndNewPasswordConfirmationAreNotSame);

                msgResultStr += GetErrorMsgJavaScript(strError);
            }
            else if (OldPassword == NewPassword)
            {
                // Reached when old and new are equal, including when all three fields are empty or
                // null. Empty fields therefore get the same-password text, not the empty-password
                // one.
                string strError = GetLabelFromDB(ChangePasswordSectionName, strOldPasswordAndNewPasswordAreSame);
                msgResultStr += GetErrorMsgJavaScript(strError);
            }

            else
            {
                // The only place a change is attempted. Length, strength, history and permission
                // rules are decided by the adapter and come back as CChangePasswordResult values.
                CChangePasswordResult ChangePasswordResult = ProjectAdapter.ChangePassword(UserName, OldPassword, NewPassword);

                if (ChangePasswordResult == CChangePasswordResult.Successfull)
                {
                    // Rewrites the user info cookie with the new password only when one already
                    // exists; no cookie is created here.
                    if (UserInfoCookieExists(""))
                        SetUserInfoCookie(UserName, NewPassword, "");

                    string message = GetLabelFromDB(ChangePasswordSectionName, strChangePasswordPasswordSuccessfully);

                    // Replaces the {0} in DocumentLocationScript with the main page URL under the
                    // virtual path, giving the navigation script handed to the dialog.
                    string newDoc = DocumentLocationScript.Replace("{0}", GetUrlWithVirtualPath(Application.ApplicationVariables.MainPageUrlName));

                    // Returns a new script instead of msgResultStr. It hides the loading pane,
                    // then opens a success dialog with the looked-up message, the value 3 and the
                    // navigation script.
                    return hideLoadingPaneScript + PageMethods_showDialogScript(strChangePasswordSuccess, message, PageMethodDialogType.success, 3, newDoc);
                }

                else
                {
                    // Passes ProjectAdapter.UserInfo so that length and history results carry this
                    // user's numbers.
                    string strError = GetChangePasswordResultText(ChangePasswordResult, ProjectAdapter.UserInfo);

                    if (ChangePasswordResult != CChangePasswordResult.Successfull)
                        msgResultStr += GetErrorMsgJavaScript(strError);

                }
            }

            // Reached from every error branch; the result is the hide script followed by the
            // error-message script.
            return msgResultStr;
        }

        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fills the page head. baseElement is the head element currently being built.
        /// </summary>
        public void AfterBuildHead(System.Object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // The cast throws InvalidCastException if the hook receives anything other than a
            // HeadElement.
            HeadElement headElement = (HeadElement)baseElement;

            MetaElement meta_ctype = new MetaElement() { ContentType = MetaContentType.charset };

            MetaElement meta_robots = new MetaElement();

            // The robots meta tag allows this page to be indexed and its links followed.
            meta_robots.AddOrChangeAttributes("name", "robots");
            meta_robots.AddOrChangeAttributes("content", "index,follow");

            //HTML_LINK
            LinkElement ss1 = new LinkElement();
            // The reset stylesheet is added before changepassword.css, so the page's own rules
            // come later in the head and win equal-specificity ties in the cascade.
            ss1.AddOrChangeAttributes("rel", "stylesheet");
            ss1.AddOrChangeAttributes("type", "text/css");
            ss1.AddOrChangeAttributes("media", "screen");
            ss1.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("resetcss_min.css", false));

            LinkElement ss2 = new LinkElement();
            ss2.AddOrChangeAttributes("rel", "stylesheet");
            ss2.AddOrChangeAttributes("type", "text/css");
            ss2.AddOrChangeAttributes("media", "screen");
            ss2.AddOrChangeAttributes("href", CFrameworkResourceModule.GetUrl("changepassword.css", false));

            // The scripts are listed to AddElements below in a different order from the one in
            // which they are created here.
            ScriptElement scajaxlibrary = new ScriptElement(); //HGOJS
            scajaxlibrary.AddOrChangeAttributes("type", "text/javascript");
            scajaxlibrary.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("TordazaAjaxLibrary.js", false));

            ScriptElement scchangepassword = new ScriptElement(); //HGOJS
            scchangepassword.AddOrChangeAttributes("type", "text/javascript");
            scchangepassword.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("changepassword.js", false));

            ScriptElement scjslibrary = new ScriptElement(); //HGOJS
            scjslibrary.AddOrChangeAttributes("type", "text/javascript");
            scjslibrary.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("TordazaJsLibrary.js", false));

            // The icon and shortcut icon links both point to the same icon.ico.
            LinkElement icon = new LinkElement() { href = CFrameworkResourceModule.GetUrl("icon.ico", false), type = Link_mimeType.image_xicon, rel = Link_relType.icon };

            LinkElement shortcuticon = new LinkElement() { href = CFrameworkResourceModule.GetUrl("icon.ico", false), type = Link_mimeType.image_xicon, rel = Link_relType.shortcuticon };

            TitleElement title = new TitleElement();
            // The title is the project page title plus the section name constant, not a label
            // looked up from the database.
            title.elementValue = ProjectWebPageTitleName + " - " + ConstantPageLabels.SectionName_ChangePassword;

            // The argument order is: meta tags, stylesheets, Ajax and page scripts, title, then
            // the JavaScript library and the icons.
            headElement.AddElements(
                 #region elements
                    meta_ctype, meta_robots, ss1, ss2, scajaxlibrary, scchangepassword, title, scjslibrary, icon, shortcuticon
                #endregion
                );

        }

        public void AfterBuildBody(System.Object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            // Follows the same cast rule as the head handler: baseElement must be a BodyElement.
            BodyElement bodyElement = (BodyElement)baseElement;

            // Focuses the old password field through a client function when the page loads.
            bodyElement.AddOrChangeAttributes("onload", "OldPasswordFocus()");

            DivElement maindiv = new DivElement();
            maindiv.AddOrChangeAttributes("id", "maindiv");

            ImgElement loginimg = new ImgElement();
            loginimg.AddOrChangeAttributes("id", "Img1");
            loginimg.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("cp.png", false));
            loginimg.AddOrChangeAttributes("width", "29px");
            loginimg.AddOrChangeAttributes("height", "29px");
            loginimg.AddOrChangeAttributes("alt", "login");

            DivElement loginlogo = new DivElement();
            loginlogo.AddOrChangeAttributes("id", "loginlogo");
            loginlogo.AddElements(loginimg);

            ImgElement imgchangepassword = new ImgElement();
            imgchangepassword.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("ChangePassword.jpg", false));
            imgchangepassword.AddOrChangeAttributes("alt", "Hugo Logo");
            imgchangepassword.AddOrChangeAttributes("width", "310px");

            DivElement changepasswordcaption = new DivElement() { Id = "changepasswordcaption" };
            changepasswordcaption.AddElements(imgchangepassword);

            // The header block holds the small logo and the caption image.
            DivElement changepasswordbaslik = new DivElement() { Id = "changepasswordbaslik" };
            changepasswordbaslik.AddElements(
                loginlogo,
                changepasswordcaption
            );

            // Spacer rows (r1, r3, r5, r7) alternate with field rows: r2 user name, r4 old
            // password, r6 new password and r8 verify password.
            TableElement logintable = new TableElement() { Id = "cpwdinfo" };
            logintable.AddOrChangeAttributes("width", "450px");

            TableRowElement r1 = new TableRowElement();
            TableCellElement c1r1 = new TableCellElement();
            c1r1.AddOrChangeAttributes("height", "7px");

            TableCellElement c2r1 = new TableCellElement();
            c2r1.AddOrChangeAttributes("height", "7px");

            r1.AddElements(c1r1, c2r1);

            TableRowElement r2 = new TableRowElement();

            TableCellElement c1r2 = new TableCellElement();
            c1r2.AddOrChangeAttributes("width", "120px");

            LabelElement userlabel = new LabelElement() { elementValue = "UserName:" };

            c1r2.AddElements(userlabel);
            TableCellElement c2r2 = new TableCellElement();
            // The user name is filled from ProjectAdapter.UserInfo.Name and marked read-only and
            // disabled, so it cannot be edited on the page.
            InputElement inputusername = new InputElement();
            inputusername.AddOrChangeAttributes("type", "text");
            inputusername.AddOrChangeAttributes("readonly", "readonly");
            inputusername.AddOrChangeAttributes("disabled", "disabled");
            inputusername.AddOrChangeAttributes("id", "username");
            inputusername.AddOrChangeAttributes("name", "username");
            inputusername.AddOrChangeAttributes("size", "34");
            inputusername.AddOrChangeAttributes("value", ProjectAdapter.UserInfo.Name);
            // Each field has a warning image whose id is the input id plus "_img"; the input id is
            // also the value passed to Validation.
            ImgElement errorimgusername = new ImgElement();
            errorimgusername.AddOrChangeAttributes("id", "username_img");
            errorimgusername.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("warning.png", false));
            errorimgusername.AddOrChangeAttributes("width", "18");
            errorimgusername.AddOrChangeAttributes("height", "18");
            c2r2.AddElements(inputusername, errorimgusername);

            r2.AddElements(c1r2, c2r2);

            TableRowElement r3 = new TableRowElement();
            TableCellElement c1r3 = new TableCellElement();
            c1r3.AddOrChangeAttributes("height", "5px");

            TableCellElement c2r3 = new TableCellElement();
            c2r3.AddOrChangeAttributes("height", "5px");

            r3.AddElements(c1r3, c2r3);

            TableRowElement r4 = new TableRowElement();



            TableCellElement c1r4 = new TableCellElement();
            LabelElement oldpasswordlabel = new LabelElement() { elementValue = "Old Password:" };
            // An empty child label nests inside the caption label; the new and verify rows repeat
            // this shape.
            LabelElement oldpasswordshowpasswordsymbollabel = new LabelElement();
            oldpasswordlabel.AddElements(oldpasswordshowpasswordsymbollabel);
            c1r4.AddElements(oldpasswordlabel);


            TableCellElement c2r4 = new TableCellElement();
            InputElement inputoldpassword = new InputElement();
            inputoldpassword.AddOrChangeAttributes("type", "password");
            inputoldpassword.AddOrChangeAttributes("id", "oldpassword");
            inputoldpassword.AddOrChangeAttributes("name", "oldpassword");
            inputoldpassword.AddOrChangeAttributes("size", "20");
            // Validation receives the input's own id on both change and blur, so leaving an
            // unchanged field still validates it.
            inputoldpassword.AddOrChangeAttributes("onchange", "Validation('oldpassword');");
            inputoldpassword.AddOrChangeAttributes("onblur", "Validation('oldpassword');");


            ImgElement errorimgoldpassword = new ImgElement();
            errorimgoldpassword.AddOrChangeAttributes("id", "oldpassword_img");
            errorimgoldpassword.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("warning.png", false));
            errorimgoldpassword.AddOrChangeAttributes("width", "18");
            errorimgoldpassword.AddOrChangeAttributes("height", "18");
            c2r4.AddElements(inputoldpassword, errorimgoldpassword);

            r4.AddElements(c1r4, c2r4);

            TableRowElement r5 = new TableRowElement();
            TableCellElement c1r5 = new TableCellElement();
            c1r5.AddOrChangeAttributes("height", "5px");

            TableCellElement c2r5 = new TableCellElement();
            c2r5.AddOrChangeAttributes("height", "5px");

            r5.AddElements(c1r5, c2r5);

            TableRowElement r6 = new TableRowElement();

            TableCellElement c1r6 = new TableCellElement();
            LabelElement newpasswordlabel = new LabelElement() { elementValue = "New Password:" };
            LabelElement newpasswordshowpasswordsymbollabel = new LabelElement();
            c1r6.AddElements(
                newpasswordlabel.AddElements(newpasswordshowpasswordsymbollabel)
            );

            TableCellElement c2r6 = new TableCellElement();
            InputElement inputnewpassword = new InputElement();
            inputnewpassword.AddOrChangeAttributes("type", "password");
            inputnewpassword.AddOrChangeAttributes("id", "newpassword");
            inputnewpassword.AddOrChangeAttributes("name", "newpassword");
            inputnewpassword.AddOrChangeAttributes("size", "20");
            inputnewpassword.AddOrChangeAttributes("onchange", "Validation('newpassword');");
            inputnewpassword.AddOrChangeAttributes("onblur", "Validation('newpassword');");
            ImgElement errorimgnewpassword = new ImgElement();
            errorimgnewpassword.AddOrChangeAttributes("id", "newpassword_img");
            errorimgnewpassword.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("warning.png", false));
            errorimgnewpassword.AddOrChangeAttributes("width", "18");
            errorimgnewpassword.AddOrChangeAttributes("height", "18");
            c2r6.AddElements(inputnewpassword, errorimgnewpassword);

            r6.AddElements(c1r6, c2r6);

            TableRowElement r7 = new TableRowElement();
            TableCellElement c1r7 = new TableCellElement();
            c1r7.AddOrChangeAttributes("height", "5px");
            TableCellElement c2r7 = new TableCellElement();
            c2r7.AddOrChangeAttributes("height", "5px");
            r7.AddElements(c1r7, c2r7);

            TableRowElement r8 = new TableRowElement();

            TableCellElement c1r8 = new TableCellElement();
            LabelElement verifypasswordlabel = new LabelElement() { elementValue = "Verify Password:" };
            LabelElement verifypasswordshowpasswordsymbollabel = new LabelElement();
            c1r8.AddElements(
                verifypasswordlabel.AddElements(verifypasswordshowpasswordsymbollabel)
            );

            TableCellElement c2r8 = new TableCellElement();
            InputElement inputverifypassword = new InputElement();
            inputverifypassword.AddOrChangeAttributes("type", "password");
            inputverifypassword.AddOrChangeAttributes("id", "verifypassword");
            inputverifypassword.AddOrChangeAttributes("name", "verifypassword");
            inputverifypassword.AddOrChangeAttributes("size", "20");
            inputverifypassword.AddOrChangeAttributes("onchange", "Validation('verifypassword');");
            inputverifypassword.AddOrChangeAttributes("onblur", "Validation('verifypassword');");
            ImgElement errorimgverifypassword = new ImgElement();
            errorimgverifypassword.AddOrChangeAttributes("id", "verifypassword_img");
            errorimgverifypassword.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("warning.png", false));
            errorimgverifypassword.AddOrChangeAttributes("width", "18");
            errorimgverifypassword.AddOrChangeAttributes("height", "18");

            c2r8.AddElements(inputverifypassword, errorimgverifypassword);
            r8.AddElements(c1r8, c2r8);

            // Rows are added in display order, spacers included.
            logintable.AddElements(r1, r2, r3, r4, r5, r6, r7, r8);

            DivElement changepasswordfooter = new DivElement();
            changepasswordfooter.AddOrChangeAttributes("id", "changepasswordfooter");

            // The first message area holds the error icon and the errortext span, whose label
            // shows a default text before any client script changes it.
            DivElement errormsg = new DivElement();
            errormsg.AddOrChangeAttributes("id", "errormsg");

            ImgElement errimg = new ImgElement();
            errimg.AddOrChangeAttributes("id", "errorimg");
            errimg.AddOrChangeAttributes("src", CFrameworkResourceModule.GetUrl("error.png", false));
            errimg.AddOrChangeAttributes("width", "29");
            errimg.AddOrChangeAttributes("height", "29");

            SpanElement errtext = new SpanElement();
            errtext.AddOrChangeAttributes("id", "errortext");



            LabelElement errlabel = new LabelElement() { elementValue = "Password Can't Change !" };

            errtext.AddElements(errlabel);
            errormsg.AddElements(errimg, errtext);

            // The second message area has no icon; it pairs with the second part that
            // GetErrorMsgJavaScript emits for long messages.
            DivElement errormsg2 = new DivElement();
            errormsg2.AddOrChangeAttributes("id", "errormsg2");
            SpanElement errtext2 = new SpanElement();
            errtext2.AddOrChangeAttributes("id", "errortext2");

            LabelElement errlabel2 = new LabelElement() { elementValue = "Password Can't Change !" };

            errtext2.AddElements(errlabel2);
            errormsg2.AddElements(errtext2);

            ButtonElement changepasswordBtn = new ButtonElement();
            // type="button" stops the button from submitting the form; a click runs
            // ControlValidation on the client instead.
            changepasswordBtn.AddOrChangeAttributes("type", "button");
            changepasswordBtn.AddOrChangeAttributes("id", "changepasswordbtn");
            changepasswordBtn.AddOrChangeAttributes("value", "Change Password");
            changepasswordBtn.AddOrChangeAttributes("onclick", "ControlValidation()");

            // The button text is set both as the value attribute and as a child label.
            LabelElement changepasswordBtnlabel = new LabelElement() { elementValue = "Change Password" };
            changepasswordBtn.AddElements(changepasswordBtnlabel);

            // In the footer, both message areas come before the button.
            changepasswordfooter.AddElements(errormsg, errormsg2, changepasswordBtn);


            BrElement te = new BrElement();

            // The wrapper groups the header, the field table, the footer and a trailing line
            // break.
            DivElement wrapper = new DivElement();
            wrapper.AddElements(
                changepasswordbaslik, logintable, changepasswordfooter, te);

            maindiv.elementValue = "</form>";

            DivElement copyright = new DivElement();
            copyright.AddOrChangeAttributes("id", "copyright");
            LabelElement copyrighttext = new LabelElement();
            copyrighttext.AddOrChangeAttributes("lngkey", "<%CopyRight%>");
            copyrighttext.elementValue = "Copyright &copy Evnono Ltd.";
            copyright.AddElements(copyrighttext);

            DivElement progversion = new DivElement();
            progversion.AddOrChangeAttributes("id", "progversion");
            LabelElement releasetext = new LabelElement();
            releasetext.AddOrChangeAttributes("lngkey", "<%Release%>");
            releasetext.elementValue = "Release:";

            LabelElement version = new LabelElement();
            // multilngdisabled serves as both the attribute name and its value on the version
            // label, unlike the lngkey labels above it.
            version.AddOrChangeAttributes(multilngdisabled, multilngdisabled);
            version.elementValue = VersionInfo;
            progversion.AddElements(releasetext, version);

            // An empty action posts the form back to the current URL, under the name
            // ChangePassword.
            FormElement mainform = new FormElement();
            mainform.AddOrChangeAttributes("action", "");
            mainform.AddOrChangeAttributes("name", "ChangePassword");
            mainform.AddOrChangeAttributes("method", "post");

            maindiv.AddElements(
                mainform, wrapper, copyright, progversion);


            bodyElement.AddElements(maindiv);

        }

        #endregion

        #region Private Members

        #endregion

        #region Protected Members

        #endregion       

    }

}
