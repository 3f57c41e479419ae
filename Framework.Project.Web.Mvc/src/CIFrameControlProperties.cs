/*
 * Supplies DevExpress edit properties whose CreateEditInstance returns a CIFrameControl, so the
 * properties object creates the editor it describes. The two constructors mirror the base class's
 * standalone and owner-bound forms.
 */
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using Framework.Project.Info;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Rendering;
using Framework.Project.Common;
using Framework.Utils;
using DevExpress.Web.ASPxCallback;

namespace Framework.Project.Web.Mvc
{
    public class CIFrameControlProperties : EditProperties
    {
        public CIFrameControlProperties()
            : base()
        {
        }
        public CIFrameControlProperties(IPropertiesOwner owner)
            : base(owner)
        {
        }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CIFrameControl();
        }
    }

}
