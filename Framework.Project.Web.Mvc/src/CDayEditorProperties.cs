/*
 * Sets up combo box properties for the day editor. The parameterless constructor limits input to
 * picking from the list and filters items by typed prefix, and CreateEditInstance makes these
 * properties build a CDayEditor.
 */
using System.Windows.Forms;
using System.Web;
using Framework.Globalization;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using Framework.Drawing;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Utils;

namespace Framework.Project.Web.Mvc
{
    public class CDayEditorProperties : ComboBoxProperties
    {
        public CDayEditorProperties()
            : base()
        {
            DropDownStyle = DevExpress.Web.ASPxEditors.DropDownStyle.DropDownList;
            IncrementalFilteringMode = DevExpress.Web.ASPxEditors.IncrementalFilteringMode.StartsWith;
        }
        /// <summary>
        /// The owner constructor leaves the drop-down style and filtering mode at their base
        /// defaults.
        /// </summary>
        public CDayEditorProperties(IPropertiesOwner owner) : base(owner) { }

        protected override ASPxEditBase CreateEditInstance()
        {
            return new CDayEditor();
        }
    }
}
