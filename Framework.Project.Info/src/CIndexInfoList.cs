/*
 * Keeps a table's index list and derives from it lazily cached views: index subsets by kind, the
 * fields they cover, and single chosen indexes such as the primary key or identity index. Each
 * list view is created on first read with a loader method that fills it from this list's items.
 * The four single-index views use a loaded flag per value and run their loader through
 * CProjectInfoHelper.CallThreadSafe on SyncRoot. OnClear empties every view and resets every flag,
 * so they are rebuilt from the current items. The file also holds a field-value list, a named
 * numeric constant with an optional image, a rights list looked up by table number, and an empty
 * configuration base.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using Framework.Data;
using Framework.Serialization;
using Framework.Utils;

#endregion

namespace Framework.Project.Info
{
    /// <summary>
    /// Besides the indexes themselves, the list holds two kinds of derived state: CNamedObjectList
    /// or CFieldInfoList instances created on first access and filled by a Load handler, and single
    /// CIndexInfo values with a bool flag recording whether they were resolved.
    /// </summary>
    public class CIndexInfoList : CNamedObjectList<CIndexInfo>
    {
        #region Fields

        /// <summary>
        /// Owning table; CopyTo replaces it, and LoadFirstPhysicalUniqueIndex reads its Visual flag
        /// to decide whether a missing unique index is an error.
        /// </summary>
        protected CTableInfo FTableInfo;
        protected CIndexInfo FFirstPhysicalUniqueIndex = null;
        protected CIndexInfo FFirstUnManagedUniqueIndex = null;
        protected CIndexInfo FPrimaryKey = null;
        protected CIndexInfo FIdentityUniqueIndex = null;
        protected CFieldInfoList FIndexedFields = null;
        protected CFieldInfoList FUniqueIndexedFields = null;
        protected CNamedObjectList<CIndexInfo> FAllUniqueIndexes = null;
        protected CNamedObjectList<CIndexInfo> FNonAutoIncrementFieldContainerAllUniqueIndexes = null;
        protected CNamedObjectList<CIndexInfo> FPhysicalUniqueIndexes = null;
        protected CNamedObjectList<CIndexInfo> FUnManagedUniqueIndexes = null;
        protected CNamedObjectList<CIndexInfo> FNormalIndexes = null;
        protected CNamedObjectList<CIndexInfo> FUniqueIndexes = null;
        protected CNamedObjectList<CIndexInfo> FUniqueConstraints = null;
        protected CNamedObjectList<CIndexInfo> FVirtualUniqueConstraints = null;

        /// <summary>
        /// Each flag stays true until its matching Clear method runs, so a cached null counts as a
        /// resolved answer and is not searched again.
        /// </summary>
        protected bool FirstPhysicalUniqueIndexLoaded = false;
        protected bool FirstUnManagedUniqueIndexLoaded = false;
        protected bool PrimaryKeyLoaded = false;
        protected bool IdentityUniqueIndexLoaded = false;

        #endregion

        public CIndexInfoList()
            : base() {
        }

        /// <summary>
        /// The handler goes to the base list as its item loader; TableInfo is set afterwards.
        /// </summary>
        public CIndexInfoList(CTableInfo TableInfo, EventHandler OnLoadItems)
            : base(OnLoadItems) {
            this.TableInfo = TableInfo;
        }

        public CTableInfo TableInfo {
            get { return FTableInfo; }
            set { FTableInfo = value; }
        }

        /// <summary>
        /// Can throw a CProjectException when the table has no physical unique index and is not
        /// Visual; see LoadFirstPhysicalUniqueIndex.
        /// </summary>
        public CIndexInfo FirstPhysicalUniqueIndex {
            get {
                CProjectInfoHelper.CallThreadSafe(SyncRoot, LoadFirstPhysicalUniqueIndex);
                return FFirstPhysicalUniqueIndex;
            }
        }

        public CIndexInfo FirstUnManagedUniqueIndex {
            get {
                CProjectInfoHelper.CallThreadSafe(SyncRoot, LoadFirstUnManagedUniqueIndex);
                return FFirstUnManagedUniqueIndex;
            }
        }

        public CIndexInfo PrimaryKey {
            get {
                CProjectInfoHelper.CallThreadSafe(SyncRoot, LoadPrimaryKey);
                return FPrimaryKey;
            }
        }

        public CIndexInfo IdentityUniqueIndex {
            get {
                CProjectInfoHelper.CallThreadSafe(SyncRoot, LoadIdentityUniqueIndex);
                return FIdentityUniqueIndex;
            }
        }

        /// <summary>
        /// The loader writes into FIndexedFields itself, so it relies on the field already being
        /// assigned when it runs. The same pattern holds for every lazy list property below.
        /// </summary>
        public CFieldInfoList IndexedFields {
            get {
                if (FIndexedFields == null)
                    FIndexedFields = new CFieldInfoList(LoadIndexedFields);
                return FIndexedFields;
            }
        }

        public CFieldInfoList UniqueIndexedFields {
            get {
                if (FUniqueIndexedFields == null)
                    FUniqueIndexedFields = new CFieldInfoList(LoadUniqueIndexedFields);
                return FUniqueIndexedFields;
            }
        }

        public CNamedObjectList<CIndexInfo> AllUniqueIndexes {
            get {
                if (FAllUniqueIndexes == null)
                    FAllUniqueIndexes = new CNamedObjectList<CIndexInfo>(LoadAllUniqueIndexes);
                return FAllUniqueIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> NonAutoIncrementFieldContainerAllUniqueIndexes {
            get {
                if (FNonAutoIncrementFieldContainerAllUniqueIndexes == null)
                    FNonAutoIncrementFieldContainerAllUniqueIndexes = new CNamedObjectList<CIndexInfo>(LoadNonAutoIncrementFieldContainerAllUniqueIndexes);
                return FNonAutoIncrementFieldContainerAllUniqueIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> PhysicalUniqueIndexes {
            get {
                if (FPhysicalUniqueIndexes == null)
                    FPhysicalUniqueIndexes = new CNamedObjectList<CIndexInfo>(LoadPhysicalUniqueIndexes);
                return FPhysicalUniqueIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> UnManagedUniqueIndexes {
            get {
                if (FUnManagedUniqueIndexes == null)
                    FUnManagedUniqueIndexes = new CNamedObjectList<CIndexInfo>(LoadUnManagedUniqueIndexes);
                return FUnManagedUniqueIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> NormalIndexes {
            get {
                if (FNormalIndexes == null)
                    FNormalIndexes = new CNamedObjectList<CIndexInfo>(LoadNormalIndexes);
                return FNormalIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> UniqueIndexes {
            get {
                if (FUniqueIndexes == null)
                    FUniqueIndexes = new CNamedObjectList<CIndexInfo>(LoadUniqueIndexes);
                return FUniqueIndexes;
            }
        }

        public CNamedObjectList<CIndexInfo> UniqueConstraints {
            get {
                if (FUniqueConstraints == null)
                    FUniqueConstraints = new CNamedObjectList<CIndexInfo>(LoadUniqueConstraints);
                return FUniqueConstraints;
            }
        }

        public CNamedObjectList<CIndexInfo> VirtualUniqueConstraints {
            get {
                if (FVirtualUniqueConstraints == null)
                    FVirtualUniqueConstraints = new CNamedObjectList<CIndexInfo>(LoadVirtualUniqueConstraints);
                return FVirtualUniqueConstraints;
            }
        }

        /// <summary>
        /// An index matches when the given list's Contains accepts the index's fields and, if
        /// ControlFieldCount is true, the two field counts are equal. For example, two fields
        /// against a three-field index are skipped when counts are checked, and may match when they
        /// are not. Only physical unique indexes are searched, in their stored order.
        /// </summary>
        public CIndexInfo GetFirstUniqueIndexByFields(CFieldInfoList Fields, bool ControlFieldCount = true) {
            foreach (CIndexInfo Index in PhysicalUniqueIndexes)
                if ((ControlFieldCount && Fields.Count == Index.Fields.Count || !ControlFieldCount) && Fields.Contains(Index.Fields.Fields))
                    return Index;
            return null;
        }

        public bool AreFieldsPhysicalUniqueIndexFields(CFieldInfoList Fields, bool ControlFieldCount = true) {
            return GetFirstUniqueIndexByFields(Fields, ControlFieldCount) != null; ;
        }

        /// <summary>
        /// Returns the first index in which every given field sits within its first Fields.Count
        /// positions, in any order. For fields {B, A}, an index (A, B, C) matches because positions
        /// 1 and 0 are both at most 1, while (A, C, B) fails because B is at position 2. An empty
        /// field list matches the first index, and an empty index list gives null.
        /// </summary>
        public CIndexInfo GetFirstIndexByFirstFields(CFieldInfoList Fields) {
            foreach (CIndexInfo Index in this) {
                bool Inside = false;
                foreach (CFieldInfo FieldInfo in Fields) {
                    int n = Index.Fields.Fields.IndexOf(FieldInfo);
                    // Here Inside marks a rejected index: the field is absent from the index (-1)
                    // or lies beyond the leading block.
                    if (n == -1 || n > Fields.Count - 1) {
                        Inside = true;
                        break;
                    }
                }
                if (!Inside)
                    return Index;
            }
            return null;
        }

        public bool AreIndexFirstFields(CFieldInfoList Fields) {
            return GetFirstIndexByFirstFields(Fields) != null;
        }

        /// <summary>
        /// True as soon as any physical unique index reports the field through its own
        /// IsUniqueIndexField. The two methods below follow the same any-index rule with their own
        /// per-index checks.
        /// </summary>
        public bool IsUniqueIndexField(CFieldInfo FieldInfo) {
            foreach (CIndexInfo Index in this.PhysicalUniqueIndexes) {
                if (Index.IsUniqueIndexField(FieldInfo))
                    return true;
            }
            return false;
        }

        public bool IsUnique(CFieldInfo FieldInfo) {
            foreach (CIndexInfo Index in this.PhysicalUniqueIndexes) {
                if (Index.IsUnique(FieldInfo))
                    return true;
            }
            return false;
        }

        public bool IsUniqueVirtualAutoIncrement(CFieldInfo FieldInfo) {
            foreach (CIndexInfo Index in this.PhysicalUniqueIndexes)
                if (Index.IsUniqueVirtualAutoIncrement(FieldInfo))
                    return true;
            return false;
        }


        /// <summary>
        /// After the base load and each index's own Load, reading every category property creates
        /// it, and its Load then fills it. The DoNothing calls read the four single-index
        /// properties so that each one is resolved now. Because FirstPhysicalUniqueIndex is read
        /// here, Load can throw for a non-Visual table that has no physical unique index.
        /// </summary>
        public override void Load() {
            base.Load();
            foreach (CIndexInfo IndexInfo in this)
                IndexInfo.Load();
            if (IndexedFields != null)
                IndexedFields.Load();
            if (UniqueIndexedFields != null)
                UniqueIndexedFields.Load();
            if (AllUniqueIndexes != null)
                AllUniqueIndexes.Load();
            if (NonAutoIncrementFieldContainerAllUniqueIndexes != null)
                NonAutoIncrementFieldContainerAllUniqueIndexes.Load();
            if (PhysicalUniqueIndexes != null)
                PhysicalUniqueIndexes.Load();
            if (UnManagedUniqueIndexes != null)
                UnManagedUniqueIndexes.Load();
            if (NormalIndexes != null)
                NormalIndexes.Load();
            if (UniqueIndexes != null)
                UniqueIndexes.Load();
            if (UniqueConstraints != null)
                UniqueConstraints.Load();
            if (VirtualUniqueConstraints != null)
                VirtualUniqueConstraints.Load();
            CProjectInfoHelper.DoNothing(FirstPhysicalUniqueIndex);
            CProjectInfoHelper.DoNothing(FirstUnManagedUniqueIndex);
            CProjectInfoHelper.DoNothing(PrimaryKey);
            CProjectInfoHelper.DoNothing(IdentityUniqueIndex);
        }

        /// <summary>
        /// Each field is added once, in the order it is first met across indexes and their field
        /// order.
        /// </summary>
        protected void LoadIndexedFields(object Sender, EventArgs e) {
            foreach (CIndexInfo IndexInfo in this) {
                foreach (COrderedFieldInfo OrderedFieldInfo in IndexInfo.Fields) {
                    FIndexedFields.AddIfNotContains(OrderedFieldInfo.FieldInfo);
                }
            }
        }

        /// <summary>
        /// Same as LoadIndexedFields, but only indexes with Unique set contribute fields.
        /// </summary>
        protected void LoadUniqueIndexedFields(object Sender, EventArgs e) {
            foreach (CIndexInfo IndexInfo in this) {
                if (IndexInfo.Unique) {
                    foreach (COrderedFieldInfo OrderedFieldInfo in IndexInfo.Fields) {
                        FUniqueIndexedFields.AddIfNotContains(OrderedFieldInfo.FieldInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The flag is set only after the checks pass. When the exception is thrown the flag stays
        /// false, so every later read retries and throws again. A Visual table with no physical
        /// unique index instead caches null.
        /// </summary>
        protected void LoadFirstPhysicalUniqueIndex(object Sender, EventArgs e) {
            if (FirstPhysicalUniqueIndexLoaded)
                return;
            ClearFirstPhysicalUniqueIndex();
            if (PhysicalUniqueIndexes.Count > 0)
                FFirstPhysicalUniqueIndex = PhysicalUniqueIndexes[0];
            else if (!TableInfo.Visual)
                throw new CProjectException("Tablonun en az bir benzersiz indeksi olmalı !" + Environment.NewLine + TableInfo.GetIdentifierMessage());
            FirstPhysicalUniqueIndexLoaded = true;
        }

        /// <summary>
        /// Takes the first unmanaged unique index, or caches null when there is none; this one
        /// never throws.
        /// </summary>
        protected void LoadFirstUnManagedUniqueIndex(object Sender, EventArgs e) {
            if (FirstUnManagedUniqueIndexLoaded)
                return;
            ClearFirstUnManagedUniqueIndex();
            if (UnManagedUniqueIndexes.Count > 0)
                FFirstUnManagedUniqueIndex = UnManagedUniqueIndexes[0];
            else
                FFirstUnManagedUniqueIndex = null;
            FirstUnManagedUniqueIndexLoaded = true;
        }

        /// <summary>
        /// Picks the first index in list order whose IndexType is PrimaryKey; with none, null is
        /// cached as resolved.
        /// </summary>
        protected void LoadPrimaryKey(object Sender, EventArgs e) {
            if (PrimaryKeyLoaded)
                return;
            ClearPrimaryKey();
            foreach (CIndexInfo Index in this) {
                if (Index.IndexType == CIndexType.PrimaryKey) {
                    FPrimaryKey = Index;
                    break;
                }
            }
            PrimaryKeyLoaded = true;
        }

        /// <summary>
        /// Prefers the primary key and falls back to the first physical unique index. It reads both
        /// through their public properties, which call CallThreadSafe on SyncRoot again while this
        /// loader is running. The fallback can throw as described for LoadFirstPhysicalUniqueIndex,
        /// and the result is null only for a Visual table with neither kind of index.
        /// </summary>
        protected void LoadIdentityUniqueIndex(object Sender, EventArgs e) {
            if (IdentityUniqueIndexLoaded)
                return;
            ClearIdentityUniqueIndex();
            if (PrimaryKey != null)
                FIdentityUniqueIndex = PrimaryKey;
            else if (FirstPhysicalUniqueIndex != null)
                FIdentityUniqueIndex = FirstPhysicalUniqueIndex;
            IdentityUniqueIndexLoaded = true;
        }

        /// <summary>
        /// Clears first so a repeated load does not duplicate entries. Filling by type in this
        /// order places primary keys first, then unique indexes, unique constraints and virtual
        /// unique ones, each group in list order.
        /// </summary>
        protected void LoadAllUniqueIndexes(object Sender, EventArgs e) {
            ClearAllUniqueIndexes();
            FillIndexes(CIndexType.PrimaryKey, FAllUniqueIndexes);
            FillIndexes(CIndexType.UniqueIndex, FAllUniqueIndexes);
            FillIndexes(CIndexType.UniqueConstraint, FAllUniqueIndexes);
            FillIndexes(CIndexType.VirtualUnique, FAllUniqueIndexes);
        }

        /// <summary>
        /// Copies AllUniqueIndexes and then drops every index that contains at least one
        /// AutoIncrement field. For [PK(Id auto-increment), UQ(Code)] the result is [UQ(Code)].
        /// </summary>
        protected void LoadNonAutoIncrementFieldContainerAllUniqueIndexes(object Sender, EventArgs e) {
            ClearNonAutoIncrementFieldContainerAllUniqueIndexes();
            FNonAutoIncrementFieldContainerAllUniqueIndexes.AddRange(AllUniqueIndexes);
            // Walking backwards keeps RemoveAt from shifting items not yet visited, and the break
            // stops a second removal of the same slot when an index has several auto-increment
            // fields.
            for (int i = FNonAutoIncrementFieldContainerAllUniqueIndexes.Count - 1; i >= 0; i--) {
                foreach (CFieldInfo FieldInfo in FNonAutoIncrementFieldContainerAllUniqueIndexes[i].Fields.Fields) {
                    if (FieldInfo.AutoIncrement) {
                        FNonAutoIncrementFieldContainerAllUniqueIndexes.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends, in list order, each index whose own IsPhysicalUnique check passes; the
        /// unmanaged loader below works the same way with IsUnManagedUnique.
        /// </summary>
        protected void LoadPhysicalUniqueIndexes(object Sender, EventArgs e) {
            foreach (CIndexInfo CurrentIndex in this)
                if (CurrentIndex.IsPhysicalUnique())
                    FPhysicalUniqueIndexes.Add(CurrentIndex);
        }

        protected void LoadUnManagedUniqueIndexes(object Sender, EventArgs e) {
            foreach (CIndexInfo CurrentIndex in this)
                if (CurrentIndex.IsUnManagedUnique())
                    FUnManagedUniqueIndexes.Add(CurrentIndex);
        }

        protected void LoadNormalIndexes(object Sender, EventArgs e) {
            FillIndexes(CIndexType.Index, FNormalIndexes);
        }

        protected void LoadUniqueIndexes(object Sender, EventArgs e) {
            FillIndexes(CIndexType.UniqueIndex, FUniqueIndexes);
        }

        protected void LoadUniqueConstraints(object Sender, EventArgs e) {
            FillIndexes(CIndexType.UniqueConstraint, FUniqueConstraints);
        }

        protected void LoadVirtualUniqueConstraints(object Sender, EventArgs e) {
            FillIndexes(CIndexType.VirtualUnique, FVirtualUniqueConstraints);
        }

        /// <summary>
        /// Appends every index of exactly the given type, keeping list order, and leaves existing
        /// entries in the target untouched.
        /// </summary>
        protected void FillIndexes(CIndexType IndexType, CList<CIndexInfo> List) {
            foreach (CIndexInfo Index in this)
                if (Index.IndexType == IndexType)
                    List.Add(Index);
        }

        /// <summary>
        /// An index counts as using the field when its field list's name indexer returns non-null
        /// for FieldName. With no such index, the result is an empty array, not null.
        /// </summary>
        public CIndexInfo[] GetUsedIndexes(string FieldName) {
            List<CIndexInfo> List = new List<CIndexInfo>();
            foreach (CIndexInfo Index in this) {
                if (Index.Fields.Fields[FieldName] != null)
                    List.Add(Index);
            }
            return List.ToArray();
        }

        /// <summary>
        /// Resetting the flag together with the value makes the next property read search again
        /// instead of returning the cleared null.
        /// </summary>
        public void ClearFirstPhysicalUniqueIndex() {
            FFirstPhysicalUniqueIndex = null;
            FirstPhysicalUniqueIndexLoaded = false;
        }

        public void ClearFirstUnManagedUniqueIndex() {
            FFirstUnManagedUniqueIndex = null;
            FirstUnManagedUniqueIndexLoaded = false;
        }

        public void ClearPrimaryKey() {
            FPrimaryKey = null;
            PrimaryKeyLoaded = false;
        }

        public void ClearIdentityUniqueIndex() {
            FIdentityUniqueIndex = null;
            IdentityUniqueIndexLoaded = false;
        }

        /// <summary>
        /// The cached list instance is kept and only emptied, so references already handed out stay
        /// the same object.
        /// </summary>
        public void ClearIndexedFields() {
            if (FIndexedFields != null)
                FIndexedFields.Clear();
        }

        public void ClearUniqueIndexedFields() {
            if (FUniqueIndexedFields != null)
                FUniqueIndexedFields.Clear();
        }

        public void ClearAllUniqueIndexes() {
            if (FAllUniqueIndexes != null)
                FAllUniqueIndexes.Clear();
        }

        public void ClearNonAutoIncrementFieldContainerAllUniqueIndexes() {
            if (FNonAutoIncrementFieldContainerAllUniqueIndexes != null)
                FNonAutoIncrementFieldContainerAllUniqueIndexes.Clear();
        }

        public void ClearUnManagedUniqueIndexes() {
            if (FUnManagedUniqueIndexes != null)
                FUnManagedUniqueIndexes.Clear();
        }

        public void ClearNormalIndexes() {
            if (FNormalIndexes != null)
                FNormalIndexes.Clear();
        }

        public void ClearUniqueIndexes() {
            if (FUniqueIndexes != null)
                FUniqueIndexes.Clear();
        }

        public void ClearUniqueConstraints() {
            if (FUniqueConstraints != null)
                FUniqueConstraints.Clear();
        }

        public void ClearVirtualUniqueConstraints() {
            if (FVirtualUniqueConstraints != null)
                FVirtualUniqueConstraints.Clear();
        }


        /// <summary>
        /// Empties every derived view and resets every flag before the base clear, so none of them
        /// holds indexes that are no longer in the list.
        /// </summary>
        protected override void OnClear() {
            ClearFirstPhysicalUniqueIndex();
            ClearFirstUnManagedUniqueIndex();
            ClearPrimaryKey();
            ClearIdentityUniqueIndex();
            ClearIndexedFields();
            ClearUniqueIndexedFields();
            ClearAllUniqueIndexes();
            ClearNonAutoIncrementFieldContainerAllUniqueIndexes();
            if (FPhysicalUniqueIndexes != null)
                FPhysicalUniqueIndexes.Clear();
            ClearUnManagedUniqueIndexes();
            ClearNormalIndexes();
            ClearUniqueIndexes();
            ClearUniqueConstraints();
            ClearVirtualUniqueConstraints();
            base.OnClear();
        }

        /// <summary>
        /// Clears the target, binds it to the given table and adds a copy of each index made with
        /// IndexInfo.Copy for that table. The target's derived views are not copied and are rebuilt
        /// from the new items when read.
        /// </summary>
        public CIndexInfoList CopyTo(CTableInfo TableInfo, CIndexInfoList Value) {
            Value.Clear();
            Value.TableInfo = TableInfo;
            foreach (CIndexInfo IndexInfo in this)
                Value.Add(IndexInfo.Copy(TableInfo));
            return Value;
        }

        /// <summary>
        /// Keeps this list's own TableInfo for the copy.
        /// </summary>
        public CIndexInfoList CopyTo(CIndexInfoList Value) {
            return CopyTo(TableInfo, Value);
        }

        public CIndexInfoList Copy(CTableInfo TableInfo) {
            return CopyTo(TableInfo, new CIndexInfoList());
        }

        public CIndexInfoList Copy() {
            return Copy(TableInfo);
        }
    }

    /// <summary>
    /// Ordered pairs of field and value, with lookup by field name and three arrays built from the
    /// pairs on demand.
    /// </summary>
    public class CFieldValueList : CAutoLoadList<CFieldValue>
    {
        #region Fields

        protected CFieldInfo[] FFields = null;
        protected string[] FFieldNames = null;
        protected Object[] FValues = null;

        #endregion

        public CFieldValueList()
            : base() {
        }

        public CFieldValueList(params CFieldValue[] Values)
            : base() {
            // A null or empty argument leaves the list empty.
            if (Values != null && Values.Length > 0)
                AddRange(Values);
        }

        /// <summary>
        /// Compares each item's field name with CUtils.InvariantCompare and returns the first
        /// match, or null when none matches.
        /// </summary>
        public CFieldValue this[String FieldName]
        {
            get
            {
                foreach (CFieldValue FieldValue in this)
                    if (CUtils.InvariantCompare(FieldValue.FieldInfo.Name, FieldName))
                        return FieldValue;
                return null;
            }
        }

        /// <summary>
        /// Built from the items present at the first read and returned from the cache afterwards.
        /// FieldNames and Values below follow the same rule, each keeping item order.
        /// </summary>
        public CFieldInfo[] Fields
        {
            get
            {
                if (FFields == null) {
                    List<CFieldInfo> CFieldInfos = new List<CFieldInfo>();
                    foreach (CFieldValue FieldValue in this)
                        CFieldInfos.Add(FieldValue.FieldInfo);
                    FFields = CFieldInfos.ToArray();
                }
                return FFields;
            }
        }

        public string[] FieldNames
        {
            get
            {
                if (FFieldNames == null) {
                    List<String> StringList = new List<string>();
                    foreach (CFieldValue FieldValue in this)
                        StringList.Add(FieldValue.FieldInfo.Name);
                    FFieldNames = StringList.ToArray();
                }
                return FFieldNames;
            }
        }

        public object[] Values
        {
            get
            {
                if (FValues == null) {
                    List<Object> ValueList = new List<object>();
                    foreach (CFieldValue FieldValue in this)
                        ValueList.Add(FieldValue.Value);
                    FValues = ValueList.ToArray();
                }
                return FValues;
            }
        }

        /// <summary>
        /// Pairs the arrays by position, driven by Fields.Length. If Values is shorter, it throws
        /// IndexOutOfRangeException; extra values are ignored. For Fields [A, B] and Values [1, 2,
        /// 3], this adds (A, 1) and (B, 2).
        /// </summary>
        public void Add(CFieldInfo[] Fields, Object[] Values) {
            for (int i = 0; i < Fields.Length; i++)
                Add(new CFieldValue(Fields[i], Values[i]));
        }

        /// <summary>
        /// Clears the target, then adds a copy of each item made by CFieldValue.Copy.
        /// </summary>
        public CFieldValueList CopyTo(CFieldValueList Value) {
            Value.Clear();
            foreach (CFieldValue FieldValue in this)
                Value.Add(FieldValue.Copy());
            return Value;
        }

        public CFieldValueList Copy() {
            return CopyTo(new CFieldValueList());
        }
    }

    /// <summary>
    /// A named numeric value with a cultural caption and an optional image.
    /// </summary>
    public class CConstantValue : CExplanationedObject, IImagedObject
    {
        #region Fields

        protected CConstantValueList FValues = null;
        protected double FValue = 0;
        protected CImageInfo FImageInfo = null;

        #endregion

        public CConstantValue()
            : base() {
        }

        /// <summary>
        /// The caption goes into CulturalCaptions.Value, not into a field of this class.
        /// </summary>
        public CConstantValue(String Name, double Value, String Caption)
            : base() {
            this.Name = Name;
            this.Value = Value;
            CulturalCaptions.Value = Caption;
        }

        public CConstantValueList Values {
            get { return FValues; }
            set { FValues = value; }
        }

        public double Value {
            get { return FValue; }
            set { FValue = value; }
        }

        public CImageInfo ImageInfo {
            get { return FImageInfo; }
            set { FImageInfo = value; }
        }

        /// <summary>
        /// Null when no ImageInfo is set; otherwise the image is taken from it.
        /// </summary>
        public Image Image {
            get {
                if (ImageInfo != null)
                    return ImageInfo.Image;
                return null;
            }
        }

        /// <summary>
        /// Converts the stored name and number to the requested type through
        /// CProjectInfoHelper.GetValueByType.
        /// </summary>
        public object GetValueByType(System.Type Type) {
            return CProjectInfoHelper.GetValueByType(Type, Name, Value);
        }

        /// <summary>
        /// Enum.GetValues throws ArgumentException if Type is not an enum. Each member becomes one
        /// constant whose Name and Caption are the member's ToString text and whose Value is its
        /// underlying number as a double. For an enum with members X = 0 and Y = 5, the result is
        /// ("X", 0, "X") and ("Y", 5, "Y").
        /// </summary>
        public static CConstantValue[] GetEnumAsConstantValue(System.Type Type) {
            Array Values = Enum.GetValues(Type);
            CConstantValue[] List = new CConstantValue[Values.Length];
            int n = 0;
            foreach (object Value in Values) {
                List[n] = new CConstantValue(Value.ToString(), Convert.ToDouble(Value), Value.ToString());
                n++;
            }
            return List;
        }
    }
}

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// Table right entries that load their field rights along with themselves.
    /// </summary>
    public class CPartTableRightInfoList : CAutoLoadList<CPartTableRightInfo>
    {
        public CPartTableRightInfoList()
            : base() {
        }

        public CPartTableRightInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems) {
        }

        public CPartTableRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems) {
        }

        /// <summary>
        /// Returns the first entry whose TableInfo.No equals No, or null; each entry must have a
        /// TableInfo for the comparison.
        /// </summary>
        public CPartTableRightInfo GetByNo(int No)
        {
            foreach (CPartTableRightInfo PartTableRightInfo in this)
                if (PartTableRightInfo.TableInfo.No == No)
                    return PartTableRightInfo;
            return null;
        }

        /// <summary>
        /// After the base load, each entry's FieldRights list is loaded too.
        /// </summary>
        public override void Load() {
            base.Load();
            foreach (CPartTableRightInfo PartTableRightInfo in this)
                PartTableRightInfo.FieldRights.Load();
        }
    }
}

namespace Framework.Project.Info
{
    /// <summary>
    /// An abstract base with only a protected parameterless constructor, so it is created only
    /// through derived types.
    /// </summary>
    public abstract class CConfigurationBase
    {
        #region Constructors

        protected CConfigurationBase() {
        }

        #endregion
    }
}
