/*
 * Delegate that receives a state object and the time the request was enqueued.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    public delegate void WorkRequestDelegate(object state, DateTime requestEnqueueTime);
}
