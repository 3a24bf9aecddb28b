// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs). Not the original code.

using System;

namespace Amib.Threading
{
    /// <summary>Settings a SmartThreadPool is created with (the pool keeps its own copy).</summary>
    public class STPStartInfo
    {
        private bool readOnly;
        private CallToPostExecute callToPostExecute = CallToPostExecute.Always;
        private PostExecuteWorkItemCallback postExecuteWorkItemCallback;
        private bool disposeOfStateObjects;
        private bool fillStateWithArgs;
        private int idleTimeout = 60 * 1000;
        private int maxWorkerThreads = Math.Max(2, Environment.ProcessorCount);
        private int minWorkerThreads;
        private bool startSuspended;

        /// <summary>When the PostExecute callback is called for items that don't say otherwise.</summary>
        public CallToPostExecute CallToPostExecute
        {
            get { return callToPostExecute; }
            set { CheckWritable(); callToPostExecute = value; }
        }

        /// <summary>Called after each item that has no PostExecute callback of its own.</summary>
        public PostExecuteWorkItemCallback PostExecuteWorkItemCallback
        {
            get { return postExecuteWorkItemCallback; }
            set { CheckWritable(); postExecuteWorkItemCallback = value; }
        }

        /// <summary>Stored only.</summary>
        public bool DisposeOfStateObjects
        {
            get { return disposeOfStateObjects; }
            set { CheckWritable(); disposeOfStateObjects = value; }
        }

        /// <summary>Stored only.</summary>
        public bool FillStateWithArgs
        {
            get { return fillStateWithArgs; }
            set { CheckWritable(); fillStateWithArgs = value; }
        }

        /// <summary>Milliseconds an idle worker thread waits for new work before it ends.</summary>
        public int IdleTimeout
        {
            get { return idleTimeout; }
            set { CheckWritable(); idleTimeout = value; }
        }

        /// <summary>At most this many items run at the same time, each on its own worker thread.</summary>
        public int MaxWorkerThreads
        {
            get { return maxWorkerThreads; }
            set { CheckWritable(); maxWorkerThreads = value; }
        }

        /// <summary>Stored only (worker threads are started on demand and end when idle).</summary>
        public int MinWorkerThreads
        {
            get { return minWorkerThreads; }
            set { CheckWritable(); minWorkerThreads = value; }
        }

        /// <summary>When true, the pool runs nothing until Start() is called.</summary>
        public bool StartSuspended
        {
            get { return startSuspended; }
            set { CheckWritable(); startSuspended = value; }
        }

        /// <summary>Returns a read-only copy of these settings; this object stays writable.</summary>
        public STPStartInfo AsReadOnly()
        {
            STPStartInfo copy = (STPStartInfo)MemberwiseClone();
            copy.readOnly = true;
            return copy;
        }

        private void CheckWritable()
        {
            if (readOnly)
            {
                throw new InvalidOperationException("This STPStartInfo is read-only.");
            }
        }
    }
}
