/*
 * Carries the outcome of one job run: a code, a success message, an error message and a result
 * file location.
 */
using DravaVo.Util;

namespace DravaVo.Entity
{
    /// <summary>
    /// 任务执行返回结果
    /// </summary>
    public class JobResult
    {

        // see JobResCode
        private int retCode = SchedConst.INT_DEFAULT;

        // retMsg 成功的返回信息
        private string retMsg = null;
        // err msg
        private string errMsg = null;
        // result file建议分隔符, param split using comma
        string fileUrl = null;


        /// <summary>
        /// Starts at SchedConst.INT_DEFAULT (-100), which differs from every JobResCode value, so a
        /// code that was never set can be told apart.
        /// </summary>
        public int RetCode
        {
            get { return retCode; }
            set { retCode = value; }
        }

        public string RetMsg
        {
            get { return retMsg; }
            set { retMsg = value; }
        }

        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        public string FileUrl { get => fileUrl; set => fileUrl = value; }
    }
}
