/*
 * Accessibility of one period, together with a list of special right values attached to it.
 */
namespace Framework.Project.Info.Security
{
    public class CPeriodRightInfo : CAccessibleObjectRightInfo
    {
        #region PeriodInfo

        public CPeriodInfo PeriodInfo
        {
            get { return FPeriodInfo; }
            set { FPeriodInfo = value; }
        }
        protected CPeriodInfo FPeriodInfo = null;
        
        #endregion

        #region SpecialRights

        /// <summary>
        /// Built on first access, so readers always get a list, which stays empty until something
        /// adds to it.
        /// </summary>
        public CParameterItemValueList SpecialRights
        {
            get 
            {
                if (FSpecialRights == null)
                    FSpecialRights = new CParameterItemValueList();
                return FSpecialRights;
            }
        }
        protected CParameterItemValueList FSpecialRights = null;

        #endregion
    }
}
