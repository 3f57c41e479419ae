/*
 * Holds the data object, grid, settings and display options for one record list so they can be
 * kept and reused together. By default it is a list form in an MDI child window where a single row
 * can be selected.
 */
using System.Collections.Generic;
using Framework.Project.Adapter.Native;
using Framework.Project.Info;

namespace Framework.Project.Web.Mvc
{
    public class CRecordListCacheObject
    {
        public CServerDataObject DataObject = null;
        public CGridViewExtension gvGridView = null;
        public CGridViewSettings gvGridViewSettings = null;
        public CNumberedObject ObjectInfo = null;
        public string WindowCaption = "";
        public string UpdateId = "";
        public string contentUpdateId = "";
        public string WindowMenuId = "";
        public CRecordListFormMode FormMode = CRecordListFormMode.List;
        public bool SimpleSelectionMode = false;
        public bool MultiSelect = false;
        public bool CanSingleSelect = true;
        public bool ShowSelectionPanel = false;
        public CFormDisplayType DisplayType = CFormDisplayType.MdiChild;

        public CRecordListCacheObject()
        {
        }
    }
}
