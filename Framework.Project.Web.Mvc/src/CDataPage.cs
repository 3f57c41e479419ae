/*
 * Base page for MVC data pages that records which Telerik and DevExpress components a page uses
 * and turns those records into the style and script links the page needs. Controls are attached to
 * the view tree through AddControl, which files each component into one of four de-duplicated
 * lists. The constructor hooks AfterBuildHead, AfterBuildBody, InitializeHtmlWriter and
 * MasterPageChangeLabels into the base class delegates. AfterBuildHead registers shared resources
 * and the PageMethods.DevEx client helpers, and AfterBuildBody writes the recorded components'
 * resources into the head through an HtmlHelper that InitializeHtmlWriter keeps on
 * CPageBase.Application. Many static members build JavaScript call strings for those helpers, the
 * PageMethods.t$ functions and modal windows.
 */
namespace Framework.Project.Web.Mvc
{
    using DevExpress.Web.ASPxClasses;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.Mvc.UI;
    using Framework.Project.Common;
    using Framework.Project.Info;
    using Framework.Project.Web.Extension;
    using Framework.Project.Web.Mvc.Html;
    using Framework.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;

    public class CDataPage : CPageBase
    {
        private bool _updatePanelActive = false;

        /// <summary>
        /// Telerik component ids taken from CTelerikComponentRequiredJsList.ComponentTypeToId, each
        /// stored once. AfterBuildBody joins them into the cmp query of the component script link.
        /// </summary>
        protected List<int> _componentList = null;

        /// <summary>
        /// DevExpress MVC extension types, each stored once. AfterBuildBody turns them into
        /// per-type StyleSheet and Script requests.
        /// </summary>
        protected List<ExtensionType> _dxComponentList = null;

        /// <summary>
        /// DevExpress extension suites, each stored once, and emitted like _dxComponentList but per
        /// suite.
        /// </summary>
        protected List<ExtensionSuite> _dxComponentSuiteList = null;

        /// <summary>
        /// DevExpress ASP.NET control instances kept one per runtime type;
        /// IsExistDxAspNetComponentType compares by GetType(), so the first instance of a type is
        /// the one kept.
        /// </summary>
        protected List<ASPxWebControl> _dxAspNetComponentList = null;

        /// <summary>
        /// The literals 'efi', 'elfi' and 'mn' are repeated inside the client script that
        /// AfterBuildHead builds, so changing one of these values means changing that script too.
        /// </summary>
        public const string EditorFieldInfoAttributeName = "efi";

        public const string EditorLabelFieldInfoAttributeName = "elfi";

        public const string MenuMainAttributeValue = "mmav";

        public const string ThirdPartyComponentClassName = "TPCCN";

        public const string WindowAttributeName = "wan";

        public const string GroupBoxAttributeName = "gban";

        public const string ItemAttributeName = "itm";

        public const string LayoutItemNameAttributeName = "lim";

        public const string ButtonInfoAttributeName = "bi";

        public const string StandardButtonInfoAttributeName = "sbi";

        public const string ImageInfoAttributeName = "ii";

        public const string TableControlInfoAttributeName = "tci";

        public const string TableControlGridInfoAttributeName = "tcgi";

        public const string ChildFormInfoAttributeName = "cfi";

        public const string MenuAttributeName = "mn";

        public const string MenuStandardAttributeValue = "msav";

        public const string EditorValidationGroupName = "evg";

        public const string UpdatePanelUpdateScript = "UpdateUpdatePanel();";

        public const string UpdatePanelMethodKeyName = "UpdatePanelMethod";

        /// <summary>
        /// Calls aspxCAInit only when the page has defined it, so the script can be injected on
        /// pages without that function.
        /// </summary>
        public const string DxUpdateInitializeScript = " if ( (typeof (aspxCAInit) != \"undefined\") && (typeof (aspxCAInit) != \"null\" ) )  { aspxCAInit(); }; ";

        /// <summary>
        /// Format string whose only placeholder is the client object name; for "Grid1" it gives "
        /// window['Grid1'].PerformCallback(); ".
        /// </summary>
        public const string GridPerformCallBackScript = " window['{0}'].PerformCallback(); ";

        public const string ParentWindowScript = "window.parent";

        /// <summary>
        /// Meant as the Prefix argument of the _DevEx script builders;
        /// GetEditorValueScript_DevEx(ParentWindowPrefixScript, "x") yields
        /// "window.parent.PageMethods.DevEx.GetEditorValue('x')".
        /// </summary>
        public const string ParentWindowPrefixScript = "window.parent.";

        public const string ObjectIDParameterName = "ObjectID";

        public const string KeyValueParameterName = "KeyValue";

        public const string IsRecordListParameterName = "IsRecordListPage";

        public const string IsPartTableParameterName = "PartTableNo";

        /// <summary>
        /// Key sent back to the server by the NotifyInternal client function; an empty or null
        /// value stops GetStartupScript from calling it.
        /// </summary>
        protected string objectID = null;

        /// <summary>
        /// Looked up through GetLabelFromMemory, and the translated text becomes the message of the
        /// required-field pattern in SetEditorRequired.
        /// </summary>
        protected string strMustbeFilled = "Must be filled !";

        public CDataPage()
            : base()
        {
            this._componentList = new List<int>();
            this._dxComponentList = new List<ExtensionType>();
            this._dxComponentSuiteList = new List<ExtensionSuite>();
            this._dxAspNetComponentList = new List<ASPxWebControl>();
            // The delegates point at virtual methods, so a subclass that overrides them changes
            // what the base class runs at these points.
            this.onInitializeHtmlWriter = new CPageBaseInitializeHtmlWriterHandler(this.InitializeHtmlWriter);
            this.onAfterBuildBody = new CPageBaseEventHandler(this.AfterBuildBody);
            this.onAfterBuildHead = new CPageBaseEventHandler(this.AfterBuildHead);
            this.onMasterPageChangeLabels = new EventHandler(this.MasterPageChangeLabels);
        }

