/*
 * Keeps a keyed cache that a subclass fills through Load, and that Get replaces in whole once
 * UpdateInterval milliseconds have passed since the last load.
 */
using System;
using System.Collections.Generic;
using DravaVo.Util;

namespace DravaVo.Util
{
    public abstract class BaseCache<T>
    {
        private int updateInterval = DEFAULT_UPDATE_INTERVAL;
        private object cacheLock = new object();
        public const int DEFAULT_UPDATE_INTERVAL = 60 * 1000;

        protected DateTime lastUpdateTime = DateTime.Now;

        // 内部改动的都要确保线程安全
        protected Dictionary<string, T> cache = new Dictionary<string, T>();

        /// <summary>
        /// Load is abstract and called here, so it runs before the subclass constructor body.
        /// </summary>
        protected BaseCache()
        {
            // 初始化
            cache = Load();
        }

        public T Get(String key)
        {
            // 更新缓存
            if (DateTime.Now.Subtract(this.lastUpdateTime).TotalMilliseconds > this.updateInterval)
            {
                lock (cacheLock)
                {
                    // Rechecked under the lock so threads that queued behind one reload do not
                    // load again.
                    if (DateTime.Now.Subtract(this.lastUpdateTime).TotalMilliseconds > this.updateInterval)
                    {
                        cache = Load();
                        this.lastUpdateTime = DateTime.Now;
                    }
                }
            }

            // A missing key throws KeyNotFoundException from the dictionary indexer.
            return cache[key];
        }

        public abstract Dictionary<string, T> Load();

        public int UpdateInterval { get => updateInterval; set => updateInterval = value; }
    }

}
