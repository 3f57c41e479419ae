using System;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Tree list column that chooses its editor-properties type at run time, as
    /// CGridViewCustomDataColumn does for grids.
    /// </summary>
    public class CTreeListCustomDataColumn : TreeListDataColumn
    {
        /// <summary>
        /// The type needs a public parameterless constructor. If it does not derive from
        /// EditPropertiesBase, CreateEditProperties returns null.
        /// </summary>
        protected Type FEditorType = typeof(TextBoxProperties);

        public Type EditorType
        {
            get { return FEditorType; }
            set { FEditorType = value; }
        }

        protected override EditPropertiesBase CreateEditProperties()
        {
            return Activator.CreateInstance(EditorType) as EditPropertiesBase;
        }
    }
}
