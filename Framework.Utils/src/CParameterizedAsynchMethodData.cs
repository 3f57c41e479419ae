/*
 * Bundles a thread-start method, the argument for it, and two parameterless callbacks named for
 * before and after. The class only stores them in public fields; nothing here calls them, and any
 * of them may be null.
 */
using System.Threading;

namespace Framework.Utils
{
    public class CParameterizedAsynchMethodData
    {
        public CParameterizedAsynchMethodData(ParameterizedThreadStart Method, object Data, CNoParamDelegate BeforeMethod, CNoParamDelegate AfterMethod)
        {
            this.Method = Method;
            this.Data = Data;
            this.BeforeMethod = BeforeMethod;
            this.AfterMethod = AfterMethod;
        }

        public ParameterizedThreadStart Method;
        public object Data;
        public CNoParamDelegate BeforeMethod;
        public CNoParamDelegate AfterMethod;
    }
}
