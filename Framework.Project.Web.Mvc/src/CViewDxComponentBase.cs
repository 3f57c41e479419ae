/*
 * Wraps a DevExpress MVC extension so that it renders inside a container div whose id carries the
 * hgocontainer suffix. GetHtml has the extension render into the application's shared
 * StringBuilder. On AJAX requests it then splits the markup from its scripts, drops DevExpress
 * setup scripts and DXR.axd stylesheet links, and rebuilds the remaining scripts as id-tagged
 * script blocks placed after the HTML. GetHtml and the static helpers all clear and reuse that one
 * builder, so each result must be taken out as a string before the next helper runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.UI;
using System.Web.UI;
using DevExpress;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Mvc;
using HtmlAgilityPack;
using Framework.Project.Web.Extension;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Rendering;


namespace Framework.Project.Web.Mvc
{
    public class CViewDxComponentBase : CViewComponentBaseContainer
    {
        /// <summary>
        /// Extension that GetHtml renders; it must be set through DxControl first, because GetHtml
        /// calls it without a null check.
        /// </summary>
        protected ExtensionBase _dxcontrol = null;
        protected string _id = "";
        public static string containerExtensionName = "hgocontainer";
        public static string scriptIdName = "scriptId";
        /// <summary>
        /// Static and shared by all instances; SeparateSetupAndInstallJavascript increments it
        /// before each use, so from the start value of 10002 the first generated id is 10003.
        /// </summary>
        public static int IdCounter = 10002;

        public CViewDxComponentBase(ViewContext viewContext, IClientSideObjectWriterFactory clientSideObjectWriterFactory)
            : base(viewContext, clientSideObjectWriterFactory)
        {
            this.Parent = null;
        }

        #region Utils

        /// <summary>
        /// Null or empty input gives two empty strings. Otherwise the split on &lt;script ...
        /// &lt;/script&gt; spans is done by StringExtension.RemoveSubStrRecursive, which is handed
        /// the shared builder.
        /// </summary>
        public static void SeparateHtmlAndJavascript(string updateHtmlAndScript, out string updateHtml, out string updateScript)
        {
            if (string.IsNullOrEmpty(updateHtmlAndScript))
            {
                updateHtml = "";
                updateScript = "";
            }
            else
            {
                string ScriptStart = "<script";
                string ScriptEnd = "</script>";
                StringExtension.RemoveSubStrRecursive(updateHtmlAndScript, CHttpApplication.Current.HtmlVirtualHelper_StringBuilder, ScriptStart, ScriptEnd, out updateHtml, out updateScript);
            }
        }

        /// <summary>
        /// Null or empty input returns an empty string without touching the builder. Otherwise the
        /// input is copied into the shared builder, and the loop repeatedly removes the first span
        /// from a script tag whose id starts with CPageBase.DxSetupScriptStartTag through the next
        /// &lt;/script&gt;. It stops when no such tag is left or a tag has no closing
        /// &lt;/script&gt;. If DXR.axd occurs anywhere, a second loop removes leading &lt;link
        /// rel="stylesheet" ... /&gt; tags that contain DXR.axd, and stops as soon as the first
        /// remaining link lacks it.
        /// </summary>
        public static void SeparateHtmlJsAndInstallScript(string updateHtmlAndScript, out string newHtmlAndScript)
        {
            newHtmlAndScript = "";
            if (string.IsNullOrEmpty(updateHtmlAndScript)) return;
            string ScriptStart = "<script id=\"" + CPageBase.DxSetupScriptStartTag;
            string ScriptEnd = "</script>";
            StringBuilder sb = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
            sb.Clear();
            sb.Append(updateHtmlAndScript);
            bool isFind = false;
            int start, end;
            do
            {
                isFind = false;
                start = updateHtmlAndScript.IndexOf(ScriptStart);
                if (start != -1)
                {
                    end = updateHtmlAndScript.IndexOf(ScriptEnd, start);
                    if (start == -1 || end == -1) isFind = false; else isFind = true;
                    if (isFind) sb.Remove(start, end + ScriptEnd.Length - start);
                }
                // Keeps the string in step with the builder, so the next IndexOf positions are
                // valid for sb.Remove.
                updateHtmlAndScript = sb.ToString();
            }
            while (isFind);

            ScriptStart = "<link rel=\"stylesheet\"";
            ScriptEnd = "/>";
            string stCheckJs = "DXR.axd";
            if (updateHtmlAndScript.Contains(stCheckJs))
            {
                do
                {
                    isFind = false;
                    start = updateHtmlAndScript.IndexOf(ScriptStart);
                    if (start != -1)
                    {
                        end = updateHtmlAndScript.IndexOf(ScriptEnd, start);
                        if (start == -1 || end == -1) isFind = false;
                        else//核对一下，是否是dxjs
                        { 
                            int count = end + ScriptEnd.Length - start;
                            char[] cbuf = new char[count];
                            // Copies only the candidate link tag out of the builder, so the
                            // DXR.axd test cannot match text elsewhere.
                            sb.CopyTo(start, cbuf, 0, count);
                            string s = new string(cbuf);//获取一行
                            if (s.Contains(stCheckJs))
                                isFind = true;
                            else
                                isFind = false;
                        }
                        if (isFind) sb.Remove(start, end + ScriptEnd.Length - start);
                    }
                    updateHtmlAndScript = sb.ToString();//每除一个，就要更新一次，因为end和start都要变
                    if (updateHtmlAndScript.Contains(stCheckJs) && isFind)
                        isFind = true;
                    else
                        isFind = false;
                }
                while (isFind);

            }
            newHtmlAndScript = sb.ToString();
        }
                
        /// <summary>
        /// Strips setup scripts and DXR.axd links through SeparateHtmlJsAndInstallScript, then
        /// parses the rest with the shared HtmlAgilityPack document and rebuilds each top-level
        /// element as script text. The first element whose id starts with DxRunScriptStartTag opens
        /// a block under its own id, returned in scriptID. Every later element with an id writes
        /// its text into that open block. Elements without an id get their own block with a new
        /// IdCounter id, for example &lt;script type="text/javascript" id=10003 &gt;.
        /// </summary>
        public static void SeparateSetupAndInstallJavascript(string AllScript, out string RunScript, out string scriptID)
        {
            if (string.IsNullOrEmpty(AllScript))
            {
                RunScript = "";
                scriptID = "";
            }
            else
            {
                string allCloned = AllScript;

                SeparateHtmlJsAndInstallScript(allCloned, out AllScript);
                string ScriptFormat = "<script type=\"text/javascript\" id={0} >";
                string ScriptEnd = "</script>";
                bool bSetuped = false;
                StringBuilder sb = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
                sb.Clear();
                scriptID = "";
                // LoadHtml replaces whatever the shared document held before.
                CHttpApplication.Current.htmlDocument.LoadHtml(AllScript);
                // SelectNodes("*") yields only top-level elements, or null when there are none;
                // text lying between elements is dropped.
                var allScriptTags = CHttpApplication.Current.htmlDocument.DocumentNode.SelectNodes("*");
                if (allScriptTags != null && allScriptTags.Count > 0)
                {
                    for (int j = 0; j < allScriptTags.Count; j++)
                    {
                        //59509  id为空的<script>也纳入记录，避免样式元素隔离
                        if (!string.IsNullOrEmpty(allScriptTags[j].Id))
                        {
                            if (allScriptTags[j].Id.StartsWith(CPageBase.DxRunScriptStartTag) && !bSetuped)
                            {
                                scriptID = allScriptTags[j].Id;
                                bSetuped = true;
                                sb.Append(string.Format(ScriptFormat, scriptID));
                            }
                            // Elements before the run-script element get their own block; once
                            // that element has been found, content goes into its open block.
                            bool ownBlock = !bSetuped;
                            if (ownBlock)
                                sb.Append(string.Format(ScriptFormat, allScriptTags[j].Id));
                            // Only the first child's text is copied, and only when the element
                            // itself is a script, so a non-script element adds no content and
                            // yields an empty block.
                            if (allScriptTags[j].ChildNodes.Count > 0)
                                if (allScriptTags[j].ChildNodes[0].InnerText != ""
                                    && allScriptTags[j].ChildNodes[0].ParentNode.Name.Equals("script"))//59509 通过判断父节点是否是script，来判断nodes的内容是否是js
                                    sb.AppendLine(allScriptTags[j].ChildNodes[0].InnerText);
                            if (ownBlock)
                                sb.Append(ScriptEnd);
                        }
                        else//是一个空的<script>的时候，添加一个id，并进行记录
                        {
                            IdCounter++;
                            sb.Append(string.Format(ScriptFormat, IdCounter));
                            if (allScriptTags[j].ChildNodes.Count > 0)
                                if (allScriptTags[j].ChildNodes[0].InnerText != ""
                                    && allScriptTags[j].ChildNodes[0].ParentNode.Name.Equals("script"))//59509 通过判断父节点是否是script，来判断nodes的内容是否是js
                                    sb.AppendLine(allScriptTags[j].ChildNodes[0].InnerText);
                            sb.Append(ScriptEnd);
                        }
                    }
                }
           
                // Appended for every non-empty input; it ends the run-script block when one was
                // opened.
                sb.Append(ScriptEnd);
                RunScript = sb.ToString();
                // Leaves the shared builder empty for the next user.
                sb.Clear();
            }
            
        }
        #endregion Utils

        

        #region function 

        /// <summary>
        /// 必须调用容器的方法进行渲染
        /// </summary>
        public override void WriteHtml(HtmlTextWriter writer)
        {
            string html = GetHtml(true);
            writer.Write(html);
        }

        public bool IsAjaxRequest()
        {
            return CHttpApplication.Current.Request.IsAjaxRequest();
        }

        /// <summary>
        /// <div id="...hgocontainer">content</div>
        /// </summary>
        public override string GetHtml(bool isAddContainerDiv = true)
        {
            // The extension's output is read back from the shared builder, so the builder is
            // cleared first to leave only this control's markup.
            CHttpApplication.Current.HtmlVirtualHelper_StringBuilder.Clear();
            _dxcontrol.GetHtmlTo();//htmlhelper 不支持同时渲染多条，必须容器//需要每次渲染然后获取。

            var div = new Framework.Project.Web.Mvc.Html.DivElement();
            div.Id = _id;
            // Copies each HtmlAttributes entry onto the container div; the values must be strings,
            // because of the cast.
            if (this.HtmlAttributes.Count != 0)
            {
                string[] keys = new string[this.HtmlAttributes.Keys.Count];
                this.HtmlAttributes.Keys.CopyTo(keys, 0);
                for (int i = 0; i < this.HtmlAttributes.Count; i++)
                {
                    div.Attributes[keys[i]] = (string)this.HtmlAttributes[keys[i]];
                }
            }
            string html = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder.ToString();
            if (html.Contains("/*DX*/"))
                return html;
             
                string OnlyHtml = "";//去掉js html部分
                string HtmlAndJavascript = "";//去掉js html部分
                string RunScript = ""; //track control add
                string scriptID = "";//track control of add
                // Only AJAX responses have their scripts split out and rebuilt; a full page
                // request keeps the markup as rendered, and RunScript stays empty.
                if (IsAjaxRequest())
                {
                    SeparateHtmlAndJavascript(html, out OnlyHtml, out HtmlAndJavascript);
                    SeparateSetupAndInstallJavascript(HtmlAndJavascript, out RunScript, out scriptID);
                }
                else
                    OnlyHtml = html;

                
                // The start and end tags are rendered separately so the content can be placed
                // between them.
                string stContainerTagStart = div.GetHtmlString(Html.RenderMode.Starting);
                string stContainerTagEnd = div.GetHtmlString(Html.RenderMode.Ended);

                StringBuilder s = CHttpApplication.Current.HtmlVirtualHelper_StringBuilder;
                s.Clear();
                if (isAddContainerDiv)
                    s.Append(stContainerTagStart);
                s.Append(OnlyHtml);
                s.Append(RunScript);//track control add of run script
                if (isAddContainerDiv)
                    s.Append(stContainerTagEnd);
                html = s.ToString();
                s.Clear();


            div.Dispose();
            div = null;
            return html;
        }
        #endregion


        #region Property

        /// <summary>
        /// 不要和GetHtml同时使用
        /// </summary>
        public string ToHtmlStringWithInitScript(HtmlTextWriter writer = null)
        {
            // Gives the same output as GetHtml(true), and also writes it to the writer when one is
            // passed.
            string helper_stHour = GetHtml(true);
            if (writer != null)
                writer.Write(helper_stHour);
            return helper_stHour;
        }


        public ExtensionBase DxControl
        {
            get
            {
                return _dxcontrol;
            }
            set
            {
                _dxcontrol = value;
            }
        }

        /// <summary>
        /// The setter appends containerExtensionName unless the value already contains it anywhere:
        /// "grid1" becomes "grid1hgocontainer", and "grid1hgocontainer" stays as it is. The value
        /// must not be null.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (value.Contains(containerExtensionName)) _id = value;
                
                else _id = value  + containerExtensionName;
            }
        }

        public CViewComponentBaseContainer Parent { get; set; }

        #endregion
    }
}
