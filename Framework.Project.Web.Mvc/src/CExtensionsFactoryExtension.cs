/*
 * Collects DevExpress client scripts and style sheets into ResourceManager's shared static
 * registrators, queues them for render, and can write them through the HtmlTextWriter held by
 * CHttpApplication.Current. Each render method follows the same order: register resources, copy
 * every registered resource into the render queue with CopyScriptResourceToRender or
 * CopyCssResourceToRender, render if isRender is true, and then clear. The methods clear the
 * StringBuilder from CHttpApplication.Current first and return its text at the end. The
 * ASPxWebControl overloads register controls directly. The Mvc overloads expand Script or
 * StyleSheet items through ExtensionManager and force MvcUtils.RenderMode to Sync for the duration
 * of the call. The ExtensionsFactory extension methods ignore the factory and pass a null Page.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxHtmlEditor;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.Mvc.Internal;
using DevExpress.Web.Mvc.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace Framework.Project.Web.Mvc
{
    public static class CExtensionsFactoryExtension
    {
        #region ExtensionsFactory

        #region GetScripts

        /// <summary>
        /// Resolves to the Script[] overload of RenderScripts with a null Page. With isRender false
        /// the resources are queued but not written, and the script registrations are not cleared.
        /// </summary>
        public static string GetScriptsTo(this ExtensionsFactory extenFactory, bool isRender = true, params Script[] scriptItems)
        {
            return RenderScripts(null/*page*/, isRender, scriptItems);
        }//public static string GetScriptsTo(this ExtensionsFactory extenFactory, bool isRender = true, params Script[] scriptItems)

        /// <summary>
        /// Resolves to the ASPxWebControl[] overload of RenderScripts with a null Page. The control
        /// types chosen here decide which extra dependency scripts are registered.
        /// </summary>
        public static string GetScriptsTo(this ExtensionsFactory extenFactory, bool isRender = true, params ASPxWebControl[] controlList)
        {
            return RenderScripts(null/*page*/, isRender, controlList);
        }//public static string GetScriptsTo(this ExtensionsFactory extenFactory, bool isRender = true, params ASPxWebControl[] controlList)

        #endregion GetScripts


        #region GetStyleSheets

        /// <summary>
        /// Resolves to the StyleSheet[] overload with a null Page, so the Theme and SkinIDs of each
        /// item decide which CSS gets registered.
        /// </summary>
        public static string GetStyleSheetsTo(this ExtensionsFactory extenFactory, bool isRender = true, params StyleSheet[] cssItems)
        {
            return RenderStyleSheets(null/*page*/, isRender, cssItems);
        }//public static string GetStyleSheetsTo(this ExtensionsFactory extenFactory, bool isRender = true, params StyleSheet[] cssItems)

        /// <summary>
        /// Resolves to the ASPxWebControl[] overload of RenderStyleSheets with a null Page.
        /// </summary>
        public static string GetStyleSheetsTo(this ExtensionsFactory extenFactory, bool isRender = true, params ASPxWebControl[] controlList)
        {
            return RenderStyleSheets(null/*page*/, isRender, controlList);
        }//public static string GetStyleSheetsTo(this ExtensionsFactory extenFactory, bool isRender = true, params ASPxWebControl[] controlList)

        #endregion GetStyleSheets


        #region RegisterScripts

        /// <summary>
        /// Looks up the registration item for the extension type in
        /// ExtensionManager.RegistrationItems and registers its scripts into ResourceManager's
        /// shared state. Nothing is written here.
        /// </summary>
        public static void RegisterScriptsTo(ExtensionType extensionType)
        {
            ExtensionManager.RegistrationItems[extensionType].RegisterScripts();
        }//public static void RegisterScriptsTo(ExtensionType extensionType)

        #endregion RegisterScripts


        #region ClearScript

        /// <summary>
        /// Empties both the registered sets and the render queues for script files and script
        /// blocks. Without this, the next render call would emit the same scripts again.
        /// </summary>
        public static void ClearScriptAll()
        {
            (ResourceManager.ScriptRegistrator as ResourceRegistrator).RegistredResources.Clear();
            ResourceManager.ScriptBlocksRegistrator.RegistredScriptBlocks.Clear();
            (ResourceManager.ScriptRegistrator as ResourceRegistrator).ResourcesForRender.Clear();
            ResourceManager.ScriptBlocksRegistrator.ScriptBlocksForRender.Clear();
        }//public static void ClearScriptAll()

        /// <summary>
        /// Empties only the render queues. Registered scripts stay, so a later
        /// CopyScriptResourceToRender can queue them again.
        /// </summary>
        public static void ClearScriptOnlyRender()
        {
            (ResourceManager.ScriptRegistrator as ResourceRegistrator).ResourcesForRender.Clear();
            ResourceManager.ScriptBlocksRegistrator.ScriptBlocksForRender.Clear();
        }//public static void ClearScriptOnlyRender()

        #endregion ClearScript


        #region ClearCss

        /// <summary>
        /// Drops every registered and queued CSS resource, so the next style sheet render starts
        /// with nothing.
        /// </summary>
        public static void ClearCssAll()
        {
            (ResourceManager.CssRegistrator as ResourceRegistrator).RegistredResources.Clear();
            (ResourceManager.CssRegistrator as ResourceRegistrator).ResourcesForRender.Clear();
        }//public static void ClearCssAll()

        /// <summary>
        /// Clears only the CSS render queue. Registered style sheets stay, so a later copy puts
        /// them back in the queue.
        /// </summary>
        public static void ClearCssOnlyRender()
        {
            (ResourceManager.CssRegistrator as ResourceRegistrator).ResourcesForRender.Clear();
        }//public static void ClearCssOnlyRender()

        #endregion ClearCss


        #region CopyResourceToRender

        /// <summary>
        /// Adds each registered value to the render queue unless the queue already contains it.
        /// Copying twice therefore does not duplicate a script.
        /// </summary>
        public static void CopyScriptResourceToRender()
        {
            foreach (var item in (ResourceManager.ScriptRegistrator as ResourceRegistrator).RegistredResources)
            {
                if (!(ResourceManager.ScriptRegistrator as ResourceRegistrator).ResourcesForRender.Contains(item.Value))
                    (ResourceManager.ScriptRegistrator as ResourceRegistrator).ResourcesForRender.Add(item.Value);
            }//foreach
        }//public static void CopyScriptResourceToRender()

        /// <summary>
        /// Works the same way for CSS: each registered value is queued once, however many times
        /// this runs.
        /// </summary>
        public static void CopyCssResourceToRender()
        {
            foreach (var item in (ResourceManager.CssRegistrator as ResourceRegistrator).RegistredResources)
            {
                if (!(ResourceManager.CssRegistrator as ResourceRegistrator).ResourcesForRender.Contains(item.Value))
                    (ResourceManager.CssRegistrator as ResourceRegistrator).ResourcesForRender.Add(item.Value);
            }//foreach
        }//public static void CopyCssResourceToRender()

        #endregion CopyResourceToRender

        #endregion ExtensionsFactory




        #region ASPxWebControl

        #region RenderScripts

        /// <summary>
        /// Registers the include scripts and script blocks of each control, plus the scripts of
        /// controls that the control type depends on. For example, an ASPxComboBox also pulls in
        /// ASPxListBox and ASPxPopupControl scripts.
        /// </summary>
        public static string RenderScripts(Page page, bool isRender = true, params ASPxWebControl[] controlList)
        {
            var scriptWriter = CHttpApplication.Current.HtmlVirtualHelper_HtmlTextWriter;
            var scriptBuilder = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            // Cleared so the returned text holds only what this call produces.
            scriptBuilder.Clear();

            try
            {
                // An empty controlList registers nothing, but scripts already registered elsewhere
                // are still copied and rendered below.
                foreach (var item in controlList)
                {
                    item.RegisterClientIncludeScripts();
                    item.RegisterClientScriptBlocks();

                    if (item is ASPxTextBox)
                    {
                        // Text boxes also need the mask script, which is registered under the
                        // ASPxTextEdit type.
                        ResourceManager.RegisterScriptResource(null, typeof(ASPxTextEdit), "DevExpress.Web.ASPxEditors.Scripts.Mask.js");
                    }//if (item is ASPxTextBox)

                    if (item is ASPxComboBox)
                    {
                        // These instances are created only to register their scripts and blocks;
                        // they are never added to a page.
                        var listBox = new ASPxListBox();
                        listBox.RegisterClientIncludeScripts();
                        listBox.RegisterClientScriptBlocks();

                        var popup = new ASPxPopupControl();
                        popup.RegisterClientIncludeScripts();
                        popup.RegisterClientScriptBlocks();
                    }//if (item is ASPxComboBox)

                    if (item is ASPxDateEdit)
                    {
                        // A date editor also needs the calendar scripts.
                        var calendar = new ASPxCalendar();
                        calendar.RegisterClientIncludeScripts();
                        calendar.RegisterClientScriptBlocks();
                    }//if (item is ASPxDateEdit)

                    if (item is ASPxHtmlEditor)
                    {
                        // The HTML editor registers scripts for five controls: list box, memo,
                        // menu, popup and the editor itself.
                        var listBox1 = new ASPxListBox();
                        listBox1.RegisterClientIncludeScripts();
                        listBox1.RegisterClientScriptBlocks();

                        var memo = new ASPxMemo();
                        memo.RegisterClientIncludeScripts();
                        memo.RegisterClientScriptBlocks();

                        var menu = new ASPxMenu();
                        menu.RegisterClientIncludeScripts();
                        menu.RegisterClientScriptBlocks();

                        var popup1 = new ASPxPopupControl();
                        popup1.RegisterClientIncludeScripts();
                        popup1.RegisterClientScriptBlocks();

                        var editor = new ASPxHtmlEditor();
                        editor.RegisterClientIncludeScripts();
                        editor.RegisterClientScriptBlocks();
                    }//if (item is ASPxHtmlEditor)
                }//foreach (var item in controlList)
            }
            finally { }

            // Runs even when isRender is false. The queue then stays filled for a later render
            // call.
            CopyScriptResourceToRender();

            if (isRender)
            {
                // Resource files are written before script blocks, so blocks can use what the
                // files define.
                ResourceManager.RenderScriptResources(page, scriptWriter);
                ResourceManager.RenderScriptBlocks(page, scriptWriter);

                // Clearing the registered scripts and the queue after writing keeps a later call
                // from writing the same scripts again.
                ClearScriptAll();
            }//if (isRender)

            return scriptBuilder.ToString();
        }//public static string RenderScripts(Page page, bool isRender = true, params ASPxWebControl[] controlList)

        #endregion RenderScripts


        #region RenderStyleSheets

        /// <summary>
        /// The CSS counterpart of the control overload. Only combo boxes and date editors add
        /// dependent style sheets.
        /// </summary>
        public static string RenderStyleSheets(Page page, bool isRender = true, params ASPxWebControl[] controlList)
        {
            var scriptWriter = CHttpApplication.Current.HtmlVirtualHelper_HtmlTextWriter;
            var scriptBuilder = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            scriptBuilder.Clear();

            try
            {
                foreach (var item in controlList)
                {
                    // Each control registers its own style sheets first; the type checks below add
                    // those of its dependent controls.
                    item.RegisterStyleSheets();

                    if (item is ASPxComboBox)
                    {
                        var listBox = new ASPxListBox();
                        listBox.RegisterStyleSheets();

                        var popup = new ASPxPopupControl();
                        popup.RegisterStyleSheets();
                    }//if (item is ASPxComboBox)

                    if (item is ASPxDateEdit)
                    {
                        var calendar = new ASPxCalendar();
                        calendar.RegisterStyleSheets();
                    }//if (item is ASPxDateEdit)
                }//foreach (var item in controlList)
            }
            finally { }

           

            // Runs whatever isRender is, so style sheets stay queued when the method does not
            // write them.
            CopyCssResourceToRender();

            if (isRender)
            {
                // Written with a null Page, not with the page parameter.
                ResourceManager.RenderCssResources(null, scriptWriter);
                // Only the render queue is cleared. Registered style sheets remain, unlike
                // ClearScriptAll in the script path.
                ClearCssOnlyRender();
            }//if (isRender)

            return scriptBuilder.ToString();
        }//public static string RenderStyleSheets(Page page, bool isRender = true, params ASPxWebControl[] controlList)

        #endregion RenderStyleSheets

        #endregion ASPxWebControl





        #region Mvc

        #region RenderScripts

        /// <summary>
        /// Expands the items into a list in which every entry has ExtensionType set. A suite
        /// becomes one Script per type returned by ExtensionManager.GetExtensionTypes; for example,
        /// a suite with three types yields three entries.
        /// </summary>
        public static string RenderScripts(Page page, bool isRender = true, params Script[] scriptItems)
        {
            var itemList = new List<Script>();
            foreach (var item in scriptItems)
            {
                if (item.ExtensionType != null)
                {
                    itemList.Add(item);
                }//if (item.ExtensionType != null)
                else if (item.ExtensionSuite != null)
                {
                    foreach (var extType in ExtensionManager.GetExtensionTypes(item.ExtensionSuite.Value))
                    {
                        Script script = new Script
                        {
                            ExtensionType = extType
                        };

                        itemList.Add(script);
                    }//foreach
                }//else if (item.ExtensionSuite != null)
                else
                {
                    // Thrown while building the list, before RenderMode changes or anything is
                    // registered, so no state needs restoring.
                    throw new ArgumentException("ExtensionType or ExtensionSuite not supported !");
                }//else
            }//foreach



            var renderMode = MvcUtils.RenderMode;
            // The current mode is saved and forced to Sync while registering. The finally block
            // below restores it even if registration or rendering throws.
            MvcUtils.RenderMode = MvcRenderMode.Sync;

            

            var scriptWriter = CHttpApplication.Current.HtmlVirtualHelper_HtmlTextWriter;
            var scriptBuilder = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            // Cleared so the returned text holds only this call's output.
            scriptBuilder.Clear();



            try
            {
                foreach (var item in itemList)
                {
                    // .Value cannot fail here, because the expansion above puts only items with
                    // ExtensionType into itemList.
                    RegisterScriptsTo(item.ExtensionType.Value);
                }//foreach (var item in itemList)

                CopyScriptResourceToRender();

                if (isRender)
                {
                    // Written with a null Page, not with the page parameter.
                    ResourceManager.RenderScriptResources(null, scriptWriter);
                    ResourceManager.RenderScriptBlocks(null, scriptWriter);

                    ClearScriptAll();
                }//if (isRender)
            }
            finally
            {
                MvcUtils.RenderMode = renderMode;
            }



            // Reached only when nothing threw, so MvcUtils records the render only after a call
            // that succeeded.
            MvcUtils.RenderScriptsCalled = true;

            return scriptBuilder.ToString();
        }//public static string RenderScripts(Page page, bool isRender = true, params Script[] scriptItems)

        #endregion RenderScripts




        #region RenderStyleSheets

        /// <summary>
        /// Expands the items as the Script overload does, but copies Theme and SkinIDs onto each
        /// generated entry so every type in a suite keeps the caller's styling.
        /// </summary>
        public static string RenderStyleSheets(Page page, bool isRender = true, params StyleSheet[] cssItems)
        {
            var itemList = new List<StyleSheet>();
            foreach (var item in cssItems)
            {
                if (item.ExtensionType != null)
                {
                    itemList.Add(item);
                }//if (item.ExtensionType != null)
                else if (item.ExtensionSuite != null)
                {
                    foreach (var extType in ExtensionManager.GetExtensionTypes(item.ExtensionSuite.Value))
                    {
                        StyleSheet styleSheet = new StyleSheet
                        {
                            ExtensionType = extType,
                            Theme = item.Theme,
                            SkinIDs = item.SkinIDs
                        };

                        itemList.Add(styleSheet);
                    }//foreach
                }//else if (item.ExtensionSuite != null)
                else
                {
                    throw new ArgumentException("ExtensionType or ExtensionSuite not supported !");
                }//else
            }//foreach



            var renderMode = MvcUtils.RenderMode;
            MvcUtils.RenderMode = MvcRenderMode.Sync;



            var scriptWriter = CHttpApplication.Current.HtmlVirtualHelper_HtmlTextWriter;
            var scriptBuilder = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            scriptBuilder.Clear();



            try
            {
                foreach (var item in itemList)
                {
                    // A null or empty SkinIDs becomes one empty skin ID, so each type is still
                    // registered once. SkinIDs { "a", "b" } gives two registrations per type.
                    string[] skinIdArray = (item.SkinIDs != null && item.SkinIDs.Length > 0) ? item.SkinIDs : new string[] { "" };
                    foreach (string skinID in skinIdArray)
                    {
                        RegisterStyleSheetsTo(item.ExtensionType.Value, item.Theme, skinID);
                    }//foreach (string skinID in skinIdArray)
                }//foreach (var item in itemList)



                // Cleared again after registration, so the returned text starts only from this
                // point.
                scriptBuilder.Clear();
                CopyCssResourceToRender();

                if (isRender)
                {
                    // Uses this class's RenderCssResources with the page parameter, unlike the
                    // control overload, which passes null.
                    RenderCssResources(page, scriptWriter);
                    ClearCssOnlyRender();
                }//if (isRender)
            }
            finally
            {
                MvcUtils.RenderMode = renderMode;
            }

            return scriptBuilder.ToString();
        }//public static string RenderStyleSheets(Page page, bool isRender = true, params StyleSheet[] cssItems)

        #endregion RenderStyleSheets




        #region RegisterStyle

        /// <summary>
        /// Registers the style sheets for one extension type with the given theme and skin ID;
        /// nothing is written until a render runs.
        /// </summary>
        public static void RegisterStyleSheetsTo(ExtensionType extensionType, string theme, string skinID)
        {
            ExtensionManager.RegistrationItems[extensionType].RegisterStyleSheets(theme, skinID);
        }//public static void RegisterStyleSheetsTo(ExtensionType extensionType, string theme, string skinID)

        #endregion RegisterStyle




        #region RenderResources

        /// <summary>
        /// Writes the queued CSS resources through the CSS registrator.
        /// </summary>
        public static void RenderCssResources(Page page, HtmlTextWriter writer)
        {
            RenderResourcesTo(ResourceManager.CssRegistrator, page, writer, false);
        }//public static void RenderCssResources(Page page, HtmlTextWriter writer)

        /// <summary>
        /// Casts the registrator to ResourceRegistrator and calls its RenderResources with the
        /// given page and writer.
        /// </summary>
        public static void RenderResourcesTo(this CssResourceRegistrator cssReg, Page page, HtmlTextWriter writer, bool renderAsStyleImports = false)
        {
            (cssReg as ResourceRegistrator).RenderResources(page, writer);
        }//public static void RenderResourcesTo(this CssResourceRegistrator cssReg, Page page, HtmlTextWriter writer, bool renderAsStyleImports = false)

        #endregion RenderResources

        #endregion Mvc

    }//public static class CExtensionsFactoryExtension
}//namespace Framework.Project.Web.Mvc
