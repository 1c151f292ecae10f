/*
 * Holds the fixed user-facing Chinese message texts for the crawler library as readonly instance
 * fields, grouped by region: rank optimization results, automatic bidding errors, crawler log
 * messages, page fetch failures and shared account or server errors. The constructor is private
 * and the fields are instance members, so callers reach the texts only through the single object
 * that GetInstance returns. Nothing is assigned after construction, so the fields behave as shared
 * constants.
 */
namespace CrawlerLibrary.Utility
{
    /// <summary>
    /// 错误容器类
    /// </summary>
    public class ErrorContainer
    {
        /// <summary>
        /// Private, so no second object can be built from outside.
        /// </summary>
        private ErrorContainer() { }
        /// <summary>
        /// Stays null until the first GetInstance call creates the object.
        /// </summary>
        private static ErrorContainer _errorContainer = null;

        /// <summary>
        /// Creates the instance on first use; every later call returns that same reference.
        /// </summary>
        public static ErrorContainer GetInstance()
        {
            if (_errorContainer == null)
                _errorContainer = new ErrorContainer();

            return _errorContainer;
        }

        #region 优化排名错误集合
        /// <summary>
        /// Messages for optimizing rank against a rival, such as the bid already at the maximum,
        /// the rival already passed, or the rival or our ad absent from the first page.
        /// </summary>
        public readonly string MaxBidLowerThanCurrentBidMsg = "出价大于等于最高出价，建议调高最高出价后再执行。";
        public readonly string HigherThanRivalMsg = "已超过竞争对手。";
        public readonly string RivalNotExistMsg = "对手不在首页，建议使用其他策略。"; 
        public readonly string NotExistTogetherMsg = "竞争对手和我方排名均不在首页。建议使用其他策略优化我方排名。";
        #endregion

        #region 自动优化排名时的常见错误类型
        /// <summary>
        /// Errors from automatic rank optimization; the fields with _keep, _opt and _old suffixes
        /// hold separate wordings for related outcomes such as reaching the maximum bid.
        /// </summary>
        public readonly string AdNotExistError = "我方不在首页。建议先使用其他策略优化排名。";
        public readonly string OriginalBidHigherError = "出价高于最高出价，建议调高最高出价后再执行。";
        public readonly string BaiduAPIError  = "连接百度服务器出错。";
        public readonly string ReachMaxBidError_keep = "已优化排名并达到最高出价，建议调高最高出价后再执行。";
        public readonly string BidTimeLimitError_opt = "已优化排名";
        public readonly string BidTimeLimitError_old = "最高出价设置过低，未能优化排名，已调回原价。建议调高最高出价后再执行。";
        public readonly string ReachMaxBidError_old = "最高出价设置过低，未能优化排名，已调回原价。建议调高最高出价后再执行";
        public readonly string BidZeroError = "当前出价低于或等于0，出价自动调整为原始出价。";
        public readonly string StepSizeZeroError = "调价步长为0。";
        public readonly string OriginalBidZeroError = "连接服务器出错，未能获取原始出价信息。";
        public readonly string MaxBidZeroError = "最高出价等于或小于0。";
        public readonly string GetBidError = "读取出价信息出错。";
        public readonly string SearchInvalidError = "该词搜索无效，建议先调至搜索有效后再执行。";
        public readonly string BidLowerThanStepError = "调价步长高于或等于现价。";

        public readonly string RivalNotExistIn3Pages = "竞争对手不在前三页。";
        public readonly string NotSetRivalError = "请设置竞争对手域名。";
        public readonly string DomainsNotExistIn3Pages = "竞争对手与我方均不在前三页。";
        /// <summary>
        /// The limit of 30 adjustments appears only in this text; the field itself enforces
        /// nothing.
        /// </summary>
        public readonly string BidTimeLimitError = "调价的次数超过30次，已达最大调价次数限制。";



        public readonly string BreakAllError = "被用户取消。";
        public readonly string AccessBaiduError = "连接百度服务器出错。";
        public readonly string UnAccessSpecifiedRankError = "无法到达指定排名。";
        public readonly string LocRivalReachMaxBid = "已接近竞争对手，建议调高最高出价再次执行。";
        #endregion

        #region 爬虫日志常用信息
        public readonly string AdInavailableError = "没有广告位，请稍候重试";
        public readonly string SpecPriceError = "修改出价失败，请稍后重试。";
        /// <summary>
        /// Unlike its neighbours, this value is a short plain token rather than a sentence.
        /// </summary>
        public readonly string ExceptionAbort = "abort";
        public readonly string CantFetchPosError = "无法获取排名";
        public readonly string UseMaxPrice = "系统优化，使用最高限价";
        public readonly string UseOriginalPrice = "根据设置使用原价";
        public readonly string OptimizePosition = "已优化至限价内最优排名";
        //Mobile
        public readonly string AdNotExistIn1stPage = "不在首页";
        public readonly string TryAgainLater = "首页无广告位";
        #endregion

        #region 抓取错误常用信息

        /// <summary>
        /// Numbered fetch failures: network trouble or too many requests, an invalid search, and a
        /// quality score of 1 or less.
        /// </summary>
        public readonly string FetchPageError1 = "网络异常或请求过于频繁，请稍后再试";
        public readonly string FetchPageError2 = "搜索无效";
        public readonly string FetchPageError3 = "质量度小于或等于1分";

        #endregion

        #region 公共错误类型

        public readonly string TextValidMsg = "请先验证百度账号";
        public readonly string UserPasswordError_baidu = "百度账号密码错误";
        public readonly string QuotaUsedUp = "今日竞价配额已用尽，竞价未完成";
        public readonly string ServerException = "抓取服务器异常";
        public readonly string ServerInternalError = "百度服务器异常，请稍后再试";

        #endregion
    }
}
