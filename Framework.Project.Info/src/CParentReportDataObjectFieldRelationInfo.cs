/*
 * Field relation entry whose owner is a CParentReportDataObjectFieldRelationInfoList; it adds no
 * members and only forwards both constructors to the generic CFieldRelationInfo base.
 */
using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CParentReportDataObjectFieldRelationInfo : CFieldRelationInfo<CParentReportDataObjectFieldRelationInfoList>
    {
        public CParentReportDataObjectFieldRelationInfo()
            : base()
        {
        }
        public CParentReportDataObjectFieldRelationInfo(CParentReportDataObjectFieldRelationInfoList ObjectInfo)
            : base(ObjectInfo)
        {
        }
    }
}
