/*
 * Links a user to one user group and marks whether that membership is preferred. Its text form is
 * the group's text when a group is set.
 */
using Framework.Utils;

namespace Framework.Project.Info.Security
{
    public class CUserGroupRightInfo : CObjectBase
    {
        public CUserGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo = value; }
        }

        /// <summary>
        /// In CPartManagerCommandInfo.GetAccessible, this flag is passed to CompareAccessible. Once
        /// a preferred membership's right wins, the running result counts as preferred.
        /// </summary>
        public bool Preferred
        {
            get { return FPreferred; }
            set { FPreferred = value; }
        }

        public override string InternalToString()
        {
            if (GroupInfo != null)
                return GroupInfo.InternalToString();
            else
                return base.InternalToString();
        }

        protected CUserGroupInfo FGroupInfo = null;
        protected bool FPreferred = false;
    }
}
