using System.Threading;

namespace Framework.Utils
{
    /// <summary>
    /// Bundles a thread entry point with optional hooks to run before and after it; the fields are
    /// public and set only by the constructor here.
    /// </summary>
    public class CAsynchMethodData
    {
        public CAsynchMethodData(ThreadStart Method, CNoParamDelegate BeforeMethod, CNoParamDelegate AfterMethod)
        {
            this.Method = Method;
            this.BeforeMethod = BeforeMethod;
            this.AfterMethod = AfterMethod;
        }

        public ThreadStart Method;
        public CNoParamDelegate BeforeMethod;
        public CNoParamDelegate AfterMethod;
    }
}
