/*
 * Looks up one iOS app by its id. It sends the appId as the only body field with the shared auth
 * header and returns the app object from the reply body, or null on any failure.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService : ShenmaBaseService, IAdvancedCreativeService
    {
        public IosApp GetIosAppByAppId(long appId)
        {
            try
            {
                // The body is a fragment without braces. For example, appId 42 gives "appId":42,
                // the same shape the creative body builders produce.
                ShenmaHTTPBase http = new ShenmaHTTPBase()
                {
                    Header = _header,
                    Body = string.Format("\"appId\":{0}", appId)
                };
                string respxml = http.Post(getIosAppByAppIdUrl);
                if (string.IsNullOrEmpty(respxml)) return null;
                GetIosAppByAppIdResp resp = JsonConvert.DeserializeObject<GetIosAppByAppIdResp>(respxml);
                if (resp == null || resp.body == null) return null;
                return resp.body.iosApp;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
