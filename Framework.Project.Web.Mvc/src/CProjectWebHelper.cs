/*
 * Turns project metadata (field, form, part and grid info objects) into configured DevExpress
 * editors, grid columns and client-side JavaScript. It also moves values through cookies, URLs,
 * base64 and HTML attributes. Editors are built on two parallel tracks: CreateEditor makes
 * standalone ASPxEditBase controls from EditorClasses, and CreateGridEditor makes grid
 * EditPropertiesBase objects from GridEditorClasses. Both tables are indexed by CWebEditorType,
 * and both tracks finish in SetEditorProperties. References to forms, fields, buttons, table
 * controls, child forms and toolbars are written as semicolon-joined numbers by the
 * Get...Attribute methods and resolved back by the matching ...FromAttribute methods. Many members
 * read HttpContext.Current or CHttpApplication.Current, so they only work while a request is being
 * handled.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;
using Framework.Cryptography;
using Framework.Data;
using Framework.Drawing;
using Framework.Utils;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Project.Data.Web.UI;
using Framework.Web.UI.CulturalEditor;
using Framework.Project.DevExpressHelper;

namespace Framework.Project.Web.Mvc
{ 
    /// <summary>
    /// Callers may overwrite its public instance fields (cookie names, cryptor key, editor type
    /// tables). The error display mode is static and shared by every instance.
    /// </summary>
    public class CProjectWebHelper : CDefaultInstanceObject<CProjectWebHelper>
    {
        /// <summary>
        /// This javascript: URL holds an empty statement, so a link whose href uses it does nothing
        /// when clicked.
        /// </summary>
        public const string EmptyScript = "javascript:;";
        /// <summary>
        /// AddRootPrefix and RemoveRootPrefix test for this prefix, and GetShowWindowScript strips
        /// it from the URL before handing it to client script.
        /// </summary>
        public const string RootPrefix = "~/";
        /// <summary>
        /// Prepending this to a client call makes the call run against the parent frame's window
        /// object instead of the current one.
        /// </summary>
        public const string ParentPrefixScript = "parent.";

        public const string DefaultUploadImage = "Upload.png";
        public const string DefaultClearImage = "Clear.png";

        /// <summary>
        /// DevExpress only passes custom JSProperties whose keys begin with "cp" on to the
        /// client-side object, so these keys keep that prefix.
        /// </summary>
        public const string JSPropertyValueKey = "cpValue";
        public const string JSPropertySelectingKey = "cpSelecting";

        /// <summary>
        /// Every editor built by CreateEditor(CFieldInfo) joins this validation group. That lets
        /// ValidateEditorGroupControlScript and ClearEditorGroupScript validate or clear all of
        /// those editors in one call.
        /// </summary>
        public const string EditorValidationGroupName = "EVG";
        /// <summary>
        /// The expression is true when the DevExpress client library is not loaded, so a page
        /// without editors is never blocked. Otherwise it yields the result of validating group
        /// {0}.
        /// </summary>
        public const string ValidateGroupControlScript = "typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')";
        /// <summary>
        /// The doubled braces are String.Format escapes for literal braces, and {1} is the
        /// statement that runs only when validation passes. For example, formatting with "EVG" and
        /// "Save();" gives: if (typeof ASPxClientEdit == 'undefined' ||
        /// ASPxClientEdit.ValidateGroup('EVG')) {Save();}
        /// </summary>
        public const string ValidateGroupScript = "if (typeof ASPxClientEdit == 'undefined' || ASPxClientEdit.ValidateGroup('{0}')) {{{1}}}";
        /// <summary>
        /// The typeof guard skips clearing, without a script error, when the DevExpress client
        /// library is absent.
        /// </summary>
        public const string ClearGroupScript = "if (typeof ASPxClientEdit != 'undefined') ASPxClientEdit.ClearGroup('{0}');";

        /// <summary>
        /// These are the two group scripts pre-formatted for EditorValidationGroupName. They are
        /// computed once when the type initializes, so they hold the literal "EVG" even if the
        /// group name were later changed.
        /// </summary>
        public static readonly string ValidateEditorGroupControlScript = String.Format(ValidateGroupControlScript, EditorValidationGroupName);
        public static readonly string ClearEditorGroupScript = String.Format(ClearGroupScript, EditorValidationGroupName);

        /// <summary>
        /// This static backing store is shared by all instances and requests. It is read each time
        /// an editor's validation display is prepared.
        /// </summary>
        protected static ErrorDisplayMode FEditorValidationSettingsErrorDisplayMode = ErrorDisplayMode.ImageWithTooltip;

        public  int CookieExpireDayCount = 365;

        /// <summary>
        /// These are base names only. GetCookieName qualifies the cookie names with the request
        /// host and the application's virtual path before use.
        /// </summary>
        public  string UserInfoCookieName = "TordazaUserInfo";
        public  string UserInfoUserName = "UserName";
        public  string UserInfoPassword = "Password";
        public  string LanguageCookieName = "Hg0LanguageInfO";

        /// <summary>
        /// Encrypt and Decrypt pass this key to CCryptor. They read the field at call time, so a
        /// value can only be decrypted while the field holds the same key that was used to encrypt
        /// it.
        /// </summary>
        public   string CryptorPassword = "CHANGE_ME_CRYPTOR_PASSWORD";

        public const string WindowScript = "window";
        public   Unit GridWidth = Unit.Percentage(99.5);

        public const string SelectColumnName = "colSelect";
        public const string CommandColumnName = "colCommand";
        public const string ClearImage = "MenuBar_Delete.png";
        public const string SelectColumnHeaderCaptionTemplateControlID = "SelectColumnHeader";
        public const string CommandColumnHeaderCaptionTemplateControlID = "CommandColumnHeader";
        /// <summary>
        /// CreateEditor instantiates these types with Activator.CreateInstance at index
        /// (int)CWebEditorType, so every entry needs a public parameterless constructor. An entry
        /// here and the GridEditorClasses entry at the same position describe the same editor kind.
        /// </summary>
        public  Type[] EditorClasses = new Type[] { 
            typeof(CCulturalTextEditor),
            typeof(CCulturalButtonEditor),
            typeof(ASPxSpinEdit), 
            typeof(ASPxCheckBox),
            typeof(CColorEditor),
            typeof(CCulturalComboBoxEditor),
            typeof(CDateEditor),
            typeof(ASPxTimeEdit),
            typeof(CMemoEditor),
            typeof(CImageEditor),
            typeof(ASPxHyperLink), 
            typeof(ASPxRadioButtonList),
            typeof(ASPxLabel), 
            typeof(ASPxProgressBar), 
            typeof(CTrackBar), 
            typeof(CRatingControl),
            typeof(ASPxRadioButton),
            typeof(DevExpress.Web.ASPxHtmlEditor.ASPxHtmlEditor) 
        };

        /// <summary>
        /// This is the grid-side counterpart of EditorClasses, also indexed by (int)CWebEditorType.
        /// The entries are property objects rather than controls, and CreateGridEditor instantiates
        /// them.
        /// </summary>
        public  Type[] GridEditorClasses = new Type[] { 
            typeof(CCulturalTextEditorProperties),  
            typeof(CCulturalButtonEditorProperties), 
            typeof(SpinEditProperties), 
            typeof(CheckBoxProperties),
            typeof(CColorEditorProperties),
            typeof(CCulturalComboBoxEditorProperties),
            typeof(CDateEditorProperties), 
            typeof(TimeEditProperties),
            typeof(CMemoEditorProperties), 
            typeof(CImageEditorProperties), 
            typeof(HyperLinkProperties), 
            typeof(RadioButtonListProperties),
            typeof(LabelProperties),
            typeof(ProgressBarProperties), 
            typeof(CTrackBarProperties), 
            typeof(CRatingControlProperties),
            typeof(RadioButtonProperties),
            typeof(Framework.Web.UI.HtmlEditor.CHtmlEditorProperties) 
        };

        /// <summary>
        /// Fields that carry ConstantInfo and use the default editor get these combo box types, one
        /// for the standalone editor and one for the grid.
        /// </summary>
        public Type ConstantEditorClass = typeof(CCulturalComboBoxEditor);
        public Type ConstantGridEditorClass = typeof(CCulturalComboBoxEditorProperties);

        /// <summary>
        /// When multi-language mode is on, these texts are also used as the keys passed to
        /// CurrentHandler.GetLabelFromMemory, so editing the text also changes which label is
        /// looked up.
        /// </summary>
        public const string strMustBeFilled = "Must be filled !";
        public const string strInvalidValue = "Invalid value !";

        public const string strUpload = "Upload";
        public const string strClear = "Clear";

        /// <summary>
        /// Each position follows the editor-kind order named in the trailing comments. Several
        /// kinds share one grid column type; for example, Option Group and RadioButton both become
        /// ComboBox columns.
        /// </summary>
        public  MVCxGridViewColumnType[] MvcColumnTypes = new MVCxGridViewColumnType[] { 
            MVCxGridViewColumnType.TextBox,    // Text
            MVCxGridViewColumnType.ButtonEdit, // Text Button
            MVCxGridViewColumnType.SpinEdit,   // Integer
            MVCxGridViewColumnType.CheckBox,   // Logical
            MVCxGridViewColumnType.ColorEdit,  // Color
            MVCxGridViewColumnType.ComboBox,   // ComboBox
            MVCxGridViewColumnType.DateEdit,   // Date
            MVCxGridViewColumnType.TimeEdit,   // Hour
            MVCxGridViewColumnType.Memo,       // Memo
            MVCxGridViewColumnType.BinaryImage,   // Image
            MVCxGridViewColumnType.HyperLink,   // HyperLink
            MVCxGridViewColumnType.ComboBox,   // Option Group
            MVCxGridViewColumnType.TextBox,    // Label
            MVCxGridViewColumnType.ProgressBar,   // Progress Bar
            MVCxGridViewColumnType.SpinEdit,   // TrackBar
            MVCxGridViewColumnType.SpinEdit,     // RatingControl
            MVCxGridViewColumnType.ComboBox     // RadioButton
        };

        public const string ButtonInfoAttributeName = "BI";

        /// <summary>
        /// This follows the same editor-kind order as EditorClasses. RatingControl is represented
        /// by the TextBox extension type here.
        /// </summary>
        public  DevExpress.Web.Mvc.UI.ExtensionType[] WebEditorExtensionTypeList = new DevExpress.Web.Mvc.UI.ExtensionType[] { 
            DevExpress.Web.Mvc.UI.ExtensionType.TextBox,   // Text
            DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit,  // Text Button
            DevExpress.Web.Mvc.UI.ExtensionType.SpinEdit,   // Integer
            DevExpress.Web.Mvc.UI.ExtensionType.CheckBox,   // Logical
            DevExpress.Web.Mvc.UI.ExtensionType.ColorEdit,  // Color
            DevExpress.Web.Mvc.UI.ExtensionType.ComboBox,   // ComboBox
            DevExpress.Web.Mvc.UI.ExtensionType.DateEdit,   // Date
            DevExpress.Web.Mvc.UI.ExtensionType.TimeEdit,   // Hour
            DevExpress.Web.Mvc.UI.ExtensionType.Memo,       // Memo
            DevExpress.Web.Mvc.UI.ExtensionType.Image,  // Image
            DevExpress.Web.Mvc.UI.ExtensionType.HyperLink,  // HyperLink
            DevExpress.Web.Mvc.UI.ExtensionType.RadioButtonList,   // Option Group
            DevExpress.Web.Mvc.UI.ExtensionType.Label,      // Label
            DevExpress.Web.Mvc.UI.ExtensionType.ProgressBar,    // Progress Bar
            DevExpress.Web.Mvc.UI.ExtensionType.TrackBar,    // Trackbar
            DevExpress.Web.Mvc.UI.ExtensionType.TextBox,    // RatingControl
            DevExpress.Web.Mvc.UI.ExtensionType.RadioButton,    // RadioButton
            DevExpress.Web.Mvc.UI.ExtensionType.HtmlEditor    // HtmlEdit
        };

        /// <summary>
        /// These hold the delegate chains behind the EditorCreated and ItemCreated events. Handlers
        /// are added and removed with the compare-and-swap loops in the event accessors.
        /// </summary>
        private CEditorEventHandler<EditPropertiesBase> FEditorCreated = null;
        private CItemCreatedEventHandler FItemCreated = null;

        /// <summary>
        /// Searches depth-first, testing each child before its descendants and reaching later
        /// siblings only after the earlier child's whole subtree. It returns the first match, or
        /// null if none is found; the starting control itself is never tested.
        /// </summary>
        public Control FindControl(Control Control, Type Type) {
            if (Control.HasControls()) {
                Control ResultControl;
                foreach (Control HybridControl in Control.Controls) {
                    // IsSubclassOf returns false for the type itself, so the equality test is
                    // needed to match exact types. Neither test matches when Type is an interface.
                    if (HybridControl.GetType() == Type || HybridControl.GetType().IsSubclassOf(Type))
                        return HybridControl;

                    ResultControl = FindControl(HybridControl, Type);
                    if (ResultControl != null)
                        return ResultControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on exact runtime types, so a subclass of a listed extension is not recognized
        /// and ends in the thrown Exception, as does any extension absent from the chain.
        /// </summary>
        public static DevExpress.Web.Mvc.UI.ExtensionType GetDxExtensionType(DevExpress.Web.Mvc.ExtensionBase ext)
        {

            if (ext.GetType() == typeof(DevExpress.Web.Mvc.GridViewExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.GridView;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.BinaryImageEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.BinaryImage;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ButtonExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Button;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ButtonEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.CalendarExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Calendar;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.CallbackPanelExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.CallbackPanel;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ChartControlExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Chart;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.CheckBoxExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.CheckBox;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ColorEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ColorEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ComboBoxExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ComboBox;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.DateEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.DateEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.DropDownEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.DropDownEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.HtmlEditorExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.HtmlEditor;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.HyperLinkExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.HyperLink;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ImageEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Image;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.LabelExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Label;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ListBoxExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ListBox;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.MemoExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Memo;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.MenuExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Menu;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.NavBarExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.NavBar;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.PageControlExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.PageControl;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.PopupControlExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.PopupControl;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ProgressBarExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ProgressBar;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.RadioButtonExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.RadioButton;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.RadioButtonListExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.RadioButtonList;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ReportToolbarExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ReportToolbar;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.ReportViewerExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.ReportViewer;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.RoundPanelExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.RoundPanel;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.SpinEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.SpinEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.SplitterExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.Splitter;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.TabControlExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.TabControl;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.TextBoxExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.TextBox;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.TimeEditExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.TimeEdit;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.TreeViewExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.TreeView;
            else if (ext.GetType() == typeof(DevExpress.Web.Mvc.UploadControlExtension))
                return DevExpress.Web.Mvc.UI.ExtensionType.UploadControl;
            else
                throw new Exception ("Dx MVC Bileşeninin Script dosyası desteklenmiyor !");
        }

        /// <summary>
        /// Maps control types, including the project's own editors, to the MVC extension type used
        /// for their client scripts. Comparisons are exact: a subclass of ASPxTextBox that is not
        /// listed by name throws.
        /// </summary>
        public static DevExpress.Web.Mvc.UI.ExtensionType GetDxExtensionType(Type type)
        {

            if (typeof(DevExpress.Web.ASPxPopupControl.ASPxPopupControl) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.PopupControl;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxTextBox) == type ||
                     typeof(DevExpress.Web.ASPxEditors.ASPxTextEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TextBox;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxDateEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.DateEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxTimeEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TimeEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxSpinEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.SpinEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxButton) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Button;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxButtonEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxBinaryImage) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.BinaryImage;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxCalendar) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Calendar;
            else if (typeof(DevExpress.Web.ASPxCallback.ASPxCallback) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.CallbackPanel;
            else if (typeof(DevExpress.XtraCharts.Web.WebChartControl) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Chart;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxCheckBox) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.CheckBox;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxColorEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ColorEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxComboBox) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ComboBox;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxDateEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.DateEdit;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxDropDownEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.DropDownEdit;
            else if (typeof(DevExpress.Web.ASPxGridView.ASPxGridView) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.GridView;
            else if (typeof(DevExpress.Web.ASPxHtmlEditor.ASPxHtmlEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.HtmlEditor;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxHyperLink) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.HyperLink;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxImage) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Image;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxLabel) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Label;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxListBox) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ListBox;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxMemo) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Memo;
            else if (typeof(DevExpress.Web.ASPxMenu.ASPxMenu) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Menu;
            else if (typeof(DevExpress.Web.ASPxNavBar.ASPxNavBar) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.NavBar;
            else if (typeof(DevExpress.Web.ASPxTabControl.ASPxPageControl) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.PageControl;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxProgressBar) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ProgressBar;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxRadioButton) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.RadioButton;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxRadioButtonList) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.RadioButtonList;
            else if (typeof(DevExpress.XtraReports.Web.ReportToolbar) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ReportToolbar;
            else if (typeof(DevExpress.XtraReports.Web.ReportViewer) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ReportViewer;
            else if (typeof(DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.RoundPanel;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxSpinEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.SpinEdit;
            else if (typeof(DevExpress.Web.ASPxSplitter.ASPxSplitter) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Splitter;
            else if (typeof(DevExpress.Web.ASPxTabControl.ASPxTabControl) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TabControl;
            else if (typeof(DevExpress.Web.ASPxEditors.ASPxTimeEdit) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TimeEdit;
            else if (typeof(DevExpress.Web.ASPxTreeView.ASPxTreeView) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TreeView;
            else if (typeof(DevExpress.Web.ASPxUploadControl.ASPxUploadControl) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.UploadControl;
            else if (typeof(CObjectRelationEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit;
            else if (typeof(CObjectRelationDropDownEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.DropDownEdit;
            else if (typeof(CObjectRelationComboBoxEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ComboBox;
            else if (typeof(CPartFormContainerDropDownEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ComboBox;
            else if (typeof(CCulturalTextEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.TextBox;
            else if (typeof(CCulturalButtonEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit;
            else if (typeof(CCulturalEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ButtonEdit;
            else if (typeof(CCulturalComboBoxEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.ComboBox;
            else if (typeof(CCulturalDropDownEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.DropDownEdit;
            else if (typeof(CMemoEditor) == type)
                return DevExpress.Web.Mvc.UI.ExtensionType.Memo;
            else
                throw new Exception("Dx Asp.Net Bileşeninin Script dosyası desteklenmiyor !");
        }

        /// <summary>
        /// A static shortcut to the running application. CheckIsAccessible, GetShowWindowScript,
        /// PrepareHtmlDataCell and the grid helpers read their settings through it.
        /// </summary>
        public static CHttpApplication Application
        {
            get { return CHttpApplication.Current; }
        }

        /// <summary>
        /// Browser.Cookies reports the capability declared for the browser type, not whether the
        /// user has cookies turned on. HttpContext.Current must exist, so this only works inside a
        /// request.
        /// </summary>
        public bool IsBrowserSupportCookie() {
            bool CookieResult = false;
            if (HttpContext.Current.Request != null)
                CookieResult = HttpContext.Current.Request.Browser.Cookies;

            return CookieResult;
        }      

        /// <summary>
        /// Builds the name as host, SLASH, virtual path, SLASH, base name. Applications on
        /// different hosts or virtual paths therefore use distinct cookie names even when they
        /// share the same base names.
        /// </summary>
        public string GetCookieName(string CookieName) {
            CHttpApplication Application = CHttpApplication.Current;
            return Application.Request.Url.Host + CUrlRoutingModule.SLASH + Application.VirtualPath + CUrlRoutingModule.SLASH + CookieName;
        }

        /// <summary>
        /// Only host- and path-qualifies the base name; no encryption is applied to the name
        /// itself.
        /// </summary>
        public string GetEncryptedUserInfoCookieName() {
            return GetCookieName(UserInfoCookieName);
        }

        /// <summary>
        /// These cookie-value helpers delegate to Encrypt and Decrypt, so null and empty values
        /// come back as "" without calling the cryptor.
        /// </summary>
        public string GetEncryptedUserInfoCookieValue(string Value) {
            return Encrypt(Value);
        }

        public string GetDecryptedUserInfoCookieValue(string Value) {
            return Decrypt(Value);
        }

        public string GetEncryptedLanguageCookieName() {
            return GetCookieName(LanguageCookieName);
        }

        public string GetEncryptedLanguageCookieValue(string Value)
        {
            return Encrypt(Value);
        }

        public string GetDecryptedLanguageCookieValue(string Value)
        {
            return Decrypt(Value);
        }

        /// <summary>
        /// URL-encodes the ciphertext so that characters reserved in URLs survive inside a query
        /// string. A null or empty input returns "" before any encryption.
        /// </summary>
        public string UrlEncrypt(string Value) {
            if (String.IsNullOrEmpty(Value))
                return "";
            else
                return HttpUtility.UrlEncode (Encrypt(Value));
        }

        /// <summary>
        /// Null and "" both map to "", so Decrypt(Encrypt(null)) gives "" rather than null.
        /// </summary>
        public string Encrypt(string Value) {
            if (String.IsNullOrEmpty(Value)) return ""; else return CCryptor.Encrypt(CryptorPassword, Value);
        }
        public string Decrypt(string Value) {
            if (String.IsNullOrEmpty(Value)) return ""; else return CCryptor.Decrypt(CryptorPassword, Value);
        }

        /// <summary>
        /// A null or empty input decrypts to "", which makes Int32.Parse throw FormatException. A
        /// decrypted text that is not a 32-bit integer throws the same way.
        /// </summary>
        public int DecryptInteger(string Value) {
            return Int32.Parse(Decrypt(Value));
        }

        public string UrlEncryptInteger(int Value) {
            return UrlEncrypt(Value.ToString());
        }

        /// <summary>
        /// Produces Command(NailMessageNail), plus ";" when Comma is set. Because both quote kinds
        /// are escaped, either Nail works; for example, ("alert", "It's", '\'', true) gives
        /// alert('It\'s');
        /// </summary>
        public string GetMessageScript(string Command, string Message, char Nail, bool Comma) {
            return String.Format("{0}({2}{1}{2}){3}", Command, CorrectEvaluationScript(Message), Nail, Comma ? ";" : "");
        }

        /// <summary>
        /// The alert overloads default to double quotes and end with a semicolon, so the output is
        /// a complete statement.
        /// </summary>
        public string GetAlertScript(string Message, char Nail) {
            return GetMessageScript("alert", Message, Nail, true);
        }

        public string GetAlertScript(string Message, char Nail, bool Comma) {
            return GetMessageScript("alert", Message, Nail, Comma);
        }

        public string GetAlertScript(string Message) {
            return GetAlertScript(Message, '\"');
        }

        /// <summary>
        /// The confirm overloads default to no trailing semicolon, so the result stays an
        /// expression that can sit inside a condition such as if (...).
        /// </summary>
        public string GetConfirmScript(string Message, char Nail, bool Comma) {
            return GetMessageScript("confirm", Message, Nail, Comma);
        }

        public string GetConfirmScript(string Message, char Nail) {
            return GetConfirmScript(Message, Nail, false);
        }

        public string GetConfirmScript(string Message, bool Comma) {
            return GetConfirmScript(Message, '\"', Comma);
        }

        public string GetConfirmScript(string Message) {
            return GetConfirmScript(Message, false);
        }

        /// <summary>
        /// Environment.NewLine is replaced first so that a CR LF pair becomes one ReplaceValue
        /// rather than two, and then any stray LF or CR is replaced. For example, "a\r\nb" with "|"
        /// gives "a|b". A null Value throws.
        /// </summary>
        public string ReplaceNewLine(string Value, string ReplaceValue)
        {
            return Value.Replace(Environment.NewLine, ReplaceValue).Replace("\n", ReplaceValue).Replace("\r", ReplaceValue);
        }

        /// <summary>
        /// Backslashes are doubled before the quotes are escaped; otherwise the backslashes added
        /// for the quotes would be doubled again. Newlines become the four characters \r\n, so the
        /// JS literal stays on one line. For example, a"b followed by LF and c becomes a\"b\r\nc.
        /// </summary>
        public string CorrectEvaluationScript(string Value) {
            return ReplaceNewLine(Value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\""), "\\r\\n");
        }

        /// <summary>
        /// Like CorrectEvaluationScript, but it also blanks the HTML comment markers &lt;!-- and
        /// //--&gt;. Newlines become a single space, so multi-line text collapses onto one line.
        /// </summary>
        public string CorrectEvaluationScript_v2(string Value)
        {
            return ReplaceNewLine (Value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("<!--", " ").Replace("//-->", " "), " ");
        }

        /// <summary>
        /// Escapes nothing. Double quotes turn into single quotes, so the result contains no double
        /// quote and can sit inside a double-quoted string, while backslashes and single quotes
        /// pass through unchanged.
        /// </summary>
        public string CorrectEvaluationScript_ForIE(string Value) {
            return ReplaceNewLine(Value.Replace("\"", "'").Replace("<!--", " ").Replace("//-->", " "), " ");
        }

        /// <summary>
        /// Unlike the other Correct* methods, this one neither escapes backslashes nor touches
        /// newlines.
        /// </summary>
        public string CorrectEvaluationScriptForTemplate(string Value) {
            // Produces "&#34" and "&#39" with no trailing ';', for values placed inside template
            // attribute markup.
            return Value.Replace("\"", "&#34").Replace ("'", "&#39");
        }

        /// <summary>
        /// Maps each of /, = and + to _, so different inputs can yield the same id; for example,
        /// a+b and a/b both give a_b.
        /// </summary>
        public string CorrectEvaluationId(string Value) {
            return Value.Replace("/", "_").Replace("=", "_").Replace("+", "_");
        }

        /// <summary>
        /// Returns "" when access is allowed and the literal "No Access..." otherwise, and
        /// CallPartCommand tests the result with IsNullOrEmpty. When Accessible is false, the
        /// project adapter is not consulted at all.
        /// </summary>
        public string CheckIsAccessible(CNumberedObject Object, bool Accessible = true, bool ForUserAccess = true)
        {
            if (!(Accessible && Application.ProjectAdapter.IsAccessible(Object, ForUserAccess)))
                return "No Access...";
            return "";
        }

        /// <summary>
        /// The key handler returns true only for key code 9 (Tab), so every other key is cancelled
        /// while focus can still move through the editor. It relies on a client-side GetKeyCode
        /// function being present on the page.
        /// </summary>
        public void PrepareAsNotEditableEditor(ASPxEditBase Editor) {
            Editor.Cursor = "default";
            Editor.Attributes["onkeydown"] = "return GetKeyCode(event) == 9;";
        }

        /// <summary>
        /// For example, "Pages/A.aspx" becomes "~/Pages/A.aspx", while a location already starting
        /// with "~/" is returned unchanged. A null Location throws.
        /// </summary>
        public string AddRootPrefix(string Location)
        {
            if (!Location.StartsWith(RootPrefix))
                return RootPrefix + Location;
            else
                return Location;
        }

        /// <summary>
        /// The inverse of AddRootPrefix: "~/Pages/A.aspx" becomes "Pages/A.aspx", and any other
        /// location is returned as is.
        /// </summary>
        public string RemoveRootPrefix(string Location)
        {
            if (Location.StartsWith(RootPrefix))
                return Location.Remove(0, RootPrefix.Length);
            else
                return Location;
        }

        /// <summary>
        /// The script's argument order differs from the parameter order: the window state, scroll
        /// bars, resize and modal values go fourth to seventh as integers. Modal is ORed with
        /// Application.PopupPagesAreModal, so that setting forces modal windows. A null
        /// TargetSuffix adds nothing to Target.
        /// </summary>
        public string GetShowWindowScript(string Url, string Target, int Width, int Height, bool Modal, bool Resize, System.Windows.Forms.FormWindowState WindowState, bool ScrollBars, bool LocationWithNails, string Owner = WindowScript, string TargetSuffix = null)
        {
            // When LocationWithNails is false the URL is emitted unquoted, so the caller can pass
            // a JS expression instead of a literal. Owner is always emitted unquoted; it defaults
            // to "window".
            string Script = "ShowWindow(" + (LocationWithNails ? "'" : "") + "{0}" + (LocationWithNails ? "'" : "") + ", '{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8});";
            // For example, ("~/X.aspx", "w", 800, 600, Modal false, Resize true, Normal,
            // ScrollBars true, nails true) gives ShowWindow('X.aspx', 'w', 800, 600, 0, 1, 1, M,
            // window); where M is 1 only when PopupPagesAreModal is set.
            return String.Format(Script, 
                RemoveRootPrefix(Url), Target + TargetSuffix, Width, Height, Convert.ToInt32(WindowState), Convert.ToInt32(ScrollBars), Convert.ToInt32(Resize), Convert.ToInt32(Modal || Application.PopupPagesAreModal), Owner);
        }

        /// <summary>
        /// Copies the normal style from one editor to another. The focused and read-only styles are
        /// copied only when both property objects are EditProperties. The disabled style is copied
        /// from control to control.
        /// </summary>
        public void AssignAppearanceStyle(ASPxEdit Source, ASPxEdit Target) {

            // If GetEditorProperties yields null for either editor, the Style access below throws.
            EditPropertiesBase SourceProperties = GetEditorProperties(Source);
            EditPropertiesBase TargetProperties = GetEditorProperties(Target);

            TargetProperties.Style.Assign(SourceProperties.Style);
            if (TargetProperties is DevExpress.Web.ASPxEditors.EditProperties && SourceProperties is DevExpress.Web.ASPxEditors.EditProperties){
                (TargetProperties as DevExpress.Web.ASPxEditors.EditProperties).FocusedStyle.Assign((SourceProperties as DevExpress.Web.ASPxEditors.EditProperties).FocusedStyle);
                (TargetProperties as DevExpress.Web.ASPxEditors.EditProperties).ReadOnlyStyle.Assign((SourceProperties as DevExpress.Web.ASPxEditors.EditProperties).ReadOnlyStyle);
            }

            Target.DisabledStyle.Assign(Source.DisabledStyle);
        }

        /// <summary>
        /// Reads the property named "Properties" through CUtils by name and then casts it with as,
        /// so a missing or differently typed property gives null.
        /// </summary>
        public EditPropertiesBase GetEditorProperties(ASPxEditBase Editor) {
            return CUtils.GetObjectPropertyValue (Editor, "Properties") as EditPropertiesBase;
        }

        /// <summary>
        /// Builds a DevExpress numeric range mask in the form
        /// &lt;min..max[g]&gt;.&lt;0[0]..decimals&gt;. For minimum m, maximum M, 2 decimals,
        /// ShowDecimalPlaces and grouping, the result is "&lt;m..Mg&gt;.&lt;00..2&gt;". When
        /// DecimalMaxValue is zero or less, the fractional part is omitted.
        /// </summary>
        public string GetNumericDisplayFormat(CDataType DataType, int DecimalMaxValue, bool ShowDecimalPlaces, bool DigitGrouping) {
            return
                "<" + CProjectInfoHelper.GetMinimumValue (DataType) + 
                ".." +
                CProjectInfoHelper.GetMaximumValue(DataType) + 
                (DigitGrouping ? "g" : "") + 
                ">" + 
                (DecimalMaxValue <= 0 ? "" : ".<0" + (ShowDecimalPlaces ? "0" : "") + ".." + DecimalMaxValue + ">");
        }

        /// <summary>
        /// Only float data types get decimals, up to their GetMaximumDecimalValue; every other type
        /// passes 0, so its mask has no fractional part.
        /// </summary>
        public string GetNumericDisplayFormat(CDataType DataType, bool ShowDecimalPlaces, bool DigitGrouping) {
            return GetNumericDisplayFormat(DataType, CProjectInfoHelper.IsFloatDataType(DataType) ? CProjectInfoHelper.GetMaximumDecimalValue(DataType) : 0, ShowDecimalPlaces, DigitGrouping);
        }

        /// <summary>
        /// These three helpers derive IDs by appending a fixed suffix; for example, "grd" becomes
        /// "grd_PRT", "grd_OR" and "grd_FLT".
        /// </summary>
        public string GetPartObjectID(string ObjectID) {
            return ObjectID + "_PRT";
        }

        public string GetPartObjectRelationObjectID(string ObjectID) {
            return ObjectID + "_OR";
        }

        public string GetRecordListFilterObjectID(string ObjectID) {
            return ObjectID + "_FLT";
        }

        /// <summary>
        /// The reverse of GetEditorProperties: reads "Owner" by name and returns null when the
        /// properties object has no owning ASPxEditBase.
        /// </summary>
        public ASPxEditBase GetEditor(EditPropertiesBase Editor) {
            return CUtils.GetObjectPropertyValue (Editor, "Owner") as ASPxEditBase;
        }

        /// <summary>
        /// Runs in two independent steps. First, the cell text may be replaced by a constant's
        /// caption resolved through the field's object relation. Second, when the application
        /// setting is on, the cell gets a tooltip with the text of its first child control.
        /// </summary>
        public void PrepareHtmlDataCell(CDataObjectBase DataObject, string ObjectID, TableCell Cell, EditPropertiesBase PropertiesEdit, string FieldName, object KeyValue, object CellValue) {
            CFieldInfo FieldInfo = DataObject.ObjectInfo[FieldName];

            if (FieldInfo != null)
            {
                // A binary field shown with ImageEditProperties in an object that has a key field
                // counts as an image cell and keeps its own rendering.
                bool IsImageCell = DataObject.ObjectInfo.KeyFieldInfo != null && FieldInfo.DataType == CDataType.Binary && PropertiesEdit is DevExpress.Web.ASPxEditors.ImageEditProperties;

                // Fields with ConstantInfo or a record-list editor, and null values, are left
                // alone. Only plain values whose relation resolves to a constant get their
                // caption.
                if (!IsImageCell && FieldInfo.ConstantInfo == null && FieldInfo.WebRecordListEditorInfo == null && !CUtils.IsNull(CellValue))
                {
                    CConstantValue ConstantValue = FieldInfo.GetConstantValueFromObjectRelation(CellValue);
                    if (ConstantValue != null)
                        Cell.Text = ConstantValue.Caption;
                }
            }

            if (Application.ShowDataAsToolTipOnGridDataCells && Cell.Controls.Count > 0)
            {
                object Value = CUtils.GetObjectPropertyValue(Cell.Controls[0], "Text");
                if (Value != null)
                {
                    // HtmlDecode turns entities in the rendered text back into characters, so the
                    // tooltip shows readable text.
                    string Text = HttpContext.Current.Server.HtmlDecode (Value.ToString ());
                    // Long text is cut for the tooltip; for example, a 620-character value becomes
                    // its first 500 characters plus "...", 503 characters in all.
                    if (Text.Length > 500)
                        Text = Text.Substring (0, 500) + "...";

                    Cell.ToolTip = Text;
                }
            }
        }

        /// <summary>
        /// Applies field metadata to an editor's property object. CreateEditor passes a control's
        /// properties and CreateGridEditor passes free-standing grid properties, whose Editorr may
        /// be null. The steps run in this order: type-specific setup, length and alignment, display
        /// format, input mask, then appearance styles.
        /// </summary>
        public void SetEditorProperties(CFieldInfo FieldInfo, EditPropertiesBase Editor) {

            ASPxEditBase Editorr = GetEditor(Editor);

            // Despite its name, this is the data type's general format, and it is also used as the
            // date format below.
            string NumericDisplayFormat = CProjectInfoHelper.GetDataTypeFormat(FieldInfo.DataType);
            
            Editor.EnableClientSideAPI = true;
            
            // Relation combo box properties get no type-specific setup. Because this test comes
            // first, they never reach the ComboBoxProperties branch even if they also satisfy it.
            if (Editor is CObjectRelationComboBoxEditorProperties)
            {
            }
            else if (Editor is ComboBoxProperties)
            {
                ComboBoxProperties ComboBoxProperties = Editor as ComboBoxProperties;
                // Typing the value like the field's system type makes the selected value compare
                // and bind as that type rather than as text.
                ComboBoxProperties.ValueType = FieldInfo.SystemType;

                ComboBoxProperties.ShowImageInEditBox = true;

                CDataControlHelperExtension.SetComboBoxItems(ComboBoxProperties, FieldInfo, CDataPage.GetResourceUrlPrefix());
                // The client-side empty-value handling needs a real ASPxComboBox, so it only
                // applies to standalone editors. Grid editors instead blank the ineffective item's
                // text in CreateGridEditor.
                if (FieldInfo.ConstantInfo != null && FieldInfo.ConstantInfo.IneffectiveConstantValue != null && GetEditor(ComboBoxProperties) != null)
                    PrepareComboBox(GetEditor(ComboBoxProperties) as ASPxComboBox, FieldInfo.ConstantInfo.IneffectiveConstantValue.Value);
            }
            else if (Editor is RadioButtonListProperties)
                CDataControlHelper.SetRadioButtonListItems(Editor as RadioButtonListProperties, FieldInfo);
            else if (Editor is DevExpress.Web.ASPxEditors.ImageEditProperties)
                (Editor as DevExpress.Web.ASPxEditors.ImageEditProperties).EmptyImage.Url = "";
            else if (Editor is DevExpress.Web.ASPxEditors.DateEditProperties) {
                // The edit format is the custom EditMask if one is set, otherwise the display
                // format, and UseMaskBehavior makes typing follow that format.
                DateEditProperties DateEditProperties = Editor as DateEditProperties;
                DateEditProperties.DisplayFormatString = NumericDisplayFormat;
                DateEditProperties.EditFormat = EditFormat.Custom;

                if (!string.IsNullOrEmpty (FieldInfo.EditMask))
                    DateEditProperties.EditFormatString = FieldInfo.EditMask;
                else
                    DateEditProperties.EditFormatString = DateEditProperties.DisplayFormatString;

                DateEditProperties.UseMaskBehavior = true;
            }

            // Text fields are limited to DataSize characters. Only non-text fields can be
            // right-aligned here, because of the else.
            if (Editor is TextBoxPropertiesBase) {
                if (FieldInfo.IsText)
                    (Editor as TextBoxPropertiesBase).MaxLength = FieldInfo.DataSize;
                else if (FieldInfo.IsRightAligned)
                    Editor.Style.HorizontalAlign = HorizontalAlign.Right;
            }

            // Memo properties get the same DataSize length limit in their own check.
            if (Editor is CMemoEditorProperties && FieldInfo.IsText)
                (Editor as CMemoEditorProperties).MaxLength = FieldInfo.DataSize;

            // The field's own DisplayFormat wins over the data type format. When both are empty,
            // the editor keeps whatever format it already had.
            if (!String.IsNullOrEmpty(FieldInfo.DisplayFormat))
                Editor.DisplayFormatString = FieldInfo.DisplayFormat;
            else if (!String.IsNullOrEmpty(NumericDisplayFormat))
                Editor.DisplayFormatString = NumericDisplayFormat;

            if (!String.IsNullOrEmpty(Editor.DisplayFormatString))
            {
                // The format is also set on the owning text control, when there is one, so both
                // objects carry the same format.
                if (Editorr is ASPxTextEdit)
                    (Editorr as ASPxTextEdit).DisplayFormatString = Editor.DisplayFormatString;
            }

            // A custom EditMask is converted with ConvertToSuitableEditMask. Numeric fields
            // without one get a range mask with no forced decimals and no grouping.
            if (Editor is TextBoxProperties)
            {
                string EditMask = "";
                if (!String.IsNullOrEmpty(FieldInfo.EditMask))
                    EditMask = ConvertToSuitableEditMask(FieldInfo.DataType, FieldInfo.EditMask);
                else if (FieldInfo.IsNumeric)
                    EditMask = GetNumericDisplayFormat(FieldInfo.DataType, false, false);

                if (!String.IsNullOrEmpty(EditMask))
                {
                    TextBoxProperties TextBoxProperties = (Editor as TextBoxProperties);
                    TextBoxProperties.MaskSettings.Mask = EditMask;
                    // AllowMouseWheel is off so scrolling over the field cannot change its value.
                    // DecimalSymbol keeps the decimal separator in the stored value while other
                    // mask literals are dropped.
                    TextBoxProperties.MaskSettings.AllowMouseWheel = false;
                    TextBoxProperties.MaskSettings.IncludeLiterals = MaskIncludeLiteralsMode.DecimalSymbol;
                    TextBoxProperties.MaskSettings.ErrorText = TextBoxProperties.ValidationSettings.ErrorText;

                    // The raw EditMask becomes the display format only when no other format was
                    // set above.
                    if (String.IsNullOrEmpty(TextBoxProperties.DisplayFormatString) && !String.IsNullOrEmpty(FieldInfo.EditMask))
                        TextBoxProperties.DisplayFormatString = FieldInfo.EditMask;

                    // For optional fields, a failed mask check is forgiven when the value is null
                    // or empty, so a blank optional field passes while a partial entry still
                    // fails.
                    if (FieldInfo.Required != CRequirementType.Required && !FieldInfo.HasRequiredExpression)
                        TextBoxProperties.ClientSideEvents.Validation = "function(s, e){if (!e.isValid){var Value = s.GetValue(); e.isValid = Value == null || Value.length == 0;}}";
                }
            }

            // Appearance comes last so it overrides any style set by the type-specific steps
            // above.
            if (FieldInfo.ValidStyleInfo != null)
                CProjectDevExpressWebHelper.SetAppearance(Editor.Style, FieldInfo.ValidStyleInfo);

            if (Editor is EditProperties)
            {
                EditProperties EP = Editor as EditProperties;

                if (FieldInfo.ValidFocusedStyleInfo != null)
                {
                    EP.EnableFocusedStyle = true;
                    CProjectDevExpressWebHelper.SetAppearance(EP.FocusedStyle, FieldInfo.ValidFocusedStyleInfo);
                }

                // The read-only style is also set as the control's DisabledStyle. CreateEditor
                // disables read-only fields on the client, so they show the read-only look.
                if (FieldInfo.ValidReadOnlyStyleInfo != null)
                {
                    CProjectDevExpressWebHelper.SetAppearance(EP.ReadOnlyStyle, FieldInfo.ValidReadOnlyStyleInfo);
                    if (Editorr != null)
                        CProjectDevExpressWebHelper.SetAppearance(Editorr.DisabledStyle, FieldInfo.ValidReadOnlyStyleInfo);
                }
            }
        }

        /// <summary>
        /// Converts .NET-style numeric format strings into DevExpress masks. "n" means grouping
        /// with 2 decimals by default; "f" means no grouping with 1 decimal by default; a number
        /// after the letter sets the decimals. "c" adds a "$" prefix with 2 decimals and grouping,
        /// "p" gives a "%"-prefixed integer mask, and anything else is returned unchanged.
        /// </summary>
        public string ConvertToSuitableEditMask(CDataType DataType, string EditMask) {
            bool N = CUtils.InvariantStartsWith(EditMask, "n");
            if (N || CUtils.InvariantStartsWith(EditMask, "f"))
            {
                int I = 0;
                bool IsInt = false;
                if (EditMask.Length > 1) IsInt = int.TryParse(EditMask.Substring(1), out I);
                // The default applies only when no integer followed the letter. "n" gives 2 and
                // "f" gives 1, while "f0" parses as 0 and keeps 0, so it produces no fractional
                // part.
                I = (I <= 0 && !IsInt ? (N ? 2 : 1) : I);

                return GetNumericDisplayFormat(DataType, I, true, N);
            }
            else if (CUtils.InvariantStartsWith(EditMask, "c"))
                return "$" + GetNumericDisplayFormat(DataType, 2, true, true);
            else if (CUtils.InvariantStartsWith(EditMask, "p"))
                return "%" + GetNumericDisplayFormat(DataType, 0, false, false);
            else
                return EditMask;
        }

        /// <summary>
        /// Returns CSS text-align keywords; Default and any unlisted value give "inherit".
        /// </summary>
        public string GetTextAlignStyle(CHorzAlignment Alignment) {
            switch (Alignment)
            {
                case CHorzAlignment.Near:
                    return "left";
                case CHorzAlignment.Center:
                    return "center";
                case CHorzAlignment.Far:
                    return "right";
                default:
                    return "inherit";
            }
        }

        /// <summary>
        /// Returns CSS vertical-align keywords, where Center becomes "middle"; Default and any
        /// unlisted value give "inherit".
        /// </summary>
        public string GetVerticalAlignStyle(CVertAlignment Alignment) {
            switch (Alignment)
            {
                case CVertAlignment.Top:
                    return "top";
                case CVertAlignment.Center:
                    return "middle";
                case CVertAlignment.Bottom:
                    return "bottom";
                default:
                    return "inherit";
            }
        }

        /// <summary>
        /// Unlike the CSS mapper, Default maps to NotSet, and Far or any other unlisted value falls
        /// through to Right.
        /// </summary>
        public HorizontalAlign GetHorizontalAlign(CHorzAlignment Alignment) {
            switch (Alignment)
            {
                case CHorzAlignment.Default:
                    return HorizontalAlign.NotSet;
                case CHorzAlignment.Near:
                    return HorizontalAlign.Left;
                case CHorzAlignment.Center:
                    return HorizontalAlign.Center;
                default:
                    return HorizontalAlign.Right;
            }
        }

        /// <summary>
        /// Default maps to NotSet, and Bottom or any other unlisted value falls through to Bottom.
        /// </summary>
        public VerticalAlign GetVerticalAlign(CVertAlignment Alignment) {
            switch (Alignment)
            {
                case CVertAlignment.Default:
                    return VerticalAlign.NotSet;
                case CVertAlignment.Top:
                    return VerticalAlign.Top;
                case CVertAlignment.Center:
                    return VerticalAlign.Middle;
                default:
                    return VerticalAlign.Bottom;
            }
        }

        /// <summary>
        /// Replaces any existing Init handler. The empty value is written with
        /// CHttpApplication.Serializer, so the client-side PrepareComboBox function receives it as
        /// a script literal.
        /// </summary>
        public void PrepareComboBox(ASPxComboBox Editor, object EmptyValue) {
            Editor.ClientSideEvents.Init = "function(s, e){PrepareComboBox(s, " + CHttpApplication.Serializer.Serialize(EmptyValue) + ");}";  
        }

        /// <summary>
        /// Splits the FontStyle flags into separate booleans. Overline is always cleared because
        /// System.Drawing.FontStyle has no overline flag.
        /// </summary>
        public void SetFontInfo(FontInfo FontInfo, CFont Font) {
            FontInfo.Name = Font.Name;
            FontInfo.Size = new FontUnit(Font.Size);
            FontInfo.Bold = ((Font.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold);
            FontInfo.Italic = ((Font.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic);
            FontInfo.Strikeout = ((Font.Style & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout);
            FontInfo.Underline = ((Font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline);
            FontInfo.Overline = false;
        }

        /// <summary>
        /// Sets the localized error text even when Required is false, so turning the requirement on
        /// later needs no second text lookup.
        /// </summary>
        public void PrepareEditorRequiredValidatorWithoutDisplay(ASPxEdit Editor, bool Required) {
            Editor.ValidationSettings.RequiredField.IsRequired = Required;
            Editor.ValidationSettings.RequiredField.ErrorText = IsMultiLanguageEnabled ? CurrentHandler.GetLabelFromMemory (strMustBeFilled) : strMustBeFilled;
        }

        /// <summary>
        /// Dynamic display reserves space only while an error shows. The display mode comes from
        /// the shared static setting.
        /// </summary>
        public void PrepareEditorRequiredValidator(ASPxEdit Editor, bool Required) {
            Editor.ValidationSettings.Display = Display.Dynamic;
            Editor.ValidationSettings.ErrorDisplayMode = EditorValidationSettingsErrorDisplayMode;
            PrepareEditorRequiredValidatorWithoutDisplay(Editor, Required);
        }

        /// <summary>
        /// The property is static, so a change affects every editor prepared afterward, in every
        /// request.
        /// </summary>
        public static ErrorDisplayMode EditorValidationSettingsErrorDisplayMode
        {
            get { return FEditorValidationSettingsErrorDisplayMode; }
            set { FEditorValidationSettingsErrorDisplayMode = value; }
        }

        /// <summary>
        /// The enum value indexes EditorClasses directly, so a value beyond the table throws
        /// IndexOutOfRangeException. Check boxes show the caption as their own label text, without
        /// wrapping.
        /// </summary>
        public ASPxEditBase CreateEditor(CWebEditorType EditorType, string Caption)
        {
            ASPxEditBase Editor = Activator.CreateInstance(EditorClasses[(int)EditorType]) as ASPxEditBase;

            if (Editor is ASPxCheckBox) {
                (Editor as ASPxCheckBox).Text = Caption;
                (Editor as ASPxCheckBox).Wrap = DevExpress.Utils.DefaultBoolean.False;
            }

            return Editor;
        }

        /// <summary>
        /// Null when the current handler is not a CPageBase; the GetLabelFromMemory calls made in
        /// multi-language mode would then throw.
        /// </summary>
        public static CPageBase CurrentHandler
        {
            get { return HttpContext.Current.Handler as CPageBase; }
        }

        public static bool IsMultiLanguageEnabled
        {
            get { return CHttpApplication.Current.MultiLanguageEnabled; }
        }

        /// <summary>
        /// Picks the default editor type for the data type from
        /// CProjectInfoHelper.DataTypeWebEditors.
        /// </summary>
        public ASPxEditBase CreateEditor(CDataType DataType, string Caption)
        {
            return CreateEditor(CProjectInfoHelper.DataTypeWebEditors[(int)DataType], Caption);
        }

        /// <summary>
        /// Picks the editor class in this order: an explicit WebEditorInfo class, then (for
        /// non-constant fields) a relation popup editor or the data type default, then for constant
        /// fields ConstantEditorClass or the configured type. Shared setup then adds resizing,
        /// enabled state, validation, combo filtering, SetEditorProperties and finally the
        /// per-field property overrides.
        /// </summary>
        public ASPxEditBase CreateEditor(CFieldInfo FieldInfo) {
            ASPxEditBase Editor = null;

            if (FieldInfo.WebEditorInfo != null) {
                Editor = CLibraryHelper.CreateObject(FieldInfo.WebEditorInfo.ClassInfo, typeof(ASPxEditBase)) as ASPxEditBase;
            } else if (FieldInfo.ConstantInfo == null)
            {
                if (FieldInfo.WebDefaultEditor)
                {
                    // A relation editor is used only for non-binary fields that allow a popup
                    // editor and can choose, cancel or open. A field that cannot choose always
                    // gets CObjectRelationEditor; otherwise List gives a combo box, Form gives
                    // CObjectRelationEditor and any other method gives a drop-down.
                    if (!FieldInfo.IsBinary && FieldInfo.CanCreatePopupEditor() && (FieldInfo.CanChoose || FieldInfo.CanCancel || FieldInfo.CanOpen))
                    {
                        if (!FieldInfo.CanChoose || FieldInfo.SelectionMethod == CRelationSelectionMethod.Form)
                            Editor = new CObjectRelationEditor();
                        else if (FieldInfo.SelectionMethod == CRelationSelectionMethod.List)
                            Editor = new CObjectRelationComboBoxEditor();
                        else
                            Editor = new CObjectRelationDropDownEditor();
                    }
                    else
                        Editor = CreateEditor(FieldInfo.DataType, FieldInfo.Caption);
                }
                else
                    Editor = CreateEditor(FieldInfo.WebEditorType, FieldInfo.Caption);
            }
            else
            {
                if (FieldInfo.WebDefaultEditor)
                    Editor = Activator.CreateInstance(ConstantEditorClass) as ASPxEditBase;
                else
                    Editor = CreateEditor(FieldInfo.WebEditorType, FieldInfo.Caption);
            }

            if (Editor is ASPxTextEdit)
                (Editor as ASPxTextEdit).AutoResizeWithContainer = true;

            // CreateEditor(type, caption) put the caption into a check box's Text, so it is
            // cleared when the field hides its caption.
            if (!FieldInfo.ShowCaption)
                if (Editor is ASPxCheckBox)
                    (Editor as ASPxCheckBox).Text = "";

            // Read-only fields are disabled on the client, not just marked read-only.
            Editor.ClientEnabled = !FieldInfo.ReadOnly;
            if (Editor is ASPxEdit)
            {
                ASPxEdit aspxEdit = (Editor as ASPxEdit);

                // No editor posts back by itself. All of them join EditorValidationGroupName, so
                // the group scripts above validate them together, and a failing editor takes
                // focus.
                aspxEdit.AutoPostBack = false;
                aspxEdit.ValidationSettings.Display = Display.Dynamic;
                aspxEdit.ValidationSettings.ErrorDisplayMode = EditorValidationSettingsErrorDisplayMode;
                aspxEdit.ValidationSettings.SetFocusOnError = true;
                aspxEdit.ValidationSettings.ValidationGroup = EditorValidationGroupName;

                PrepareEditorRequiredValidatorWithoutDisplay(aspxEdit, FieldInfo.Required == CRequirementType.Required);

                // The as cast yields null when the editor's client events are not
                // EditClientSideEvents; the validation scripts below are then not set.
                EditClientSideEvents aspxEditClientSideEvents = aspxEdit.GetClientSideEvents() as EditClientSideEvents;

                // Required fields, and fields whose requirement depends on an expression, get a
                // custom client validation handler in addition to the built-in required flag.
                if (FieldInfo.Required == CRequirementType.Required || FieldInfo.HasRequiredExpression)
                {
                    aspxEdit.ValidationSettings.EnableCustomValidation = true;
                    aspxEdit.ValidationSettings.ErrorText = IsMultiLanguageEnabled ? CurrentHandler.GetLabelFromMemory(strMustBeFilled) : strMustBeFilled;

                    if (aspxEditClientSideEvents != null)
                    {
                        object EmptyValue = FieldInfo.GetEmptyValue();

                        // For a relation combo box, the empty value comes from the relation fields
                        // not used for selection: a single field uses its own empty value, and
                        // several fields use their serialized list of empty values.
                        if (aspxEdit is CObjectRelationComboBoxEditor)
                        {
                            CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> NFSFieldRelations = FieldInfo.RealObjectRelation.Items [0].NotUseForSelectionFilterFieldRelations;
                            CObjectRelationItemFieldRelationInfo NFSInfo = NFSFieldRelations [0];

                            if (NFSFieldRelations.Count == 1)
                                EmptyValue = NFSFieldRelations [0].RelationedFieldInfo.GetEmptyValue();
                            else
                                EmptyValue = CHttpApplication.Serializer.Serialize (NFSFieldRelations.RelationedFields.GetEmptyValues());
                        }
                        // The handler walks the editor's client validation patterns. At the first
                        // failing pattern, if the current value equals the serialized empty value,
                        // it marks the value invalid with the escaped "must be filled" text and
                        // stops.
                        aspxEditClientSideEvents.Validation = "function(s, e){" +
                                                     "if (s.validationPatterns){" +
                                                                      "for (var Loop = 0; Loop < s.validationPatterns.length; Loop++)" +
                                                                      "if (!s.validationPatterns[Loop].EvaluateIsValid(null))" +
                                                                      "{" +
                                                                          "if (" +
                                                                          "e.value == " + CHttpApplication.Serializer.Serialize(EmptyValue) + ")" +
                                                                          "{e.isValid = false; e.errorText = '" + CorrectEvaluationScript(IsMultiLanguageEnabled ? CurrentHandler.GetLabelFromMemory(strMustBeFilled) : strMustBeFilled) + "'; " +
                                                                          "return;}" +
                                                                      "}" +
                                                    "}" +
                                                "}";
                    }
                }

                // A regular expression replaces the error text set above with the invalid-value
                // text. An Opposite expression also replaces any Validation handler set above.
                if (FieldInfo.RegularExpressionInfo != null)
                {
                    aspxEdit.ValidationSettings.ErrorText = IsMultiLanguageEnabled ? CurrentHandler.GetLabelFromMemory(strInvalidValue) : strInvalidValue;

                    if (FieldInfo.RegularExpressionInfo.Opposite) {
                        aspxEdit.ValidationSettings.EnableCustomValidation = true;
                        // The expression is escaped with CorrectEvaluationScript so its
                        // backslashes survive the JS string literal; for example, \d+ is written
                        // as '\\d+' and RegExp receives \d+. The value is valid only when the
                        // expression does not match.
                        if (aspxEditClientSideEvents != null)
                            aspxEditClientSideEvents.Validation = String.Format("function(s, e){{var Reg = RegExp('{0}');e.isValid = !Reg.test(e.value);}}", CorrectEvaluationScript (FieldInfo.RegularExpressionInfo.Expression));
                    }
                    else
                    {
                        // Normal expressions use the built-in validator. Its message is the
                        // expression's Explanation when one is given, else the generic
                        // invalid-value text.
                        aspxEdit.ValidationSettings.RegularExpression.ValidationExpression = FieldInfo.RegularExpressionInfo.Expression;

                        if (!String.IsNullOrEmpty(FieldInfo.RegularExpressionInfo.Explanation))
                            aspxEdit.ValidationSettings.RegularExpression.ErrorText = FieldInfo.RegularExpressionInfo.Explanation;
                        else
                            aspxEdit.ValidationSettings.RegularExpression.ErrorText = aspxEdit.ValidationSettings.ErrorText;
                    }
                }
            }

            // Combo boxes filter their list by prefix while typing, and their items do not wrap.
            if (Editor is ASPxComboBox)
            {
                (Editor as ASPxComboBox).IncrementalFilteringMode = IncrementalFilteringMode.StartsWith;
                (Editor as ASPxComboBox).ItemStyle.Wrap = DevExpress.Utils.DefaultBoolean.False;
            }

            // Per-field WebEditorProperties are applied after SetEditorProperties, so they
            // override anything set earlier.
            SetEditorProperties(FieldInfo, GetEditorProperties(Editor));

            if (FieldInfo.WebEditorProperties != null)
                CProjectInfoHelper.SetProperties(Editor, FieldInfo.WebEditorProperties);
            
            return Editor;
        }

        /// <summary>
        /// Writes the numbers as "form;parent form;part table;control;field"; for example, (12, 0,
        /// 3, 0, 7) gives "12;0;3;0;7". A parent form of 0 means none, and a control of 0 means the
        /// part table's own ControlInfo.
        /// </summary>
        public string GetEditorFieldInfoAttribute(int FormNo, int ParentFormNo, int PartTableNo, int ControlNo, int FieldNo) {
            return String.Join(";", FormNo, ParentFormNo, PartTableNo, ControlNo, FieldNo);
        }

        public string GetEditorFieldInfoAttribute(int FormNo, int PartTableNo, int ControlNo, int FieldNo) {
            return GetEditorFieldInfoAttribute(FormNo, 0, PartTableNo, ControlNo, FieldNo);
        }

        /// <summary>
        /// FieldInfo.Owner.No supplies the part table number, and a missing parent form is written
        /// as 0.
        /// </summary>
        public string GetEditorFieldInfoAttribute(CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CPartFieldInfo FieldInfo) {
            return GetEditorFieldInfoAttribute(FormInfo.No, ParentFormInfo != null ? ParentFormInfo.No : 0, FieldInfo.Owner.No, FieldInfo.ControlInfo.No, FieldInfo.No);
        }

        public string GetEditorFieldInfoAttribute(CPartFormInfo FormInfo, CPartFieldInfo FieldInfo) {
            return GetEditorFieldInfoAttribute(FormInfo, null, FieldInfo);
        }

        /// <summary>
        /// Needs exactly five parts and resolves them left to right, returning false at the first
        /// failed lookup. Ref values resolved before that point stay assigned. A parent form number
        /// of 0 leaves ParentFormInfo as the caller passed it.
        /// </summary>
        public bool GetEditorFieldInfoFromAttribute(CPartInfo PartInfo, string Attribute, ref CPartFormInfo FormInfo, ref CPartFormInfo ParentFormInfo, ref CPartFormTableControlInfo ControlInfo, ref CPartFieldInfo FieldInfo) {  
            string[] attributes = Attribute.Split(';');
            if (attributes.Length != 5)
                return false;
            
            FormInfo = PartInfo.Forms.GetByNo(CConversion.ToInt(attributes[0]));
            if (FormInfo == null)
                return false;

            int ParentFormNo = CConversion.ToInt (attributes[1]);
            if (ParentFormNo != 0){
                ParentFormInfo = PartInfo.Forms.GetByNo (ParentFormNo);
                if (ParentFormInfo == null)
                    return false;
            }

            CPartTableInfo PartTableInfo = PartInfo.Tables.GetByNo(CConversion.ToInt(attributes[2]));
            if (PartTableInfo == null)
                return false;

            int ControlNo = CConversion.ToInt(attributes[3]);
            if (ControlNo != 0)
            {
                ControlInfo = FormInfo.TableControls.GetByNo(ControlNo);
                if (ControlInfo == null)
                    return false;
            }
            else
                ControlInfo = PartTableInfo.ControlInfo;

            // The field is looked up through the resolved control's fields. The as cast turns a
            // field of another type into null, which fails the parse.
            FieldInfo = ControlInfo.Fields.GetByNo(CConversion.ToInt(attributes[4])) as CPartFieldInfo;
            if (FieldInfo == null)
                return false;

            return true;
        }

        public CPartFieldInfo GetEditorFieldInfoFromAttribute(CPartInfo PartInfo, string Attribute) {
            CPartFormInfo FormInfo = null;
            CPartFormInfo ParentFormInfo = null;
            CPartFormTableControlInfo ControlInfo = null;
            CPartFieldInfo FieldInfo = null;
            if (GetEditorFieldInfoFromAttribute(PartInfo, Attribute, ref FormInfo, ref ParentFormInfo, ref ControlInfo, ref FieldInfo))
                return FieldInfo;
            else
                return null;
        }

        /// <summary>
        /// Writes "form;button"; the standard-button variant below writes "control;command type
        /// number" instead.
        /// </summary>
        public string GetButtonInfoAttribute(CPartFormButtonInfo ButtonInfo) {
            return String.Join(";", ButtonInfo.FormInfo.No, ButtonInfo.No);
        }

        public string GetStandardButtonInfoAttribute(CPartFormStandardButtonInfo ButtonInfo) {
            return String.Join(";", ButtonInfo.ControlInfo.No, (int)ButtonInfo.CommandType);
        }

        /// <summary>
        /// Needs exactly two parts, and returns null when the form is not found or the button
        /// number does not exist on it.
        /// </summary>
        public CPartFormButtonInfo GetButtonInfoFromAttribute(CPartInfo PartInfo, string Attribute) {
            string[] Attributes = Attribute.Split(';');
            if (Attributes.Length != 2)
                return null;

            CPartFormInfo FormInfo = PartInfo.Forms.GetByNo(CConversion.ToInt(Attributes[0]));
            if (FormInfo == null)
                return null;

            return FormInfo.Buttons.GetByNo(CConversion.ToInt(Attributes[1]));
        }

        /// <summary>
        /// Writes "form;part table;control", using the control's own part table number.
        /// </summary>
        public string GetTableControlInfoAttribute(CPartFormInfo FormInfo, CPartFormTableControlInfo ControlInfo) {
            return String.Join(";", FormInfo.No, ControlInfo.PartTableInfo.No, ControlInfo.No);
        }

        /// <summary>
        /// Needs exactly three parts. A control number of 0 resolves to the part table's
        /// ControlInfo rather than to one of the form's table controls.
        /// </summary>
        public bool GetTableControlInfoFromAttribute(CPartInfo PartInfo, string Attribute, ref CPartFormInfo FormInfo, ref CPartFormTableControlInfo ControlInfo)         
        {
            string[] Attributes = Attribute.Split(';');
            if (Attributes.Length != 3)
                return false;

            FormInfo = PartInfo.Forms.GetByNo(CConversion.ToInt (Attributes[0]));
            if (FormInfo == null)
                return false;

            CPartTableInfo PartTableInfo = PartInfo.Tables.GetByNo(CConversion.ToInt (Attributes[1]));
            if (PartTableInfo == null)
                return false;

            int ControlNo = CConversion.ToInt(Attributes[2]);
            if (ControlNo != 0)
            {
                ControlInfo = FormInfo.TableControls.GetByNo(ControlNo);
                if (ControlInfo == null)
                    return false;
            }
            else
                ControlInfo = PartTableInfo.ControlInfo;

            return true;
        }

        public CPartFormTableControlInfo GetTableControlInfoFromAttribute(CPartInfo PartInfo, string Attribute) {
            CPartFormInfo FormInfo = null;
            CPartFormTableControlInfo ControlInfo = null;
            if (GetTableControlInfoFromAttribute(PartInfo, Attribute, ref FormInfo, ref ControlInfo))
                return ControlInfo;
            else
                return null;
        }

        /// <summary>
        /// Parses the same "form;part table;control" attribute but returns the form instead of the
        /// control.
        /// </summary>
        public CPartFormInfo GetPartTableFormInfoFromAttribute(CPartInfo PartInfo, string Attribute) {
            CPartFormInfo FormInfo = null;
            CPartFormTableControlInfo ControlInfo = null;
            if (GetTableControlInfoFromAttribute(PartInfo, Attribute, ref FormInfo, ref ControlInfo))
                return FormInfo;
            else
                return null;
        }

        /// <summary>
        /// Child forms and toolbars use the same two-part "form;number" layout as buttons, each
        /// resolved through the form's own collection.
        /// </summary>
        public string GetChildFormInfoAttribute(CPartFormChildFormInfo ChildFormInfo) {
            return String.Join(";", ChildFormInfo.FormInfo.No, ChildFormInfo.No);
        }

        public CPartFormChildFormInfo GetChildFormInfoFromAttribute(CPartInfo PartInfo, string Attribute) {
            string[] Attributes = Attribute.Split(';');
            if (Attributes.Length != 2)
                return null;

            CPartFormInfo FormInfo = PartInfo.Forms.GetByNo(CConversion.ToInt(Attributes[0]));
            if (FormInfo == null)
                return null;

            return FormInfo.ChildForms.GetByNo(CConversion.ToInt(Attributes[1]));
        }

        public string GetToolbarInfoAttribute(CPartFormToolbarInfo ToolbarInfo)
        {
            return String.Join(";", ToolbarInfo.FormInfo.No, ToolbarInfo.No);
        }

        public CPartFormToolbarInfo GetToolbarInfoFromAttribute(CPartInfo PartInfo, string Attribute)
        {
            string[] Attributes = Attribute.Split(';');
            if (Attributes.Length != 2)
                return null;

            CPartFormInfo FormInfo = PartInfo.Forms.GetByNo(CConversion.ToInt(Attributes[0]));
            if (FormInfo == null)
                return null;

            return FormInfo.Toolbars.GetByNo(CConversion.ToInt(Attributes[1]));
        }

        /// <summary>
        /// Produces a JS literal. Arrays recurse into [a,b,...], values CUtils.IsNull accepts
        /// become null, DateTime becomes new Date(...), and everything else, numbers included,
        /// becomes an escaped single-quoted string. For example, an array of 1 and "a'b" gives
        /// ['1','a\'b'].
        /// </summary>
        public string GetValueScript(object Value) {
            if (Value is Array)
            {
                string s = "";
                foreach (object o in Value as Array)
                {
                    if (!string.IsNullOrEmpty(s))
                        s += ",";
                    s += GetValueScript(o);
                }
                return "[" + s + "]";
            }
            else
                return CUtils.IsNull(Value) ? "null" : Value is DateTime ? GetDateTimeValueScript((DateTime)Value) : "'" + CorrectEvaluationScript((Value != null) ? Value.ToString() : "") + "'";
        }

        /// <summary>
        /// JS months are zero-based, so the month is reduced by one (month 3 is written as 2). The
        /// JS Date constructor reads these fields as browser local time, and DateTime.Kind is
        /// ignored.
        /// </summary>
        public string GetDateTimeValueScript(DateTime Value) {
            return
                String.Format(
                    "new Date({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    Value.Year, Value.Month - 1, Value.Day, Value.Hour, Value.Minute, Value.Second, Value.Millisecond);
        }

        /// <summary>
        /// Adds a handler without a lock. The loop combines it with the current list and installs
        /// the result only if the field still holds the list that was read; otherwise it retries
        /// with the newer list, so concurrent subscribers never overwrite each other.
        /// </summary>
        public event CEditorEventHandler<EditPropertiesBase> EditorCreated
        {
            add
            {
                CEditorEventHandler<EditPropertiesBase> Previous;
                CEditorEventHandler<EditPropertiesBase> Current = FEditorCreated;
                do
                {
                    Previous = Current;
                    CEditorEventHandler<EditPropertiesBase> Combined = (CEditorEventHandler<EditPropertiesBase>)Delegate.Combine(Previous, value);
                    Current = System.Threading.Interlocked.CompareExchange<CEditorEventHandler<EditPropertiesBase>>(ref FEditorCreated, Combined, Previous);
                } while ((object)Current != (object)Previous);
            }
            // Removal uses the same compare-and-swap loop with Delegate.Remove; removing a handler
            // that is not subscribed leaves the list unchanged.
            remove
            {
                CEditorEventHandler<EditPropertiesBase> Previous;
                CEditorEventHandler<EditPropertiesBase> Current = FEditorCreated;
                do
                {
                    Previous = Current;
                    CEditorEventHandler<EditPropertiesBase> Combined = (CEditorEventHandler<EditPropertiesBase>)Delegate.Remove(Previous, value);
                    Current = System.Threading.Interlocked.CompareExchange<CEditorEventHandler<EditPropertiesBase>>(ref FEditorCreated, Combined, Previous);
                } while ((object)Current != (object)Previous);
            }
        }

        /// <summary>
        /// ItemCreated uses the same lock-free add and remove loops as EditorCreated, over its own
        /// backing field.
        /// </summary>
        public event CItemCreatedEventHandler ItemCreated
        {
            add
            {
                CItemCreatedEventHandler Previous;
                CItemCreatedEventHandler Current = FItemCreated;
                do
                {
                    Previous = Current;
                    CItemCreatedEventHandler Combined = (CItemCreatedEventHandler)Delegate.Combine(Previous, value);
                    Current = System.Threading.Interlocked.CompareExchange<CItemCreatedEventHandler>(ref FItemCreated, Combined, Previous);
                } while ((object)Current != (object)Previous);
            }
            remove
            {
                CItemCreatedEventHandler Previous;
                CItemCreatedEventHandler Current = FItemCreated;
                do
                {
                    Previous = Current;
                    CItemCreatedEventHandler Combined = (CItemCreatedEventHandler)Delegate.Remove(Previous, value);
                    Current = System.Threading.Interlocked.CompareExchange<CItemCreatedEventHandler>(ref FItemCreated, Combined, Previous);
                } while ((object)Current != (object)Previous);
            }
        }

        /// <summary>
        /// The handler is assigned with =, so it replaces whatever OnCreateEditor held before.
        /// Every editor the grid helper creates afterward passes through
        /// CreateEditorContainerEditorHandler.
        /// </summary>
        public void PrepareGrid(DevExpress.Web.Mvc.GridViewSettings gridSettings, System.Windows.Forms.BindingSource bindingSource, CGridInfo GridInfo, CFieldInfoList Fields) {
            CProjectGridViewHelper.OnCreateEditor = CreateEditorContainerEditorHandler;
            CProjectGridViewHelper.PrepareGrid (gridSettings, bindingSource, GridInfo, Fields);
        }

        public void PrepareGrid(DevExpress.Web.Mvc.GridViewSettings gridSettings, System.Data.DataTable dataTable, CGridInfo GridInfo, CFieldInfoList Fields) {
            CProjectGridViewHelper.OnCreateEditor = CreateEditorContainerEditorHandler;
            CProjectGridViewHelper.PrepareGrid(gridSettings, dataTable, GridInfo, Fields);
        }

        /// <summary>
        /// Uses the object info's field list.
        /// </summary>
        public void PrepareGrid(DevExpress.Web.Mvc.GridViewSettings gridSettings, System.Windows.Forms.BindingSource bindingSource, CGridInfo GridInfo, CDataObjectInfo ObjectInfo) {
            PrepareGrid(gridSettings, bindingSource, GridInfo, ObjectInfo.Fields);
        }

        /// <summary>
        /// Same as the other overloads but without field metadata; the handler is still installed
        /// first.
        /// </summary>
        public void PrepareGrid(DevExpress.Web.Mvc.GridViewSettings gridSettings, System.Windows.Forms.BindingSource bindingSource) {
            CProjectGridViewHelper.OnCreateEditor = new CCreateEditorContainerEditorEventHandler(CreateEditorContainerEditorHandler);
            CProjectGridViewHelper.PrepareGrid(gridSettings, bindingSource);
        }

        /// <summary>
        /// For each grid column, access rights may make the column read-only or remove it. The
        /// column's editor is then built by CreateGridEditor, the column takes the field's
        /// configured sort order, and finally EditorCreated fires.
        /// </summary>
        public void CreateEditorContainerEditorHandler(object Sender, CCreateEditorContainerEditorEventArgs e) {
            if (e.EditorOwner != null)
            {
                // Default means no restriction, so the column is left as configured.
                CFieldAccessLevel FieldAccesLevel = Application.ProjectAdapter.GetAccessLevel(e.FieldInfo);
                if (FieldAccesLevel != CFieldAccessLevel.Default)
                {
                    if (e.EditorOwner is GridViewDataColumn)
                    {
                        GridViewDataColumn GridViewDataColumn = (e.EditorOwner as GridViewDataColumn);
                        // Relies on the enum order: View and every level above it, including
                        // None, make the column read-only.
                        if(FieldAccesLevel >= CFieldAccessLevel.View)
                            GridViewDataColumn.ReadOnly = true;

                        // At the None level the column is removed from its grid. The editor below
                        // is still created for it.
                        if (FieldAccesLevel == CFieldAccessLevel.None)
                            GridViewDataColumn.Grid.Columns.Remove (GridViewDataColumn);
                    }
                    else if (e.EditorOwner is DevExpress.Web.ASPxTreeList.TreeListDataColumn)
                    {
                        DevExpress.Web.ASPxTreeList.TreeListDataColumn TreeListDataColumn = (e.EditorOwner as DevExpress.Web.ASPxTreeList.TreeListDataColumn);
                        if (FieldAccesLevel >= CFieldAccessLevel.View)
                            TreeListDataColumn.ReadOnly = true;

                        if (FieldAccesLevel == CFieldAccessLevel.None) 
                            TreeListDataColumn.TreeList.Columns.Remove (TreeListDataColumn);
                    }
                }
            }

            e.Editor = CreateGridEditor(e.FieldInfo);
            // When the application setting is on, a field listed in its owner's ordered fields
            // gives its sort direction to the column. The order is assigned only when it differs,
            // so an unchanged column is not touched.
            if (Application.SetOrderedFieldsAsSortedColumn && e.FieldInfo.Owner.OrderedFields.Fields.Contains(e.FieldInfo))
            {
                COrderedFieldInfo OrderedFIeldInfo = e.FieldInfo.Owner.OrderedFields[e.FieldInfo.Name];
                System.Diagnostics.Debug.Assert(OrderedFIeldInfo != null);
                DevExpress.Data.ColumnSortOrder Order = DevExpressHelper.CProjectDevExpressHelper.GetColumnSortOrder(OrderedFIeldInfo.OrderType);
                if (e.EditorOwner is GridViewDataColumn)
                {
                    GridViewDataColumn GridViewDataColumn = (GridViewDataColumn)e.EditorOwner;
                    if (GridViewDataColumn.SortOrder != Order)
                        GridViewDataColumn.SortOrder = Order;
                }
                else if (e.EditorOwner is DevExpress.Web.ASPxTreeList.TreeListDataColumn)
                {
                    DevExpress.Web.ASPxTreeList.TreeListDataColumn TreeListDataColumn = (DevExpress.Web.ASPxTreeList.TreeListDataColumn)e.EditorOwner;
                    if (TreeListDataColumn.SortOrder != Order)
                        TreeListDataColumn.SortOrder = Order;
                }
            }

            // Fires after the editor and sort order are set, so subscribers see and can adjust the
            // final editor.
            if (FEditorCreated != null)
                FEditorCreated(Sender, new CEditorEventArgs<EditPropertiesBase>(e.FieldInfo, e.Editor));
        }

        /// <summary>
        /// The enum value indexes GridEditorClasses. Memo editors are limited to one row so they
        /// fit a grid line.
        /// </summary>
        public EditPropertiesBase CreateGridEditor(CWebEditorType EditorType)
        {
            EditPropertiesBase Editor = Activator.CreateInstance(GridEditorClasses[(int)EditorType]) as EditPropertiesBase;

            if (Editor is MemoProperties)
                (Editor as MemoProperties).Rows = 1;

            return Editor;
        }

        /// <summary>
        /// Maps the data type to its default editor kind through
        /// CProjectInfoHelper.DataTypeWebEditors.
        /// </summary>
        public EditPropertiesBase CreateGridEditor(CDataType DataType)
        {
            return CreateGridEditor(CProjectInfoHelper.DataTypeWebEditors[(int)DataType]);
        }

        /// <summary>
        /// Chooses grid editors like CreateEditor does, but reads the WebRecordList* members. The
        /// order is an explicit WebRecordListEditorInfo class, then relation or data type defaults,
        /// then constant handling, followed by SetEditorProperties and the per-field overrides.
        /// </summary>
        public EditPropertiesBase CreateGridEditor(CFieldInfo FieldInfo) {
            EditPropertiesBase Editor = null;

            if (FieldInfo.WebRecordListEditorInfo != null) {
                Editor = CLibraryHelper.CreateObject(FieldInfo.WebRecordListEditorInfo.ClassInfo, typeof(EditPropertiesBase)) as EditPropertiesBase;
            } 
            else if (FieldInfo.ConstantInfo == null)
            {
                if (FieldInfo.WebRecordListDefaultEditor)
                {
                    if (!FieldInfo.IsBinary && FieldInfo.CanCreatePopupEditor() && (FieldInfo.CanChoose || FieldInfo.CanCancel || FieldInfo.CanOpen))
                    {
                        // Here a relation field gets CObjectRelationEditorProperties only when it
                        // can choose and uses the Form method. Otherwise List gives combo box
                        // properties, and everything else, including a field that cannot choose,
                        // gives drop-down properties.
                        if (FieldInfo.CanChoose && FieldInfo.SelectionMethod == CRelationSelectionMethod.Form)
                            Editor = new CObjectRelationEditorProperties();
                        else if (FieldInfo.SelectionMethod == CRelationSelectionMethod.List)
                            Editor = new CObjectRelationComboBoxEditorProperties();
                        else
                            Editor = new CObjectRelationDropDownEditorProperties();
                    }
                    else
                        Editor = CreateGridEditor(FieldInfo.DataType);
                }
                else
                    Editor = CreateGridEditor(FieldInfo.WebRecordListEditorType);
            }
            else
            {
                if (FieldInfo.WebDefaultEditor)
                    Editor = Activator.CreateInstance(ConstantGridEditorClass) as EditPropertiesBase;
                else
                    Editor = CreateGridEditor(FieldInfo.WebRecordListEditorType);
            }

            SetEditorProperties(FieldInfo, Editor);

            // In the grid, the ineffective constant's item keeps its value but shows empty text.
            // Numeric fields find the item by the constant's Value and others by its Name,
            // converted to the field's system type; Convert.ChangeType throws if the conversion is
            // impossible.
            if (FieldInfo.ConstantInfo != null && FieldInfo.ConstantInfo.IneffectiveConstantValue != null && Editor is ComboBoxProperties)
            {
                ComboBoxProperties ComboBoxProperties = Editor as ComboBoxProperties;
                CConstantValue IneffectiveConstantValue = FieldInfo.ConstantInfo.IneffectiveConstantValue;
                ListEditItem Item = ComboBoxProperties.Items.FindByValue(Convert.ChangeType(FieldInfo.IsNumeric ? IneffectiveConstantValue.Value : IneffectiveConstantValue.Name, FieldInfo.SystemType));
                if (Item != null)
                    Item.Text = "";
            }

            // Per-field record-list properties are applied last, so they override anything set
            // earlier.
            if (FieldInfo.WebRecordListEditorProperties != null)
                CProjectInfoHelper.SetProperties(Editor, FieldInfo.WebRecordListEditorProperties);

            return Editor;
        }

        /// <summary>
        /// When exporting a non-null cell, the value's constant caption, found through the field's
        /// object relation, is written instead of the raw value. It expects sender to be a
        /// CDataObjectBase and the column to be a GridViewDataColumn.
        /// </summary>
        public void PrepareGridViewExportRenderingEventArgs(object sender, ASPxGridViewExportRenderingEventArgs e) {
            if ((e.Column != null) && (!CUtils.IsNull(e.Value)))
            {
                CDataObjectBase DataObject = sender as CDataObjectBase;
                GridViewDataColumn Column = e.Column as GridViewDataColumn;
                CFieldInfo FieldInfo = DataObject.ObjectInfo[Column.FieldName];

                if (FieldInfo == null)
                    return;

                CConstantValue ConstantValue = FieldInfo.GetConstantValueFromObjectRelation(e.Value);
                if (ConstantValue != null)
                    e.Text = ConstantValue.Caption;
            }
        }

        /// <summary>
        /// Extracts the body of a "function(...){...}" script; for example, "function(s, e){ A();
        /// }" gives "A();". Any other script is returned trimmed and otherwise unchanged.
        /// </summary>
        public string GetSimpleClientSideEventScript(string script) {
            script = script.Trim();
            if (!script.StartsWith("function"))
                return script;
            if (!script.EndsWith("}"))
                return script;
            int ind = script.IndexOf("{");
            if (ind == -1)
                return script;
            // Takes the text between the first { and the final }.
            return script.Substring(ind + 1, script.Length - (ind + 2)).Trim();
        }

        /// <summary>
        /// Merges two client event handlers into one function(s, e). Bodies are joined with no
        /// separator, so each needs its own trailing semicolon, and both must refer to their
        /// arguments as s and e. When one script is empty, the other is returned as is.
        /// </summary>
        public string JoinClientSideEventScripts(string script1, string script2) {  
            string retval = script1;
            if (string.IsNullOrEmpty(retval))
                return script2;
            if (!string.IsNullOrEmpty(script2))
            {
                retval = " function (s, e) { " + GetSimpleClientSideEventScript(script1) + GetSimpleClientSideEventScript(script2) + " }";
            }
            return retval; 
        }     
      
        /// <summary>
        /// Builds the select column and passes it to AddCommandColumn with ToEnd false, so it lands
        /// after any existing leading command columns.
        /// </summary>
        public void CreateAndAddSelectColumn(CDataPage page, GridViewSettings gvGridViewSettings, bool ShowSelectCheckbox, bool ShowSelectAllCheckbox) {
            CGridViewCommandColumn col1 = CreateGridSelectColumn(gvGridViewSettings, ShowSelectCheckbox, ShowSelectAllCheckbox);
            AddCommandColumn(gvGridViewSettings.Columns, col1, false);
        }

        /// <summary>
        /// The width is set only when the application enables a default width. The clear-filter
        /// button gets its localized text and the clear image, and the button type comes from the
        /// application setting.
        /// </summary>
        public CGridViewCommandColumn CreateGridSelectColumn(GridViewSettings gvGridViewSettings, bool ShowSelectCheckbox, bool ShowSelectAllCheckbox) {
            CGridViewCommandColumn col1 = new CGridViewCommandColumn();
            col1.Name = SelectColumnName;
            if (Application.SetSelectColumnsDefaultWidth)
                col1.Width = Application.SelectColumnsDefaultWidth;
            col1.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            col1.ClearFilterButton.Text = Properties.Resources.strFilterBarClear;
            (col1.ClearFilterButton.Image).Url = CDataPage.GetResourceUrl(ClearImage);
            col1.ClearFilterButton.Visible = true;

            col1.ButtonType = Application.GridRowButtonType;
            col1.ShowSelectCheckbox = ShowSelectCheckbox;

            return col1;
        }

        /// <summary>
        /// Returns an empty caption, so a select column header using this template shows no text.
        /// </summary>
        protected string SelectColumnHeaderCaptionTemplateMethod(GridViewSettings gvGridViewSettings) {
            return "";
        }

        public void EmptyTemplateMethod(Control control) {

        }

        /// <summary>
        /// Appends when ToEnd is set; otherwise inserts the column at index 0 when the collection
        /// already has columns.
        /// </summary>
        public void AddColumn(MVCxGridViewColumnCollection Columns, MVCxGridViewColumn Column, bool ToEnd) {
            if (ToEnd)
                Columns.Add(Column);
            else
                if (Columns.Count > 0)
                    Columns.Insert(0, Column);
        }

        /// <summary>
        /// Without ToEnd, the new command column goes right after the leading run of command
        /// columns, is fixed to the left, and takes that run's length as its visible index. For
        /// example, with [select, Name, Age] it gets visible index 1.
        /// </summary>
        public void AddCommandColumn(MVCxGridViewColumnCollection Columns, MVCxGridViewCommandColumn Column, bool ToEnd) {
            if (ToEnd)
                Columns.Add(Column);
            else
            {
                int i = 0;
                if (Columns.Count > 0)
                {
                    foreach(GridViewColumn cl in Columns)
                    {
                        if (!(cl is GridViewCommandColumn))
                        {
                            Columns.Add(Column);
                            Column.VisibleIndex = i;
                            Column.FixedStyle = GridViewColumnFixedStyle.Left;
                            // When the command column arrives, an existing select column without a
                            // select check box is removed.
                            if (Column.Name == CommandColumnName)
                            {
                                GridViewCommandColumn col = Columns[SelectColumnName] as GridViewCommandColumn;
                                if ((col != null) && !col.ShowSelectCheckbox)
                                    Columns.Remove(col);
                            }
                            // Returns right after the collection is changed, so the enumeration
                            // never continues over the modified collection.
                            return;
                        }
                        else
                            i++;

                    }
                    // Reached when every existing column is a command column; the new one is
                    // appended after them.
                    Columns.Add(Column);
                }
            }
        }

        /// <summary>
        /// Builds the record list used to pick a related record for FieldInfo, based on the table's
        /// active row. It returns null when no suitable relation item is found. The result is
        /// either an offline object filled from the part's in-memory tables or a server record
        /// list, depending on whether the part holds tables used in the relation.
        /// </summary>
        public CServerDataObject CreateRecordList(CServerPartTable Table, CFieldInfo FieldInfo, bool IfNotThrowException, ref CObjectRelationItemInfo RelationItemInfo, bool SkipFilterPart) {
            CServerDataObject DataObject = null;
            CObjectRelationInfo Info = FieldInfo.RealObjectRelation;
            DataView ActiveView = Table.ActiveView;
            DataRow ActiveRow = Table.ActiveRowView.Row;
            DataRow ParentRow = CDataHelper.GetParentRow(ActiveRow);

            RelationItemInfo = Table.GetSuitableObjectRelationItem(Info, IfNotThrowException);
            if (RelationItemInfo == null)
                return null;

            CFieldInfo RelationedFieldInfo = RelationItemInfo.GetSourceField(FieldInfo);
            Boolean KeyChanged = false;

            if (Table.Part != null){
                // All row states, deleted rows included, are requested, so internal tables are
                // found however the rows have been edited.
                DataTable[] DataTables = Table.Part.GetInternalTablesUsedInObjectRelation(RelationItemInfo, ActiveRow, DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal | DataViewRowState.Unchanged, false);
                KeyChanged = (DataTables != null) && (DataTables.Length > 0);
                // When the part holds internal tables for the relation, the record list is built
                // offline from the first of them instead of loading from the server.
                if (KeyChanged)
                {
                    DataObject = CServerDataObject.Create(Table.ProjectAdapter, RelationItemInfo.SelectionObjectInfo,
                                       RelationItemInfo.SelectOnlyRequiredFields ? RelationItemInfo.RequiredFields : null, null);
                    DataObject.RelationedDataObject = Table;
                    DataObject.Offline = true;

                    DataObject.SetTableByRelationItemInfo (DataTables [0], RelationItemInfo, ActiveView, ActiveRow, ParentRow, true);
                }
            }

            // For a selection object that is a part table, the filter part comes from its owning
            // part rather than from the object itself.
            CPartInfo FilterPartInfo = RelationItemInfo.SelectionObjectInfo.FilterPartInfo;
            if (RelationItemInfo.SelectionObjectInfo is CPartTableInfo)
                FilterPartInfo = (RelationItemInfo.SelectionObjectInfo as CPartTableInfo).PartInfo.FilterPartInfo;

            // When a filter part exists and neither the relation item nor the caller skips it, the
            // server record list is returned without LoadRecords or LocateRecord.
            Boolean DoNotChangeSkipFilterPart = (FilterPartInfo == null) || RelationItemInfo.SkipFilterPart || SkipFilterPart;

            if (!KeyChanged)
            {
                DataObject = CServerDataObject.CreateRecordList(Table.ProjectAdapter, RelationItemInfo,
                                                                ActiveView, ActiveRow, ParentRow, true);
                DataObject.RelationedDataObject = Table;

                if (DoNotChangeSkipFilterPart)
                    DataObject.LoadRecords();
            }
            // Moves the list to the record whose relation fields match the active row's values in
            // the relationed fields.
            if (KeyChanged || DoNotChangeSkipFilterPart)
                DataObject.LocateRecord(RelationItemInfo.FieldRelations.RelationFields.Fields, CDataHelper.GetRowValues(RelationItemInfo.FieldRelations.RelationedFields.FieldNames, ActiveRow));

            return DataObject;
        }

        /// <summary>
        /// These overloads drop the out relation item; the shortest one also passes
        /// IfNotThrowException as true.
        /// </summary>
        public CServerDataObject CreateRecordList(CServerPartTable Table, CFieldInfo FieldInfo, bool IfNotThrowException, bool SkipFilterPart) {
            CObjectRelationItemInfo info = null;
            return CreateRecordList(Table, FieldInfo, IfNotThrowException, ref info, SkipFilterPart);
        }

        public CServerDataObject CreateRecordList(CServerPartTable Table, CFieldInfo FieldInfo, bool SkipFilterPart) {
            return CreateRecordList(Table, FieldInfo, true, SkipFilterPart);
        }

        /// <summary>
        /// Runs the access check first and returns its "No Access..." text instead of executing.
        /// Otherwise it creates the web command and returns the string its Execute produces.
        /// </summary>
        public string CallPartCommand(string ObjectID, CPartCommandInfo CommandInfo, CPartFormInfo FormInfo, CServerDataObject DataObject, params object[] Parameters)
        {
            String Result = CheckIsAccessible(CommandInfo);
            if (!String.IsNullOrEmpty(Result))
                return Result;
            
            return CWebPartCommand.Create(CommandInfo, FormInfo, DataObject).Execute(DataObject, ObjectID, Parameters);
        }

        /// <summary>
        /// Clears buffered output and headers first; an AddHeader made before the ClearHeaders call
        /// would be wiped. For example, IsAttachment true with "r.pdf" gives "attachment;
        /// filename=r.pdf".
        /// </summary>
        public void PrepareResponseForFile(HttpResponse Response, string ContentType, bool IsAttachment, string FileName)
        {
            Response.Clear();
            Response.ClearHeaders();
            if (!String.IsNullOrEmpty(FileName))
                Response.AddHeader("content-disposition", (IsAttachment ? "attachment" : "inline") + "; filename=" + FileName);
            Response.ContentType = ContentType;
        }

        /// <summary>
        /// Lowercases the format's name, so a format named Png gives "png", which
        /// GetImageContentType turns into "image/png".
        /// </summary>
        public string GetNamedImageFormat(System.Drawing.Image Image)
        {
            return CGraphicHelper.GetNamedImageFormat(Image.RawFormat).ToString().ToLowerInvariant();
        }

        public string GetImageContentType(System.Drawing.Image Image, string ImageFormat)
        {
            return "image/" + ImageFormat;
        }

        public string GetImageContentType(System.Drawing.Image Image)
        {
            return GetImageContentType(Image, GetNamedImageFormat(Image));
        }

        /// <summary>
        /// Encodes the text as UTF-8 bytes before converting them to base64, so any Unicode text
        /// round-trips through FromBase64String.
        /// </summary>
        public string ToBase64String(string Value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(Value));
        }

        public string FromBase64String(string Value)
        {
            // A + in a query string is decoded to a space, so spaces are turned back into + before
            // decoding; for example, "a b=" is read as "a+b=".
            string Base64Value = Value.Replace(" ", "+");
            return Encoding.UTF8.GetString(Convert.FromBase64String(Base64Value));
        }

        public string GetRequiredSignWithHtmlTags(CRequirementType Required, bool HasRequiredExpression)
        {
            // Passes a span template whose {0} placeholder the info helper fills with a color.
            return CProjectInfoHelper.GetRequiredSignWithHtmlTags(Required, HasRequiredExpression, "<span style='color:{0}'>*</span>");
        }

        public string GetRequiredSignWithHtmlTags(CRequirementType Required)
        {
            return GetRequiredSignWithHtmlTags(Required, false);
        }

        public string GetRequiredSignWithHtmlTags(CFieldInfo FieldInfo)
        {
            return GetRequiredSignWithHtmlTags(FieldInfo.Required, FieldInfo.HasRequiredExpression);
        }

        /// <summary>
        /// Joins the parts with underscores, writing the booleans as 0 or 1; for example, (true,
        /// false, 4, type 2, 15) gives "1_0_4_2_15".
        /// </summary>
        public string GetItemKey(bool RequiresConfirmation, bool NewRecord, int ProjectNo, CProjectObjectType ObjectType, int ObjectNo)
        {
            return String.Join("_", Convert.ToInt32(RequiresConfirmation), Convert.ToInt32(NewRecord), ProjectNo, (int)ObjectType, ObjectNo);
        }

        public string GetItemKey(bool RequiresConfirmation, bool NewRecord, CNumberedObject Object)
        {
            // The assert runs only in debug builds. In other builds an object that is not an
            // IProjectContainer makes the as cast null, and the ProjectInfo access throws.
            System.Diagnostics.Debug.Assert(Object is IProjectContainer);
            return GetItemKey(RequiresConfirmation, NewRecord, (Object as IProjectContainer).ProjectInfo.No, CProjectInfoHelper.GetProjectObjectType(Object), Object.No);
        }

        public string GetItemKey(bool NewRecord, CNumberedObject Object)
        {
            return GetItemKey(false, NewRecord, Object);
        }

        /// <summary>
        /// The key is the object's item key (if any) plus "_", the item's hash code, and then "_"
        /// with the owner's hash code when an owner is given. NewRecord is true only for CPartInfo
        /// objects whose PartOpenType equals 1. The key is only as distinct and stable as those
        /// hash codes.
        /// </summary>
        public string GetItemKey(CArrivalTreeItemInfo ItemInfo, CArrivalTreeItemInfo OwnerItemInfo)
        {
            string Key = "";
            if (ItemInfo.ObjectInfo != null)
                Key = GetItemKey(ItemInfo.RequiresConfirmation, ItemInfo.ObjectInfo is CPartInfo && ItemInfo.PartOpenType == 1, ItemInfo.ObjectInfo) + "_";

            Key += ItemInfo.GetHashCode().ToString();

            if (OwnerItemInfo != null)
                Key += "_" + OwnerItemInfo.GetHashCode().ToString();

            return Key;
        }
    }
}
