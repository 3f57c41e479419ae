/*
 * Memo editor properties whose editor instance is a CMemoEditor, plus a MaxLength value kept in
 * its own field, which starts at zero; nothing in this class reads that field.
 */
using System.Web.Mvc;
using System.Web.UI;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;

namespace Framework.Project.Web.Mvc
{
    public class CMemoEditorProperties : MemoProperties
    {
		public CMemoEditorProperties()
	    {
	    }

        public CMemoEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CMemoEditor();
        }

        //声明一个属性
        private int maxlength;
        public int MaxLength
        {
            get { return maxlength; }
            set { maxlength = value; }
        }
    }
}
