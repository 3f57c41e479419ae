/*
 * Event data carrying a list of field descriptions; the parameterless constructor leaves Fields
 * null, and the array constructor copies the given fields into a new CFieldInfoList.
 */
using System;

using Framework.Project.Info;

namespace Framework.Project.Common
{
    public class CFieldsEventArgs : EventArgs
    {
        #region Variables
        private CFieldInfoList FFields = null;
        #endregion

        #region Construction
        public CFieldsEventArgs()
        {
        }

        /// <summary>
        /// Keeps the given list itself, so changes a handler makes to it are visible to the caller.
        /// </summary>
        public CFieldsEventArgs(CFieldInfoList Fields)
        {
            this.Fields = Fields;
        }

        public CFieldsEventArgs(CFieldInfo[] Fields)
        {
            this.Fields = new CFieldInfoList();
            this.Fields.AddRange(Fields);
        }
        #endregion

        #region Properties

        public CFieldInfoList Fields
        {
            get { return FFields; }
            set { FFields = value; }
        }
        #endregion
    }
}
