using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace Framework.Web.UI.HtmlEditor
{
    /// <summary>
    /// Grid editor properties of an HTML field: its HTML source is edited in a memo.
    /// </summary>
    public class CHtmlEditorProperties : MemoProperties
    {
        public CHtmlEditorProperties() : base() { }
        public CHtmlEditorProperties(IPropertiesOwner owner) : base(owner) { }
    }
}
