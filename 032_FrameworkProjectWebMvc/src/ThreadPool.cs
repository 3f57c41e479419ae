using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Web;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Named pool of worker threads: between MinThreads and MaxThreads threads take queued work
    /// requests in order. The Propogate* flags carry the poster's call context, principal and
    /// HttpContext onto the worker that runs the request.
    /// </summary>
    public class ThreadPool : IDisposable
    {
        private readonly int _minThreads;
        private readonly int _maxThreads;
        private readonly string _name;
        private readonly Queue<WorkRequest> _queue = new Queue<WorkRequest>();
        private readonly List<Thread> _threads = new List<Thread>();
        private int _idleThreads;
        private bool _running;

        public ThreadPool(int MinThreads, int MaxThreads, string Name)
        {
            _minThreads = MinThreads;
            _maxThreads = MaxThreads;
            _name = Name;
        }

        public bool PropogateCallContext { get; set; }
        public bool PropogateThreadPrincipal { get; set; }
        public bool PropogateHttpContext { get; set; }

        public void Start()
        {
            lock (_queue)
            {
                if (_running) return;
                _running = true;
                while (_threads.Count < _minThreads)
                    AddThread();
            }
        }

        /// <summary>
        /// Stops taking work; requests still queued are dropped and running ones finish.
        /// </summary>
        public void Stop()
        {
            lock (_queue)
            {
                _running = false;
                _queue.Clear();
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// Queues Callback(State, enqueue time); a thread is added while all are busy and the
        /// maximum is not reached.
        /// </summary>
        public IWorkRequest PostRequest(WorkRequestDelegate Callback, object State)
        {
            WorkRequest request = new WorkRequest
            {
                Callback = Callback,
                State = State,
                EnqueueTime = DateTime.Now,
                Context = PropogateCallContext ? ExecutionContext.Capture() : null,
                Principal = PropogateThreadPrincipal ? Thread.CurrentPrincipal : null,
                HttpContext = PropogateHttpContext ? HttpContext.Current : null
            };
            lock (_queue)
            {
                if (!_running)
                    throw new InvalidOperationException("The thread pool " + _name + " is not started.");
                _queue.Enqueue(request);
                if (_idleThreads == 0 && _threads.Count < _maxThreads)
                    AddThread();
                Monitor.Pulse(_queue);
            }
            return request;
        }

        private void AddThread()
        {
            Thread thread = new Thread(Work) { IsBackground = true, Name = _name + " #" + (_threads.Count + 1) };
            _threads.Add(thread);
            thread.Start();
        }

        private void Work()
        {
            while (true)
            {
                WorkRequest request;
                lock (_queue)
                {
                    _idleThreads++;
                    while (_running && _queue.Count == 0)
                        Monitor.Wait(_queue);
                    _idleThreads--;
                    if (!_running)
                    {
                        _threads.Remove(Thread.CurrentThread);
                        return;
                    }
                    request = _queue.Dequeue();
                }
                if (request.IsCancelled)
                    continue;
                if (request.Context != null)
                    ExecutionContext.Run(request.Context, s => Run((WorkRequest)s), request);
                else
                    Run(request);
            }
        }

        private static void Run(WorkRequest request)
        {
            IPrincipal oldPrincipal = Thread.CurrentPrincipal;
            HttpContext oldContext = HttpContext.Current;
            try
            {
                if (request.Principal != null) Thread.CurrentPrincipal = request.Principal;
                if (request.HttpContext != null) HttpContext.Current = request.HttpContext;
                request.Callback(request.State, request.EnqueueTime);
            }
            catch (Exception)
            {
                // A failing request must not end the worker thread.
            }
            finally
            {
                Thread.CurrentPrincipal = oldPrincipal;
                HttpContext.Current = oldContext;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private class WorkRequest : IWorkRequest
        {
            public WorkRequestDelegate Callback;
            public object State;
            public DateTime EnqueueTime;
            public ExecutionContext Context;
            public IPrincipal Principal;
            public HttpContext HttpContext;
            public volatile bool IsCancelled;

            /// <summary>
            /// Cancels a request not yet started.
            /// </summary>
            public bool Cancel()
            {
                IsCancelled = true;
                return true;
            }
        }
    }
}