        /// <summary>
        /// The base class is disposed first, and then the four registries are cleared and set to
        /// null. Any AddComponentFilesToList or AfterBuildBody call after Dispose would dereference
        /// a null list.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this._componentList.Clear();
            this._componentList = null;
            this._dxComponentList.Clear();
            this._dxComponentList = null;
            this._dxComponentSuiteList.Clear();
            this._dxComponentSuiteList = null;
            this._dxAspNetComponentList.Clear();
            this._dxAspNetComponentList = null;
        }

        public override string GetStartupScript()
        {
            // The JavaScript definition of NotifyInternal is registered on every call, with
            // objectID embedded as a string literal. The call to it is appended only when objectID
            // has a value.
            RegisterClientScript("function NotifyInternal() { PageMethods.Notify('" + objectID + "'); };", bodyElement);
            string notifyScript = "";
            if (!String.IsNullOrEmpty(objectID))
                notifyScript = " NotifyInternal(); ";
            return base.GetStartupScript() + notifyScript;
        }

        /// <summary>
        /// Builds the shared HtmlHelper only while CPageBase.Application.HtmlVirtualHelper is null.
        /// Later pages reuse the stored instance, and its output goes into
        /// HtmlVirtualHelper_StringBuilder through the HtmlTextWriter created here.
        /// </summary>
        public virtual void InitializeHtmlWriter(object sender)
        {
            if (CPageBase.Application.HtmlVirtualHelper == null)
            {
                CPageBase.Application.HtmlVirtualHelper_StringBuilder = new StringBuilder();
                CPageBase.Application.HtmlVirtualHelper_HtmlTextWriter = new System.Web.UI.HtmlTextWriter(new StringWriter(CPageBase.Application.HtmlVirtualHelper_StringBuilder));

                // The RequestContext comes from the current request's HttpContext.Items under
                // CMvcRouteHandler.newRequestContext. It is paired with a FakeController and
                // FakeView so that HtmlHelper can be used outside a real MVC view.
                CPageBase.Application.HtmlVirtualHelper_ViewContext = new ViewContext(new ControllerContext((System.Web.Routing.RequestContext)HttpContext.Current.Items[CMvcRouteHandler.newRequestContext], new FakeController()),
                                                                                      new FakeView(),
                                                                                      new ViewDataDictionary(),
                                                                                      new TempDataDictionary(),
                                                                                      CPageBase.Application.HtmlVirtualHelper_HtmlTextWriter);

                CPageBase.Application.HtmlVirtualHelper_ViewPage = new CViewPage();
                CPageBase.Application.HtmlVirtualHelper_ViewPage.ViewContext = CPageBase.Application.HtmlVirtualHelper_ViewContext;
                CPageBase.Application.HtmlVirtualHelper_ViewPage.Writer = CPageBase.Application.HtmlVirtualHelper_HtmlTextWriter;

                CPageBase.Application.HtmlVirtualHelper = new HtmlHelper(CPageBase.Application.HtmlVirtualHelper_ViewContext, CPageBase.Application.HtmlVirtualHelper_ViewPage);
                // The writer is set again on the helper's ViewContext so that DevExpress rendering
                // through this helper lands in the shared StringBuilder.
                CPageBase.Application.HtmlVirtualHelper.ViewContext.Writer = CPageBase.Application.HtmlVirtualHelper_HtmlTextWriter;
            }
        }

