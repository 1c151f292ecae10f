using System;
using System.Collections.Generic;
using AGAPI = NorraTor.RENTETIX;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// What the SEM tools share: the rows of the current run (baseAGSEMToolList), the pause and stop
    /// switches the page sets, the API of the single account when not in multi-account mode, and the
    /// checks every keyword passes before and during a run.
    /// </summary>
    public class BaseSEMTool
    {
        /// <summary>Most passes one keyword may run in one task.</summary>
        public const int MaxRunNo = 500;

        public static List<AGSEMTool> baseAGSEMToolList = new List<AGSEMTool>();
        public static List<int> seTypeList = new List<int>();
        public static string taskName = string.Empty;
        public static int finishedNum = 0;
        public static volatile bool pauseTask_Price = false;
        public static volatile bool stopTask_Price = false;
        /// <summary>True when rows belong to several accounts (each row's API is looked up by account name).</summary>
        public static bool IsMultiAccount = false;
        /// <summary>The API of the one account when IsMultiAccount is false.</summary>
        public static AGAPI.AGAPI agAPI = null;

        protected object globalLock = new object();

        /// <summary>
        /// True when the row cannot run (no account, plan, unit or keyword); Msg then says why.
        /// </summary>
        protected bool CheckTaskData(AGSEMTool tool)
        {
            if (tool == null) return true;
            if (string.IsNullOrEmpty(tool.AccountName) && IsMultiAccount)
            {
                tool.Msg = string.Format("第{0}行：账户为空！", tool.LineNo);
                return true;
            }
            if (string.IsNullOrEmpty(tool.Plan) || string.IsNullOrEmpty(tool.Unit) || string.IsNullOrEmpty(tool.KeyWord))
            {
                tool.Msg = string.Format("第{0}行：计划、单元或关键词为空！", tool.LineNo);
                return true;
            }
            return false;
        }

        /// <summary>True (and the row marked done) once the row has run MaxRunNo passes.</summary>
        protected bool TaskRunMax(AGSEMTool tool)
        {
            if (tool.RunNo < MaxRunNo) return false;
            lock (globalLock)
            {
                tool.Msg = string.Format("{0} 已达到最大执行次数{1}！", tool.KeyWord, MaxRunNo);
                tool.Status = "完成";
            }
            return true;
        }
    }
}
