/*
 * Pairs a source field with a target field as an assignment, plus a generic variant that also
 * records the object owning the assignment; that variant is used here to type default value
 * assignments for part manager parts. Copies carry the same field references, and no field objects
 * are duplicated.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    /* Nesne Alan Atama Bilgi Sınıfı */
    /// <summary>
    /// Nesne Alan Atama Bilgi Sınıfı
    /// </summary>
    public class CFieldAssignmentInfo : CObjectBase
    {
        protected CFieldInfo FSourceFieldInfo = null;
        protected CFieldInfo FTargetFieldInfo = null;

        #region Constructors

        public CFieldAssignmentInfo()
            : base()
        { }

        public CFieldAssignmentInfo(CFieldInfo SourceFieldInfo, CFieldInfo TargetFieldInfo)
            : this()
        {
            this.SourceFieldInfo = SourceFieldInfo;
            this.TargetFieldInfo = TargetFieldInfo;
        }

        #endregion

        #region Properties

        public CFieldInfo SourceFieldInfo
        {
            get { return FSourceFieldInfo; }
            set { FSourceFieldInfo = value; }
        }

        public CFieldInfo TargetFieldInfo
        {
            get { return FTargetFieldInfo; }
            set { FTargetFieldInfo = value; }
        }

        #endregion

        #region Methods

        public override String InternalToString()
        {
            // Prints as target -> source only when both fields are set; otherwise it falls back to
            // the base text.
            if ((TargetFieldInfo != null) && (SourceFieldInfo != null))
                return String.Join(" -> ", new String[] { TargetFieldInfo.InternalToString(), SourceFieldInfo.InternalToString() });
            else return base.InternalToString();
        }

        /// <summary>
        /// Writes both field references into Value and returns it, so Copy can chain from a fresh
        /// instance.
        /// </summary>
        public CFieldAssignmentInfo CopyTo(CFieldAssignmentInfo Value)
        {
            Value.SourceFieldInfo = this.SourceFieldInfo;
            Value.TargetFieldInfo = this.TargetFieldInfo;
            return Value;
        }

        public CFieldAssignmentInfo Copy()
        {
            return CopyTo(new CFieldAssignmentInfo());
        }

        #endregion
    }

    /// <summary>
    /// Nesne Alan Atama Bilgi Sınıfı Genel
    /// </summary>
    public class CFieldAssignmentInfo<T> : CFieldAssignmentInfo
    {
        /// <summary>
        /// Owner of the assignment, initially default(T).
        /// </summary>
        protected T FObjectInfo = default(T);

        #region Constructors

        public CFieldAssignmentInfo()
            : base()
        { }

        public CFieldAssignmentInfo(T ObjectInfo, CFieldInfo SourceFieldInfo, CFieldInfo TargetFieldInfo)
            : base(SourceFieldInfo, TargetFieldInfo)
        {
            this.ObjectInfo = ObjectInfo;
        }

        /// <summary>
        /// Leaves both fields null.
        /// </summary>
        public CFieldAssignmentInfo(T ObjectInfo)
            : this(ObjectInfo, null, null)
        { }

        public CFieldAssignmentInfo(CFieldInfo SourceFieldInfo, CFieldInfo TargetFieldInfo)
            : base(SourceFieldInfo, TargetFieldInfo)
        { }

        #endregion

        #region Properties

        public T ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This overload copies both fields through the base CopyTo, then the owner. The inherited
        /// Copy() still builds a non-generic CFieldAssignmentInfo, so it does not carry ObjectInfo.
        /// </summary>
        public CFieldAssignmentInfo<T> CopyTo(CFieldAssignmentInfo<T> Value)
        {
            base.CopyTo(Value);
            Value.ObjectInfo = this.ObjectInfo;
            return Value;
        }

        #endregion
    }

    /// <summary>
    /// Binds the owner type to the assignment list of a part manager part, so each default value
    /// assignment can refer to the list it belongs to.
    /// </summary>
    public class CPartManagerPartDefaultValueAssignmentInfo : CFieldAssignmentInfo<CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartDefaultValueAssignmentInfo>>
    {
        #region Constructors

        public CPartManagerPartDefaultValueAssignmentInfo()
            : base()
        { }

        public CPartManagerPartDefaultValueAssignmentInfo(CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartDefaultValueAssignmentInfo> ObjectInfo)
            : base(ObjectInfo)
        { }

        #endregion
    }
}
