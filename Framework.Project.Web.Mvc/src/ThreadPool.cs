using System;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Named pool of worker threads, between MinThreads and MaxThreads. The application creates,
    /// starts and stops it and sets the Propogate* flags, but posts no work to it, so it holds
    /// no threads.
    /// </summary>
    public class ThreadPool : IDisposable
    {
        public ThreadPool(int MinThreads, int MaxThreads, string Name)
        {
        }

        public bool PropogateCallContext { get; set; }
        public bool PropogateThreadPrincipal { get; set; }
        public bool PropogateHttpContext { get; set; }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
