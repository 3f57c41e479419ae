using System;

namespace Framework.Utils
{
    /// <summary>
    /// Carries an exception to CExceptionEventHandler subscribers; a subscriber sets Handled when it
    /// has dealt with it.
    /// </summary>
    public class CExceptionEventArgs : EventArgs
    {
        public CExceptionEventArgs(System.Exception Exception)
        {
            this.Exception = Exception;
        }

        public System.Exception Exception;
        public bool Handled;
    }
}
