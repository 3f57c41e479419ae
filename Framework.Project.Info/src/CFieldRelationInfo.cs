/*
 * Describes a link between two fields. A generic variant also carries the object owning the link,
 * and a field-summary variant can rebuild the link against another summary's tables. Copies share
 * the field objects rather than cloning them.
 */
using System;
using System.Collections.Generic;

namespace Framework.Project.Info
{
    public class CFieldRelationInfo : CNumberedObject
    {
        protected CFieldInfo FRelationedFieldInfo = null;
        protected CFieldInfo FRelationFieldInfo = null;

        public CFieldRelationInfo()
        {
        }

        public CFieldRelationInfo(CFieldInfo RelationedFieldInfo, CFieldInfo RelationFieldInfo)
        {
            this.RelationedFieldInfo = RelationedFieldInfo;
            this.RelationFieldInfo = RelationFieldInfo;
        }

        public CFieldInfo RelationedFieldInfo
        {
            get { return FRelationedFieldInfo; }
            set { FRelationedFieldInfo = value; }
        }

        public CFieldInfo RelationFieldInfo
        {
            get { return FRelationFieldInfo; }
            set { FRelationFieldInfo = value; }
        }

        /// <summary>
        /// Displays as "relationed -&gt; relation" using each field's own text, or the base text
        /// when either field is missing.
        /// </summary>
        public override string InternalToString()
        {
            if(RelationedFieldInfo != null && RelationFieldInfo != null)
                return string.Join(" -> ", new string[] { RelationedFieldInfo.InternalToString(), 
                    RelationFieldInfo.InternalToString() });
            else
                return base.InternalToString();
        }

        /// <summary>
        /// Copies the number and both field references into Value and returns it; the field objects
        /// are shared, not duplicated.
        /// </summary>
        public CFieldRelationInfo CopyTo(CFieldRelationInfo Value)
        {
            Value.No = No;
            Value.RelationedFieldInfo = RelationedFieldInfo;
            Value.RelationFieldInfo = RelationFieldInfo;

            return Value;
        }

        public CFieldRelationInfo Copy()
        {
            return CopyTo(new CFieldRelationInfo());
        }
    }

    public class CFieldRelationInfo<T> : CFieldRelationInfo
    {
        protected T FObjectInfo = default(T);

        public CFieldRelationInfo()
        {
        }

        public CFieldRelationInfo(T ObjectInfo, CFieldInfo RelationedFieldInfo, CFieldInfo RelationFieldInfo)
            :base(RelationedFieldInfo, RelationFieldInfo)
        {
            this.ObjectInfo = ObjectInfo;
        }

        public CFieldRelationInfo(T ObjectInfo)
            : this(ObjectInfo, null, null)
        {
        }

        public CFieldRelationInfo(CFieldInfo RelationedFieldInfo, CFieldInfo RelationFieldInfo)
            : base(RelationedFieldInfo, RelationFieldInfo)
        {
        }

        public T ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        /// <summary>
        /// Extends the base copy with ObjectInfo; the inherited parameterless Copy still builds a
        /// plain CFieldRelationInfo without it.
        /// </summary>
        public CFieldRelationInfo<T> CopyTo(CFieldRelationInfo<T> Value)
        {
            base.CopyTo(Value);
            Value.ObjectInfo = ObjectInfo;

            return Value;
        }
    }

    public class CFieldSummaryFieldRelationInfo : CFieldRelationInfo<CFieldSummaryInfo>
    {
        public CFieldSummaryFieldRelationInfo()
            :base()
        {
        }

        public CFieldSummaryFieldRelationInfo(CFieldSummaryInfo ObjectInfo)
            : base(ObjectInfo)
        {
        }

        /// <summary>
        /// Builds a relation for the given summary by looking up fields with the same names in its
        /// TableInfo and SummaryTableInfo, so the copy points at that summary's field objects. This
        /// relation's own fields must be set because their names are read, and No is not copied.
        /// </summary>
        public CFieldSummaryFieldRelationInfo Copy(CFieldSummaryInfo ObjectInfo)
        {
            CFieldSummaryFieldRelationInfo Result = new CFieldSummaryFieldRelationInfo(ObjectInfo);
            Result.RelationedFieldInfo = ObjectInfo.TableInfo[RelationedFieldInfo.Name];
            Result.RelationFieldInfo = ObjectInfo.SummaryTableInfo[RelationFieldInfo.Name];

            return Result;
        }
    }
}
