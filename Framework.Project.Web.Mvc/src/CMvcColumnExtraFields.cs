/*
 * Holds an editor type, its edit properties and a filter display name for a grid column.
 */
using System;
using DevExpress.Web.ASPxGridView;
using System.Resources;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    public class CMvcColumnExtraFields
    {
        public Type EditorType;
        public EditPropertiesBase PrivatePropertiesEdit;
        public string FilterDisplayName;
        public CMvcColumnExtraFields()
        {
        }
    }
}
