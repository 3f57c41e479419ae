using System;
using System.Web;
using Framework.Globalization;
namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// UpdatePanel Web Method Tag
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CUpdatePanelMethod : Attribute
    {
        /// <summary>
        /// UpdatePanel Method
        /// </summary>
        public CUpdatePanelMethod()
        {
        }
    }

    /// <summary>
    /// Web Method Tag w/ csrf checking
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CWebMethod : Attribute
    {
        /// <summary>
        /// Web Method w/ csrf checking
        /// </summary>
        public CWebMethod()
        {
        }
    }

    /// <summary>
    /// DevExpress Grid Call Back method
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CDxCallbackMethod : Attribute
    {
        /// <summary>
        /// Attribute instances are built per reflection query, so a value set through GridName is
        /// not kept on the tag declared on the method.
        /// </summary>
        private string _gridName = "";
        /// <summary>
        /// For DevExpress - Indicate Call Back Grid
        /// </summary>
        /// <param name="CallbackGridName">Call back Grid Name</param>
        public CDxCallbackMethod(string CallbackGridName)
        {
            // A null argument is stored as given, so GridName can then be null despite the
            // empty-string field default.
            _gridName = CallbackGridName;
        }
        /// <summary>
        /// Call back Grid Name
        /// </summary>
        public string GridName
        {
            // Setting this on an instance read back by reflection affects only that instance.
            set
            {
                _gridName = value;
            }
            get
            {
                return _gridName;
            }

        }
    }

    /// <summary>
    /// JsonResult method
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CJsonResultMethod : Attribute
    {
        /// <summary>
        /// Starts empty so a tag built by reflection never yields null unless null is passed in.
        /// </summary>
        private string _scriptCode = "";
        /// <summary>
        /// JsonResult method
        /// </summary>
        public CJsonResultMethod(string scriptCode)
        {
            // The script text comes from the attribute argument, so it must be a compile-time
            // constant string.
            _scriptCode = scriptCode;
        }
        /// <summary>
        /// The property name is used as written; renaming it changes the named argument callers
        /// write in the attribute.
        /// </summary>
        public string ScripCode
        {
            set
            {
                _scriptCode = value;
            }
            get
            {
                return _scriptCode;
            }
        }
    }

    /// <summary>
    /// Json result object
    /// 目的為讓iframe也使用ajax的功能
    /// Java Sciprt
    /// function process_result(object){
    ///     var resultObj = eval('(' + object + ')');
    ///     if(resultObj.updateId.length > 0){
    ///         $('#' + resultObj.updateId).html(resultObj.html);
    ///     }
    ///     if(resultObj.script.length > 0){
    ///         <script id="resultObj.scriptId" type="text/javascript">
    ///                 document.getElementById('resultObj.scriptId').parentNode.removeChild(document.getElementById('resultObj.scriptId'));
    ///                 resultObj.script
    ///         <//script>
    ///     }
    /// }
    /// </summary>
    public class JsonResult
    {
        /// <summary>
        /// 要插入的html
        /// </summary>
        public string html = "";
        /// <summary>
        /// 要執行的script
        /// </summary>
        public string script = "";
        /// <summary>
        /// 要插入的html位置 id
        /// </summary>
        public string updateId = "";
        /// <summary>
        /// 要移除的script id
        /// </summary>
        public string scriptId = CPageBase.DxRunScriptStartTag + "9988776";
    }
}
