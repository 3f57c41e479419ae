/*
 * Describes a view defined by a command text over a derived object, with a parameter container
 * that follows the view's project and caption prefix. Also defines a list type for the views of a
 * united view, with lookup by view name or by number. Load and Clear extend the base behaviour to
 * the parameters in the same call.
 */
using System;
using System.Windows.Forms;
using Framework.Utils;
using Framework.Globalization;

namespace Framework.Project.Info
{
    public class CUnManagedViewInfo : CBaseViewInfo, IParameterContainer
    {
        protected CDataObjectType FDerivedObjectType = CDataObjectType.Table;
        protected int FDerivedObjectNo = 0;
        protected CDataObjectInfo FDerivedObjectInfo = null;
        protected String FCommand = "";
        /// <summary>
        /// Created in the constructor and exposed without a setter.
        /// </summary>
        protected CParameterContainer FParameters = null;

        #region Constructors

        public CUnManagedViewInfo()
          : base()
        {
            // The container must exist before SetParametersPrefixes and the ProjectInfo setter
            // run, since both dereference it. Chaining through this() from the other constructor
            // keeps that order.
            FParameters = new CParameterContainer();
            FParameters.ObjectInfo = this;
            SetParametersPrefixes();
        }

        public CUnManagedViewInfo(CProjectInfo ProjectInfo)
            : this()
        {
            this.ProjectInfo = ProjectInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base property with new so that setting the project also sets it on the
        /// parameters. A set made through a base-class reference does not reach the parameters.
        /// </summary>
        public new CProjectInfo ProjectInfo
        {
            get { return base.ProjectInfo; }
            set
            {
                base.ProjectInfo = value;
                FParameters.ProjectInfo = value;
            }
        }

        public override CDataObjectInfo DatabaseObject
        {
            get
            {
                // When a derived object is set, its database object is reported; otherwise the
                // base class decides.
                if (this.DerivedObjectInfo != null)
                    return this.DerivedObjectInfo.DatabaseObject;
                else
                    return base.DatabaseObject;
            }
        }

        public CDataObjectType DerivedObjectType
        {
            get { return FDerivedObjectType; }
            set { FDerivedObjectType = value; }
        }

        public int DerivedObjectNo
        {
            get { return FDerivedObjectNo; }
            set { FDerivedObjectNo = value; }
        }

        public CDataObjectInfo DerivedObjectInfo
        {
            get { return FDerivedObjectInfo; }
            set { FDerivedObjectInfo = value; }
        }

        public String Command
        {
            get { return FCommand; }
            set { FCommand = value; }
        }

        public CParameterContainer Parameters
        {
            get { return FParameters; }
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            this.CaptionPrefix = "Yönetilmemiş Görünüm";
            this.FReportableObjectType = CReportableObjectType.UnManagedView;
            this.FFilterableObjectType = CFilterableObjectType.UnManagedView;
        }

        public void SetParametersPrefixes()
        {
            // Copies the view's current caption prefix once; later changes to CaptionPrefix are
            // not carried over unless this is called again.
            this.Parameters.CaptionPrefix = CaptionPrefix;
        }

        public override void Load()
        {
            // Parameters load after the base load.
            base.Load();
            this.Parameters.Load();
        }

        public override void Clear()
        {
            base.Clear();
            // Parameters are cleared after the base state.
            this.Parameters.ClearParameters();
        }

        #endregion
    }

    /// <summary>
    /// Birleşik Görünüm Görünüm Nesnesi Listesi
    /// </summary>
    public class CUnitedViewViewInfoList : CAutoLoadList<CUnitedViewViewInfo>
    {
        #region Constructors

        public CUnitedViewViewInfoList()
            : base()
        {
        }

        public CUnitedViewViewInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }

        public CUnitedViewViewInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the first entry whose united view name matches according to
        /// CUtils.InvariantCompare, or null when none does.
        /// </summary>
        public CUnitedViewViewInfo this[String ViewName]
        {
            get
            {
                foreach (CUnitedViewViewInfo VunitedViewInfo in this)
                    if (CUtils.InvariantCompare(VunitedViewInfo.UnitedView.Name, ViewName))
                        return VunitedViewInfo;
                return null;
            }
        }

        /// <summary>
        /// Linear search on UnitedView.No that returns the first match, or null.
        /// </summary>
        public CUnitedViewViewInfo GetByNo(int No)
        {
            foreach (CUnitedViewViewInfo VunitedViewInfo in this)
            {
                if (VunitedViewInfo.UnitedView.No == No)
                    return VunitedViewInfo;
            }
            return null;
        }

        #endregion
    }
}
