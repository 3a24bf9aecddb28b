using System;
using System.Collections.Generic;
using System.Collections;
using Amib.Threading;

namespace YouBook
{
    /// <summary>
    /// Thread 統計量
    /// </summary>
    public enum Enum_Thread_Count
    {
        both = 0x00,
        allCount = 0x01,
        finishedCount = 0x02
    }

    /// <summary>
    /// 定義Thread Pool類別
    /// 所有需要Thread的地方，都可借用這個類別來執行
    /// </summary>
    public class ThreadHelp
    {
        #region 屬性
        private int joinWorkItemCount;
        private int finishedWorkItemCount;
        // 計數的累積與歸零共用此鎖
        private readonly object countLock = new object();
        #endregion
        
        /// <summary>
        /// smart thread pool
        /// </summary>
        private SmartThreadPool theSmartThreadPool { get; set; }

        /// <summary>
        /// 設定 one Queue Item Callback
        /// </summary>
        private Callback OneQueueItemCallback { get; set; }

        /// <summary>
        /// 設定 all Queue Item Callback
        /// </summary>
        private Callback AllTaskFinishedCallback { get; set; }

        /// <summary>
        /// 設定 Cancle Callback
        /// </summary>
        private Callback CancelCallback { get; set; }
        
        private Amib.Threading.SmartThreadPool getThreadPool(int MaxWorkerThreads, bool StartSuspended)
        {
            STPStartInfo myInfo = new STPStartInfo();
    
            myInfo.AsReadOnly();
            // 不論結果如何都呼叫 PostExecute
            myInfo.CallToPostExecute = Amib.Threading.CallToPostExecute.Always;
            // 完成後釋放 state 物件
            myInfo.DisposeOfStateObjects = true;
            // 閒置逾時
            myInfo.IdleTimeout = 10;
            // 最大 Worker Threads 數目
            myInfo.MaxWorkerThreads = MaxWorkerThreads;
            // 以傳入參數填入 state
            myInfo.FillStateWithArgs = true;
            // 最少 Worker Threads 數目
            myInfo.MinWorkerThreads = 1;
            // 回傳結果 執行方式
            myInfo.PostExecuteWorkItemCallback = new Amib.Threading.PostExecuteWorkItemCallback(PostExecute);
            // 是否以暫停狀態建立 Thread pool
            myInfo.StartSuspended = StartSuspended;

            return new Amib.Threading.SmartThreadPool(myInfo);
        }

        public ThreadHelp(Callback one, Callback all, Callback cancel, int MaxWorkerThreads)
        {
            this.theSmartThreadPool = getThreadPool(MaxWorkerThreads, true);
            this.OneQueueItemCallback = one;
            this.AllTaskFinishedCallback = all;
            this.CancelCallback = cancel;
        }

        public ThreadHelp(Callback one, Callback all, Callback cancel, int MaxWorkerThreads, bool StartSuspended)
        {
            this.theSmartThreadPool = getThreadPool(MaxWorkerThreads, StartSuspended);
            this.OneQueueItemCallback = one;
            this.AllTaskFinishedCallback = all;
            this.CancelCallback = cancel;
        }

