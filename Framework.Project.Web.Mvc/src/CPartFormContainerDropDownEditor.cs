/*
 * A drop-down editor whose popup holds a part form: it supplies its own properties object, where
 * FormName is stored, and on load sizes the drop-down window to the form's size.
 */
using System;
using Framework.Project.Info;
using Framework.Utils;
using Framework.Project.Data;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;

namespace Framework.Project.Web.Mvc
{
    public class CPartFormContainerDropDownEditor : CFormContainerEditor<CPartFormInfo>
    {
        protected override DevExpress.Web.ASPxEditors.EditPropertiesBase CreateProperties()
        {
            return new CPartFormContainerDropDownEditorProperties(this);
        }
        /// <summary>
        /// Hides the base Properties with a typed as-cast, which yields null if the base holds any
        /// other properties type; FormName reads and writes through it.
        /// </summary>
        public new CPartFormContainerDropDownEditorProperties Properties
        {
            get { return base.Properties as CPartFormContainerDropDownEditorProperties; }
        }
        public string FormName
        {
            get { return Properties.FormName; }
            set { Properties.FormName = value; }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without FormInfo the window keeps its default size and no CloseUp handler is set.
            if (FormInfo == null)
                return;
            base.DropDownWindowWidth = this.FormInfo.Size.Width;
            base.DropDownWindowHeight = this.FormInfo.Size.Height;
            // On close-up, focus moves back to the popup control.
            base.ClientSideEvents.CloseUp = "function(s, e){s.GetPopupControl().Focus();}";
        }
    }
}
