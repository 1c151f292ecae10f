/*
 * Runs a list of arguments through one action on a SmartThreadPool while capping how many work
 * items are outstanding at once. Both submission methods loop: top up the outstanding list to a
 * limit, wait until at least one item is done, drop the finished items, and stop once every
 * argument was queued and nothing is left running, or once InterruptQueue has set breakYn.
 * QueueUserWorkItem caps by the pool's MaxThreads and paces each submission by the delay set
 * through Frequency. EnQueueUserWorkItem caps by its frequency argument and, on a normal finish,
 * shuts the pool down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Amib.Threading;

using NorraTor.Entity;

namespace NorraTor.Function
{
    public class AGThreadPool
    {
        /// <summary>
        /// Raised by EnQueueUserWorkItem after an interrupted run, once its outstanding items have
        /// finished.
        /// </summary>
        public event eventFunc Interrupted;

        private SmartThreadPool smartThreadPool = null;
        private int iFrequency = 10;           //분당 실행횟수
        /// <summary>
        /// Delay in milliseconds between submissions in QueueUserWorkItem, kept in step with
        /// iFrequency by the Frequency setter.
        /// </summary>
        private int iSleepTime = 100;
        private List<object> args = null;

        /// <summary>
        /// Set by QueueUserWorkItem when the last argument has been queued; that method does not
        /// reset it, so it stays true until changed through IsCompleted.
        /// </summary>
        private bool isCompleted = false;              //모든 작업 큐에 넣어짐.
        private bool breakYn = false;                  //큐  block 및 실행 작업 취소.

        /// <summary>
        /// Work items queued and not yet seen as completed; rebuilt at the start of each submission
        /// method.
        /// </summary>
        List<IWorkItemResult> itemList = null;

        public AGThreadPool()
        {
            smartThreadPool = new SmartThreadPool();
            smartThreadPool.MinThreads = 6;
            smartThreadPool.MaxThreads = 20;
        }

        public AGThreadPool(int minWorkThreadCount, int maxWorkThreadCount)
        {
            smartThreadPool = new SmartThreadPool();
            smartThreadPool.MinThreads = minWorkThreadCount;
            smartThreadPool.MaxThreads = maxWorkThreadCount;
        }

        /// <summary>
        /// N콜/분
        /// </summary>
        public int Frequency
        {
            get
            {
                return iFrequency;
            }
            set
            {
                iFrequency = value;
                // Spreads the calls over a minute, e.g. 10 per minute gives 6000 ms, while 1000
                // per minute would give 60 ms and is raised to the 100 ms floor.
                iSleepTime = 60000 / iFrequency;
                if (iSleepTime < 100)
                {
                    iSleepTime = 100;
                }
            }
        }

        public bool IsCompleted
        {
            get
            {
                return isCompleted;
            }
            set
            {
                isCompleted = value;
            }
        }

        /// <summary>
        /// Always returns 1, also for a null or empty list, which queues nothing; an exception is
        /// logged and ends the loop early.
        /// </summary>
        public int QueueUserWorkItem(Action<object> action, List<object> args)
        {
            this.args = args;
            if (this.args == null || this.args.Count == 0)
            {
                return 1;
            }

            int runningCount = 0;
            int callCount = 0;
            int availableThreads = smartThreadPool.MaxThreads;
            itemList = new List<IWorkItemResult>();

            try
            {
                while(true)
                {
                    //1. 최대 사용가능 스레드 만큼 실행
                    if (runningCount < availableThreads)
                    {
                        // Fills every free slot; callCount still advances by the full count, which
                        // only overshoots after the last argument was queued.
                        int count = availableThreads - runningCount;
                        for (int i = 0; i < count; i++)
                        {
                            if ((callCount + i) >= args.Count)
                            {
                                isCompleted = true;                // thread Pool에 모든 객체가 넣어졌음.
                                break;
                            }
                            itemList.Add(smartThreadPool.QueueWorkItem(action, args[callCount + i]));
                            // Each submission is followed by the Frequency delay, so filling 20
                            // slots at 6000 ms takes two minutes.
                            Thread.Sleep(iSleepTime);
                        }
                        callCount += count;
                    }
                    
                    SmartThreadPool.WaitAny(itemList.ToArray());

                    //2. 완료된 스레드 리스트에서 제외
                    int itemListCnt = itemList.Count;
                    // Finished items are collected first and removed afterwards so the list is not
                    // changed while it is being indexed.
                    List<IWorkItemResult> removeList = new List<IWorkItemResult>();
                    for (int i = 0; i < itemListCnt; i++)
                    {
                        IWorkItemResult itemResult = itemList[i];
                        if (itemResult.IsCompleted)
                            removeList.Add(itemResult);
                    }
                    int removeListCnt = removeList.Count;
                    for (int i = 0; i < removeListCnt; i++)
                    {
                        itemList.Remove(removeList[i]);
                    }

                    //3. 현재 실행중인 스레드 계산
                    runningCount = itemList.Count;

                    //분류 프로세스 종료제어. 1) 모든 아건트 엔진이 실행 및 완료 이고 sleeping된 스레드가 전부 free되면 종료 2) 강제 종료
                    if ((isCompleted && runningCount == 0) || breakYn)
                    {
                        break;
                    }
                } 
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }            

            return 1;
        }

        /// <summary>
        /// Here frequency is the number of items allowed outstanding at once, not a per-minute
        /// rate, and no delay is inserted between submissions. Returns true when the pool was
        /// closed or the list was null or empty, and false after an interrupt or when an exception
        /// was logged before closing.
        /// </summary>
        public bool EnQueueUserWorkItem(Action<object> action, List<object> args, int frequency)
        {
            bool isAllCall = false;                                 //모든 에이전트 엔진이 호출되었는지.
            bool isClosePool = false;                               //스레드 풀을 닫았는지.
            this.args = args;
            itemList = new List<IWorkItemResult>();                 //실행하는 스레드 리스트

            try
            {
                if (args != null && args.Count > 0)
                {
                    int agentCount = 0;                                     //현재까지 작업등록된 건수 (for문 제어)

                    while (true)
                    {
                        // Tops up to frequency outstanding items; e.g. with frequency 5 and 3
                        // still running, two more arguments are queued.
                        int poolCount = frequency - itemList.Count;
                        if (poolCount > 0)
                        {
                            for (int i = 0; i < poolCount; i++)
                            {
                                if ((agentCount + i) >= args.Count)
                                {
                                    isAllCall = true;
                                    break;
                                }
                                itemList.Add(smartThreadPool.QueueWorkItem(action, args[agentCount + i]));
                            }
                            agentCount += poolCount;
                        }

                        //작업중인 스레드가 하나라도 종료되면 wait을 탈출한다.
                        //각각의 에이전트의 소요시간이 다를 수 있기 때문.
                        //WaitAll 방법도 있는데 그러면 무조건 모두가 종료될 때 까지 기다림.
                        waitAny(itemList);
                        
                        int itemListCnt = itemList.Count;
                        List<IWorkItemResult> removeList = new List<IWorkItemResult>();
                        for (int i = 0; i < itemListCnt; i++)
                        {
                            IWorkItemResult itemResult = itemList[i];
                            if (itemResult.IsCompleted)
                                removeList.Add(itemResult);
                        }

                        int removeListCnt = removeList.Count;
                        CLLog.Info("ActiveThreads=" + smartThreadPool.ActiveThreads + "\tConcurrency=" + smartThreadPool.Concurrency
                            + "\tInUseThreads=" + smartThreadPool.InUseThreads + "\tremoveList=" + removeListCnt);

                        for (int i = 0; i < removeListCnt; i++)
                        {
                            itemList.Remove(removeList[i]);
                        }
                        
                        //분류 프로세스 종료제어. 1) 모든 아건트 엔진이 실행 및 완료 이고 sleeping된 스레드가 전부 free되면 종료 2) 강제 종료
                        if ((isAllCall && itemList.Count == 0) || breakYn)
                        {
                            break;
                        }
                    } //while문

                    //강제종료
                    if (breakYn)
                    {
                        // On interrupt the remaining items are waited for, then Interrupted is
                        // raised and the pool is left open, so the method returns false.
                        SmartThreadPool.WaitAll(itemList.ToArray());
                        if (Interrupted != null) Interrupted();
                    }
                    else
                    {
                        //에이전트는 호출전에 이미 실제적으로 Agent는 종료 상태이지만 실행이벤트를 가진 스레드가 떠 있으므로 가비지 컬렉션이 되지 않고 메모리에 남으므로
                        //강제로 스레드 풀을 닫아줌.
                        isClosePool = true;
                        ClosePool();
                    }
                }
                else
                {
                    // With nothing to run, true is returned without shutting the pool down.
                    isClosePool = true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return isClosePool;
        }

        public void Cancel()
        {
            // Exceptions from the pool reach the caller here, unlike CancelExcution, which logs
            // them.
            smartThreadPool.Cancel();
        }

        //강제 실행종료
        public void InterruptQueue()
        {
            // Both loops check this only after their wait returns, so the stop takes effect once
            // some item has finished.
            breakYn = true;
        }

        //작업 취소
        public void CancelExcution()
        {
            try
            {
                smartThreadPool.Cancel(true);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        //스레드 풀 닫음.
        public void ClosePool()
        {
            try
            {
                if (smartThreadPool != null)
                {
                    // Shutdown comes before Dispose; the reference is kept, so later calls on this
                    // instance reach a disposed pool.
                    smartThreadPool.Shutdown();
                    smartThreadPool.Dispose();
                    CLLog.Error("ThreadPool Closed.");
                }   
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Polls instead of blocking: scans the list every 500 ms and returns as soon as one item
        /// is completed or canceled, while a null or empty list returns at once. Exceptions are
        /// logged and end the wait.
        /// </summary>
        private void waitAny(List<IWorkItemResult> workitemList) 
        {
            try
            {
                if (workitemList != null && workitemList.Count > 0)
                {
                    while(true)
                    {
                        foreach (IWorkItemResult<object> item in workitemList)
                        {
                            if (item.IsCompleted || item.IsCanceled)
                            {
                                return ;
                            }
                        }
                        Thread.Sleep(500);
                    } //while
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
    }
}
