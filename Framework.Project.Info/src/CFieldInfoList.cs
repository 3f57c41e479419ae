/*
 * Holds a data object's fields and derives filtered views of them: physical, visual, visible,
 * editor, record list editor, filter, find and real fields. Each view is a separate CFieldInfoList
 * created on first access with a load handler that fills it by scanning this list. OnClear empties
 * every view and drops the cached array and name list so they are rebuilt from the new contents.
 * Other helpers copy fields, gather names, captions and empty values, map real field numbers back
 * to this list, and make selected fields visible while clearing the views that depend on those
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CFieldInfoList : CNamedObjectList<CFieldInfo>
    {
        /// <summary>
        /// Cached results of Fields and FieldNames; only OnClear resets them to null.
        /// </summary>
        protected CFieldInfo[] FFields = null;
        protected string[] FFieldNames = null;
        /// <summary>
        /// Lazily created filtered views, each null until its property is first read.
        /// </summary>
        protected CFieldInfoList FPhysicalFields = null;
        protected CFieldInfoList FVisualFields = null;
        protected CFieldInfoList FVisibleFields = null;
        protected CFieldInfoList FVisibleEditorFields = null;
        protected CFieldInfoList FVisibleRecordListEditorFields = null;
        protected CFieldInfoList FFilterFields = null;
        protected CFieldInfoList FFindFields = null;
        protected CFieldInfoList FRealFields = null;

        public CFieldInfoList()
        {
        }

        public CFieldInfoList(IEnumerable<CFieldInfo> collection)
            : base(collection)
        {
        }

        public CFieldInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CFieldInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        public CFieldInfoList(params CFieldInfo[] Items)
            : base((IEnumerable<CFieldInfo>)Items)
        {
        }

        /// <summary>
        /// Built from the items on first read and reused afterwards.
        /// </summary>
        public CFieldInfo[] Fields
        {
            get
            {
                if (FFields == null) FFields = this.ToArray();
                return FFields;
            }
        }

        /// <summary>
        /// Names in list order, built once on first read.
        /// </summary>
        public string[] FieldNames
        {
            get
            {
                if (FFieldNames == null)
                {
                    List<string> LFields = new List<string>();
                    foreach (CFieldInfo LField in this)
                        LFields.Add(LField.Name);
                    FFieldNames = LFields.ToArray();
                }
                return FFieldNames;
            }
        }

        /// <summary>
        /// Created with LoadPhysicalFields as its load handler, which adds the fields whose Visual
        /// flag is false; the other view properties follow the same pattern with their own handler.
        /// </summary>
        public CFieldInfoList PhysicalFields
        {
            get
            {
                if (FPhysicalFields == null) FPhysicalFields = new CFieldInfoList(new EventHandler(LoadPhysicalFields));
                return FPhysicalFields;
            }
        }

        public CFieldInfoList VisualFields
        {
            get
            {
                if (FVisualFields == null) FVisualFields = new CFieldInfoList(new EventHandler(LoadVisualFields));
                return FVisualFields;
            }
        }

        public CFieldInfoList VisibleFields
        {
            get
            {
                if (FVisibleFields == null) FVisibleFields = new CFieldInfoList(new EventHandler(LoadVisibleFields));
                return FVisibleFields;
            }
        }

        public CFieldInfoList VisibleEditorFields
        {
            get
            {
                if (FVisibleEditorFields == null) FVisibleEditorFields = new CFieldInfoList(new EventHandler(LoadVisibleEditorFields));
                return FVisibleEditorFields;
            }
        }

        public CFieldInfoList VisibleRecordListEditorFields
        {
            get
            {
                if (FVisibleRecordListEditorFields == null) FVisibleRecordListEditorFields = new CFieldInfoList(new EventHandler(LoadVisibleRecordListEditorFields));
                return FVisibleRecordListEditorFields;
            }
        }

        /// <summary>
        /// Falls back in order to the record list editor fields, then the visible fields, then the
        /// whole list. Example: a list with no visible field and no record list editor field
        /// returns this list itself.
        /// </summary>
        public CFieldInfoList SuitableRecordListEditorFields
        {
            get
            {
                if (VisibleRecordListEditorFields.Count > 0) return VisibleRecordListEditorFields;
                else if (VisibleFields.Count > 0) return VisibleFields;
                else return this;
            }
        }

        public CFieldInfoList FilterFields
        {
            get
            {
                if (FFilterFields == null) FFilterFields = new CFieldInfoList(new EventHandler(LoadFilterFields));
                return FFilterFields;
            }
        }

        public CFieldInfoList FindFields
        {
            get
            {
                if (FFindFields == null) FFindFields = new CFieldInfoList(new EventHandler(LoadFindFields));
                return FFindFields;
            }
        }

        public CFieldInfoList RealFields
        {
            get
            {
                if (FRealFields == null) FRealFields = new CFieldInfoList(new EventHandler(LoadRealFields));
                return FRealFields;
            }
        }

        /// <summary>
        /// True only if every name resolves through the indexer; an empty array gives true.
        /// </summary>
        public bool Contains(string[] Fields)
        {
            foreach (string x in Fields)
                if (this[x] == null) return false;
            return true;
        }

        /// <summary>
        /// Views are cleared rather than set to null, so view references already handed out stay
        /// the same objects and are emptied along with this list.
        /// </summary>
        protected override void OnClear()
        {
            FFields = null;
            FFieldNames = null;
            ClearPhysicalFields();
            ClearVisualFields();
            ClearVisibleFields();
            ClearVisibleEditorFields();
            ClearVisibleRecordListEditorFields();
            ClearFilterFields();
            ClearFindFields();
            ClearRealFields();
            base.OnClear();
        }

        /// <summary>
        /// Writes to the backing field directly; the PhysicalFields getter assigns it when it
        /// creates the view with this handler.
        /// </summary>
        protected void LoadPhysicalFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (!x.Visual) FPhysicalFields.Add(x);
        }

        protected void LoadVisualFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Visual) FVisualFields.Add(x);
        }

        protected void LoadVisibleFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Visible) FVisibleFields.Add(x);
        }

        protected void LoadVisibleEditorFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Visible && x.CreateEditor) FVisibleEditorFields.Add(x);
        }

        /// <summary>
        /// A field is included only when Visible, RecordListCreateEditor and RecordList are all
        /// true.
        /// </summary>
        protected void LoadVisibleRecordListEditorFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Visible && x.RecordListCreateEditor && x.RecordList) FVisibleRecordListEditorFields.Add(x);
        }

        protected void LoadFilterFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Filter) FFilterFields.Add(x);
        }

        protected void LoadFindFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if (x.Find) FFindFields.Add(x);
        }

        /// <summary>
        /// A derived field with an underlying field contributes that field instead of itself, and
        /// every other field is added as it is, so the result keeps the count and order of this
        /// list.
        /// </summary>
        protected void LoadRealFields(object Sender, EventArgs e)
        {
            foreach (CFieldInfo x in this)
                if ((x is CDerivedFieldInfo) && ((x as CDerivedFieldInfo).FieldInfo != null))
                    FRealFields.Add((x as CDerivedFieldInfo).FieldInfo);
                else FRealFields.Add(x);
        }

        public void ClearPhysicalFields()
        {
            if (FPhysicalFields != null) FPhysicalFields.Clear();
        }

        public void ClearVisualFields()
        {
            if (FVisualFields != null) FVisualFields.Clear();
        }

        public void ClearVisibleFields()
        {
            if (FVisibleFields != null) FVisibleFields.Clear();
        }

        public void ClearVisibleEditorFields()
        {
            if (FVisibleEditorFields != null) FVisibleEditorFields.Clear();
        }

        public void ClearVisibleRecordListEditorFields()
        {
            if (FVisibleRecordListEditorFields != null) FVisibleRecordListEditorFields.Clear();
        }

        public void ClearFilterFields()
        {
            if (FFilterFields != null) FFilterFields.Clear();
        }

        public void ClearFindFields()
        {
            if (FFindFields != null) FFindFields.Clear();
        }

        public void ClearRealFields()
        {
            if (FRealFields != null) FRealFields.Clear();
        }

        /// <summary>
        /// Appends to Fields without clearing it. With CopyFields true each field is duplicated
        /// through Copy and given Owner when one is passed; with false both lists share the same
        /// instances.
        /// </summary>
        public void CopyTo(CFieldInfoList Fields, bool CopyFields, CDataObjectInfo Owner)
        {
            foreach (CFieldInfo x in this)
                if (CopyFields)
                {
                    CFieldInfo y = x.Copy();
                    if (Owner != null) y.Owner = Owner;
                    Fields.Add(y);
                }
                else Fields.Add(x);
        }

        public void CopyTo(CFieldInfoList Fields, bool CopyFields)
        {
            CopyTo(Fields, CopyFields, null);
        }

        public void CopyTo(CFieldInfoList Fields)
        {
            CopyTo(Fields, false, null);
        }

        /// <summary>
        /// Joins each field's identifier with a comma and a space; an empty list gives an empty
        /// string.
        /// </summary>
        public string GetJoinedFieldCaptions()
        {
            List<string> LCaptions = new List<string>();
            foreach (CFieldInfo x in this)
                LCaptions.Add(x.GetIdentifier());
            return string.Join(", ", LCaptions.ToArray());
        }

        /// <summary>
        /// Returns the first match in list order, or null when no field is similar.
        /// </summary>
        public CFieldInfo GetFirstSimilarField(CDataType DataType)
        {
            foreach (CFieldInfo x in this)
                if (x.IsSimilar(DataType)) return x;
            return null;
        }

        public string GetNewFieldName()
        {
            return GetNewName("Column", true);
        }

        /// <summary>
        /// Relies on RealFields matching this list position by position. Example: this list [A, D],
        /// with D derived from B, gives RealFields [A, B]; asking for B's number finds index 1 and
        /// returns D.
        /// </summary>
        public CFieldInfo GetByRealFieldNo(int FieldNo)
        {
            CFieldInfo LFieldInfo = RealFields.GetByNo(FieldNo);
            if (LFieldInfo == null) return null;
            else return this[RealFields.IndexOf(LFieldInfo)];
        }

        /// <summary>
        /// One value per field, in list order.
        /// </summary>
        public object[] GetEmptyValues()
        {
            List<object> LEmptyValues = new List<object>();
            foreach (CFieldInfo x in this)
                LEmptyValues.Add(x.GetEmptyValue());
            return LEmptyValues.ToArray();
        }

        /// <summary>
        /// Only fields marked Selected change. Each becomes visible and shown in record lists with
        /// an editor, is added to its owner's visible and record list fields, and is removed from
        /// the hidden ones, so such fields must have an Owner.
        /// </summary>
        public void MakeAllVisible()
        {
            foreach (CFieldInfo LFieldInfo in this)
                if (LFieldInfo.Selected)
                {
                    LFieldInfo.Visible = true;
                    LFieldInfo.Owner.VisibleFields.AddIfNotContains(LFieldInfo);
                    LFieldInfo.Owner.HiddenFields.Remove(LFieldInfo);
                    LFieldInfo.RecordList = true;
                    LFieldInfo.Owner.RecordListFields.AddIfNotContains(LFieldInfo);
                    LFieldInfo.RecordListCreateEditor = true;
                }
            // Clears the views built from the old flags. The check against this keeps the list
            // from clearing itself when SuitableRecordListEditorFields falls back to it.
            if (this.Count > 0)
            {
                VisibleFields.Clear();
                VisibleEditorFields.Clear();
                VisibleRecordListEditorFields.Clear();
                if (SuitableRecordListEditorFields != this) SuitableRecordListEditorFields.Clear();
            }
        }
    }
}
