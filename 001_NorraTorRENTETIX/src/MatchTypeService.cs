/*
 * Translates and validates keyword match types per media by delegating to an IAPIInfoService that
 * SEServiceFactory creates for that media ID. Services are created lazily and kept in a static
 * dictionary for the life of the process, so the factory is called once per media ID.
 */
using System.Collections.Generic;
using SEAPICommons.common;
using NorraTor.Function;

namespace NorraTor.RENTETIX
{
    public class MatchTypeService
    {
        public static string TransMatchType_CN(int dataMediaID, string agMatchType)
        {
            IAPIInfoService apiInfoServ = GetAPIInfoService(dataMediaID);
            if (null != apiInfoServ)
            {
                return apiInfoServ.TransMatchType_CN(agMatchType);
            }
            else
            {
                return CLFunction.TransAGMatchType(dataMediaID, agMatchType);
            }
        }

        private static Dictionary<int, IAPIInfoService> apiInfoServiceDic = null;
        public static bool CheckMatchType(int dataMediaID, string matchType)
        {
            IAPIInfoService apiInfoServ = GetAPIInfoService(dataMediaID);
            // With no service for the media, every match type is reported as invalid.
            if (apiInfoServ != null)
                return apiInfoServ.CheckMatchType(matchType);
            else return false;
        }

        private static IAPIInfoService GetAPIInfoService(int dataMediaID)
        {
            IAPIInfoService apiInfoServ = null;
            if (apiInfoServiceDic == null)
            {
                apiInfoServiceDic = new Dictionary<int, IAPIInfoService>();
            }
            if (apiInfoServiceDic.ContainsKey(dataMediaID))
            {
                apiInfoServ = apiInfoServiceDic[dataMediaID];
            }
            else
            {
                // Only the media ID is set on the auth header; the factory result is cached even
                // when it is null, so a media without a service is not retried and keeps taking
                // the fallback paths.
                SEServiceFactory factory = new SEServiceFactory();
                SEAuthHeader authHead = new SEAuthHeader();
                authHead.Se = dataMediaID;
                apiInfoServ = factory.createAPIInfoService(authHead);
                apiInfoServiceDic.Add(dataMediaID, apiInfoServ);
            }
            return apiInfoServ;
        }
    }
}
