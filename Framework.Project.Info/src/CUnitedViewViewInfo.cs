/*
 * Holds the settings for one view that takes part in a united view, together with a link to the
 * list that owns it. The class only stores values and runs no logic of its own. UnitedViewType
 * starts as View and UnionType as UnionAll. Both constructors give Filter a new CConditionInfo,
 * and the overload taking a list also records that list as the owner.
 */
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CUnitedViewViewInfo
    {
        protected CUnitedViewViewInfoList FUnitedViews = null;
        protected CViewType FUnitedViewType = CViewType.View;
        protected CDataObjectInfo FUnitedView = null;
        protected CUnionType FUnionType = CUnionType.UnionAll;
        protected object FIdentityValue = null;
        protected CConditionInfo FFilter = null;

        public CUnitedViewViewInfo()
            : base()
        {
            // Filter is never null after construction, although the setter still accepts null.
            this.Filter = new CConditionInfo();
        }
        public CUnitedViewViewInfo(CUnitedViewViewInfoList UnitedViews)
            : this()
        {
            this.UnitedViews = UnitedViews;
        }
        public CUnitedViewViewInfoList UnitedViews
        {
            get { return FUnitedViews; }
            set { FUnitedViews = value; }
        }
        public CViewType UnitedViewType
        {
            get { return FUnitedViewType; }
            set { FUnitedViewType = value; }
        }
        public CDataObjectInfo UnitedView
        {
            get { return FUnitedView; }
            set { FUnitedView = value; }
        }
        public CUnionType UnionType
        {
            get { return FUnionType; }
            set { FUnionType = value; }
        }
        public object IdentityValue
        {
            get { return FIdentityValue; }
            set { FIdentityValue = value; }
        }
        public CConditionInfo Filter
        {
            get { return FFilter; }
            set { FFilter = value; }
        }
    }
}
