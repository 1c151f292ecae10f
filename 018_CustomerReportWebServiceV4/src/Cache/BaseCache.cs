/*
 * Keeps a string-keyed map of T in memory and rebuilds it through the subclass's Load once it is
 * older than UpdateInterval. The first Load runs inside the base constructor, before any subclass
 * constructor body. Later reloads happen lazily inside Get, so nothing refreshes the map between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace CustomerReportWebServiceV4.Cache
{
    /// <summary>
    /// 该类封装了内部定时更新的逻辑
    /// </summary>
    public abstract class BaseCache<T>
    {
        /// <summary>
        /// 缓存默认的更新时间间隔
        /// </summary>
        public const int DEFAULT_UPDATE_INTERVAL = 60 * 1000;
        //缓存数据的内存映射
        protected Dictionary<String, T> cache = new Dictionary<string, T>();
        private int updateInterval = DEFAULT_UPDATE_INTERVAL;
        private object cacheLock = new object();
                
        protected DateTime lastUpdateTime = DateTime.Now;

        protected BaseCache()
        {
            cache = Load();
        }

        /// <summary>
        /// 缓存的加载方法，子类实现
        /// </summary>
        /// <returns>映射表</returns>
        public abstract Dictionary<String, T> Load();

        public T Get(String key)
        {
            T val = default(T);
            // The age is checked again under the lock so that, of several callers who see a stale
            // map, only the first reloads. For example, with 60000 ms, a Get made 61 s after the
            // last load triggers one Load.
            if (DateTime.Now.Subtract(lastUpdateTime).TotalMilliseconds > updateInterval)
            {
                lock (cacheLock)
                {
                    if (DateTime.Now.Subtract(lastUpdateTime).TotalMilliseconds > updateInterval)
                    {
                        cache = Load();
                        lastUpdateTime = DateTime.Now;
                    }
                }
            }

            // An unknown key gives default(T), which is null when T is a reference type.
            if (cache.ContainsKey(key))
            {
                val = cache[key];
            }
            return val;
        }

        /// <summary>
        /// 缓存更新时间间隔，单位：毫秒，默认为60000ms
        /// </summary>
        public int UpdateInterval
        {
            get { return updateInterval; }
            set { updateInterval = value; }
        }
    }
}
