/*
 * Holds display settings for a DevExpress ASPxTreeList; GetFromGridInfo copies the matching
 * settings from a CGridInfo, and SetToTreeList then pushes them onto a tree list control.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxGridView;
using Framework.Project.Info;

namespace Framework.Project.Web
{
    public class CTreeListInfo : CFieldInfoList
    {
        public Boolean AllowGroup = false;

        public Boolean AllowSort = true;

        public Boolean ShowGroupPanel = false;

        public Boolean ShowFooter = false;

        public Boolean ShowGroupFooter = false;

        public Boolean ShowFilterRow = false;

        public Boolean ShowHorzLines = true;

        public Boolean ShowVertLines = true;

        public bool ShowPreview = false;

        public string PreviewFieldName = "";

        public void SetToTreeList(ASPxTreeList Grid)
        {
            Grid.SettingsBehavior.AllowSort = AllowSort;
            Grid.Settings.ShowFooter = ShowFooter;
            Grid.Settings.ShowGroupFooter = ShowGroupFooter;
            // The two booleans choose one of four GridLines values; for example, horizontal only
            // gives Horizontal, and neither gives None.
            if (ShowHorzLines && ShowVertLines)
                Grid.Settings.GridLines = System.Web.UI.WebControls.GridLines.Both;
            else if (ShowHorzLines)
                Grid.Settings.GridLines = System.Web.UI.WebControls.GridLines.Horizontal;
            else if (ShowVertLines)
                Grid.Settings.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            else
                Grid.Settings.GridLines = System.Web.UI.WebControls.GridLines.None;
            Grid.Settings.ShowPreview = ShowPreview;
            Grid.PreviewFieldName = PreviewFieldName;
        }

        public void GetFromGridInfo(CGridInfo GridInfo)
        {
            AllowSort = GridInfo.AllowSort;
            ShowFooter = GridInfo.ShowFooter;
            ShowGroupFooter = GridInfo.ShowGroupFooter;
            ShowHorzLines = GridInfo.ShowHorzLines;
            ShowVertLines = GridInfo.ShowVertLines;
            ShowPreview = GridInfo.ShowPreview;
            // A null PreviewField leaves the preview field name empty instead of throwing.
            PreviewFieldName = GridInfo.PreviewField != null ? GridInfo.PreviewField.Name : "";
        }
    }
}
