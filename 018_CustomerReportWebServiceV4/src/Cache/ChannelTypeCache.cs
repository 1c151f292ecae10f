/*
 * Holds a lazily created single instance of BaseCache over every ChannelType that
 * ChannelTypeOperator.GetAllChannelType returns. Entries are keyed by ChannelTpyeId as a decimal
 * string.
 */
using System.Collections.Generic;
using System.Web;
using FennoRix.Operation;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.Cache
{
    public class ChannelTypeCache : BaseCache<ChannelType>
    {
        private ChannelTypeCache()
        {
        }

        private static ChannelTypeCache instance = null;
        
        public static ChannelTypeCache GetInstance()
        {
            // The instance is built on the first call, and the base constructor runs the first
            // Load at that point.
            if (instance == null)
                instance = new ChannelTypeCache();
            return instance;
        }

        public override Dictionary<string, ChannelType> Load()
        {
            Dictionary<string, ChannelType> dicTemp = new Dictionary<string, ChannelType>();
            ChannelTypeOperator chanlTypeOp = new ChannelTypeOperator();
            List<ChannelType> chanTypeList = chanlTypeOp.GetAllChannelType();
            foreach (ChannelType chlTy in chanTypeList)
            {
                // A repeated ChannelTpyeId overwrites the earlier entry.
                dicTemp[chlTy.ChannelTpyeId.ToString()] = chlTy;
            }
            return dicTemp;
        }
    }
}
