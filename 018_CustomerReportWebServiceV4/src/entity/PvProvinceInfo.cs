namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// pv starts at -1, which tells a value never filled apart from a real count of zero.
    /// </summary>
    public class PvProvinceInfo
    {
        /// <summary>
        /// 地域
        /// </summary>
        public string province = string.Empty;
        /// <summary>
        /// PV量
        /// </summary>
        public int pv = -1;
    }
}
