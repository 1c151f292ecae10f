/*
 * Holds the base result record for an operation or file import: a result type, two message
 * strings, the line number of a failing row, and success, failure and error counts. NegativeInfo
 * and TabsInfo inherit it, so each of their items carries its own outcome. Messages start null,
 * LineNum -1 and every count 0, so a fresh object reports no result yet.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// 操作信息类
    /// </summary>
    public class OperateInfo
    {
        public OperateInfo()
        {
        }

        /// <summary>
        /// Null rather than an empty string marks that no result was ever set.
        /// </summary>
        private string opResult = null;
        /// <summary>
        /// 返回操作结果类型
        /// </summary>
        public string OperateResult
        {
            set
            {
                this.opResult = value;
            }
            get
            {
                return this.opResult;
            }
        }

        //操作消息
        private string opMsg = null;
        /// <summary>
        /// 返回操作的消息
        /// </summary>
        public string OperateMsg
        {
            set
            {
                this.opMsg = value;
            }
            get
            {
                return this.opMsg;
            }
        }

        //操作消息
        private string opMsg1 = null;
        /// <summary>
        /// 返回操作的消息
        /// </summary>
        public string OperateMsg1
        {
            set
            {
                this.opMsg1 = value;
            }
            get
            {
                return this.opMsg1;
            }
        }

        //行号
        private int lineNum = -1;
        /// <summary>
        /// 当前导入文件出错的行数
        /// </summary>
        public int LineNum
        {
            // LineNum starts at -1, so a real line number of 0 or 1 stays distinct from having no
            // failing line.
            set
            {
                this.lineNum = value;
            }
            get
            {
                return this.lineNum;
            }
        }

        //成功的记录数
        private int succeedNum = 0;
        /// <summary>
        /// 当前导入成功的记录数
        /// </summary>
        public int SucceedNum
        {
            // SucceedNum, FailNum and ErrorNum are kept separately. Nothing here adds them up or
            // checks that their total equals the number of rows read.
            set
            {
                this.succeedNum = value;
            }
            get
            {
                return this.succeedNum;
            }
        }

        //失败的记录数
        private int failNum = 0;
        /// <summary>
        /// 当前导入失败的记录数
        /// </summary>
        public int FailNum
        {
            set
            {
                this.failNum = value;
            }
            get
            {
                return this.failNum;
            }
        }

        //出错的记录数
        private int errorNum = 0;
        /// <summary>
        /// 当前导入出错的记录数
        /// </summary>
        public int ErrorNum
        {
            set
            {
                this.errorNum = value;
            }
            get
            {
                return this.errorNum;
            }
        }
    }
}
