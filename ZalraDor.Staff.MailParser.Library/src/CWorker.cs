using System;

namespace ZalraDor.Staff.Worker.Library
{
    /// <summary>
    /// Base of the staff workers: a name, set up by Init and released by Dispose.
    /// </summary>
    public class CWorker : IDisposable
    {
        public string Name { get; set; }

        public virtual void Init()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
