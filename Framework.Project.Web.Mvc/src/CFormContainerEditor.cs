/*
 * Serves as the abstract base for non-editable drop-down editors that host a form. Prepare stores
 * the object ID, form, parent form, part table and field that subclasses read when they build
 * client script, so it must run before a subclass uses them.
 */
using System.Web.UI;
using Framework.Project.Info;
using DevExpress.Web.ASPxEditors;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Web.Extension;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
    public abstract class CFormContainerEditor<TFORMINFO> : CNotEditableDropDownEditor
        where TFORMINFO : CFormInfo
    {
        #region Fields

        public string ObjectID = "";
        public TFORMINFO FormInfo = null;
        public TFORMINFO ParentFormInfo = null;
        /// <summary>
        /// Format string that takes the editor's ClientID; the resulting script hides that editor's
        /// drop-down window.
        /// </summary>
        public const string CloseScript = "window.{0}.HideDropDown();";


        public CServerPartTable Table = null;
        public CFieldInfo FieldInfo = null;

        #endregion

        #region Methods

        public void Prepare(string ObjectID,TFORMINFO FormInfo, TFORMINFO ParentFormInfo, CServerPartTable Table, CFieldInfo FieldInfo)
        {
            this.ObjectID = ObjectID;
            this.FormInfo = FormInfo;
            this.ParentFormInfo = ParentFormInfo;
            this.Table = Table;
            this.FieldInfo = FieldInfo;
        }
        #endregion
    }

}