        /// <summary>
        /// Without a master page, this method registers the page's own reset and content styles,
        /// jQuery, the framework scripts and the Telerik and DevExpress support scripts. With a
        /// master page, it adds only the IE script. In both cases it then registers the
        /// PageMethods.DevEx helper definitions.
        /// </summary>
        public virtual void AfterBuildHead(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            if (this._isUseMasterPage == false)
            {
                LinkElement resetCss = new LinkElement();
                resetCss.href = GetResourcePathWithVirtualPath(TORDAZAResetCss);
                resetCss.media = Link_mediaType.all;
                resetCss.type = Link_mimeType.text_css;
                resetCss.rel = Link_relType.stylesheet;
                RegisterCss(resetCss);

                LinkElement contentPageCss = new LinkElement();
                contentPageCss.href = GetResourcePathWithVirtualPath(TORDAZAContentPageCss);
                contentPageCss.media = Link_mediaType.all;
                contentPageCss.type = Link_mimeType.text_css;
                contentPageCss.rel = Link_relType.stylesheet;
                RegisterCss(contentPageCss);

                ScriptElement jqueryScript = new ScriptElement();
                jqueryScript.ScriptFileLink = GetResourcePathWithVirtualPath(JqueryScriptPath);
                RegisterClientScript(jqueryScript);

                ScriptElement ajaxScript = new ScriptElement();
                ajaxScript.ScriptFileLink = GetResourcePathWithVirtualPath(TORDAZAAjaxScriptPath);
                RegisterClientScript(ajaxScript);

                ScriptElement jsScript = new ScriptElement();
                jsScript.ScriptFileLink = GetResourcePathWithVirtualPath(TORDAZAJsScriptPath);
                RegisterClientScript(jsScript);

                LinkElement telerikFileLink = new LinkElement();
                // Unlike the other resources, this href is used as it stands and is not passed
                // through GetResourcePathWithVirtualPath.
                telerikFileLink.href = TORDAZATelerikStylePath;
                telerikFileLink.media = Link_mediaType.all;
                telerikFileLink.type = Link_mimeType.text_css;
                telerikFileLink.rel = Link_relType.stylesheet;
                RegisterCss(telerikFileLink);

                // This branch reads IsBrowserIE from CPageBase.Application, and the master-page
                // branch reads it from CHttpApplication.Current.
                if (CPageBase.Application.IsBrowserIE)
                {
                    ScriptElement pieScriptHeader = new ScriptElement();
                    pieScriptHeader.ScriptFileLink = GetResourcePathWithVirtualPath(CPageBase.TORDAZAPieScript);
                    RegisterClientScript(pieScriptHeader);
                }

                ScriptElement dxPageSupportScript = new ScriptElement();
                dxPageSupportScript.ScriptFileLink = GetResourcePathWithVirtualPath(CPageBase.TORDAZADxExtensionScript);
                RegisterClientScript(dxPageSupportScript);

                ScriptElement telerikPageSupportScript = new ScriptElement();
                telerikPageSupportScript.ScriptFileLink = GetResourcePathWithVirtualPath(CPageBase.TORDAZATelerikExtensionScript);
                RegisterClientScript(telerikPageSupportScript);
            }
            else
            {
                if (CHttpApplication.Current.IsBrowserIE)
                {
                    ScriptElement pieScriptHeader = new ScriptElement();
                    pieScriptHeader.ScriptFileLink = GetResourcePathWithVirtualPath(CPageBase.TORDAZAPieScript);
                    RegisterClientScript(pieScriptHeader);
                }
            }

            // Each helper finds a client object through PageMethods.DevEx.EvaluateObjectMethod
            // using an attribute name ('mn', 'efi' or 'elfi') and its value, and then runs the
            // given method text on that object.
            ScriptElement extPageSupportScript = new ScriptElement();
            extPageSupportScript.ScriptCode = " PageMethods.DevEx.EvaluateMenuMethod = function (attributevalue, script)  { " +
                                              "   return PageMethods.DevEx.EvaluateObjectMethod('mn', attributevalue, script); " +
                                              " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetMenuItemEnabled = function (attributevalue, itemname, enabled)  { " +
                                               "   PageMethods.DevEx.EvaluateMenuMethod(attributevalue, \"GetItemByName(\" + itemname + \").SetEnabled(\" + enabled + \") \"); " +
                                               " }; " + Environment.NewLine;
                extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetMenuItemVisible = function (attributevalue, itemname, visible)  { " +
                                               "   PageMethods.DevEx.EvaluateMenuMethod(attributevalue, \"GetItemByName(\" + itemname + \").SetVisible(\" + visible + \") \"); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.EvaluateEditorMethod = function (attributevalue, script)" +
                                               "{  " +
                                               " return PageMethods.DevEx.EvaluateObjectMethod('efi', attributevalue, script); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.EvaluateEditorLabelMethod = function (attributevalue, script)" +
                                               "{  " +
                                               " return PageMethods.DevEx.EvaluateObjectMethod('elfi', attributevalue, script); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.GetEditorValue = function (attributevalue)" +
                                               "{  " +
                                               "  return PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'GetValue()'); " +
                                               " }; " + Environment.NewLine;
            // The value is pasted into the SetValue(...) text that gets evaluated, so a string
            // must arrive already quoted. SetEditorValueScript_DevEx adds those quotes.
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetEditorValue = function (attributevalue, value){  " +
                                               "  PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'SetValue(' + value + ')'); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetEditorEnabled = function (attributevalue, enabled){  " +
                                               "  PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'SetEnabled(' + enabled + ')'); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetEditorVisible = function (attributevalue, visible){  " +
                                               "  PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'SetVisible(' + visible + ')'); " +
                                               " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.FocusEditor = function (attributevalue){  " +
                                               "  PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'Focus()'); " +
                                               " }; " + Environment.NewLine;
            // The patterns are walked from the end so that ArrayRemove does not shift the indexes
            // still to be visited. A pattern that fails EvaluateIsValid(null) counts as a required
            // check. Such patterns are removed when required is false, and one is added when
            // required is true and none was found. An editor with no pattern list gets a new
            // one-element list only when required is true.
            extPageSupportScript.ScriptCode += " PageMethods.DevEx.SetEditorRequired = function (attributevalue, required){" +
                                          "  var Element = PageMethods.getElementByAttribute('efi', attributevalue); " +
                                          "  if (Element && window[Element.id]) { " +
                                          "    var dxo = window[Element.id]; " +
                                          "    dxo.customValidationEnabled = true; " +
                                          "    dxo.display = 'Dynamic'; " +
                                          "    dxo.errorFrameStyles = { errorFrame: { cssClass: '', style: 'width:100%;' }, controlCell: { cssClass: '', style: 'width:100%;' } }; " +
                                          "    if (dxo.validationPatterns) { " +
                                          "      var Patterns = dxo.validationPatterns; " +
                                          "      var Found = false; " +
                                          "      for (var Loop = Patterns.length - 1; Loop >= 0; Loop--) " +
                                          "        if (!Patterns[Loop].EvaluateIsValid(null)) { " +
                                          "          Found = true; " +
                                          "          if (!required) " +
                                          "            ASPxClientUtils.ArrayRemove(Patterns, Patterns[Loop]); " +
                                          "        } " +
                                          "      if (!Found && required) " +
                                          "        Patterns.push(new ASPxRequiredFieldValidationPattern('"; extPageSupportScript.ScriptCode += GetLabelFromMemory(strMustbeFilled); extPageSupportScript.ScriptCode += "')); " +
                                          "    } " +
                                          "   else if (required) " +
                                          "     dxo.validationPatterns = [ new ASPxRequiredFieldValidationPattern('"; extPageSupportScript.ScriptCode += GetLabelFromMemory(strMustbeFilled); extPageSupportScript.ScriptCode += "') ]; " +
                                          "  }" +
                                          " }; " + Environment.NewLine;

            // These assignments define names that were already assigned above. In JavaScript the
            // later assignment is the one in effect once the whole script has run.
            extPageSupportScript.ScriptCode +=" PageMethods.DevEx.EvaluateMenuMethod = function (attributevalue, script)" +
                                              "{ " +
                                              "   return PageMethods.DevEx.EvaluateObjectMethod('mn', attributevalue, script);" +
                                              " }; " + Environment.NewLine;
                                extPageSupportScript.ScriptCode +=" PageMethods.DevEx.SetMenuItemEnabled = function (attributevalue, itemname, enabled)" +
                                              "{ " +
                                              "  PageMethods.DevEx.EvaluateMenuMethod(attributevalue, \"GetItemByName(\" + itemname + \").SetEnabled(\" + enabled + \") \"); " +
                                              " }; " + Environment.NewLine;
                                extPageSupportScript.ScriptCode +=" PageMethods.DevEx.SetMenuItemVisible = function (attributevalue, itemname, visible)" +
                                              "{ " +
                                              "  PageMethods.DevEx.EvaluateMenuMethod(attributevalue, \"GetItemByName(\" + itemname + \").SetVisible(\" + visible + \") \"); " +
                                              " }; " + Environment.NewLine;
                extPageSupportScript.ScriptCode +=" PageMethods.DevEx.FocusEditor = function (attributevalue)" +
                                              " { " +
                                              "  PageMethods.DevEx.EvaluateEditorMethod(attributevalue, 'Focus()'); " +
                                              " }; " + Environment.NewLine;
            extPageSupportScript.ScriptCode +=" PageMethods.DevEx.EvaluateEditorLabelMethod = function (attributevalue, script)" +
                                              " { " +
                                              "  return PageMethods.DevEx.EvaluateObjectMethod('elfi', attributevalue, script); " +
                                              " }; ";
            RegisterClientScript(extPageSupportScript);
        }

        /// <summary>
        /// Startup scripts for IE are queued only for component ids 25 and 26 when those are
        /// registered. Then a Telerik script link is built from the id list, and the DevExpress
        /// styles and scripts for the three DevExpress registries are written into headElement.
        /// </summary>
        public virtual void AfterBuildBody(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            if (CHttpApplication.Current.IsBrowserIE)
            {
                string pieScriptBody = "";
                if (this._componentList.Contains(25))
                {
                    pieScriptBody = " if ((PageMethods.isIE) && (window.PIE)) { jQuery('.selnovia-window').each(function () { PIE.attach(this);} ) }; ";
                    this._startupScriptList.Add(pieScriptBody);
                }

                if (this._componentList.Contains(26))
                {
                    pieScriptBody = " if ((PageMethods.isIE) && (window.PIE)) { jQuery('.selnovia-groupbox').each(function () { PIE.attach(this);} ) }; ";
                    this._startupScriptList.Add(pieScriptBody);
                }
            }

            if ((this._componentList != null) && (this._componentList.Count != 0))
            {
                // For registered ids 3 and 7, the link's query carries cmp= followed by the
                // comma-joined list from ToCustomString.
                string componentIdList = this._componentList.ToCustomString(',');
                ScriptElement telerikComponentScript = new ScriptElement();
                telerikComponentScript.ScriptFileLink = GetUrlWithVirtualPath(CUrlRoutingModule.SLASH + CFrameworkResourceModule.TelerikJsFolderName + CUrlRoutingModule.SLASH + CFrameworkResourceModule.GetUrl("t$.js&cmp=" + componentIdList, true));
                this.RegisterClientScript(telerikComponentScript);

                ScriptElement telerikExtensionScript = new ScriptElement();
                telerikExtensionScript.ScriptFileLink = GetUrlWithVirtualPath(CUrlRoutingModule.SLASH + CFrameworkResourceModule.GetUrl(CFrameworkResourceModule.TelerikExtensionFileName, true));
                this.RegisterClientScript(telerikExtensionScript);
            }

            // This depends on the HtmlHelper that InitializeHtmlWriter stored; the cast assumes
            // HtmlVirtualHelper holds an HtmlHelper.
            ExtensionsFactory factory = ((HtmlHelper)this.HtmlVirtualHelper).DevExpress();

            if (this.headElement != null)
            {
                if (this._dxAspNetComponentList.Count > 0)
                {
                    // The ASP.NET control resources are inserted only when no MVC extension types
                    // are registered. When there are extension types, both strings are computed,
                    // but nothing from this block is added.
                    Boolean onlyRenderCss = (this._dxComponentList.Count == 0);
                    String resourceInsertCss1 = CExtensionsFactoryExtension.GetStyleSheetsTo(factory, onlyRenderCss, this._dxAspNetComponentList.ToArray());
                    String resourceInsertScript1 = CExtensionsFactoryExtension.GetScriptsTo(factory, onlyRenderCss, this._dxAspNetComponentList.ToArray());
                    if (onlyRenderCss)
                    {
                        ConvertHtmlStringToFrameworkObject(resourceInsertCss1, this.headElement, true);
                        ConvertHtmlStringToFrameworkObject(resourceInsertScript1, this.headElement, true);
                    }
                }
            }

            if (this.headElement != null)
            {
                if (this._dxComponentList.Count > 0)
                {
                    // Builds parallel arrays, one StyleSheet (with the DevExpress theme name) and
                    // one Script per registered extension type, all at the same index.
                    StyleSheet[] styleSheets = new StyleSheet[this._dxComponentList.Count];
                    Script[] scripts = new Script[this._dxComponentList.Count];

                    int i = 0;
                    foreach (ExtensionType extensionType in this._dxComponentList)
                    {
                        styleSheets[i] = new StyleSheet() { ExtensionType = extensionType, Theme = CPageBase.Application.ThemeName_DevEx };
                        scripts[i] = new Script() { ExtensionType = extensionType };
                        i++;
                    }

                    String resourceInsertCss1 = CExtensionsFactoryExtension.GetStyleSheetsTo(factory, true, styleSheets);
                    String resourceInsertScript1 = CExtensionsFactoryExtension.GetScriptsTo(factory, true, scripts);
                    ConvertHtmlStringToFrameworkObject(resourceInsertCss1, this.headElement, true);
                    ConvertHtmlStringToFrameworkObject(resourceInsertScript1, this.headElement, true);
                }

                if (this._dxComponentSuiteList.Count > 0)
                {
                    StyleSheet[] styleSheets = new StyleSheet[this._dxComponentSuiteList.Count];
                    Script[] scripts = new Script[this._dxComponentSuiteList.Count];

                    int i = 0;
                    foreach (ExtensionSuite extensionSuite in this._dxComponentSuiteList)
                    {
                        styleSheets[i] = new StyleSheet() { ExtensionSuite = extensionSuite, Theme = CPageBase.Application.ThemeName_DevEx };
                        scripts[i] = new Script() { ExtensionSuite = extensionSuite };
                        i++;
                    }

                    String resourceInsertCss1 = CExtensionsFactoryExtension.GetStyleSheetsTo(factory, true, styleSheets);
                    String resourceInsertScript1 = CExtensionsFactoryExtension.GetScriptsTo(factory, true, scripts);
                    ConvertHtmlStringToFrameworkObject(resourceInsertCss1, this.headElement, true);
                    ConvertHtmlStringToFrameworkObject(resourceInsertScript1, this.headElement, true);
                }

                // This runs after both insertion passes and inside the headElement check, so it is
                // skipped when there is no head element.
                CExtensionsFactoryExtension.ClearCssOnlyRender();
                CExtensionsFactoryExtension.ClearScriptOnlyRender();
            }
        }

        /// <summary>
        /// This empty override replaces the base implementation; label translation runs through
        /// MasterPageChangeLabels instead.
        /// </summary>
        public override void ChangeLanguageLabels()
        {
        }

        /// <summary>
        /// Translates the text of every body element that lacks the multilngdisabled attribute.
        /// When the text contains a colon, only the part up to and including the first colon is
        /// looked up, and the rest is appended unchanged.
        /// </summary>
        public virtual void MasterPageChangeLabels(object sender, EventArgs e)
        {
            Dictionary<BaseElementWithAttribute, string> elementValues = GetChildElementValues(this.bodyElement, null);

            string elemCaption = "";
            string editorCaptionWithExtraCharacters = "";
            int delimeteridx = -1;
            StringBuilder sb = new StringBuilder();

            foreach (KeyValuePair<BaseElementWithAttribute, string> kvp in elementValues)
            {
                if (kvp.Key.Attributes.ContainsKey(CPageBase.multilngdisabled)) continue;

                if (kvp.Value.Contains(':'))
                {
                    delimeteridx = kvp.Value.IndexOf(':');

                    // For "Name: x", delimeteridx is 4, so CopyTo2 gets the range 0 to 5 for the
                    // caption and 5 to 7 for the trailing text; sb is the buffer shared by these
                    // calls.
                    elemCaption = kvp.Value.CopyTo2(sb, 0, delimeteridx + 1);
                    editorCaptionWithExtraCharacters = kvp.Value.CopyTo2(sb, delimeteridx + 1, kvp.Value.Length);

                    kvp.Key.elementValue = GetLabelFromMemory(elemCaption) + editorCaptionWithExtraCharacters;
                }
                else
                {
                    kvp.Key.elementValue = GetLabelFromMemory(kvp.Value);
                }
            }

            sb.Clear();
            sb = null;
        }

        /// <summary>
        /// Same emission as the extension-type pass in AfterBuildBody, but it writes into the given
        /// element, ignores the page registries and leaves the OnlyRender state alone. An empty
        /// array returns before any work is done.
        /// </summary>
        public void DxExtensionStyleAndScriptCodeAddToInnerElement(ExtensionType[] itemList, BaseElementWithAttribute baseElement)
        {
            if (itemList.Length == 0) return;
            StyleSheet[] styleSheets = new StyleSheet[itemList.Length];
            Script[] scripts = new Script[itemList.Length];

            int i = 0;
            foreach (ExtensionType extensionType in itemList)
            {
                styleSheets[i] = new StyleSheet() { ExtensionType = extensionType, Theme = CPageBase.Application.ThemeName_DevEx };
                scripts[i] = new Script() { ExtensionType = extensionType };
                i++;
            }

            // The DevExpress factory is fetched separately for the style and the script calls,
            // both times from the shared HtmlVirtualHelper.
            String resourceInsertCss1 = CExtensionsFactoryExtension.GetStyleSheetsTo(((HtmlHelper)this.HtmlVirtualHelper).DevExpress(), true, styleSheets);
            String resourceInsertScript1 = CExtensionsFactoryExtension.GetScriptsTo(((HtmlHelper)this.HtmlVirtualHelper).DevExpress(), true, scripts);
            ConvertHtmlStringToFrameworkObject(resourceInsertCss1, baseElement, true);
            ConvertHtmlStringToFrameworkObject(resourceInsertScript1, baseElement, true);
        }

        /// <summary>
        /// Suite counterpart of the overload above, with the same early return on an empty array
        /// and the same target element.
        /// </summary>
        public void DxExtensionStyleAndScriptCodeAddToInnerElement(ExtensionSuite[] itemList, BaseElementWithAttribute baseElement)
        {
            if (itemList.Length == 0) return;
            StyleSheet[] styleSheets = new StyleSheet[itemList.Length];
            Script[] scripts = new Script[itemList.Length];

            int i = 0;
            foreach (ExtensionSuite extensionSuite in itemList)
            {
                styleSheets[i] = new StyleSheet() { ExtensionSuite = extensionSuite, Theme = CPageBase.Application.ThemeName_DevEx };
                scripts[i] = new Script() { ExtensionSuite = extensionSuite };
                i++;
            }

            String resourceInsertCss1 = CExtensionsFactoryExtension.GetStyleSheetsTo(((HtmlHelper)this.HtmlVirtualHelper).DevExpress(), true, styleSheets);
            String resourceInsertScript1 = CExtensionsFactoryExtension.GetScriptsTo(((HtmlHelper)this.HtmlVirtualHelper).DevExpress(), true, scripts);
            ConvertHtmlStringToFrameworkObject(resourceInsertCss1, baseElement, true);
            ConvertHtmlStringToFrameworkObject(resourceInsertScript1, baseElement, true);
        }

        /// <summary>
        /// Looks up the Telerik id for the object's runtime type. An id of 0 means there is nothing
        /// to load, and an id already listed is not added twice.
        /// </summary>
        public void AddComponentFilesToList(object obj)
        {
            int componentId = 0;
            componentId = CTelerikComponentRequiredJsList.ComponentTypeToId[obj.GetType()];
            if (componentId == 0) return;
            if (this._componentList.Contains(componentId)) return;
            this._componentList.Add(componentId);
        }

        public void AddComponentFilesToList(ExtensionType item)
        {
            if (this._dxComponentList.Contains(item)) return;
            this._dxComponentList.Add(item);
        }

        public void AddComponentFilesToList(ExtensionSuite item)
        {
            if (this._dxComponentSuiteList.Contains(item)) return;
            this._dxComponentSuiteList.Add(item);
        }

        /// <summary>
        /// Returns true as soon as a stored control has the same runtime type as control, so two
        /// instances of one control class count as one entry.
        /// </summary>
        protected bool IsExistDxAspNetComponentType(ASPxWebControl control)
        {
            bool exists = false;
            if (this._dxAspNetComponentList.Count == 0) return exists;

            foreach (ASPxWebControl componentType in this._dxAspNetComponentList)
            {
                if (control.GetType() == componentType.GetType()) return true;
            }

            return exists;
        }

        /// <summary>
        /// Null is ignored, so callers can pass DxControl without checking it first.
        /// </summary>
        public void AddComponentFilesToList(ASPxWebControl item)
        {
            if (item == null) return;
            if (this.IsExistDxAspNetComponentType(item)) return;
            this._dxAspNetComponentList.Add(item);
        }

        /// <summary>
        /// Moves subControl under MainControl: it is removed from its old parent's ChildrenList
        /// first, so the node sits in one list. When MainControl is already its parent, the node
        /// ends up at the end of the list. Nothing happens when either argument is null.
        /// </summary>
        public virtual void AddControl(CViewComponentBaseContainer MainControl, CViewDxAspNetComponentBase subControl)
        {
            if ((subControl != null) && (MainControl != null))
            {
                if (subControl.Parent != null)
                    subControl.Parent.ChildrenList.Remove(subControl);
                MainControl.ChildrenList.Add(subControl);
                subControl.Parent = MainControl;
                if (subControl.DxControl != null)
                    AddComponentFilesToList(subControl.DxControl);
                // When DxControl's runtime type is CImageEditor or one of its base types, a fresh
                // CImageEditor is registered as well. Because registration is per type, this adds
                // at most one entry.
                if ((subControl.DxControl != null) && subControl.DxControl.GetType().IsAssignableFrom(typeof(CImageEditor)))
                    AddComponentFilesToList(new CImageEditor());
            }
        }

        /// <summary>
        /// Reparents like the other overloads, but registers no component resources.
        /// </summary>
        public virtual void AddControl(CViewComponentBaseContainer MainControl, CViewComponentBaseContainer subControl)
        {
            if ((subControl != null) && (MainControl != null))
            {
                if (subControl.Parent != null)
                    subControl.Parent.ChildrenList.Remove(subControl);
                MainControl.ChildrenList.Add(subControl);
                subControl.Parent = MainControl;
            }
        }

        public virtual void AddControl(CViewComponentBaseContainer MainControl, CViewDxComponentBase subControl)
        {
            if ((subControl != null) && (MainControl != null))
            {
                if (subControl.Parent != null)
                    subControl.Parent.ChildrenList.Remove(subControl);
                MainControl.ChildrenList.Add(subControl);
                subControl.Parent = MainControl;
                // The DevExpress extension type is derived from DxControl by CProjectWebHelper and
                // recorded once in _dxComponentList.
                AddComponentFilesToList(CProjectWebHelper.GetDxExtensionType(subControl.DxControl));
            }
        }

        /// <summary>
        /// Linear search that returns the first wrapper whose DxControl.ID matches ID under
        /// CUtils.InvariantCompare, or null when none does. Every entry must have a non-null
        /// DxControl.
        /// </summary>
        public virtual ASPxWebControl FindDxControl(List<CViewDxAspNetComponentBase> DxControlList, string ID)
        {
            foreach (CViewDxAspNetComponentBase component in DxControlList)
            {
                if (CUtils.InvariantCompare(component.DxControl.ID, ID))
                    return component.DxControl;
            }
            return null;
        }

        /// <summary>
        /// Depth-first search in child order that returns the first node whose Name or Id matches.
        /// For DevExpress wrappers it also checks DxControl.ID or Id. A null container or no match
        /// gives null.
        /// </summary>
        public virtual CViewComponentBaseContainer FindControl(CViewComponentBaseContainer ContainerControl, string ID)
        {
            CViewComponentBaseContainer returnValue = null;
            if (ContainerControl == null)
                return returnValue;
            foreach (CViewComponentBaseContainer controlView in ContainerControl.ChildrenList)
            {
                if ((CUtils.InvariantCompare(controlView.Name, ID))
                 || (CUtils.InvariantCompare(controlView.Id, ID)))
                {
                    returnValue = controlView;
                    break;
                }
                if ((controlView is CViewDxAspNetComponentBase)
                 || (controlView is CViewDxComponentBase))
                {
                    if (controlView is CViewDxAspNetComponentBase)
                    {
                        CViewDxAspNetComponentBase castControlView = controlView as CViewDxAspNetComponentBase;
                        if (CUtils.InvariantCompare(castControlView.DxControl.ID, ID))
                        {
                            returnValue = controlView;
                            break;
                        }
                    }
                    if (controlView is CViewDxComponentBase)
                    {
                        CViewDxComponentBase castControlView = controlView as CViewDxComponentBase;
                        if (CUtils.InvariantCompare(castControlView.Id, ID))
                        {
                            returnValue = controlView;
                            break;
                        }
                    }
                }
                if (controlView.ChildrenList.Count > 0)
                {
                    // A match found deeper in the tree stops the whole search. A null result lets
                    // the loop go on with the next sibling.
                    returnValue = this.FindControl(controlView, ID);
                    if (returnValue != null)
                        break;
                }
            }
            return returnValue;
        }

        public static string GetResourcePathWithVirtualPath(string resourcePath)
        {
            // The resource path is appended to FrameworkResourceDirectoryNameForWebPath, and the
            // result is then prefixed with the virtual path.
            return CPageBase.GetUrlWithVirtualPath(CHttpApplication.FrameworkResourceDirectoryNameForWebPath + resourcePath);
        }

        public static string GetResourceUrl(string resourceName)
        {
            // The absolute base URL is joined with the virtual root, and then the resource
            // module's URL for resourceName is appended.
            return CPageBase.GetJoiningUrl(CPageBase.GetUrlBasePath(), CPageBase.GetUrlWithVirtualPath("/"))
                 + CFrameworkResourceModule.GetUrl(resourceName, false);
        }

        public static string GetResourceUrlPrefix()
        {
            // Gives the resource prefix, a question mark, the module's query key and '=', so a
            // resource name can be appended directly.
            return CHttpApplication.FrameworkResourcePrefix + "?" + CFrameworkResourceModule.QueryKeyName + "=";
        }

        public static string GetGridCallBackScript(string GridName)
        {
            return String.Format(GridPerformCallBackScript, GridName);
        }

        /// <summary>
        /// Scans the trees whose TreeGroupName equals the application's VirtualPath, and takes the
        /// first item whose SeoLink equals the request's AbsolutePath with an exact, case-sensitive
        /// match. The break leaves only the inner loop, so a match in a later tree replaces an
        /// earlier one. Returns null when nothing matches.
        /// </summary>
        public static CArrivalTreeItemInfo GetTreeItemFromArrivalTrees()
        {
            CArrivalTreeItemInfo treeItem = null;
            foreach (CArrivalTreeInfo<CArrivalTreeItemObjectType> arrivalTree in CHttpApplication.Current.ProjectAdapter.ProjectInfo.ArrivalTrees.List)
            {
                if (arrivalTree.TreeGroupName == CHttpApplication.Current.VirtualPath)
                {
                    foreach (CArrivalTreeItemInfo<CArrivalTreeItemObjectType> arrivalTreeItem in arrivalTree.Items)
                    {
                        if (HttpContext.Current.Request.Url.AbsolutePath == arrivalTreeItem.SeoLink)
                        {
                            treeItem = arrivalTreeItem;
                            break;
                        }
                    }
                }
            }
            return treeItem;
        }

        /// <summary>
        /// Server side of NotifyInternal. It reads the cached object for objectID and answers with
        /// SetTimeOutScript formatted around NotifyInternal() and an interval of a third of the
        /// cache sliding expiration.
        /// </summary>
        [CWebMethod]
        public static string Notify(string objectID)
        {
            object obj = CPageBase.Application.GetCacheObject(objectID);
            // The cast applies before the division, so the division is on integers: a 20-minute
            // expiration is 1200000 ms, giving 400000, and 1000 ms gives 333.
            return String.Format(SetTimeOutScript, "NotifyInternal()", (int)CHttpApplication.GetCacheSlidingExpiration().TotalMilliseconds / 3);
        }


        /// <summary>
        /// Builds a call to getElementByAttributeName with both arguments placed in single-quoted
        /// literals as given.
        /// </summary>
        public string GetElementByAttributeNameScript(string attrName, string attrValue)
        {
            return String.Format("window.document.getElementByAttributeName('{0}', '{1}')",
                                     attrName, attrValue);
        }

        /// <summary>
        /// The PageMethods.t$ builders below each return one call expression with their arguments
        /// placed unchanged inside single quotes. The menu and window builders add a trailing space
        /// or semicolon, so their results can be concatenated.
        /// </summary>
        public static string GetEditorValueScript(string attrValue)
        {
            return String.Format("PageMethods.t$.getEditorValue('{0}')", attrValue);
        }

        public static string SetEditorValueScript(string attrValue, string newEditorValue)
        {
            return String.Format("PageMethods.t$.setEditorValue('{0}', '{1}')", attrValue, newEditorValue);
        }

        public static string GetLabelCaptionScript(string attrValue)
        {
            return String.Format("PageMethods.t$.getLabelCaption('{0}')", attrValue);
        }

        public static string SetLabelCaptionScript(string attrValue, string newCaption)
        {
            return String.Format("PageMethods.t$.setLabelCaption('{0}', '{1}')", attrValue, newCaption);
        }

        public static string EnableEditorScript(string attrValue)
        {
            return String.Format("PageMethods.t$.enableEditor('{0}')", attrValue);
        }

        public static string DisableEditorScript(string attrValue)
        {
            return String.Format("PageMethods.t$.disableEditor('{0}')", attrValue);
        }

        public static string EnableLabelScript(string attrValue)
        {
            return String.Format("PageMethods.t$.enableLabel('{0}')", attrValue);
        }

        public static string DisableLabelScript(string attrValue)
        {
            return String.Format("PageMethods.t$.disableLabel('{0}')", attrValue);
        }

        public static string FocusEditorScript(string attrValue)
        {
            return String.Format("PageMethods.t$.focusEditor('{0}')", attrValue);
        }

        public static string ShowEditorScript(string attrValue)
        {
            return String.Format("PageMethods.t$.showEditor('{0}')", attrValue);
        }

        public static string HideEditorScript(string attrValue)
        {
            return String.Format("PageMethods.t$.hideEditor('{0}')", attrValue);
        }

        public static string ShowLabelScript(string attrValue)
        {
            return String.Format("PageMethods.t$.showLabel('{0}')", attrValue);
        }

        public static string HideLabelScript(string attrValue)
        {
            return String.Format("PageMethods.t$.hideLabel('{0}')", attrValue);
        }

        public static string EnableMenuScript(string attrValue, string menuName, string urlName)
        {
            return String.Format("PageMethods.t$.enableMenu('{0}', '{1}', '{2}') ", attrValue, menuName, urlName);
        }

        public static string DisableMenuScript(string attrValue, string menuName, string urlName)
        {
            return String.Format("PageMethods.t$.disableMenu('{0}', '{1}', '{2}') ", attrValue, menuName, urlName);
        }

        public static string HideMenuScript(string attrValue, string menuName)
        {
            return String.Format("PageMethods.t$.hideMenu('{0}', '{1}'); ", attrValue, menuName);
        }

        public static string ShowMenuScript(string attrValue, string menuName)
        {
            return String.Format("PageMethods.t$.showMenu('{0}', '{1}'); ", attrValue, menuName);
        }

        public static string GetWindowCaptionScript(string attrValue)
        {
            return String.Format("PageMethods.t$.getWindowCaption('{0}'); ", attrValue);
        }

        public static string SetWindowCaptionScript(string attrValue, string newCaption)
        {
            return String.Format("PageMethods.t$.setWindowCaption('{0}', '{1}'); ", attrValue, newCaption);
        }

        /// <summary>
        /// This overload targets the window component registered as the TORDAZAWindow type, using
        /// its TPCCN key.
        /// </summary>
        public static string SetWindowCaptionScript(string newCaption)
        {
            return SetWindowCaptionScript(CTelerikComponentRequiredJsList.ComponentTypeToTPCCN[typeof(TORDAZAWindow)], newCaption);
        }

        /// <summary>
        /// The url is Base64-encoded and passed through CorrectEvaluationId to form the window id.
        /// With width 800 and height 600 the call ends in "800, 600); ".
        /// </summary>
        public static string OpenModalWindow(string url, int width, int height)
        {
            string encodedId = CPageBase.Helper.ToBase64String(url);
            encodedId = CPageBase.Helper.CorrectEvaluationId(encodedId);
            return String.Format("PageMethods.openModalWindow('{0}', '{1}', {2}, {3}); ", url, encodedId, width.ToString(), height.ToString());
        }

        public static string CloseModalWindow(string objectID)
        {
            // Applies the same CorrectEvaluationId step that OpenModalWindow uses for its window
            // id.
            objectID = CPageBase.Helper.CorrectEvaluationId(objectID);
            return String.Format("PageMethods.closeModalWindow('{0}'); ", objectID);
        }

        /// <summary>
        /// Prefix is placed directly before PageMethods, so it needs to end with a dot, as
        /// ParentWindowPrefixScript does, or be empty.
        /// </summary>
        public static string GetElementByAttributeScript(string Prefix, string Attribute, string AttributeValue)
        {
            return String.Format("{0}PageMethods.getElementByAttribute('{1}', '{2}')", Prefix, Attribute, AttributeValue);
        }

        public static string GetEditorValueScript_DevEx(string Prefix, string Attribute)
        {
            return String.Format("{0}PageMethods.DevEx.GetEditorValue('{1}')", Prefix, Attribute);
        }

        public static string GetEditorValueScript_DevEx(string Prefix, CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CPartFieldInfo FieldInfo)
        {
            // The attribute value comes from Helper.GetEditorFieldInfoAttribute for the form, its
            // parent form and the field. The shorter overload passes null as the parent form.
            return GetEditorValueScript_DevEx(Prefix, CPageBase.Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, FieldInfo));
        }

        public static string GetEditorValueScript_DevEx(string Prefix, CPartFormInfo FormInfo, CPartFieldInfo FieldInfo)
        {
            return GetEditorValueScript_DevEx(Prefix, FormInfo, null, FieldInfo);
        }

        /// <summary>
        /// A non-null value is wrapped in single quotes after GetValueScript and
        /// CorrectEvaluationScript, because SetEditorValue on the client evaluates it as code. A
        /// null value is inserted without quotes, exactly as those helpers return it.
        /// </summary>
        public static string SetEditorValueScript_DevEx(string Prefix, string Attribute, object Value)
        {
            bool isNull = CUtils.IsNull(Value);
            return String.Format("{0}PageMethods.DevEx.SetEditorValue('{1}', {2});", Prefix, Attribute, (isNull ? "" : "'") + CPageBase.Helper.CorrectEvaluationScript(CPageBase.Helper.GetValueScript(Value)) + (isNull ? "" : "'"));
        }

        public static string EnableMenuScript_DevEx(string Prefix, string Attribute, string ItemName, object Enabled)
        {
            // Enabled is formatted with its default string conversion into a bare argument of the
            // client call.
            return String.Format("{0}PageMethods.DevEx.SetMenuItemEnabled('{1}', '{2}', {3});", Prefix, Attribute, ItemName, Enabled);
        }

        public static string EnableMenuScript_DevEx(string Prefix, string Attribute, string ItemName, bool Enabled)
        {
            // The bool is converted to 1 or 0, so the client receives a numeric literal.
            return EnableMenuScript_DevEx(Prefix, Attribute, ItemName, Convert.ToInt32(Enabled));
        }

        public static string ShowMenuScript_DevEx(string Prefix, string Attribute, string ItemName, object Visible)
        {
            return String.Format("{0}PageMethods.DevEx.SetMenuItemVisible('{1}', '{2}', {3});", Prefix, Attribute, ItemName, Visible);
        }

        public static string ShowMenuScript_DevEx(string Prefix, string Attribute, string ItemName, bool Visible)
        {
            // The bool is converted to 1 or 0, as in EnableMenuScript_DevEx.
            return ShowMenuScript_DevEx(Prefix, Attribute, ItemName, Convert.ToInt32(Visible));
        }

        public static string GetScriptOnTheParentWindow(string Script)
        {
            // Wraps a call so that it runs on the parent window when there is one; "Foo()" becomes
            // "if (window.parent) { window.parent.Foo() } ".
            return "if (window.parent) { window.parent." + Script + " } ";
        }

        public static string GetFileDownloadScript(string FilePath)
        {
            // FilePath is placed in a single-quoted literal for window.open, with 'Download' and
            // '_blank' as the other two arguments.
            return " window.open('" + FilePath + "', 'Download', '_blank'); ";
        }

        public string ObjectID
        {
            get { return this.objectID; }
            set { this.objectID = value; }
        }

        /// <summary>
        /// Points the editor's client DropDown and CloseUp events at functions named OnDropDown and
        /// OnCloseUp, which the page script has to define. Editors whose client events are not
        /// DropDownClientSideEvents are left unchanged.
        /// </summary>
        public void SetDropDownAndCloseUpEvents(ASPxDropDownEditBase Editor)
        {
            DropDownClientSideEvents events = Editor.GetClientSideEvents() as DropDownClientSideEvents;
            if (events != null)
            {
                events.DropDown = "OnDropDown";
                events.CloseUp = "OnCloseUp";
            }
        }

        #region Properties
        public bool UpdatePanelActive
        {
            get { return this._updatePanelActive; }
            set { this._updatePanelActive = value; }
        }
        #endregion Properties
    }
}
