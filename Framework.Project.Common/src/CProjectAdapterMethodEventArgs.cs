/*
 * Event data naming which CProjectAdapterMethod is involved; the Authenticate default is always
 * replaced by the constructor argument.
 */
using System;


namespace Framework.Project.Common
{
    public class CProjectAdapterMethodEventArgs: EventArgs
    {
        protected CProjectAdapterMethod FMethod = CProjectAdapterMethod.Authenticate;

        public CProjectAdapterMethodEventArgs(CProjectAdapterMethod Method)
        {
            FMethod = Method;
        }

        public CProjectAdapterMethod Method
        {
            get { return FMethod; }
        }
    }
}
