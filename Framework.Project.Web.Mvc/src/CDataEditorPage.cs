/*
 * Extends the data page with a hidden input whose value, 1 or 0, tells client script whether the
 * page's unload code may run. Once the body is built, a script is registered that defines get, set
 * and unload helpers on PageMethods, and the hidden input is appended to the body. The startup
 * script chains window.onunload so that any earlier handler runs first and
 * PageMethods.windowOnUnload runs next. Subclasses provide the actual unload code through
 * GetOnUnloadScript.
 */
using System;
using System.Web;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
    public class CDataEditorPage: CDataPage
    {

        InputElement _allowFireOnUnloadControl = null;
        public string ReferenceObjectID = null;

        public CDataEditorPage(): base()
        {
            _allowFireOnUnloadControl = new InputElement();
            _allowFireOnUnloadControl.InputType = InputTypeEnum.hidden;
            _allowFireOnUnloadControl.Id = "allowFireOnUnload";
            AllowFireOnUnload = true;
        }

        /// <summary>
        /// Stored as text in the hidden input: true becomes "1" and false "0". The getter parses
        /// that text back, so the client-side flag and this property share one value.
        /// </summary>
        public Boolean AllowFireOnUnload
        {
            get
            {
                return Convert.ToBoolean(Convert.ToInt32(_allowFireOnUnloadControl.ValueAttribute));
            }
            set
            {
                _allowFireOnUnloadControl.ValueAttribute = Convert.ToInt32(value).ToString();
            }
        }

        public override String GetStartupScript()
        {
            string tStrBuilder = "";
            // The previous window.onunload handler is kept and called first, so unload handlers
            // registered earlier still run.
            if (AllowFireOnUnload)
                tStrBuilder = " var prevFunc = window.onunload; " + 
                              "function NewFunc(e) { if (typeof prevFunc != 'undefined') { prevFunc(e); } PageMethods.windowOnUnload(e); } " + 
                              "window.onunload = NewFunc; ";
            
            return base.GetStartupScript() 
                + tStrBuilder;
        }
        /// <summary>
        /// Wraps the subclass's unload code in a check that reads the hidden input through jQuery.
        /// The code runs only while the input's value equals 1, which client script can change
        /// through setAllowFireOnUnload.
        /// </summary>
        public void AddAllowFireOnUnloadScript() {
            ScriptElement _scriptElementAllowFireOnUnload = new ScriptElement();
            _scriptElementAllowFireOnUnload.ScriptCode = " PageMethods.getAllowFireOnUnload = function" +
                                                         " () { return ($('#allowFireOnUnload').val() == 1); }; " +
                                                         " PageMethods.setAllowFireOnUnload = function(value) " +
                                                         " { $('#allowFireOnUnload').val(value); }; " +
                                                         " PageMethods.windowOnUnload = function (e) { if (PageMethods.getAllowFireOnUnload()) " +
                                                         " { " + GetOnUnloadScript() + " } }; ";
            RegisterClientScript(_scriptElementAllowFireOnUnload);
        }
        public virtual Boolean ExecuteOnUnloadScript
        {
            get
            {
                return true;
            }
        }
        public virtual string GetOnUnloadScript()
        {
            return "";
        }

        public override void  Dispose()
        {
            base.Dispose();
            _allowFireOnUnloadControl.Dispose();
            _allowFireOnUnloadControl = null;
        }

        /// <summary>
        /// The base body is built first; then the helper script is registered and the hidden input
        /// is appended, so the input that the helpers read is in the page.
        /// </summary>
        public override void AfterBuildBody(object sender, EventArgs e, BaseElementWithAttribute baseElement)
        {
            base.AfterBuildBody(sender, e, baseElement);
            AddAllowFireOnUnloadScript();
            
            baseElement.AddElements(new BaseElementWithAttribute[] { _allowFireOnUnloadControl });
        }

        

        /// <summary>
        /// Returns script text that reads the client-side flag; nothing runs on the server.
        /// </summary>
        public String GetAllowFireOnUnload()
        {
            return "PageMethods.getAllowFireOnUnload()";
        }

        /// <summary>
        /// Returns script text that sets the flag; value is placed inside single quotes exactly as
        /// given.
        /// </summary>
        public String GetAllowFireOnUnload(String value)
        {
            return "PageMethods.setAllowFireOnUnload('" + value + "')";
        }
    }
}
