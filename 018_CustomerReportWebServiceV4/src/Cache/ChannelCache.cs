/*
 * Holds a lazily created single instance of BaseCache over every Channel that
 * ChannelOperator.GetAllChannel returns, keyed by ChannelId as a decimal string. Lookups therefore
 * pass that string to Get, e.g. Get("12").
 */
using System.Collections.Generic;
using System.Web;
using FennoRix.Entity;
using FennoRix.Operation;

namespace CustomerReportWebServiceV4.Cache
{
    /// <summary>
    /// 广告平台通缓存
    /// </summary>
    public class ChannelCache : BaseCache<Channel>
    {
        private ChannelCache()
        {
        }

        private static ChannelCache instance = null;
        public static ChannelCache GetInstance()
        {
            if (instance == null)
            {
                instance = new ChannelCache();
            }
            return instance;
        }

        public override Dictionary<string, Channel> Load()
        {
            Dictionary<string, Channel> dicTemp = new Dictionary<string, Channel>();
            ChannelOperator chanlOp = new ChannelOperator();
            List<Channel> chanList = chanlOp.GetAllChannel();
            foreach (Channel chl in chanList)
            {
                // A repeated ChannelId overwrites the earlier entry, so the last one in the list
                // wins.
                dicTemp[chl.ChannelId.ToString()] = chl;
            }
            return dicTemp;
        }

    }
}
