/*
 * Event data carrying one boolean outcome, set in the constructor and read-only afterward. There
 * is no parameterless constructor, so every raiser must state the result.
 */
using System;

namespace Framework.Project.Common
{
    public class CNotifyEventArgs : EventArgs
    {
        #region Field

            private bool FResult = false;
        #endregion

        #region Construction

            public CNotifyEventArgs(bool Result) :
                base()
            {
                FResult = Result;
            }
        #endregion

        #region Property

            public bool Result
            {
                get { return FResult; }
            }
        #endregion
    }
}
