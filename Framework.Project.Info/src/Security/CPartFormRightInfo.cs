/*
 * Access settings for one part form: the form itself, its buttons as a whole, and a list of
 * per-button rights.
 */
namespace Framework.Project.Info.Security
{
    public class CPartFormRightInfo : CAccessibleObjectRightInfo
    {
        #region FormInfo

        public CPartFormInfo FormInfo
        {
            get { return FFormInfo; }
            set { FFormInfo = value; }
        }
        protected CPartFormInfo FFormInfo = null;

        #endregion

        #region ButtonsAccessible

        public CObjectAccessible ButtonsAccessible
        {
            get { return FButtonsAccessible; }
            set { FButtonsAccessible = value; }
        }
        protected CObjectAccessible FButtonsAccessible = CObjectAccessible.Default;

        #endregion

        #region ButtonRights

        /// <summary>
        /// Created on first read and then kept, so callers never get null. Unlike the report right
        /// lists, it is built without a load handler and starts empty.
        /// </summary>
        public CAutoLoadList<CPartFormButtonRightInfo> ButtonRights
        {
            get 
            {
                if (FButtonRights == null)
                    FButtonRights = new CAutoLoadList<CPartFormButtonRightInfo>();
                return FButtonRights;
            }
        }
        protected CAutoLoadList<CPartFormButtonRightInfo> FButtonRights = null;

        #endregion
    }
}
