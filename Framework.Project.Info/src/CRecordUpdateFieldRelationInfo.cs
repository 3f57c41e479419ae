/*
 * Models a field relation of a record update that pairs a target field with either a source field
 * or a plain value; RelationedValueType records which kind of source is used. Copy rebuilds the
 * relation for another record update by looking its fields up by name.
 */
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CRecordUpdateFieldRelationInfo : CFieldRelationInfo<CRecordUpdateInfo>
    {
        protected CValueType FRelationedValueType = CValueType.Field;
        protected object FRelationedValue = null;

        public CRecordUpdateFieldRelationInfo()
        {
        }

        public CRecordUpdateFieldRelationInfo(CRecordUpdateInfo ObjectInfo)
            : base(ObjectInfo)
        {
        }

        public CValueType RelationedValueType
        {
        	get { return FRelationedValueType; }
        	set { FRelationedValueType = value; }
        }

        public object RelationedValue
        {
        	get { return FRelationedValue; }
        	set { FRelationedValue = value; }
        }

        /// <summary>
        /// When there is no source field but there is a target field, shows the plain value
        /// followed by " -&gt; " and the target's text. string.Join writes a null value as an empty
        /// string.
        /// </summary>
        public override string InternalToString()
        {
            return
                (RelationedFieldInfo == null && RelationFieldInfo != null ?
                string.Join(" -> ", new object[] { RelationedValue, RelationFieldInfo.InternalToString() })
                :
                base.InternalToString());
        }

        /// <summary>
        /// The source field is resolved by name in ObjectInfo.TableInfo and the target field in
        /// ObjectInfo.UpdateTableInfo. RelationFieldInfo must be set, whereas a missing source
        /// field is simply skipped.
        /// </summary>
        public CRecordUpdateFieldRelationInfo Copy(CRecordUpdateInfo ObjectInfo)
        {
            CRecordUpdateFieldRelationInfo Result = new CRecordUpdateFieldRelationInfo(ObjectInfo);
            Result.RelationedValueType = RelationedValueType;
            Result.RelationedValue = RelationedValue;
            if (RelationedFieldInfo != null)
                Result.RelationedFieldInfo = ObjectInfo.TableInfo[RelationedFieldInfo.Name];
            Result.RelationFieldInfo = ObjectInfo.UpdateTableInfo[RelationFieldInfo.Name];
            return Result;
        }
    }
}
