// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs, Novel.cs). Not the original code.

using System;
using System.Diagnostics;
using System.Threading;

namespace Amib.Threading
{
    /// <summary>
    /// One queued item. Life: Queued -> Running -> PostExecuting (value known) -> Completed,
    /// or Queued/Running -> PostExecuting with cancelled = true -> Completed.
    /// </summary>
    internal class WorkItem : IWorkItemResult
    {
        private enum State { Queued, Running, PostExecuting, Completed }

        private readonly object sync = new object();
        private readonly System.Func<object> work;
        private readonly PostExecuteWorkItemCallback postExecute;
        private readonly CallToPostExecute callToPostExecute;
        private State state = State.Queued;
        private bool cancelled;
        private object value;
        private Exception error;

        internal WorkItem(System.Func<object> work, PostExecuteWorkItemCallback postExecute,
            CallToPostExecute callToPostExecute, WorkItemPriority priority)
        {
            if (priority < WorkItemPriority.Lowest || priority > WorkItemPriority.Highest)
            {
                throw new ArgumentOutOfRangeException("priority");
            }
            this.work = work;
            this.postExecute = postExecute;
            this.callToPostExecute = callToPostExecute;
            Priority = priority;
        }

        internal WorkItemPriority Priority { get; private set; }

        public object GetResult(out Exception e)
        {
            lock (sync)
            {
                while (state == State.Queued || state == State.Running)
                {
                    Monitor.Wait(sync);
                }
                e = error;
                return value;
            }
        }

        public object Result
        {
            get
            {
                Exception e;
                return GetResult(out e);
            }
        }

        public bool Cancel()
        {
            return CancelItem(false);
        }

        /// <summary>
        /// Cancels a queued item (and, with abandonRunning, one that is running: its thread is not stopped,
        /// but what it returns is dropped). The cancelled item's PostExecute runs here, then it is completed.
        /// </summary>
        internal bool CancelItem(bool abandonRunning)
        {
            lock (sync)
            {
                if (cancelled)
                {
                    return true;
                }
                if (state != State.Queued && !(abandonRunning && state == State.Running))
                {
                    return false;
                }
                cancelled = true;
                value = null;
                error = null;
                state = State.PostExecuting;
                Monitor.PulseAll(sync);
            }
            Finish();
            return true;
        }

        /// <summary>Runs the item on the calling (worker) thread, unless it was cancelled meanwhile.</summary>
        internal void Execute()
        {
            lock (sync)
            {
                if (state != State.Queued)
                {
                    return;
                }
                state = State.Running;
            }

            object result = null;
            Exception thrown = null;
            try
            {
                result = work();
            }
            catch (Exception ex)
            {
                thrown = ex;
            }

            lock (sync)
            {
                if (state != State.Running)
                {
                    return; // abandoned by SmartThreadPool.Cancel(true): already post-executed and completed
                }
                value = result;
                error = thrown;
                state = State.PostExecuting;
                Monitor.PulseAll(sync);
            }
            Finish();
        }

        /// <summary>Blocks until the item is completed (its PostExecute has returned).</summary>
        internal void WaitForCompletion()
        {
            lock (sync)
            {
                while (state != State.Completed)
                {
                    Monitor.Wait(sync);
                }
            }
        }

        private void Finish()
        {
            CallToPostExecute wanted = cancelled ? CallToPostExecute.WhenWorkItemCanceled : CallToPostExecute.WhenWorkItemNotCanceled;
            if (postExecute != null && (callToPostExecute & wanted) != 0)
            {
                try
                {
                    postExecute(this);
                }
                catch (Exception ex)
                {
                    // A failing notification must not take the worker thread (and the process) down.
                    Trace.WriteLine("SmartThreadPool: PostExecute threw " + ex);
                }
            }
            lock (sync)
            {
                state = State.Completed;
                Monitor.PulseAll(sync);
            }
        }
    }

    /// <summary>An item whose work returns a TResult.</summary>
    internal sealed class WorkItem<TResult> : WorkItem, IWorkItemResult<TResult>
    {
        internal WorkItem(System.Func<object> work, PostExecuteWorkItemCallback postExecute,
            CallToPostExecute callToPostExecute, WorkItemPriority priority)
            : base(work, postExecute, callToPostExecute, priority)
        {
        }

        public new TResult Result
        {
            get
            {
                object v = base.Result;
                return v == null ? default(TResult) : (TResult)v;
            }
        }
    }
}
