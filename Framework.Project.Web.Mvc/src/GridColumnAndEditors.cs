/*
 * Defines a grid column whose editor-properties class is chosen at run time and which offers a
 * filter display name, plus date and button editors that create their own properties classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Mvc;
using System.Web.Mvc;
using Framework.Globalization;
using Framework.Project.Info;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    public class CGridViewCustomDataColumn : DevExpress.Web.Mvc.MVCxGridViewColumn, IFilterablePropertyInfo
    {
        bool _isLoaded = false;
        /// <summary>
        /// Defaults to TextBoxProperties; assign EditorType before the base column asks
        /// CreateEditProperties for an editor.
        /// </summary>
        protected System.Type FEditorType = typeof(DevExpress.Web.ASPxEditors.TextBoxProperties);
        protected DevExpress.Web.ASPxEditors.EditPropertiesBase FPrivatePropertiesEdit = null;
        protected string FFilterDisplayName = "";

        public System.Type EditorType
        {
            get { return FEditorType; }
            set { FEditorType = value; }
        }

        public DevExpress.Web.ASPxEditors.EditPropertiesBase PrivatePropertiesEdit
        {
            get { return FPrivatePropertiesEdit; }
        }

        public string FilterDisplayName
        {
            get { return FFilterDisplayName; }
            set { FFilterDisplayName = value; }
        }

        protected override DevExpress.Web.ASPxEditors.EditPropertiesBase CreateEditProperties()
        {
            // The type needs a public parameterless constructor, otherwise CreateInstance throws;
            // a type that is not an EditPropertiesBase gives null through the as-cast.
            return Activator.CreateInstance(EditorType) as DevExpress.Web.ASPxEditors.EditPropertiesBase;
        }

        /// <summary>
        /// Once a value has been set, the getter returns that stored object; before then, it defers
        /// to the base column. The setter updates both, so they stay the same object.
        /// </summary>
        public override DevExpress.Web.ASPxEditors.EditPropertiesBase PropertiesEdit
        {
            get
            {
                return (FPrivatePropertiesEdit == null) ? base.PropertiesEdit : FPrivatePropertiesEdit;
            }
            set
            {
                base.PropertiesEdit = value;
                FPrivatePropertiesEdit = value;
            }
        }

        /// <summary>
        /// An empty or null FilterDisplayName falls back to the column Caption.
        /// </summary>
        string IFilterablePropertyInfo.DisplayName
        {
            get
            {
                return string.IsNullOrEmpty(FilterDisplayName) ? base.Caption : FilterDisplayName;
            }
        }
    }

    public class CDateEditor : DevExpress.Web.ASPxEditors.ASPxDateEdit
    {
        protected override EditPropertiesBase CreateProperties()
        {
            return new CDateEditorProperties((DevExpress.Web.ASPxClasses.IPropertiesOwner)this);
        }
    }

    public class CObjectRelationEditor : CCulturalButtonEditor
    {
        public CObjectRelationEditor()
            : base()
        {
            // The helper prepares the editor as not editable before the single EditButton is
            // added.
            CDefaultInstanceObject<CProjectWebHelper>.Default.PrepareAsNotEditableEditor(this);
            Buttons.Add(new DevExpress.Web.ASPxEditors.EditButton());
        }

        protected override DevExpress.Web.ASPxEditors.EditPropertiesBase CreateProperties()
        {
            return new CObjectRelationEditorProperties((DevExpress.Web.ASPxClasses.IPropertiesOwner)this);
        }
    }
}
