/*
 * Base for right entries that carry one accessibility setting, which stays at Default until
 * assigned.
 */
namespace Framework.Project.Info.Security
{
    public abstract class CAccessibleObjectRightInfo
    {
        #region Accessible

        public CObjectAccessible Accessible
        {
            get { return FAccessible; }
            set { FAccessible = value; }
        }
        protected CObjectAccessible FAccessible = CObjectAccessible.Default;

        #endregion
    }
}
