/*
 * Groups a data object with the fields chosen for selection, a condition and a set of field
 * relations. Every constructor passes through to the four-argument constructor, which fills any
 * missing part with a default: the object's first field for selection, and a new condition over
 * all the object's fields. All four properties are marked XmlIgnore, so XML serialization leaves
 * them out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ServiceModel;

using Framework;
using Framework.Serialization;
using Framework.Utils;
using Framework.Data;
using Framework.Globalization;
using Framework.Drawing;

namespace Framework.Project.Info
{
    public class CConditionObjectInfo
    {
        protected CDataObjectInfo FObjectInfo = null;
        protected CFieldInfoList FFields = null;
        protected CConditionInfo FConditionInfo = null;
        protected CList<CFieldRelationInfo> FFieldRelations = null;

        public CConditionObjectInfo() { }

        /// <summary>
        /// ObjectInfo must be non-null whenever SelectionFieldInfo or ConditionInfo is null,
        /// because the defaults are read from it. For example, new CConditionObjectInfo(obj) ends
        /// with Fields holding only obj.Fields[0], a new CConditionInfo over obj.Fields, and no
        /// relations.
        /// </summary>
        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, CFieldInfo SelectionFieldInfo, CConditionInfo ConditionInfo, params CFieldRelationInfo[] FieldRelations)
            : this()
        {
            this.ObjectInfo = ObjectInfo;
            // After construction, Fields holds exactly one entry. When the object has no fields,
            // the [0] lookup fails.
            Fields.Add(SelectionFieldInfo != null ? SelectionFieldInfo : ObjectInfo.Fields[0]);
            this.ConditionInfo = ConditionInfo != null ? ConditionInfo : new CConditionInfo(ObjectInfo.Fields);
            if (FieldRelations != null)
                this.FieldRelations.AddRange(FieldRelations);
        }

        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, CFieldInfo SelectionFieldInfo, params CFieldRelationInfo[] FieldRelations)
            : this(ObjectInfo, SelectionFieldInfo, null, FieldRelations)
        {}

        /// <summary>
        /// The cast selects the overload that takes a relation array. The resulting null array is
        /// then skipped by the main constructor's null check.
        /// </summary>
        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, CFieldInfo SelectionFieldInfo)
            : this(ObjectInfo, SelectionFieldInfo, (CFieldRelationInfo[])null)
        {}

        public CConditionObjectInfo(CDataObjectInfo ObjectInfo)
            : this(ObjectInfo, (CFieldInfo)null)
        {}

        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo, params CFieldRelationInfo[] FieldRelations)
            : this(ObjectInfo, null, ConditionInfo, FieldRelations)
        {}

        /// <summary>
        /// The null argument becomes a null relation array, which the main constructor skips.
        /// </summary>
        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, CConditionInfo ConditionInfo)
            : this(ObjectInfo, ConditionInfo, null)
        {}

        public CConditionObjectInfo(CDataObjectInfo ObjectInfo, params CFieldRelationInfo[] FieldRelations)
            : this(ObjectInfo, (CConditionInfo)null, FieldRelations)
        {}

        [XmlIgnore]
        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        [XmlIgnore]
        public CFieldInfoList Fields
        {
            // Created on first access, so this getter never returns null.
            get
            {
                if (FFields == null)
                    FFields = new CFieldInfoList();
                return FFields;
            }
        }

        [XmlIgnore]
        public CConditionInfo ConditionInfo
        {
            get { return FConditionInfo; }
            set { FConditionInfo = value; }
        }

        [XmlIgnore]
        public CList<CFieldRelationInfo> FieldRelations
        {
            get
            {
                if (FFieldRelations == null)
                    FFieldRelations = new CList<CFieldRelationInfo>();
                return FFieldRelations;
            }
        }



    }
}
