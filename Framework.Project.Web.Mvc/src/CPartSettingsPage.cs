/*
 * Serves a settings page for one project part, addressed by the URL segments Part/Settings/project
 * number/object number. ParseUrl resolves the project and part from the URL. BuildDataObject then
 * loads the part's first record, or a new record when none exist, and picks the main table's form
 * and table. Missing metadata switches to the not-found handler, and a failed access check
 * switches to the not-authorized handler.
 */
using System;
using System.Collections.Generic;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Adapter.Native;
using Framework.Project.Web.Extension;

namespace Framework.Project.Web.Mvc
{
    public class CPartSettingsPage : CPartPage
    {
        public CPartSettingsPage()
            : base()
        {
        }

        /// <summary>
        /// Joins the optional virtual path, "Part", "Settings", ProjectNo and ObjectNo with '/' and
        /// wraps the result in CUrlRoutingModule.SLASH. A null or empty VirtualPath adds no leading
        /// segment.
        /// </summary>
        public static string GetUrl(string VirtualPath, int ProjectNo, int ObjectNo)
        {
            List<string> splittedUrl = new List<string>();

            bool useVirtualPath = !string.IsNullOrEmpty(VirtualPath);

            if (useVirtualPath) splittedUrl.Add(VirtualPath);
            splittedUrl.Add("Part");
            splittedUrl.Add("Settings");
            splittedUrl.Add(Convert.ToString(ProjectNo));
            splittedUrl.Add(Convert.ToString(ObjectNo));

            return CUrlRoutingModule.SLASH + splittedUrl.ToCustomString<string>('/') + CUrlRoutingModule.SLASH;

        }

        protected override void ParseUrl()
        {
            // Needs at least four segments: a type name, one unused segment, the project number
            // and the part object number. Fewer segments throw IndexOutOfRangeException, and a
            // non-numeric number throws FormatException.
            string[] attributes = urlWithOutVirtualPath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            // Enum.Parse here is case-sensitive and throws ArgumentException for a name that is
            // not in CArrivalTreeItemObjectType.
            CArrivalTreeItemObjectType arrivalTreeItemObjectType = (CArrivalTreeItemObjectType)Enum.Parse(typeof(CArrivalTreeItemObjectType), attributes[0]);
            _listObjectType = CProjectInfoHelper.GetProjectObjectType(arrivalTreeItemObjectType);

            _projectNo = Convert.ToInt32(attributes[2]);
            _projectInfo = ProjectAdapter.Projects.GetByNo(_projectNo);
            // Returning early keeps the part lookup from running on a null project.
            if (_projectInfo == null) { SetPageNotFoundPageHandler(); return; }

            _partObjectNo = Convert.ToInt32(attributes[3]);
            _partObjectInfo = _projectInfo.Parts.GetByNo(_partObjectNo);
            if (_partObjectInfo == null) SetPageNotFoundPageHandler();

        }

        protected override void BuildDataObject()
        {
            // A main part table is replaced by its owning part, so both kinds of URL load the
            // whole part.
            if (_partObjectInfo is CPartTableInfo && (_partObjectInfo as CPartTableInfo).IsMainTable) _partObjectInfo = (_partObjectInfo as CPartTableInfo).PartInfo;
            CPartInfo partInfo = _partObjectInfo as CPartInfo;
            // Checked before LoadRecords, which throws for a part the user may not open.
            if (!string.IsNullOrEmpty(Helper.CheckIsAccessible(partInfo, true, true))) SetPageNotAuthorizePageHandler();
            // CachingObjects keeps the part under the page's objectID and the page methods find it by
            // that; a settings page is opened from no list, so its own URL (Base64) names it.
            objectID = Helper.ToBase64String(urlWithVirtualPathWithParameters);
            CServerPartRecordList part = CServerPartRecordList.Create(Application.ProjectAdapter, partInfo, null);
            CProjectHelper.CreateRequiredFilterItemsAndDefaultValues(Application.ProjectAdapter, partInfo.ProjectInfo, partInfo.MainTableInfo, partInfo.MainTableInfo.Fields, part.InitialFilter, part.DefaultValues);
            part.LoadRecords();

            // The page shows one record: the first record of the filtered list, or a new
            // CServerPart in new-record state when the list is empty.
            if (part.ActiveView.Count > 0)
            {
                part.MoveFirst();
                _part = part.LoadActiveRecord(false);
            }
            else
            {
                _part = CServerPart.Create(Application.ProjectAdapter, partInfo);
                _part.NewRecord();
            }

            _formInfo = _part.PartInfo.MainTableInfo.ControlInfo.TableFormInfo;
            if (_formInfo == null) SetPageNotFoundPageHandler();

            string accessException = Helper.CheckIsAccessible(_formInfo, true, true);
            if (!string.IsNullOrEmpty(accessException)) SetPageNotAuthorizePageHandler();

            if (_formInfo.LayoutControlInfo == null) SetPageNotFoundPageHandler();
            // Picks the part table that the form belongs to, using the form's TableIndex.
            _table = _part.Tables[_formInfo.PartTableInfo.TableIndex];
        }

        #region IDispose

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion
    }
}
