/*
 * Event data for a request to load a data object. The object description, the fields wanted, a
 * filter condition and a caching duration are fixed at construction, and a handler returns the
 * loaded rows through the settable Result.
 */
using System;
using System.Data;
using Framework.Utils;
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public class CLoadDataObjectEventArgs : EventArgs
    {
        private CDataObjectInfo FObjectInfo = null;
        private CFieldInfoList FFields = null;
        private CConditionInfo FFilter = null;
        private int FCachingDuration = 0;
        private DataTable FResult = null;

        public CLoadDataObjectEventArgs(CDataObjectInfo ObjectInfo,
            CFieldInfoList Fields, CConditionInfo Filter, int CachingDuration)
        {
            FObjectInfo = ObjectInfo;
            FFields = Fields;
            FFilter = Filter;
            FCachingDuration = CachingDuration;
        }

        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
        }

        public CFieldInfoList Fields
        {
            get { return FFields; }
        }

        public CConditionInfo Filter
        {
            get { return FFilter; }
        }

        public int CachingDuration
        {
            get { return FCachingDuration; }
        }

        /// <summary>
        /// Stays null unless a handler assigns a table, so the raiser can tell whether any handler
        /// supplied data.
        /// </summary>
        public DataTable Result
        {
            get { return FResult; }
            set { FResult = value; }
        }
    }
}
