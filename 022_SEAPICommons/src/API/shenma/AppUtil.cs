/*
 * Fetches Shenma app data through ShenmaAdvancedCreativeService and keeps it in process-wide
 * static dictionaries: Android app lists per header token, and single iOS apps per app id. Each
 * getter creates its dictionary on first use and returns a cached entry when one is present.
 * Otherwise it calls the service, stores the result and returns it. Any exception from the service
 * yields null and leaves the cache unchanged, so the next call tries again.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common.Entity;
using SEAPICommons.common;

namespace SEAPICommons.API.shenma
{
    class AppUtil
    {
        /// <summary>
        /// Keyed by SEAuthHeader.Token. A null list returned by the service is stored too, so later
        /// calls with that token return null without calling the service again.
        /// </summary>
        private static Dictionary<string, List<AndroidApp>> _androidAppCache;
        /// <summary>
        /// Keyed by app id alone, so an app fetched with one header is returned for any header.
        /// </summary>
        private static Dictionary<long, IosApp> _iosAppCache;

        public static List<AndroidApp> GetAndroidApps(SEAuthHeader header)
        {
            if (header == null) return null;
            if (_androidAppCache == null)
                _androidAppCache = new Dictionary<string, List<AndroidApp>>();
            if (_androidAppCache.ContainsKey(header.Token))
                return _androidAppCache[header.Token];

            try
            {
                ShenmaAdvancedCreativeService service = new ShenmaAdvancedCreativeService(header);
                List<AndroidApp> apps = service.GetAndroidApps();

                if (_androidAppCache.ContainsKey(header.Token))
                {
                    _androidAppCache[header.Token] = apps;
                }
                else
                {
                    _androidAppCache.Add(header.Token, apps);
                }

                return apps;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static IosApp GetIosAppByAppId(SEAuthHeader header, long appId)
        {
            if (appId == 0) return null;
            if (_iosAppCache == null)
                _iosAppCache = new Dictionary<long, IosApp>();
            if (_iosAppCache.ContainsKey(appId))
                return _iosAppCache[appId];

            try
            {
                ShenmaAdvancedCreativeService service = new ShenmaAdvancedCreativeService(header);
                IosApp app = service.GetIosAppByAppId(appId);

                if (_iosAppCache.ContainsKey(appId))
                {
                    _iosAppCache[appId] = app;
                }
                else
                {
                    _iosAppCache.Add(appId, app);
                }

                return app;
            }
            catch (Exception)
            {
                return null;
            }
        }


    }
}
