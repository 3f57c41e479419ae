/*
 * Ordered list of field entries that loads its items on demand, plus a lazily created
 * CFieldInfoList that exposes just the underlying field infos in list order. The field list fills
 * itself through LoadFields and is cleared whenever this list is cleared, which keeps the two in
 * step.
 */
using System;

using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class COrderedFieldInfoList : CAutoLoadList<COrderedFieldInfo>
    {
        protected CFieldInfoList FFields = null;

        public COrderedFieldInfoList() : base() { }

        public COrderedFieldInfoList(EventHandler OnLoadItems) : base(OnLoadItems) { }

        public COrderedFieldInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

        /// <summary>
        /// Linear search through InvariantCompare on field names; returns the first match, or null
        /// when none matches.
        /// </summary>
        public COrderedFieldInfo this[String FieldName]
        {
            get
            {
                foreach (COrderedFieldInfo x in this)
                    if (CUtils.InvariantCompare(x.FieldInfo.Name, FieldName)) return x;
                return null;
            }
        }

        public CFieldInfoList Fields
        {
            get
            {
                // Created on first access with LoadFields as its loader, so the field infos are
                // collected only when first needed.
                if (FFields == null) FFields = new CFieldInfoList(LoadFields);
                return FFields; 
            }
        }

        public COrderedFieldInfo GetByFieldNo(Int32 FieldNo)
        {
            foreach (COrderedFieldInfo x in this)
                if (x.FieldInfo.No == FieldNo) return x;
            return null;
        }

        protected override void OnClear()
        {
            ClearFields();
            base.OnClear();
        }

        /// <summary>
        /// Clearing first stops repeated loads from adding duplicates; on failure the list is
        /// cleared again so no partial set remains, and the exception is rethrown.
        /// </summary>
        protected void LoadFields(Object Sender, EventArgs e)
        {
            try
            {
                ClearFields();
                foreach (COrderedFieldInfo x in this) FFields.Add(x.FieldInfo);
            }
            catch (Exception e1)
            {
                ClearFields();
                throw e1;
            }
        }
        
        public void ClearFields()
        {
            if (FFields != null) FFields.Clear();
        }

        /// <summary>
        /// Clears the target first, then adds one copy per entry built against the given Fields.
        /// </summary>
        public COrderedFieldInfoList CopyTo(CFieldInfoList Fields, COrderedFieldInfoList Value)
        {
            Value.Clear();
            foreach (COrderedFieldInfo x in this)
                Value.Add(x.Copy(Fields));
            return Value;
        }

        public COrderedFieldInfoList Copy(CFieldInfoList Fields)
        {
            return CopyTo(Fields, new COrderedFieldInfoList());
        }
    }
}
