namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// There are no initializers: ints default to 0, updateConflict defaults to false and strings
    /// default to null.
    /// </summary>
    public class CreativesAdd
    {
        public string des1;       //描述1
        public string des2;       //描述2
        public string des3;       //描述3
        public string url;        //目标URL
        public string src3;       //资源3
        public string ukey;       //唯一Key
        public string Tid;       //数据唯一标识
        public string mediaName;	//媒体账户名
        public string channelName;	//渠道账户名
        public string accname;    //账户名称
        public int accid;         //账户ID
        public bool updateConflict; //遇到冲突时候是否保存创意
        public int tag;           //临时列
    }
}
