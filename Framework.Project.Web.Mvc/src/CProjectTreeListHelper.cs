/*
 * Configures DevExpress ASPxTreeList controls from field metadata. PrepareTree applies fixed
 * behavior, paging, cookie and style settings, copies grid-level settings through a tree list info
 * object, keeps only visible fields that ask for an editor, and rebuilds the columns from that
 * list. Each column takes its name, caption, width, alignment, style and optional summary item
 * from its field info, and the shared OnCreateEditor handler may supply a custom editor.
 * SetFocusedNode syncs focus between a tree and a data object in one direction or the other,
 * depending on postback state. The static TreeListEditMode and OnCreateEditor fields are shared by
 * every tree configured here.
 */
namespace Framework.Project.Web.Mvc
{
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxTreeList;
    using Framework.Data;
    using Framework.Project.Common;
    using Framework.Project.Data;
    using Framework.Project.DevExpressHelper;
    using Framework.Project.Info;
    using Framework.Utils;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public static class CProjectTreeListHelper
    {
        /// <summary>
        /// The column must already be in its tree's collection: Column.TreeList supplies the name
        /// prefix and the summary list, and VisibleIndex is Count - 1, so the third column added
        /// gets index 2 and goes last.
        /// </summary>
        public static TreeListDataColumn SetColumnProperties(TreeListDataColumn Column, CFieldInfo FieldInfo)
        {
            Column.Name = Column.TreeList.ID + "_" + FieldInfo.Name;
            Column.FieldName = FieldInfo.Name;
            Column.Caption = FieldInfo.Caption;
            Column.ToolTip = FieldInfo.Explanation;
            Column.VisibleIndex = Column.TreeList.Columns.Count - 1;
            // A DisplayWidth of zero means unset, so the width falls back to whatever
            // GetDisplayWidth computes.
            if (FieldInfo.DisplayWidth != 0)
                Column.Width = FieldInfo.DisplayWidth;
            else
                Column.Width = FieldInfo.GetDisplayWidth();
            Column.ReadOnly = FieldInfo.ReadOnly;
            Column.CellStyle.Wrap = DevExpress.Utils.DefaultBoolean.False;
            if (FieldInfo.IsRightAligned) 
                Column.CellStyle.HorizontalAlign = HorizontalAlign.Right; 
            else 
                Column.CellStyle.HorizontalAlign = HorizontalAlign.Left;
            if (FieldInfo.ValidStyleInfo != null) CProjectDevExpressWebHelper.SetAppearance(Column.CellStyle, FieldInfo.ValidStyleInfo);
            // Summary items go into the tree-wide summary keyed by field name, so calling this
            // twice for one field adds a second item.
            if (FieldInfo.SummaryType != CSummaryItemType.None)
            {
                TreeListSummaryItem Item = new TreeListSummaryItem
                {
                    SummaryType = CProjectDevExpressHelper.GetSummaryItemType(FieldInfo.SummaryType),
                    FieldName = FieldInfo.Name,
                    DisplayFormat = FieldInfo.SummaryDisplayFormat
                };
                Column.TreeList.Summary.Add(Item);
            }
            // Raised after the standard properties are set, so handlers see a configured column; a
            // returned editor is applied only to CTreeListCustomDataColumn instances, with its
            // runtime type used as the editor type.
            if (OnCreateEditor != null)
            {
                CCreateEditorContainerEditorEventArgs LEventArgs = new CCreateEditorContainerEditorEventArgs(FieldInfo, Column);
                OnCreateEditor(Column.TreeList, LEventArgs);
                if (LEventArgs.Editor != null && Column is CTreeListCustomDataColumn)
                {
                    (Column as CTreeListCustomDataColumn).EditorType = LEventArgs.Editor.GetType();
                    (Column as CTreeListCustomDataColumn).PropertiesEdit = LEventArgs.Editor;
                }
            }
            return Column;
        }
        
        /// <summary>
        /// The column is added before its properties are set because SetColumnProperties reads the
        /// owning tree and the collection count.
        /// </summary>
        public static TreeListDataColumn CreateColumn(TreeListColumnCollection Columns, CFieldInfo FieldInfo)
        {
            CTreeListCustomDataColumn Column = new CTreeListCustomDataColumn();
            Columns.Add(Column);
            return SetColumnProperties(Column, FieldInfo);
        }

        /// <summary>
        /// Returns the first column whose field name matches under CUtils.InvariantCompare, or null
        /// if none matches; the cast throws if the collection holds a column that is not a
        /// TreeListDataColumn.
        /// </summary>
        public static TreeListDataColumn GetColumnByFieldName(TreeListColumnCollection Columns, string FieldName)
        {
            foreach (TreeListColumn LColumn in Columns)
            {
                TreeListDataColumn LDataColumn = (TreeListDataColumn)LColumn;
                if (CUtils.InvariantCompare(LDataColumn.FieldName, FieldName))
                    return LDataColumn;
            }
            return null;
        }

        public static void PopulateColumns(TreeListColumnCollection Columns, CFieldInfoList Fields)
        {
            // Clearing first means columns are replaced rather than appended, and their order
            // follows the order of Fields.
            Columns.Clear();
            foreach (CFieldInfo FieldInfo in Fields)
                CreateColumn(Columns, FieldInfo);
        }
        
        /// <summary>
        /// Static, so changing it affects every tree configured afterwards through
        /// SetStandardOptions.
        /// </summary>
        public static TreeListEditMode TreeListEditMode = TreeListEditMode.EditFormAndDisplayNode;
        
        public static void PrepareTree(ASPxTreeList Tree, CGridInfo GridInfo, CFieldInfoList Fields)
        {
            // Standard options run first because they turn on node focusing whenever a key field
            // is set; the check below then turns it off if the bound data table lacks that key
            // column.
            SetStandardOptions(Tree);
            if (!string.IsNullOrEmpty(Tree.KeyFieldName))
            {
                DataTable LDataTable = CDataHelper.GetDataTableFromDataSource(Tree.DataSource, Tree.DataMember);
                // When no data table can be obtained from the source, focusing stays enabled.
                if (LDataTable != null && !LDataTable.Columns.Contains(Tree.KeyFieldName)) Tree.SettingsBehavior.AllowFocusedNode = false;
            }
            CTreeListInfo LTreeListInfo = new CTreeListInfo();
            LTreeListInfo.GetFromGridInfo(GridInfo);
            foreach (CFieldInfo LFieldInfo in Fields)
                if (LFieldInfo.Visible && LFieldInfo.RecordListCreateEditor) LTreeListInfo.Add(LFieldInfo);
            LTreeListInfo.SetToTreeList(Tree);
            PopulateColumns(Tree.Columns, LTreeListInfo);
        }
        
        public static void PrepareTree(ASPxTreeList Tree, CGridInfo GridInfo, CDataObjectInfo ObjectInfo)
        {
            PrepareTree(Tree, GridInfo, ObjectInfo.Fields);
        }
        
        /// <summary>
        /// Derives all metadata from the tree's bound data and does nothing if no data table or no
        /// object info can be found for it.
        /// </summary>
        public static void PrepareTree(ASPxTreeList Tree)
        {
            DataTable LDataTable = CDataHelper.GetDataTableFromDataSource(Tree.DataSource, Tree.DataMember);
            if (LDataTable == null) return;
            CDataObjectInfo LDataObjectInfo = CProjectDataHelper.GetDataObjectInfo(LDataTable);
            if (LDataObjectInfo != null) PrepareTree(Tree, LDataObjectInfo.GridInfo, LDataObjectInfo);
        }
        
        public static void SetStandardOptions(ASPxTreeList Tree)
        {
            Tree.AutoGenerateColumns = false;
            Tree.EnableCallbacks = true;
            Tree.EnableCallbackCompression = true;
            Tree.SettingsEditing.Mode = TreeListEditMode;
            Tree.SettingsBehavior.AllowDragDrop = true;
            if (!string.IsNullOrEmpty(Tree.KeyFieldName)) Tree.SettingsBehavior.AllowFocusedNode = true;
            Tree.SettingsBehavior.AutoExpandAllNodes = true;
            Tree.SettingsLoadingPanel.ShowOnPostBacks = true;
            Tree.SettingsLoadingPanel.Text = Properties.Resources.strProcessing;
            Tree.SettingsPager.Mode = TreeListPagerMode.ShowPager;
            Tree.SettingsPager.AlwaysShowPager = true;
            Tree.SettingsPager.Summary.Text = Properties.Resources.strGridSummaryText;
            // Cookie persistence is switched off, so layout, paging, expansion, selection and
            // sorting are not restored from the browser.
            Tree.SettingsCookies.Enabled = false;
            Tree.SettingsCookies.StoreColumnsVisibilePosition = false;
            Tree.SettingsCookies.StoreExpandedNodes = false;
            Tree.SettingsCookies.StorePaging = false;
            Tree.SettingsCookies.StoreSelection = false;
            Tree.SettingsCookies.StoreSorting = false;
            Tree.Styles.Cell.Wrap = DevExpress.Utils.DefaultBoolean.False;
            Tree.Styles.Node.Wrap = DevExpress.Utils.DefaultBoolean.False;
            Tree.Styles.AlternatingNode.Wrap = DevExpress.Utils.DefaultBoolean.False;
        }

        public static void SetFocusedNode(ASPxTreeList Tree, CDataObjectBase DataObject)
        {
            // On a postback where the posted focused key differs from the tree's current focused
            // key, the tree's focus is pushed to the data object; otherwise the data object's
            // active key is pushed to the tree.
            if (Tree.Page.IsPostBack && Tree.Page.Request.Params[Tree.UniqueID + "$FKey"] != (Tree.FocusedNode != null ? Tree.FocusedNode.Key : null))
            { if (Tree.FocusedNode != null) DataObject.LocateRecordByCorrectedKeyValue(Tree.FocusedNode.Key); }
            else
            {
                if (DataObject.ActiveKeyValue != null)
                {
                    // The node is looked up by the key's string form, so ActiveKeyValue.ToString
                    // must match the tree's key text.
                    TreeListNode LNode = Tree.FindNodeByKeyValue(DataObject.ActiveKeyValue.ToString());
                    if (LNode != null)
                    {
                        LNode.Focus();
                        LNode.MakeVisible();
                    }
                }
            }
        }
        
        /// <summary>
        /// Static handler shared by all callers; while it is null, no custom editors are created.
        /// </summary>
        public static CCreateEditorContainerEditorEventHandler OnCreateEditor = null;
    }
}
