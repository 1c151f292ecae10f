/*
 * Configuration record for a scheduled task: the job it runs, its parameter string, input file,
 * status, timeout, retry count and three custom fields. Each field starts at a sentinel so unset
 * values can be detected: null for references, SchedConst.INT_DEFAULT (-100) for ints and
 * SchedConst.NULL_DATETIME for times. Its key is a SchedKey, while TaskItem refers to
 * configurations by a string key.
 */
using System;
using System.Collections.Generic;
using DravaVo.Util;

namespace DravaVo.Entity
{
    public class TaskConfigItem
    {
        // schedule key
        private SchedKey taskConfKey = null;
        // 任务插件
        private string jobkey = null;
        // 任务参数
        private string paramStr = null;
        // 任务输入文件url
        private String inputFileUrl = null;
        // see TaskConfStatus
        private int status = SchedConst.INT_DEFAULT;
        // 描述
        private string description = null;
        /// <summary>
        /// Free-form custom fields, passed through the properties with no checks.
        /// </summary>
        private string cusP1 = null;
        private string cusP2 = null;
        private string cusP3 = null;

        // 单位为ms
        private int timeout = SchedConst.INT_DEFAULT;
        /// <summary>
        /// Both times stay at DateTime.MinValue until a caller sets them.
        /// </summary>
        private DateTime createTime = SchedConst.NULL_DATETIME;
        private DateTime updateTime = SchedConst.NULL_DATETIME;
        // 重试次数
        private int retryCount = SchedConst.INT_DEFAULT;



        public TaskConfigItem()
        {
        }

        /// <summary>
        /// Builds a new empty dictionary on each call, so callers may fill it without changing this
        /// item.
        /// </summary>
        public Dictionary<string, string> GetParsedParams()
        {
            return new Dictionary<string, string>();
        }



        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string CusP1
        {
            get { return cusP1; }
            set { cusP1 = value; }
        }
        public string CusP2
        {
            get { return cusP2; }
            set { cusP2 = value; }
        }
        public string CusP3
        {
            get { return cusP3; }
            set { cusP3 = value; }
        }
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        public string Jobkey
        {
            get { return jobkey; }
            set { jobkey = value; }
        }

        public string ParamStr
        {
            get { return paramStr; }
            set { paramStr = value; }
        }

        public string InputFileUrl
        {
            get { return inputFileUrl; }
            set { inputFileUrl = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public SchedKey TaskConfKey { get => taskConfKey; set => taskConfKey = value; }
        /// <summary>
        /// The default of -100 means no retry count has been set.
        /// </summary>
        public int RetryCount { get => retryCount; set => retryCount = value; }
    }


}
