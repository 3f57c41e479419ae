/*
 * Describes a foreign key from a table to a relationed table: its field pairings, three checking
 * flags, and update and delete rules. The owning table is not stored on the key itself; TableInfo
 * reads and writes the TableInfo of the key's field relation list. CopyTo copies every setting
 * into a target key and binds the target to a chosen table, and the Copy overloads build a new
 * target for it. CParentTableFieldRelationInfo copies one field pairing in the same way and
 * reattaches the copy to a chosen list.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// One field pairing owned by a CParentTableFieldRelationInfoList.
    /// </summary>
    public class CParentTableFieldRelationInfo : CFieldRelationInfo<CParentTableFieldRelationInfoList>
    {
        #region Constructors

        public CParentTableFieldRelationInfo()
        {
        }

        public CParentTableFieldRelationInfo(CParentTableFieldRelationInfoList ObjectInfo, CFieldInfo RelationedFieldInfo, CFieldInfo RelationFieldInfo)
            : base(ObjectInfo, RelationedFieldInfo, RelationFieldInfo)
        {
        }

        public CParentTableFieldRelationInfo(CParentTableFieldRelationInfoList ObjectInfo)
            : base(ObjectInfo)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs the base CopyTo into Value, then points Value at the given list, so the copy can
        /// belong to another list than the source. Returns Value for chaining.
        /// </summary>
        public CParentTableFieldRelationInfo CopyTo(CParentTableFieldRelationInfoList ObjectInfo, CParentTableFieldRelationInfo Value)
        {
            this.CopyTo(Value);
            Value.ObjectInfo = ObjectInfo;
            return Value;
        }

        public CParentTableFieldRelationInfo Copy(CParentTableFieldRelationInfoList ObjectInfo)
        {
            // Copies into a fresh instance that is bound to ObjectInfo.
            return this.CopyTo(ObjectInfo, new CParentTableFieldRelationInfo());
        }

        #endregion
    }

    public class CForeignKeyInfo : CReNameableObject, ILoadableObject
    {
        #region Constants

        public const string ForeignKeyPrefix = "FK";

        #endregion

        #region Members

        protected CTableInfo FRelationedTableInfo = null;
        /// <summary>
        /// Created in the parameterless constructor and not replaceable, because FieldRelations has
        /// no setter.
        /// </summary>
        protected CParentTableFieldRelationInfoList FFieldRelations = null;
        /// <summary>
        /// All three checks start enabled, and both rules start at NoAction.
        /// </summary>
        protected bool FCheckExistingData = true;
        protected bool FEnforceForeignKeyConstraint = true;
        protected bool FEnforceForReplication = true;
        protected CForeignKeyRule FUpdateRule = CForeignKeyRule.NoAction;
        protected CForeignKeyRule FDeleteRule = CForeignKeyRule.NoAction;

        #endregion

        #region Constructors

        /// <summary>
        /// Every other constructor chains here, so keys built through these constructors always
        /// have a field relation list.
        /// </summary>
        public CForeignKeyInfo()
        {
            FFieldRelations = new CParentTableFieldRelationInfoList();
        }

        public CForeignKeyInfo(CTableInfo TableInfo, CTableInfo RelationedTableInfo, string Name)
            : this()
        {
            this.TableInfo = TableInfo;
            this.RelationedTableInfo = RelationedTableInfo;
            this.Name = Name;
        }

        /// <summary>
        /// Uses an empty name, so InternalToString shows only the two tables.
        /// </summary>
        public CForeignKeyInfo(CTableInfo TableInfo, CTableInfo RelationedTableInfo)
            : this(TableInfo, RelationedTableInfo, "")
        {
        }

        #endregion

        #region Properties

        public CTableInfo TableInfo
        {
            // The table is kept on the field relation list, so setting it also changes
            // FieldRelations.TableInfo.
            get { return FieldRelations.TableInfo; }
            set { FieldRelations.TableInfo = value; }
        }

        public CTableInfo RelationedTableInfo
        {
            get { return FRelationedTableInfo; }
            set { FRelationedTableInfo = value; }
        }

        public CParentTableFieldRelationInfoList FieldRelations
        {
            get { return FFieldRelations; }
        }

        public bool CheckExistingData
        {
            get { return FCheckExistingData; }
            set { FCheckExistingData = value; }
        }

        public bool EnforceForeignKeyConstraint
        {
            get { return FEnforceForeignKeyConstraint; }
            set { FEnforceForeignKeyConstraint = value; }
        }

        public bool EnforceForReplication
        {
            get { return FEnforceForReplication; }
            set { FEnforceForReplication = value; }
        }

        public CForeignKeyRule UpdateRule
        {
            get { return FUpdateRule; }
            set { FUpdateRule = value; }
        }

        public CForeignKeyRule DeleteRule
        {
            get { return FDeleteRule; }
            set { FDeleteRule = value; }
        }

        #endregion

        #region Methods

        public override string InternalToString()
        {
            // Without a relationed table it falls back to the base text. Otherwise TableInfo must
            // also be set, because its InternalToString is called.
            if (RelationedTableInfo == null)
                return base.InternalToString();

            // For example, tables Orders and Customers give "Orders -> Customers" (as each table's
            // InternalToString renders them). A non-empty name is appended after " - " in the form
            // that FrameObjectName returns.
            string Tables = string.Join(" -> ", new string[] { TableInfo.InternalToString(), RelationedTableInfo.InternalToString() });
            if (string.IsNullOrEmpty(Name))
                return Tables;
            return Tables + " - " + CProjectInfoHelper.FrameObjectName(Name);
        }

        public string GetDefaultName()
        {
            // For example, TableInfo named Orders and RelationedTableInfo named Customers give
            // "FK_Orders_Customers". Both tables must be set.
            return "FK_" + TableInfo.Name + "_" + RelationedTableInfo.Name;
        }

        public void Load()
        {
            // Loads the field pairings and then the previous names.
            FieldRelations.Load();
            PreviousNames.Load();
        }

        public CForeignKeyInfo CopyTo(CTableInfo TableInfo, CForeignKeyInfo Value)
        {
            // The base copy runs first, then the field pairings go into the target's own list.
            // TableInfo is assigned after that and writes into Value.FieldRelations, so the target
            // ends up owned by the given table rather than by this key's table.
            base.CopyTo(Value);
            FieldRelations.CopyTo(Value.FieldRelations);
            Value.TableInfo = TableInfo;
            Value.RelationedTableInfo = RelationedTableInfo;
            Value.CheckExistingData = CheckExistingData;
            Value.EnforceForeignKeyConstraint = EnforceForeignKeyConstraint;
            Value.EnforceForReplication = EnforceForReplication;
            Value.UpdateRule = UpdateRule;
            Value.DeleteRule = DeleteRule;
            return Value;
        }

        public CForeignKeyInfo CopyTo(CForeignKeyInfo Value)
        {
            // Keeps this key's own table as the owner of the copy.
            return CopyTo(TableInfo, Value);
        }

        public CForeignKeyInfo Copy(CTableInfo TableInfo)
        {
            // Builds a new key whose field relation list comes from the parameterless constructor,
            // then fills it.
            return CopyTo(TableInfo, new CForeignKeyInfo());
        }

        public CForeignKeyInfo Copy()
        {
            // Makes a full copy owned by the same table as this key.
            return Copy(TableInfo);
        }

        #endregion
    }
}
