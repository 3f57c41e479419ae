/*
 * Describes one index of a table: its kind, whether it is clustered, whether empty values are
 * ignored, and an ordered list of fields. The query methods derive uniqueness facts from IndexType
 * and the field list, such as whether a given field on its own forms a unique key. CopyTo rebinds
 * every field by name to the fields of a target table, which is how an index is moved onto another
 * table. Copy and the shorter CopyTo overload all route through that method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Framework;
using Framework.Utils;
using Framework.Project.Info;

namespace Framework.Project.Info
{
	public class CIndexInfo : CReNameableObject, ILoadableObject
	{
        protected CTableInfo FTableInfo = null;
        protected CIndexType FIndexType = CIndexType.Index;
        protected bool FClustered = false;
        protected bool FIgnoreEmptyValues = false;
        protected COrderedFieldInfoList FFields = null;

	    public CIndexInfo()
        {
        }

        /// <summary>
        /// Passing an explicit null for Fields leaves the field list empty. The caption is stored
        /// in CulturalCaptions, not in a field of this class.
        /// </summary>
        public CIndexInfo(CTableInfo TableInfo, string Name, string Caption, CIndexType IndexType, params COrderedFieldInfo[] Fields)
            : this()
        {
            this.TableInfo = TableInfo;
            this.Name = Name;
            CulturalCaptions.Value = Caption;
            this.IndexType = IndexType;
            if (Fields != null)
                foreach (COrderedFieldInfo OrderedFieldInfo in Fields)
                    this.Fields.Add(OrderedFieldInfo);
        }

        public CIndexInfo(CTableInfo TableInfo)
            : this(TableInfo, "", "", CIndexType.Index, new COrderedFieldInfo[0])
        {
        }

        #region Properties

        /// <summary>
        /// Alan bilgisinin bulunduğu tablo bilgisi
        /// </summary>
        public CTableInfo TableInfo
        {
            get { return FTableInfo; }
            set { FTableInfo = value; }
        }

        public CIndexType IndexType
        {
            get { return FIndexType; }
            set { FIndexType = value; }
        }

        public bool Clustered
        {
            get { return FClustered; }
            set { FClustered = value; }
        }

        public bool IgnoreEmptyValues
        {
            get { return FIgnoreEmptyValues; }
            set { FIgnoreEmptyValues = value; }
        }

        /// <summary>
        /// True for any IndexType other than Index. IsPhysicalUnique below, by contrast, accepts
        /// only PrimaryKey, UniqueIndex and UniqueConstraint.
        /// </summary>
        public bool Unique
        {
        	get { return (IndexType != CIndexType.Index); }
        }

        /// <summary>
        /// Index'i oluşturan alan bilgisi listesi
        /// </summary>
        public COrderedFieldInfoList Fields
        {
            // Built empty on first read, so the copy and query methods can enumerate Fields
            // directly without a null check.
            get
            {
                if (FFields == null)
                    FFields = new COrderedFieldInfoList();
                return FFields;
            }
        }

        #endregion

        /// <summary>
        /// When a table is set, prefixes the table's own text, joined through
        /// CProjectInfoHelper.JoinObjectNames.
        /// </summary>
        public override string InternalToString()
        {
            if (TableInfo != null)
                return CProjectInfoHelper.JoinObjectNames(
                    TableInfo.InternalToString(),
                    base.InternalToString());
            else
                return base.InternalToString();
        }

        #region Index quests

        public bool IsConstraint()
        {
            return
                IndexType == CIndexType.PrimaryKey ||
                IndexType == CIndexType.UniqueConstraint;
        }

        public bool IsPhysicalUnique()
        {
            return
                IndexType == CIndexType.PrimaryKey ||
                IndexType == CIndexType.UniqueIndex ||
                IndexType == CIndexType.UniqueConstraint;
        }

        /// <summary>
        /// True when the index is unique in the database and no field in its key is auto-increment.
        /// A unique index with an empty field list also returns true.
        /// </summary>
        public bool IsUnManagedUnique()
        {
            if (!IsPhysicalUnique())
                return false;
            foreach (COrderedFieldInfo OrderedFieldInfo in Fields)
                if (OrderedFieldInfo.FieldInfo.AutoIncrement)
                    return false;
            return true;
        }

        /// <summary>
        /// For a unique index on (A, B), IsUniqueIndexField(A) is true because A is part of the
        /// key. IsUnique(A) below is false, because the key has two fields; only a key made of A
        /// alone makes IsUnique(A) true.
        /// </summary>
        public bool IsUniqueIndexField(CFieldInfo FieldInfo)
        {
            return IsPhysicalUnique() && (Fields.Fields.Contains(FieldInfo));
        }

        public bool IsUnique(CFieldInfo FieldInfo)
        {
            return IsPhysicalUnique() && (Fields.Count == 1) && (Fields[0].FieldInfo == FieldInfo);
        }

        public bool IsUniqueVirtualAutoIncrement(CFieldInfo FieldInfo)
        {
            return FieldInfo.VirtualAutoIncrement && IsUnique(FieldInfo);
        }

        #endregion

        #region Load

        /// <summary>
        /// Loads the field list, then the previous names.
        /// </summary>
        public void Load()
        {
            Fields.Load();
            PreviousNames.Load();
        }

        #endregion

        #region Copy

        /// <summary>
        /// Each field is looked up by name in the target table and the lookup result checked for
        /// null, so the copy points at that table's own field objects. Value.Fields is emptied
        /// first so that fields do not pile up. If a name is missing, a CProjectException naming
        /// the table, index and field is thrown, by which time some fields may already have been
        /// added.
        /// </summary>
        public CIndexInfo CopyTo(CTableInfo TableInfo, CIndexInfo Value)
        {
            base.CopyTo(Value);
            Value.TableInfo = TableInfo;
            Value.IndexType = IndexType;
            Value.Clustered = Clustered;
            Value.IgnoreEmptyValues = IgnoreEmptyValues;
            Value.Fields.Clear();
            foreach (COrderedFieldInfo OrderedFieldInfo in Fields)
            {
                COrderedFieldInfo NewOrderedField = new COrderedFieldInfo(TableInfo.Fields[OrderedFieldInfo.FieldInfo.Name], OrderedFieldInfo.OrderType);
                if (NewOrderedField.FieldInfo == null)
                    throw new CProjectException("Index kopyalanırken hata oluştu, index'e ait alan hedef tabloda bulunamadı !" + Environment.NewLine +
                        TableInfo.GetIdentifierMessage() + Environment.NewLine +
                        "IndexName = " + Name + Environment.NewLine +
                        "FieldName = " + OrderedFieldInfo.FieldInfo.Name);
                Value.Fields.Add(NewOrderedField);
            }
            Value.PreviousNames.Clear();
            Value.PreviousNames.AddRange(PreviousNames);
            return Value;
        }

        /// <summary>
        /// Copies onto Value while keeping this index's own table, so each field lookup resolves
        /// against the same table.
        /// </summary>
        public CIndexInfo CopyTo(CIndexInfo Value)
        {
            return CopyTo(TableInfo, Value);
        }

        public CIndexInfo Copy(CTableInfo TableInfo)
        {
            return CopyTo(TableInfo, new CIndexInfo());
        }

        public CIndexInfo Copy()
        {
            return Copy(TableInfo);
        }

        #endregion
    }
}
