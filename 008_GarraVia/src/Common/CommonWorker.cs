using System;
using System.Collections.Generic;
using NorraTor.Function;
using GarraVia.Entity;

namespace GarraVia.Common
{
    /// <summary>
    /// Singleton crawl queue for the non-Baidu engines. Execute repeatedly calls the action,
    /// normally CrawlRankPage, and callers poll GetResult for their request.
    /// </summary>
    class CommonWorker
    {
        private Dictionary<RequestEntityV1, PageRecordV2> resultMap = new Dictionary<RequestEntityV1, PageRecordV2>();
        private Queue<RequestEntityV1> requestQueue = new Queue<RequestEntityV1>();
        internal bool executing = false;
        public CommonWorker()
        { }

        private static CommonWorker instance = null;

        //等待间隔
        public static int SleepTime = 2500;

        public static CommonWorker GetInstance()
        {
            if (instance == null)
            {
                instance = new CommonWorker();
            }
            return instance;
        }
        public void Start(Action action)
        {
            CommonWorker commonWorker = GetInstance();

            if (!commonWorker.executing)
            {
                //背景线程
                System.Threading.Thread thread = new System.Threading.Thread(commonWorker.Execute);
                thread.IsBackground = true;
                thread.Start(action);
            }
        }

        /// <summary>
        /// The sleep between actions comes from the "crawlfrequency" app setting. If that value
        /// does not parse, TryParse sets interval to 0 rather than keeping 3000. A missing key gives 3000
        /// (read through HostSettings, which also works under Mono once System.Web has taken over
        /// the configuration).
        /// </summary>
        public void Execute(object param)
        {
            Action action = param as Action;
            executing = true;
            string frequency = CrawlerLibrary.Utility.HostSettings.Get("crawlfrequency", "3000");
            int interval = 3000;
            int.TryParse(frequency, out interval);
            try
            {
                while (true)
                {
                    action.Invoke();
                    System.Threading.Thread.Sleep(interval);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            executing = false;
        }


        /// <summary>
        /// 抓取和解析排名监测页面
        /// </summary>
        public void CrawlRankPage()
        {
            // Takes one request per call, so throughput is one page per sleep interval. The
            // dequeue takes the same lock as Put.
            if (requestQueue.Count > 0)
            {
                RequestEntityV1 request;
                lock (requestQueue)
                {
                    request = requestQueue.Dequeue();
                }

                PageRecordV2 result = new PageRecordV2(CrawlerTool.GetPageRecordV2(request.KeywordRecord, request.Page, request.Mtype, request.IsSaveDp));

                // Add throws if the same request object is already pending, and that exception
                // ends the Execute loop.
                lock (resultMap)
                {
                    resultMap.Add(request, result);
                }
            }
        }

        /// <summary>
        /// 将任务放入待处理队列
        /// </summary>
        /// <param name="entity"></param>
        public void Put(RequestEntityV1 entity)
        {
            CLLog.Info(string.Format("{0}\tenqueue\t[{1}]",
                                            entity.KeywordRecord.Keyword,
                                            entity.KeywordRecord.Se.ToString()));

            lock (requestQueue)
            {
                requestQueue.Enqueue(entity);
            }
        }

        /// <summary>
        /// 取得爬虫的结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PageRecordV2 GetResult(RequestEntityV1 request)
        {
            PageRecordV2 result = null;
            int cnt = 0;
            while (true)
            {
                bool found;
                lock (resultMap)
                {
                    found = resultMap.TryGetValue(request, out result);
                    if (found)
                        resultMap.Remove(request);
                }
                if (found)
                    break;

                ++cnt;
                if (cnt > 50)
                    CLLog.Error(request.KeywordRecord.Keyword + "\t cnt=" + cnt);
                System.Threading.Thread.Sleep(1000);
            }
            return result;
        }
    }
}
