using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Serializable record. -1, null and DateTime.MinValue are the defaults for fields not yet
    /// filled.
    /// </summary>
    [Serializable]
    public class AdDescription
    {
        public string des1 = null;       //描述1
        public string des2 = null;       //描述2
        public string des3 = null;       //描述3
        public string des4 = null;       //描述4
        public string des5 = null;       //描述5
        public string des6 = null;       //描述6
        public string des7 = null;       //描述7
        public int src1 = -1;          //资源1
        public int src2 = -1;          //资源2
        public int src3 = -1;          //资源3
        public int src4 = -1;          //资源4
        public int src5 = -1;          //资源5
        public int matchtype = -1;     //匹配类型
        public string ukey = null;       //唯一Key
        public int cid = -1;           //企业ID
        public int accid = -1;         //账户ID
        public string accname = null;    //账户名称
        public int uid = -1;           //用户ID
        public string uname = null;      //用户名称
        /// <summary>
        /// price, qs and miniprice use -1 for unset, so a negative value means not loaded rather
        /// than a real price.
        /// </summary>
        public double price = -1;      //关键词价格
        public int tag = -1;           //临时列
        public string seid = null;       //搜索引擎ID
        public DateTime updatetime = DateTime.MinValue; //更新时间
        public int modified = -1;		//是否已修改创意
        public double qs = -1;         //关键词质量度
        public double miniprice = -1;  // 关键词最低价
        public int status = -1;        //状态
        public int pause = -1;			//是否暂停
        public string trackingurl = null;  //跟踪URL
        public string url = null;        //目标URL

    }
}
