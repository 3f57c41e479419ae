/*
 * Holds a grid's display options as public fields with defaults, copies them in from a CGridInfo
 * and writes them out to DevExpress GridViewSettings. GetFromGridInfo overwrites every field, so
 * when both are used it goes first and SetToGridView then pushes the loaded values; without it the
 * field defaults are written.
 */
using System;
using Framework.Project.Info;
using Framework.Project.Data;
using DevExpress.Web.Mvc;
using System.Web.UI.WebControls;

namespace Framework.Project.Web.Mvc
{
    public class CGridViewInfo : CFieldInfoList
    {
        public Boolean AllowGroup = false;
        public Boolean AllowSort = true;
        public Boolean ShowGroupPanel = false;
        public Boolean ShowFooter = false;
        public Boolean ShowGroupFooter = false;
        public Boolean ShowFilterRow = false;
        public Boolean ShowHorzLines = true;
        public Boolean ShowVertLines = true;
        public Boolean ShowPreview = false;        
        public String PreviewFieldName = "";

        public CGridViewInfo()
        {
        }
        public void SetToGridView(GridViewSettings gridSettings)
        {
            gridSettings.SettingsBehavior.AllowGroup = AllowGroup;
            gridSettings.SettingsBehavior.AllowSort = AllowSort;
            gridSettings.Settings.ShowGroupPanel = ShowGroupPanel;
            gridSettings.Settings.ShowFooter = ShowFooter;
            // The boolean chooses the group footer mode: true shows it only for expanded groups,
            // false hides it.
            gridSettings.Settings.ShowGroupFooter = ShowGroupFooter ? DevExpress.Web.ASPxGridView.GridViewGroupFooterMode.VisibleIfExpanded : DevExpress.Web.ASPxGridView.GridViewGroupFooterMode.Hidden;
            gridSettings.Settings.ShowFilterRow = ShowFilterRow;
            // Always off, whatever the fields say.
            gridSettings.Settings.ShowFilterRowMenu = false;
            // Two flags map onto four modes; for example horizontal true and vertical false gives
            // Horizontal, and both false gives None.
            if (ShowHorzLines && ShowVertLines)
                gridSettings.Settings.GridLines = GridLines.Both;
            else if (ShowHorzLines)
                gridSettings.Settings.GridLines = GridLines.Horizontal;
            else if (ShowVertLines)
                gridSettings.Settings.GridLines = GridLines.Vertical;
            else
                gridSettings.Settings.GridLines = GridLines.None;
            gridSettings.Settings.ShowPreview = ShowPreview;
            gridSettings.PreviewFieldName = PreviewFieldName;
        }
        public void GetFromGridInfo(CGridInfo GridInfo)
        {
            AllowGroup = GridInfo.AllowGroup;
            AllowSort = GridInfo.AllowSort;
            ShowGroupPanel = GridInfo.ShowGroupPanel;
            ShowFooter = GridInfo.ShowFooter;
            ShowGroupFooter = GridInfo.ShowGroupFooter;
            // ShowFilterRow is fed from the source's ShowFilterPanel.
            ShowFilterRow = GridInfo.ShowFilterPanel;
            ShowHorzLines = GridInfo.ShowHorzLines;
            ShowVertLines = GridInfo.ShowVertLines;
            ShowPreview = GridInfo.ShowPreview;
            // A missing preview field leaves an empty field name rather than null.
            PreviewFieldName = (GridInfo.PreviewField != null) ? GridInfo.PreviewField.Name : "";
        }
    }
}
