/*
 * Holds the shared Baidu request queue and result map. LocalRankExecute puts a KeywordAPI request
 * and then blocks in GetResult. BaiduRestWorker drains the queue and writes an answer for each
 * request into resultMap, and GetResult removes that answer when it collects it.
 */
using System.Collections.Generic;
using System.Threading;
using GarraVia.Entity;
using NorraTor.Function;

namespace GarraVia.Common
{
    public class QueueUtil
    {
        public Queue<KeywordAPI> queue = new Queue<KeywordAPI>();
        public Dictionary<KeywordAPI, PageRecordV2> resultMap = new Dictionary<KeywordAPI, PageRecordV2>();

        private QueueUtil()
        {

        }

        private static QueueUtil instance = null;

        private static object locker = new object();

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the second
        /// check stops two threads from each creating one.
        /// </summary>
        public static QueueUtil GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new QueueUtil();
                    }
                }
            }

            return instance;
        }

        internal void Put(KeywordAPI keyword)
        {
            CLLog.Info(string.Format("{0}\tpage={1}:pushi in waitStack_local\t[{2}]", 
                                            keyword.Keyword,
                                            keyword.PageNo, "BAIDU"));
            // Both collections are public, and every reader and writer, including BaiduRestWorker,
            // locks on the collection itself.
            lock (queue)
            {
                queue.Enqueue(keyword);
            }
        }

        /// <summary>
        /// Polls once a second with no timeout, and logs on every try after the 50th. The
        /// lookup, read and remove all run under the lock.
        /// </summary>
        internal PageRecordV2 GetResult(KeywordAPI keyword)
        {
            PageRecordV2 result = null;
            int cnt = 0;
            while (true)
            {
                bool found;
                lock (resultMap)
                {
                    found = resultMap.TryGetValue(keyword, out result);
                    if (found)
                        resultMap.Remove(keyword);
                }
                if (found)
                    break;

                ++cnt;
                if (cnt > 50)
                    CLLog.Error(keyword.Keyword + "\t cnt=" + cnt);
                System.Threading.Thread.Sleep(1000);
            }
            return result;
        }

        internal void ClearCache()
        {
            // A caller already waiting in GetResult for a cleared request keeps polling, because
            // its request will no longer reach the worker.
            lock (queue)
            {
                queue.Clear();
            }
            lock (resultMap)
            {
                resultMap.Clear();
            }
        }
    }
}
