/*
 * Describes one field pair in an object relation item: a source field from the related object, a
 * target field in the owner, and flags for how selection behaves (choose, cancel, open, use as
 * field relation, use as selection filter, set source field change). LoadFromRow resolves both
 * field numbers and checks their sizes and types, throwing CProjectException with identifying
 * details when a check fails. It reads the flags only for table owners. Copy rebuilds the pair
 * against another relation item by matching field names.
 */
using System;
using System.Data;

using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CObjectRelationItemFieldSelectionInfo : CFieldAssignmentInfo<CObjectRelationItemInfo>
    {
        /// <summary>
        /// Defaults that owners other than CTableInfo keep, because LoadFromRow reads the flags
        /// only for tables.
        /// </summary>
        protected CSelectionFieldObjectType FObjectType = CSelectionFieldObjectType.Relation;
        protected Boolean FCanChoose = false;
        protected Boolean FCanCancel = false;
        protected Boolean FCanOpen = false;
        protected Boolean FUseAsFieldRelation = false;
        protected Boolean FUseAsSelectionFilter = false;
        protected Boolean FSetSourceFieldChange = false;

        public CObjectRelationItemFieldSelectionInfo()
            : base()
        {
        }

        public CObjectRelationItemFieldSelectionInfo(CObjectRelationItemInfo ObjectInfo)
            : base(ObjectInfo)
        {
        }

        /// <summary>
        /// Read through ObjectInfo, so the item must be set, for example by the one-argument
        /// constructor, before Owner, Copy or LoadFromRow are used.
        /// </summary>
        public CDataObjectInfo Owner
        {
            get { return ObjectInfo.Owner; }
        }

        public CSelectionFieldObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }
        public Boolean CanChoose
        {
            get { return FCanChoose; }
            set { FCanChoose = value; }
        }
        public Boolean CanCancel
        {
            get { return FCanCancel; }
            set { FCanCancel = value; }
        }
        public Boolean CanOpen
        {
            get { return FCanOpen; }
            set { FCanOpen = value; }
        }

        public Boolean UseAsFieldRelation
        {
            get { return FUseAsFieldRelation; }
            set { FUseAsFieldRelation = value; }
        }

        public Boolean UseAsSelectionFilter
        {
            get { return FUseAsSelectionFilter; }
            set { FUseAsSelectionFilter = value; }
        }

        public Boolean SetSourceFieldChange
        {
            get { return FSetSourceFieldChange; }
            set { FSetSourceFieldChange = value; }
        }

        /// <summary>
        /// Fields are matched by name in the new item's related object and owner, so the copy
        /// points at that item's field objects rather than sharing this item's fields; the flags
        /// are copied as they are.
        /// </summary>
        public CObjectRelationItemFieldSelectionInfo Copy(CObjectRelationItemInfo ObjectRelationItemInfo)
        {
            CObjectRelationItemFieldSelectionInfo Value = new CObjectRelationItemFieldSelectionInfo(ObjectRelationItemInfo);
            Value.SourceFieldInfo = ObjectRelationItemInfo.RelationObjectInfo[SourceFieldInfo.Name];
            Value.TargetFieldInfo = ObjectRelationItemInfo.Owner[TargetFieldInfo.Name];
            Value.ObjectType = ObjectType;
            Value.CanChoose = CanChoose;
            Value.CanCancel = CanCancel;
            Value.CanOpen = CanOpen;
            Value.UseAsFieldRelation = UseAsFieldRelation;
            Value.UseAsSelectionFilter = UseAsSelectionFilter;
            Value.SetSourceFieldChange = SetSourceFieldChange;
            return Value;
        }

        /// <summary>
        /// Runs its steps in order: resolve source, resolve target, check text sizes, check type
        /// compatibility, then read flags. Each failure message includes the owner identifier,
        /// relation, relation item and offending values.
        /// </summary>
        public void LoadFromRow(DataRowView RowView)
        {
            SourceFieldInfo = ObjectInfo.RelationObjectInfo.GetByNo((Int32)RowView["SourceFieldNo"]);
            if (SourceFieldInfo == null) throw new CProjectException("Nesne bağlantı parçası alan seçimine ait kaynak alan bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine +
                "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                "ObjectRelationItem = " + ObjectInfo + Environment.NewLine +
                "SourceFieldNo = " + RowView["SourceFieldNo"]);
            TargetFieldInfo = Owner.GetByNo((Int32)RowView["TargetFieldNo"]);
            if (TargetFieldInfo == null) throw new CProjectException("Nesne bağlantısı parçası alan seçimine ait hedef alan bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine +
                "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                "ObjectRelationItem = " + ObjectInfo + Environment.NewLine +
                "TargetFieldNo = " + RowView["TargetFieldNo"]);
            // Only applies when both fields are text. For example, a 50-character source into a
            // 30-character target throws, while 30 into 50 passes.
            if ((SourceFieldInfo.IsText) && (TargetFieldInfo.IsText) && (SourceFieldInfo.DataSize > TargetFieldInfo.DataSize))
                throw new CProjectException("Nesne bağlantı parçası alan seçimine ait kaynak alanın boyutu hedef alandan daha büyük !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine +
                    "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                    "ObjectRelationItem = " + ObjectInfo + Environment.NewLine +
                    "SourceFieldName = " + SourceFieldInfo.Name + Environment.NewLine +
                    "SourceFieldDataSize = " + SourceFieldInfo.DataSize + Environment.NewLine +
                    "TargetFieldName = " + TargetFieldInfo.Name + Environment.NewLine +
                    "TargetFieldDataSize = " + TargetFieldInfo.DataSize);
            // Throws only when the types are not similar and neither field is numeric, so a
            // numeric field on either side skips this check.
            if ((!CUtils.IsSimilarType(SourceFieldInfo.SystemType, TargetFieldInfo.SystemType)) && (!SourceFieldInfo.IsNumeric) && (!TargetFieldInfo.IsNumeric))
                throw new CProjectException("Nesne bağlantı parçası alan seçimine ait kaynak alan ile hedef alan benzer veri tipine sahip değil !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine +
                    "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine +
                    "ObjectRelationItem = " + ObjectInfo + Environment.NewLine +
                    "SourceFieldName = " + SourceFieldInfo.Name + Environment.NewLine +
                    "SourceFieldDataType = " + SourceFieldInfo.DataType + Environment.NewLine +
                    "TargetFieldName = " + TargetFieldInfo.Name + Environment.NewLine +
                    "TargetFieldDataType = " + TargetFieldInfo.DataType);
            if (Owner is CTableInfo)
            {
                // The column holds a Byte, which is unboxed before converting to the enum.
                ObjectType = (CSelectionFieldObjectType)(Byte)RowView["ObjectType"];
                CanChoose = (Boolean)RowView["CanChoose"];
                CanCancel = (Boolean)RowView["CanCancel"];
                CanOpen = (Boolean)RowView["CanOpen"];
                UseAsFieldRelation = (Boolean)RowView["UseAsFieldRelation"];
                UseAsSelectionFilter = (Boolean)RowView["UseAsSelectionFilter"];
                SetSourceFieldChange = (Boolean)RowView["SetSourceFieldChange"];
            };
        }
    }
}