        /// <summary>
        /// 清除正在工作的計數統計
        /// </summary>
        /// <param name="b">Thread 統計量</param>
        private void clearWorkCount(Enum_Thread_Count b)
        {
            switch (b)
            {
                case Enum_Thread_Count.both:
                    System.Threading.Interlocked.Exchange(ref joinWorkItemCount, 0);
                    System.Threading.Interlocked.Exchange(ref finishedWorkItemCount, 0);
                    break;
                case Enum_Thread_Count.allCount:
                    System.Threading.Interlocked.Exchange(ref joinWorkItemCount, 0);
                    break;
                case Enum_Thread_Count.finishedCount:
                    System.Threading.Interlocked.Exchange(ref finishedWorkItemCount, 0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 減少工作計數統計
        /// </summary>
        /// <param name="b">Thread 統計量</param>
        private void decreaseWorkCount(Enum_Thread_Count b)
        {
            switch (b)
            {
                case Enum_Thread_Count.both:
                    System.Threading.Interlocked.Decrement(ref joinWorkItemCount);
                    System.Threading.Interlocked.Decrement(ref finishedWorkItemCount);
                    break;
                case Enum_Thread_Count.allCount:
                    System.Threading.Interlocked.Decrement(ref joinWorkItemCount);
                    break;
                case Enum_Thread_Count.finishedCount:
                    System.Threading.Interlocked.Decrement(ref finishedWorkItemCount);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 累積工作計數統計
        /// </summary>
        /// <param name="b">Thread 統計量</param>
        private void increaseWorkCount(Enum_Thread_Count b)
        {
            lock (countLock)
            {
                switch (b)
                {
                    case Enum_Thread_Count.both:
                        System.Threading.Interlocked.Increment(ref joinWorkItemCount);
                        System.Threading.Interlocked.Increment(ref finishedWorkItemCount);
                        break;
                    case Enum_Thread_Count.allCount:
                        System.Threading.Interlocked.Increment(ref joinWorkItemCount);
                        break;
                    case Enum_Thread_Count.finishedCount:
                        System.Threading.Interlocked.Increment(ref finishedWorkItemCount);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 取得統計量
        /// 參考 enum Enum_Thread_Count
        /// </summary>
        /// <param name="type">enum Enum_Thread_Count 統計類別</param>
        /// <returns></returns>
        public int GetCount(Enum_Thread_Count type)
        {
            int result = -1;
            switch (type)
            {
                case Enum_Thread_Count.allCount:
                    result = this.joinWorkItemCount;
                    break;
                case Enum_Thread_Count.finishedCount:
                    result = this.finishedWorkItemCount;
                    break;
            }
            return result;
        }


        #region QueueWorkItem - 存取workitem
        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        public void QueueWorkItem(WorkItemCallback callback)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        public void QueueWorkItem(WorkItemCallback callback, WorkItemPriority workItemPriority)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, workItemPriority);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        public void QueueWorkItem(WorkItemInfo workItemInfo, WorkItemCallback callback)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(workItemInfo, callback);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        public void QueueWorkItem(WorkItemCallback callback, object state)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        public void QueueWorkItem(WorkItemCallback callback, object state, WorkItemPriority workItemPriority)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state, workItemPriority);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, multi arguments</param> 
        public void QueueWorkItem(WorkItemInfo workItemInfo, WorkItemCallback callback, object state)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(workItemInfo, callback, state);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        /// <param name="postExecuteWorkItemCallback"> 
        /// A callback delegate to execute after the work item is completed, to give the chance to   
        /// Post Execute the work item return value. 
        /// </param> 
        public void QueueWorkItem(
            WorkItemCallback callback,
            object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state, postExecuteWorkItemCallback);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        /// <param name="postExecuteWorkItemCallback"> 
        /// A callback delegate to execute after the work item is completed, to give the chance to   
        /// Post Execute the work item return value. 
        /// </param> 
        public void QueueWorkItem(
            WorkItemCallback callback,
            object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback,
            WorkItemPriority workItemPriority)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state, postExecuteWorkItemCallback, workItemPriority);
        }
        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        /// <param name="postExecuteWorkItemCallback"> 
        /// A callback delegate to execute after the work item is completed, to give the chance to   
        /// Post Execute the work item return value. 
        /// </param> 
        public void QueueWorkItem(
            WorkItemCallback callback,
            object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback,
            CallToPostExecute callToPostExecute)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state, postExecuteWorkItemCallback, callToPostExecute);
        }
        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">A call back method that contains the logic to process</param> 
        /// <param name="state">The state object, single argument</param> 
        /// <param name="postExecuteWorkItemCallback"> 
        /// A callback delegate to execute after the work item is completed, to give the chance to   
        /// Post Execute the work item return value. 
        /// </param> 
        public void QueueWorkItem(
            WorkItemCallback callback,
            object state,
            PostExecuteWorkItemCallback postExecuteWorkItemCallback,
            CallToPostExecute callToPostExecute,
            WorkItemPriority workItemPriority)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(callback, state, postExecuteWorkItemCallback, callToPostExecute, workItemPriority);
        }

        /// <summary> 
        /// Queue a work item to the thread pool. 
        /// A work item can be cancelled using WorkItemResult.Cancel() 
        /// </summary> 
        /// <param name="callback">Action not return value</param> 
        public void QueueWorkItem(Amib.Threading.Action action)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem(action);
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action"></param>
        public void QueueWorkItem<T>(System.Action<T> action, T arg)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem<T>(action, arg);
        }
        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action"></param>
        public void QueueWorkItem<T1, T2>(Amib.Threading.Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem<T1, T2>(action, arg1, arg2);
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action"></param>
        public void QueueWorkItem<T1, T2, T3>(Amib.Threading.Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem<T1, T2, T3>(action, arg1, arg2, arg3);
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action"></param>
        public void QueueWorkItem<T1, T2, T3, T4>(Amib.Threading.Action<T1, T2, T3, T4> action, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult result = theSmartThreadPool.QueueWorkItem<T1, T2, T3, T4>(action, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action">回傳值</param>
        public IWorkItemResult<TResult> QueueWorkItem<TResult>(Amib.Threading.Func<TResult> func)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult<TResult> result = theSmartThreadPool.QueueWorkItem<TResult>(func);
            return result;
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action">回傳值</param>
        public IWorkItemResult<TResult> QueueWorkItem<T, TResult>(Amib.Threading.Func<T, TResult> func, T arg)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult<TResult> result = theSmartThreadPool.QueueWorkItem<T, TResult>(func, arg);
            return result;
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action">回傳值</param>
        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, TResult>(Amib.Threading.Func<T1, T2, TResult> func, T1 arg1, T2 arg2)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult<TResult> result = theSmartThreadPool.QueueWorkItem<T1, T2, TResult>(func, arg1, arg2);
            return result;
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action">回傳值</param>
        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, T3, TResult>(Amib.Threading.Func<T1, T2, T3, TResult> func, T1 arg1, T2 arg2, T3 arg3)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult<TResult> result = theSmartThreadPool.QueueWorkItem<T1, T2, T3, TResult>(func, arg1, arg2, arg3);
            return result;
        }

        /// <summary>
        /// QueueWorkItem
        /// </summary>
        /// <param name="action">回傳值</param>
        public IWorkItemResult<TResult> QueueWorkItem<T1, T2, T3, T4, TResult>(Amib.Threading.Func<T1, T2, T3, T4, TResult> func, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            increaseWorkCount(Enum_Thread_Count.allCount);
            IWorkItemResult<TResult> result = theSmartThreadPool.QueueWorkItem<T1, T2, T3, T4, TResult>(func, arg1, arg2, arg3, arg4);
            return result;
        }
        #endregion

        /// <summary>
        /// 啟動 Thread pool
        /// </summary>
        public void Start()
        {
            this.theSmartThreadPool.Start();
        }

        /// <summary>
        /// 停止 Thread pool，等所有工作項目完成後，再關閉 ThreadHelp
        /// </summary>
        public void StopByWait()
        {
            if (this.finishedWorkItemCount < this.joinWorkItemCount)
            {
                this.theSmartThreadPool.Cancel();
            }
        }

        /// <summary>
        /// 停止 Thread pool，不等所有工作項目完成就關閉 ThreadHelp
        /// </summary>
        public void StopNoWait()
        {
            if (this.finishedWorkItemCount < this.joinWorkItemCount)
            {
                this.theSmartThreadPool.Cancel(true);
            }
        }

        /// <summary>
        /// thread pool是否完成
        /// </summary>
        /// <returns></returns>
        public bool IsFinished()
        {
            return this.finishedWorkItemCount >= this.joinWorkItemCount;
        }
        
        /// <summary>
        /// 執行完成後的通告
        /// </summary>
        /// <param name="result"></param>
        private void PostExecute(IWorkItemResult result)
        {
            bool isLast;
            lock (countLock)
            {
                // 計算 finished count
                this.increaseWorkCount(Enum_Thread_Count.finishedCount);
                // 判斷是不是最後一個工作項目，是的話計數歸零
                isLast = joinWorkItemCount == finishedWorkItemCount;
                if (isLast)
                {
                    this.clearWorkCount(Enum_Thread_Count.both);
                }
            }

            Exception exError = null;
            result.GetResult(out exError);
            // 判斷是否有例外產生
            if (null == exError)
            {
                // 判斷是否被中斷被取消
                if (!result.Cancel()) // 如果沒有，就正常回傳
                {
                    // 呼叫 Callback
                    if (null != this.OneQueueItemCallback)
                    {
                        this.OneQueueItemCallback(result.Result);
                    }
                }
                else // 有的話，就必要求中斷
                {
                    // 呼叫 Callback
                    if (null != this.CancelCallback)
                    {
                        this.CancelCallback(result.Result);
                    }
                }
            }

            // 判斷是不是最後一個工作項目
            if (isLast)
            {
                // 如果是，就回傳最後執行
                // 這時表示所有的工作項目都完成了
                if (null != this.AllTaskFinishedCallback)
                {
                    this.AllTaskFinishedCallback(result.Result);
                }
            }
        }
    }
}
