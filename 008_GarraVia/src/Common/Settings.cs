/*
 * Holds process-wide settings in one lazily created instance: GetInstance builds it under a lock
 * on first call and sets BasePath to the application's startup folder. The other properties are
 * plain get/set values with defaults, among them the poll retry count read by RemoteRankExecuteV2.
 * GetAllRegionInfo fetches the region list from RemoteCrawlServiceV2.
 */
using System;
using System.Collections.Generic;
using GarraVia.Entity;
using System.Windows.Forms;
using NorraTor.Function;

namespace GarraVia.Common
{
    public class Settings
    {
        public int Device { get; set; }

        /// <summary>
        /// 获取配置信息对象实例
        /// </summary>
        /// <returns></returns>
        public static Settings GetInstance()
        {
            // Double-checked: the outer test skips the lock once the instance exists, and the
            // inner test stops two threads that both saw null from each building an instance.
            if (setting == null)
            {
                lock (InitLock)
                {
                    if (setting == null)
                    {
                        setting = new Settings();
                        // BasePath is set only here on creation, so it holds the startup folder
                        // unless a caller assigns it.
                        setting.basePath = Application.StartupPath;
                    }
                }
            }
            return setting;
        }
        
        /// <summary>
        /// 异步方式请求排名更新服务重试次数
        /// </summary>
        public int AsynchRetryCnt
        {
            get { return asynchRetryCnt; }
            set { asynchRetryCnt = value; }
        }
        /// <summary>
        /// 异步方式请求排名更新服务的超时设置
        /// </summary>
        public int AsynchTimeout
        {
            get { return asynchTimeout; }
            set { asynchTimeout = value; }
        }
        /// <summary>
        /// 程序所在文件夹
        /// </summary>
        public string BasePath
        {
            get { return basePath; }
            set { basePath = value; }
        }

        /// <summary>
        /// Starts null; a lock statement on it throws ArgumentNullException until a caller assigns
        /// an object.
        /// </summary>
        public object CommonLock
        {
            get { return commonLock;}
            set { commonLock = value; }
        }

        public bool IsSave 
        {
            get { return isSave; }
            set { isSave = value; }
        }

        public string OurDomain
        {
            get { return ourDomain; }
            set { ourDomain = value; }
        }

        public string CmptArrStr
        {
            get { return cmptArrStr; }
            set { cmptArrStr = value; }
        }

        public string Prefix 
        {
            get { return prefix; }
            set { prefix = value; }
        }

        private string basePath = null;
        private bool isSave = false;
        private string ourDomain = null;
        private string cmptArrStr = null;
        private object commonLock = null;
        private string prefix = null;

        private int asynchTimeout = 1;
        /// <summary>
        /// Number of poll passes a batch waits for results before giving up.
        /// </summary>
        private int asynchRetryCnt = 180;

        public string ProductName = "norrator";

        #region 新登录机制
        private int cid = 0;
        private RemoteRegion globalRegion = null;
        private Dictionary<string, AccountInfo> userDic = null;
        public int Cid
        {
            get { return cid; }
            set { cid = value; }
        }
        public RemoteRegion GlobalRegion
        {
            get { return globalRegion; }
            set { globalRegion = value; }
        }
        public Dictionary<string, AccountInfo> UserDic
        {
            get { return userDic; }
            set { userDic = value; }
        }
        #endregion

        private static Settings setting = null;
        private static object InitLock = new object();

        /// <summary>
        /// Returns one RemoteRegion per region id and name from the service; on any exception it
        /// logs and returns what was gathered, so an empty list can mean either no regions or a
        /// failure.
        /// </summary>
        public List<RemoteRegion> GetAllRegionInfo()
        {
            List<RemoteRegion> list = new List<RemoteRegion>();
            try
            {
                RemoteCrawlServiceV2 remoteWs = new RemoteCrawlServiceV2();
                GarraVia.RemoteCrawlTaskServiceV2.Region[] regions = remoteWs.GetAllRegionInfo();
                if (regions != null)
                {
                    foreach (GarraVia.RemoteCrawlTaskServiceV2.Region region in regions)
                    {
                        list.Add(new RemoteRegion(region.RegionId, region.RegionName));
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error(err.Message, err);
            }
            return list;

        }
    }

    /// <summary>
    /// Plain account data; UserDic maps a string key to these.
    /// </summary>
    public class AccountInfo
    {
        public string accname { get; set; }
        public string accpassword { get; set; }
        public string mccname { get; set; }
        public string mccpassword { get; set; }
        public Boolean isMcc { get; set; }
    }
}
