/*
 * Access settings for one part table: a list access level, one level for all its fields, and
 * per-field rights. Unlike the form and period rights, it does not derive from the accessibility
 * base.
 */
namespace Framework.Project.Info.Security
{
    public class CPartTableRightInfo
    {
        #region TableInfo

        public CPartTableInfo TableInfo
        {
            get { return FTableInfo; }
            set { FTableInfo = value; }
        }
        protected CPartTableInfo FTableInfo = null;

        #endregion

        #region AccessLevel

        public CListAccessLevel AccessLevel
        {
            get { return FAccessLevel; }
            set { FAccessLevel = value; }
        }
        protected CListAccessLevel FAccessLevel = CListAccessLevel.Default;

        #endregion

        #region FieldsAccessLevel

        public CFieldAccessLevel FieldsAccessLevel
        {
            get { return FFieldsAccessLevel; }
            set { FFieldsAccessLevel = value; }
        }
        protected CFieldAccessLevel FFieldsAccessLevel = CFieldAccessLevel.Default;

        #endregion

        #region FieldRights

        /// <summary>
        /// Created on first read and then reused, so it is never null; no load handler is passed,
        /// and nothing here fills it.
        /// </summary>
        public CAutoLoadList<CFieldRightInfo> FieldRights
        {
            get 
            {
                if (FFieldRights == null)
                    FFieldRights = new CAutoLoadList<CFieldRightInfo>();
                return FFieldRights;
            }
        }
        protected CAutoLoadList<CFieldRightInfo> FFieldRights = null;

        #endregion
    }
}
