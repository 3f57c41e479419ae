/*
 * Keeps one user report container per pair of object type and data object; each container is found
 * by scanning the list and created on demand with this list's project info.
 */
namespace Framework.Project.Info
{
    public class CDataObjectUserReportContainerList : CAutoLoadList<CDataObjectUserReportContainer>
    {
        protected CDynamicProjectInfo FDynamicProjectInfo = null;

        public CDataObjectUserReportContainerList()
        {
        }

        public CDataObjectUserReportContainerList(CDynamicProjectInfo DynamicProjectInfo)
            : this()
        {
            this.DynamicProjectInfo = DynamicProjectInfo;
        }

        #region DynamicProjectInfo

        public CDynamicProjectInfo DynamicProjectInfo
        {
            get { return FDynamicProjectInfo; }
            set { FDynamicProjectInfo = value; }
        }

        #endregion

        /// <summary>
        /// Linear search that returns the first container whose type equals ObjectType and whose
        /// object compares equal under ==, or null when none does.
        /// </summary>
        public CDataObjectUserReportContainer this[CReportableObjectType ObjectType, CDataObjectInfo ObjectInfo]
        {
            get
            {
                foreach (CDataObjectUserReportContainer Report in this)
                    if (Report.ObjectType == ObjectType && Report.ObjectInfo == ObjectInfo)
                        return Report;
                return null;
            }
        }

        /// <summary>
        /// Returns the existing container or adds a new one. As long as every add goes through
        /// here, each pair appears at most once.
        /// </summary>
        public CDataObjectUserReportContainer GetOrCreate(CReportableObjectType ObjectType, CDataObjectInfo ObjectInfo)
        {
            CDataObjectUserReportContainer Result = this[ObjectType, ObjectInfo];
            if (Result == null)
                Add(Result = new CDataObjectUserReportContainer(DynamicProjectInfo, ObjectInfo, ObjectType));
            return Result;
        }

        public CDataObjectUserReportContainer GetOrCreate(CDataObjectReportContainerBase Source)
        {
            return GetOrCreate(Source.ObjectType, Source.ObjectInfo);
        }
    }
}
