// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs). Not the original code.

namespace Amib.Threading
{
    /// <summary>Per-item settings for QueueWorkItem(WorkItemInfo, ...).</summary>
    public class WorkItemInfo
    {
        public WorkItemInfo()
        {
            CallToPostExecute = CallToPostExecute.Always;
            WorkItemPriority = WorkItemPriority.Normal;
        }

        /// <summary>The item's PostExecute callback; null means the pool's (STPStartInfo.PostExecuteWorkItemCallback).</summary>
        public PostExecuteWorkItemCallback PostExecuteWorkItemCallback { get; set; }

        /// <summary>When the item's PostExecute callback is called.</summary>
        public CallToPostExecute CallToPostExecute { get; set; }

        /// <summary>The item's place in the queue.</summary>
        public WorkItemPriority WorkItemPriority { get; set; }
    }
}
