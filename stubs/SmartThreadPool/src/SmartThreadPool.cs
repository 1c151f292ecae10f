// Stand-in for SmartThreadPool 2.x (namespace Amib.Threading), with the members that
// NorraTor.Function.AGThreadPool calls: a pool of its own threads (MinThreads..MaxThreads)
// running queued work items, waiting on them, cancelling and shutting down.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    public interface IWorkItemResult<TResult>
    {
        bool IsCompleted { get; }
        bool IsCanceled { get; }
        TResult Result { get; }
    }

    public interface IWorkItemResult : IWorkItemResult<object>
    {
    }

    internal class WorkItem : IWorkItemResult
    {
        internal readonly Action Run;
        private volatile bool completed;
        private volatile bool canceled;
        internal Thread Executor;

        internal WorkItem(Action run) { Run = run; }

        public bool IsCompleted { get { return completed || canceled; } }
        public bool IsCanceled { get { return canceled; } }
        public object Result { get { return null; } }

        internal void MarkCompleted() { completed = true; SmartThreadPool.Signal(); }
        internal void MarkCanceled() { canceled = true; SmartThreadPool.Signal(); }
    }

    public class SmartThreadPool : IDisposable
    {
        private static readonly object waitSync = new object();

        private readonly object sync = new object();
        private readonly Queue<WorkItem> queue = new Queue<WorkItem>();
        private readonly List<Thread> threads = new List<Thread>();
        private readonly List<WorkItem> running = new List<WorkItem>();
        private int minThreads = 0;
        private int maxThreads = 25;
        private int inUse = 0;
        private bool shutdown = false;

        public int MinThreads
        {
            get { return minThreads; }
            set { lock (sync) { minThreads = value; EnsureThreads(); } }
        }

        public int MaxThreads
        {
            get { return maxThreads; }
            set { lock (sync) { maxThreads = value; } }
        }

        /// <summary>Threads the pool holds now.</summary>
        public int ActiveThreads { get { lock (sync) { return threads.Count; } } }

        /// <summary>Threads running a work item now.</summary>
        public int InUseThreads { get { lock (sync) { return inUse; } } }

        /// <summary>How many work items may run at once.</summary>
        public int Concurrency { get { return maxThreads; } }

        public IWorkItemResult QueueWorkItem<T>(Action<T> action, T arg)
        {
            WorkItem item = new WorkItem(() => action(arg));
            lock (sync)
            {
                if (shutdown) throw new InvalidOperationException("The pool has been shut down.");
                queue.Enqueue(item);
                EnsureThreads();
                Monitor.PulseAll(sync);
            }
            return item;
        }

        // Called under sync: start threads for the waiting items, up to MaxThreads, and at
        // least MinThreads.
        private void EnsureThreads()
        {
            int idle = threads.Count - inUse;
            while (threads.Count < maxThreads && (threads.Count < minThreads || queue.Count > idle))
            {
                Thread t = new Thread(Worker) { IsBackground = true, Name = "SmartThreadPool" };
                threads.Add(t);
                idle++;
                t.Start();
            }
        }

        private void Worker()
        {
            while (true)
            {
                WorkItem item;
                lock (sync)
                {
                    while (queue.Count == 0 && !shutdown)
                        Monitor.Wait(sync);
                    if (shutdown)
                    {
                        threads.Remove(Thread.CurrentThread);
                        return;
                    }
                    item = queue.Dequeue();
                    inUse++;
                    item.Executor = Thread.CurrentThread;
                    running.Add(item);
                }
                try
                {
                    // Any exception that Run throws is caught below and dropped, so nothing on the
                    // work item reports it; in SmartThreadPool the work item keeps the exception,
                    // and GetResult rethrows it wrapped.
                    item.Run();
                    item.MarkCompleted();
                }
                catch (ThreadAbortException)
                {
                    item.MarkCanceled();
                    Thread.ResetAbort();
                }
                catch (Exception)
                {
                    // A work item that throws is still completed, as in SmartThreadPool.
                    item.MarkCompleted();
                }
                finally
                {
                    lock (sync)
                    {
                        inUse--;
                        running.Remove(item);
                        item.Executor = null;
                    }
                }
            }
        }

        /// <summary>Cancels the work items that have not started.</summary>
        public void Cancel()
        {
            Cancel(false);
        }

        /// <summary>Cancels the waiting work items and, with abortExecution, aborts the running ones.</summary>
        public void Cancel(bool abortExecution)
        {
            List<WorkItem> toAbort = new List<WorkItem>();
            lock (sync)
            {
                while (queue.Count > 0)
                    queue.Dequeue().MarkCanceled();
                if (abortExecution)
                    toAbort.AddRange(running);
            }
            foreach (WorkItem item in toAbort)
            {
                Thread t = item.Executor;
                if (t != null)
                {
                    item.MarkCanceled();
                    t.Abort();
                }
            }
        }

        /// <summary>Cancels the waiting work items and stops the threads once their items end.</summary>
        public void Shutdown()
        {
            lock (sync)
            {
                while (queue.Count > 0)
                    queue.Dequeue().MarkCanceled();
                shutdown = true;
                Monitor.PulseAll(sync);
            }
        }

        public void Dispose()
        {
            Shutdown();
        }

        internal static void Signal()
        {
            lock (waitSync) Monitor.PulseAll(waitSync);
        }

        /// <summary>Waits until one of the work items is completed; returns its index.</summary>
        public static int WaitAny(IWorkItemResult[] workItemResults)
        {
            if (workItemResults == null || workItemResults.Length == 0) return -1;
            lock (waitSync)
            {
                while (true)
                {
                    for (int i = 0; i < workItemResults.Length; i++)
                        if (workItemResults[i].IsCompleted) return i;
                    Monitor.Wait(waitSync, 100);
                }
            }
        }

        /// <summary>Waits until every work item is completed.</summary>
        public static bool WaitAll(IWorkItemResult[] workItemResults)
        {
            if (workItemResults == null) return true;
            lock (waitSync)
            {
                while (true)
                {
                    bool all = true;
                    foreach (IWorkItemResult r in workItemResults)
                        if (!r.IsCompleted) { all = false; break; }
                    if (all) return true;
                    Monitor.Wait(waitSync, 100);
                }
            }
        }
    }
}
