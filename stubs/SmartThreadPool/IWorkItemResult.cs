// Stand-in for the SmartThreadPool library (Amib.Threading), written only from this project's calls
// (src/ThreadHelp.cs, Novel.cs). Not the original code.

using System;

namespace Amib.Threading
{
    /// <summary>The handle of a queued work item.</summary>
    public interface IWorkItemResult
    {
        /// <summary>
        /// Waits until the item has run (or was cancelled) and returns its value; the exception the work threw,
        /// if any, goes to <paramref name="e"/> (the value is then null). A cancelled item gives null and no exception.
        /// Inside PostExecute the value is already there, so this does not block.
        /// </summary>
        object GetResult(out Exception e);

        /// <summary>Same value as GetResult; null when the work threw or the item was cancelled.</summary>
        object Result { get; }

        /// <summary>
        /// Cancels the item if it is still queued. Returns true when the item is (now) cancelled,
        /// false when it has started or finished running.
        /// </summary>
        bool Cancel();
    }

    /// <summary>The handle of a queued work item that returns a TResult.</summary>
    public interface IWorkItemResult<TResult> : IWorkItemResult
    {
        /// <summary>The value the work returned; default(TResult) when it threw or was cancelled.</summary>
        new TResult Result { get; }
    }
}
