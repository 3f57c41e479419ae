/*
 * Pairs a report with the data object it reports on and the kind of that object; both are plain
 * settable properties.
 */
namespace Framework.Project.Info
{
    public class CDataObjectReportInfo : CBaseReportInfo
    {
        /// <summary>
        /// Until ObjectType is set, a report made with the parameterless constructor treats its
        /// object as a table.
        /// </summary>
        protected CReportableObjectType FObjectType = CReportableObjectType.Table;
        protected CDataObjectInfo FObjectInfo = null;

        public CDataObjectReportInfo()
        {
        }

        public CDataObjectReportInfo(CReportableObjectType ObjectType, CDataObjectInfo ObjectInfo)
            : this()
        {
            this.ObjectType = ObjectType;
            this.ObjectInfo = ObjectInfo;
        }

        public CReportableObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }
    }
}
