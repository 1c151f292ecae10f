/*
 * Holds a lazily created single instance of BaseCache over every Media that
 * MediaOperator.GetAllMedia returns, keyed by MediaId as a decimal string. Callers look entries up
 * by passing that string to Get.
 */
using System.Collections.Generic;
using System.Web;
using FennoRix.Entity;
using FennoRix.Operation;

namespace CustomerReportWebServiceV4.Cache
{
    /// <summary>
    /// 搜索平台缓存
    /// </summary>
    public class MediaCache : BaseCache<Media>
    {

        private MediaCache() 
             
        {
        }

        private static MediaCache instance = null;
        public static MediaCache GetInstance() {
            if (instance == null)
            {
                instance = new MediaCache();
            }
            return instance;
        }
       
        public override Dictionary<string, Media> Load()
        {
            Dictionary<string, Media> dicTemp = new Dictionary<string, Media>();
            MediaOperator mediaOp = new MediaOperator();
            List<Media> mediaList = mediaOp.GetAllMedia();
            foreach (Media medi in mediaList)
            {
                // A repeated MediaId overwrites the earlier entry, so the last one in the list
                // wins.
                dicTemp[medi.MediaId.ToString()] = medi;
            }
            return dicTemp;
        }
    }
}
