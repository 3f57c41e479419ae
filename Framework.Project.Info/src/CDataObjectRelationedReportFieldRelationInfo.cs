
/*
 * Plain holder that pairs a field info with the parameter item info it relates to. Both properties
 * read and write protected fields that start out null.
 */
namespace Framework.Project.Info
{
    public class CDataObjectRelationedReportFieldRelationInfo
    {
        public CDataObjectRelationedReportFieldRelationInfo()
        {
        }

        public CFieldInfo RelationedFieldInfo
        {
            get { return FRelationedFieldInfo; }
            set { FRelationedFieldInfo = value; }
        }

        public CParameterItemInfo RelationParameterInfo
        {
            get { return FRelationParameterInfo; }
            set { FRelationParameterInfo = value; }
        }

        protected CFieldInfo FRelationedFieldInfo = null;
        protected CParameterItemInfo FRelationParameterInfo = null;
    }
}
