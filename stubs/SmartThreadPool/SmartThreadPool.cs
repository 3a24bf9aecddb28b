// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs, Novel.cs, BookList.cs, Search.cs). Not the original code.

using System;
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    /// <summary>
    /// A pool running queued work items on up to MaxWorkerThreads background threads.
    /// Threads are started on demand and end after IdleTimeout ms without work.
    /// </summary>
    public class SmartThreadPool
    {
        private readonly STPStartInfo info;
        private readonly object sync = new object();
        private readonly Queue<WorkItem>[] queues;
        private readonly List<WorkItem> running = new List<WorkItem>();
        private bool started;
        private int threads;
        private int busy;

        public SmartThreadPool(STPStartInfo stpStartInfo)
        {
            if (stpStartInfo == null)
            {
                throw new ArgumentNullException("stpStartInfo");
            }
            if (stpStartInfo.MaxWorkerThreads < 1)
            {
                throw new ArgumentOutOfRangeException("stpStartInfo", "MaxWorkerThreads must be at least 1.");
            }
            info = stpStartInfo.AsReadOnly();
            queues = new Queue<WorkItem>[(int)WorkItemPriority.Highest + 1];
            for (int i = 0; i < queues.Length; i++)
            {
                queues[i] = new Queue<WorkItem>();
            }
            started = !info.StartSuspended;
        }

        /// <summary>Lets a suspended pool run its queued items; later calls do nothing.</summary>
        public void Start()
        {
            lock (sync)
            {
                if (started)
                {
                    return;
                }
                started = true;
                Dispatch();
            }
        }

        /// <summary>Cancels the items still queued (running items finish normally).</summary>
        public void Cancel()
        {
            Cancel(false);
        }

        /// <summary>
        /// Cancels the items still queued; with abortExecution also the running ones, which are then no longer
        /// waited for (their threads are not stopped; what they return is dropped).
        /// The PostExecute of each cancelled item runs on the calling thread before this returns.
        /// </summary>
        public void Cancel(bool abortExecution)
        {
            List<WorkItem> items = new List<WorkItem>();
            lock (sync)
            {
                for (int p = queues.Length - 1; p >= 0; p--)
                {
                    items.AddRange(queues[p]);
                    queues[p].Clear();
                }
                if (abortExecution)
                {
                    items.AddRange(running);
                }
            }
            foreach (WorkItem item in items)
            {
                item.CancelItem(abortExecution);
            }
        }

        /// <summary>Blocks until every item is completed (ran and post-executed, or cancelled). Returns true.</summary>
        public static bool WaitAll(IWorkItemResult[] workItemResults)
        {
            if (workItemResults == null)
            {
                throw new ArgumentNullException("workItemResults");
            }
            foreach (IWorkItemResult r in workItemResults)
            {
                WorkItem item = r as WorkItem;
                if (item == null)
                {
                    throw new ArgumentException("Not a work item of a SmartThreadPool.", "workItemResults");
                }
                item.WaitForCompletion();
            }
            return true;
        }

        #region QueueWorkItem with WorkItemCallback

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback)
        {
            return QueueWorkItem(callback, null, null, info.CallToPostExecute, WorkItemPriority.Normal);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, WorkItemPriority workItemPriority)
        {
            return QueueWorkItem(callback, null, null, info.CallToPostExecute, workItemPriority);
        }

        public IWorkItemResult QueueWorkItem(WorkItemInfo workItemInfo, WorkItemCallback callback)
        {
            return QueueWorkItem(workItemInfo, callback, null);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state)
        {
            return QueueWorkItem(callback, state, null, info.CallToPostExecute, WorkItemPriority.Normal);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, WorkItemPriority workItemPriority)
        {
            return QueueWorkItem(callback, state, null, info.CallToPostExecute, workItemPriority);
        }

        public IWorkItemResult QueueWorkItem(WorkItemInfo workItemInfo, WorkItemCallback callback, object state)
        {
            if (workItemInfo == null)
            {
                throw new ArgumentNullException("workItemInfo");
            }
            return QueueWorkItem(callback, state, workItemInfo.PostExecuteWorkItemCallback,
                workItemInfo.CallToPostExecute, workItemInfo.WorkItemPriority);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback)
        {
            return QueueWorkItem(callback, state, postExecuteWorkItemCallback, info.CallToPostExecute, WorkItemPriority.Normal);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback, WorkItemPriority workItemPriority)
        {
            return QueueWorkItem(callback, state, postExecuteWorkItemCallback, info.CallToPostExecute, workItemPriority);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback, CallToPostExecute callToPostExecute)
        {
            return QueueWorkItem(callback, state, postExecuteWorkItemCallback, callToPostExecute, WorkItemPriority.Normal);
        }

        /// <summary>A null postExecuteWorkItemCallback means the pool's (STPStartInfo.PostExecuteWorkItemCallback).</summary>
        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback, CallToPostExecute callToPostExecute,
            WorkItemPriority workItemPriority)
        {
            Check(callback, "callback");
            return Enqueue(new WorkItem<object>(() => callback(state),
                postExecuteWorkItemCallback ?? info.PostExecuteWorkItemCallback, callToPostExecute, workItemPriority));
        }

        #endregion

        #region QueueWorkItem with Action

        public IWorkItemResult QueueWorkItem(Action action)
        {
            Check(action, "action");
            return Enqueue(NewItem<object>(() => { action(); return null; }));
        }

        public IWorkItemResult QueueWorkItem<T>(System.Action<T> action, T arg)
        {
            Check(action, "action");
            return Enqueue(NewItem<object>(() => { action(arg); return null; }));
        }

        public IWorkItemResult QueueWorkItem<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            Check(action, "action");
            return Enqueue(NewItem<object>(() => { action(arg1, arg2); return null; }));
        }

        public IWorkItemResult QueueWorkItem<T1, T2, T3>(Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            Check(action, "action");
            return Enqueue(NewItem<object>(() => { action(arg1, arg2, arg3); return null; }));
        }

        public IWorkItemResult QueueWorkItem<T1, T2, T3, T4>(Action<T1, T2, T3, T4> action, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Check(action, "action");
            return Enqueue(NewItem<object>(() => { action(arg1, arg2, arg3, arg4); return null; }));
        }

        #endregion

        #region QueueWorkItem with Func

        public IWorkItemResult<TResult> QueueWorkItem<TResult>(Func<TResult> func)
        {
            Check(func, "func");
            return Enqueue(NewItem<TResult>(() => func()));
        }

        public IWorkItemResult<TResult> QueueWorkItem<T, TResult>(Func<T, TResult> func, T arg)
        {
            Check(func, "func");
            return Enqueue(NewItem<TResult>(() => func(arg)));
        }

        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, TResult>(Func<T1, T2, TResult> func, T1 arg1, T2 arg2)
        {
            Check(func, "func");
            return Enqueue(NewItem<TResult>(() => func(arg1, arg2)));
        }

        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> func, T1 arg1, T2 arg2, T3 arg3)
        {
            Check(func, "func");
            return Enqueue(NewItem<TResult>(() => func(arg1, arg2, arg3)));
        }

        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> func, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Check(func, "func");
            return Enqueue(NewItem<TResult>(() => func(arg1, arg2, arg3, arg4)));
        }

        #endregion

        private static void Check(Delegate d, string name)
        {
            if (d == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        private WorkItem<TResult> NewItem<TResult>(System.Func<object> work)
        {
            return new WorkItem<TResult>(work, info.PostExecuteWorkItemCallback, info.CallToPostExecute, WorkItemPriority.Normal);
        }

        private WorkItem<TResult> Enqueue<TResult>(WorkItem<TResult> item)
        {
            lock (sync)
            {
                queues[(int)item.Priority].Enqueue(item);
                if (started)
                {
                    Dispatch();
                }
            }
            return item;
        }

        /// <summary>Wakes idle workers and starts new ones while queued items outnumber free threads. Holds sync.</summary>
        private void Dispatch()
        {
            int queued = 0;
            foreach (Queue<WorkItem> q in queues)
            {
                queued += q.Count;
            }
            while (threads - busy < queued && threads < info.MaxWorkerThreads)
            {
                threads++;
                Thread t = new Thread(WorkerLoop);
                t.IsBackground = true;
                t.Name = "SmartThreadPool worker";
                t.Start();
            }
            Monitor.PulseAll(sync);
        }

        private WorkItem TakeNext()
        {
            if (!started)
            {
                return null;
            }
            for (int p = queues.Length - 1; p >= 0; p--)
            {
                if (queues[p].Count > 0)
                {
                    return queues[p].Dequeue();
                }
            }
            return null;
        }

        private void WorkerLoop()
        {
            while (true)
            {
                WorkItem item;
                lock (sync)
                {
                    item = TakeNext();
                    while (item == null)
                    {
                        bool woken = Monitor.Wait(sync, Math.Max(1, info.IdleTimeout));
                        item = TakeNext();
                        if (item == null && !woken)
                        {
                            threads--;
                            return;
                        }
                    }
                    busy++;
                    running.Add(item);
                }
                try
                {
                    item.Execute();
                }
                finally
                {
                    lock (sync)
                    {
                        running.Remove(item);
                        busy--;
                    }
                }
            }
        }
    }
}
