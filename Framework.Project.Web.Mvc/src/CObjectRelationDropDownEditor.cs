/*
 * Shows a related-object record list in a drop-down window. OnLoad sizes the window and attaches a
 * client DropDown handler that asks the server, via PageMethods, for the list URL. With that
 * request it sends a script that writes the chosen values back to the parent window and closes the
 * drop-down. The seven-argument Prepare must run before OnLoad, because OnLoad does nothing while
 * FormInfo is null.
 */
using System;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using Framework.Project.Info;
using DevExpress.Web.ASPxGridView;
using Framework.Project.Common;
using DevExpress.Web.ASPxGridView.Rendering;
using Framework.Utils;
using System.Web.UI.WebControls;
using Framework.Project.Adapter.Native;

namespace Framework.Project.Web.Mvc
{
    public class CObjectRelationDropDownEditor : CFormContainerEditor<CFormInfo>
    {
        public CObjectRelationItemInfo RelationItemInfo = null;
        public bool SimpleMode = false;

        protected override EditPropertiesBase CreateProperties()
        {
            return new CObjectRelationDropDownEditorProperties(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (FormInfo == null) return;

            // The default size is 400 high and 550 wide, or 400 wide in SimpleMode. A non-empty
            // PopupSize on RelationItemInfo overrides both dimensions.
            DropDownWindowHeight = 400;
            if (SimpleMode) DropDownWindowWidth = 400;
            else DropDownWindowWidth = 550;

            if (RelationItemInfo != null && !RelationItemInfo.PopupSize.IsEmpty)
            {
                DropDownWindowWidth = RelationItemInfo.PopupSize.Width;
                DropDownWindowHeight = RelationItemInfo.PopupSize.Height;
            }

            // The inner SetObjectRelationValues call is embedded in a JavaScript string literal,
            // so its single quotes are escaped. A null ParentFormInfo sends 0. Table and FieldInfo
            // must be set, or building this string throws.
            ClientSideEvents.DropDown =
            "function(s, e){" +
            "PageMethods.GetObjectRelationRecordListUrl('" + ObjectID + "', " + Table.ObjectInfo.No + ", " + FieldInfo.No + ", '" +
            string.Format("{0}PageMethods.SetObjectRelationValues('{1}', {2}, {3}, {4}, {5}, '{6}', '{7}', '{8}');", "parent.", ObjectID,
            FormInfo.No, ParentFormInfo == null ? 0 : ParentFormInfo.No, Table.ObjectInfo.No, FieldInfo.No, CDefaultInstanceObject<CProjectWebHelper>.Default.GetPartObjectRelationObjectID(ObjectID), "", string.Format(CloseScript, ClientID)).Replace("'", "\\'") +
            "', 'parent." + string.Format(CloseScript, ClientID) + "', SetDropDownControlUrl, null, s);}";
        }

        public void Prepare(string ObjectID, CFormInfo FormInfo, CFormInfo ParentFormInfo, CServerPartTable Table, CFieldInfo FieldInfo, CObjectRelationItemInfo RelationItemInfo, bool SimpleMode)
        {
            Prepare(ObjectID, FormInfo, ParentFormInfo, Table, FieldInfo);
            this.RelationItemInfo = RelationItemInfo;
            this.SimpleMode = SimpleMode;
        }
    }
}
