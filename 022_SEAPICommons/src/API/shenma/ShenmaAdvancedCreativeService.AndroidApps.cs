/*
 * Fetches the Android app list. It posts with the shared auth header and no body to the app-list
 * endpoint, deserializes the reply and returns the app list found inside its body.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService : ShenmaBaseService, IAdvancedCreativeService
    {
        public List<AndroidApp> GetAndroidApps()
        {
            try
            {
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = null
                };
                string respxml = http.Post(getAndroidAppsUrl);
                // An empty reply, a reply without a body and any exception all end in null. Null
                // alone therefore does not tell the caller which step failed.
                if (string.IsNullOrEmpty(respxml)) return null;
                GetAndroidAppsResp resp = JsonConvert.DeserializeObject<GetAndroidAppsResp>(respxml);
                if (resp == null || resp.body == null) return null;
                return resp.body.androidApps;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
