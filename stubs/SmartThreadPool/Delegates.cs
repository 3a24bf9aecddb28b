// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs, Novel.cs, BookList.cs, Search.cs). Not the original code.

namespace Amib.Threading
{
    /// <summary>The work of an item queued with a state object; its return value is the item's result.</summary>
    public delegate object WorkItemCallback(object state);

    /// <summary>Called on the worker thread after an item has run (or was cancelled), before it counts as completed.</summary>
    public delegate void PostExecuteWorkItemCallback(IWorkItemResult wir);

    // ThreadHelp names these as Amib.Threading.Action / Func (the one-argument Action is System.Action<T>).
    public delegate void Action();
    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
    public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
    public delegate void Action<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

    public delegate TResult Func<TResult>();
    public delegate TResult Func<T, TResult>(T arg);
    public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
    public delegate TResult Func<T1, T2, T3, TResult>(T1 arg1, T2 arg2, T3 arg3);
    public delegate TResult Func<T1, T2, T3, T4, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

    /// <summary>When an item's PostExecute callback is called (bit 1: cancelled items, bit 2: items that ran).</summary>
    public enum CallToPostExecute
    {
        Never = 0,
        WhenWorkItemCanceled = 1,
        WhenWorkItemNotCanceled = 2,
        Always = WhenWorkItemCanceled | WhenWorkItemNotCanceled
    }

    /// <summary>Queued items of a higher priority are started first; equal priorities run in queue order.</summary>
    public enum WorkItemPriority
    {
        Lowest = 0,
        BelowNormal = 1,
        Normal = 2,
        AboveNormal = 3,
        Highest = 4
    }
}
