/*
 * Image editor properties that make the editor create a CImageEditor, and expose EmptyImageUrl as
 * a shortcut that reads and writes the Url of the inherited EmptyImage setting.
 */
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;

namespace Framework.Project.Web.Mvc
{
    public class CImageEditorProperties : ImageEditProperties
    {
		public CImageEditorProperties()
	    {
	    }


        public CImageEditorProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CImageEditor();
        }

        public string EmptyImageUrl{
        get { return EmptyImage.Url; }
        set { EmptyImage.Url = value; }
    }
    }
        
}
