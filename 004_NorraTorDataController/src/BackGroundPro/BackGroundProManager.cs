using System;
using System.Collections.Generic;
using System.Threading;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.BackGroundPro
{
    /// <summary>
    /// Stores downloaded revenue-report days into the local report cache in the background. The
    /// report download queues each day it has written to file (AddWaitingTaskInfo); the client's
    /// background thread (StartBackGroundPro) stores them one by one through
    /// BaseREVReport.AddREVDataToDB while no revenue download is running (IsActive).
    /// </summary>
    public class BackGroundProManager
    {
        private static BackGroundProManager instance;
        private static readonly object instanceLock = new object();
        private readonly Queue<AGDownLoadInfo> waiting = new Queue<AGDownLoadInfo>();
        private volatile bool isActive = true;

        public static BackGroundProManager GetInstance()
        {
            lock (instanceLock)
            {
                if (instance == null) instance = new BackGroundProManager();
                return instance;
            }
        }

        /// <summary>False while a revenue download runs; waiting days are stored only when true.</summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int WaitingCount
        {
            get { lock (waiting) return waiting.Count; }
        }

        public void AddWaitingTaskInfo(AGDownLoadInfo info)
        {
            if (info == null) return;
            lock (waiting) waiting.Enqueue(info);
        }

        public void ClearWaitingTaskList()
        {
            lock (waiting) waiting.Clear();
        }

        /// <summary>Stores the next waiting day if the manager is active; false when there was nothing to do.</summary>
        public bool ProcessNext()
        {
            if (!isActive) return false;
            AGDownLoadInfo info;
            lock (waiting)
            {
                if (waiting.Count == 0) return false;
                info = waiting.Dequeue();
            }
            try
            {
                new BaseREVReport().AddREVDataToDB(info);
            }
            catch (Exception ex)
            {
                CLLog.Error("BackGroundProManager: " + info.CKey, ex);
            }
            return true;
        }

        /// <summary>The background thread's loop: stores waiting days, sleeping a second when idle.</summary>
        public void StartBackGroundPro()
        {
            while (true)
            {
                if (!ProcessNext()) Thread.Sleep(1000);
            }
        }
    }
}
