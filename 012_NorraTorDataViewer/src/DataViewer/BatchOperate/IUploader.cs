/*
 * Base for batch uploaders. Subclasses report text and progress counts through two events, find
 * accounts of the current user by media id and name, and turn plan arrays into dictionaries keyed
 * by plan name. The raise helpers do nothing when no handler is attached. ICreativeUploader adds
 * an abstract creative upload step that returns an int and reports success through a ref flag.
 */
using System.Collections.Generic;

using NorraTor.Common;
using NorraTor.Entity;


namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    internal abstract class IUploader
    {
        public int BatchLimit = 1000;

        public delegate void DelUI(string text);
        public delegate void ReportProgress(int cnt);

        public event DelUI AppendText;
        public event ReportProgress ReportProgressEventHandler;

        /// <summary>
        /// 获取账户
        /// </summary>
        /// <param name="media"></param>
        /// <param name="accname"></param>
        /// <returns></returns>
        protected TalneVan GetAccountInfo(int media,string accname)
        {
            TalneVan curAcc = null;
            // Linear scan of the current user's accounts. The first one with a matching media id
            // and an exactly equal name is returned; otherwise the result is null.
            foreach (TalneVan acc in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (acc.MediaId != media) continue;
                if (acc.Accname == accname)
                {
                    curAcc = acc;
                    break;
                }
            }

            return curAcc;
        }

        public void InvokeAppendText(string text)
        {
            // Raising is a no-op without subscribers, so subclasses can call it unconditionally.
            if (this.AppendText != null) this.AppendText(text);
        }

        public void ReportProgressValue(int cnt)
        {
            // Passes the count through unchanged; what it counts is up to the subscriber and the
            // caller.
            if (this.ReportProgressEventHandler != null) this.ReportProgressEventHandler(cnt);
        }

        protected string GetMedia(int media)
        {
            string mediaStr = "";

            // Only Baidu has a display name; any other media id gives an empty string.
            if (media == (int)MediaType.Baidu)
                mediaStr = "百度";

            return mediaStr;
        }

        protected string GetPauseDes(bool pause)
        {
            return pause ? "暂停" : "启用";
        }

        /// <summary>
        /// 计划转换
        /// </summary>
        /// <param name="curPlans"></param>
        /// <returns></returns>
        protected Dictionary<string, SEAPICommons.common.SEPlan> TransToPlanDic(SEAPICommons.common.SEPlan[] curPlans)
        {
            Dictionary<string, SEAPICommons.common.SEPlan> dict = new Dictionary<string, SEAPICommons.common.SEPlan>();
            // A null array yields an empty dictionary.
            if (curPlans != null)
            {
                foreach (SEAPICommons.common.SEPlan curPlan in curPlans)
                {
                    // Every plan is cast to SEPlanBaiduV2, so another plan type throws
                    // InvalidCastException. Two plans with the same PlanName make Add throw
                    // ArgumentException.
                    dict.Add(((SEAPICommons.common.SEPlanBaiduV2)curPlan).PlanName, curPlan);
                }
            }

            return dict;
        }
    }

    /// <summary>
    /// Subclasses implement UploadCreatives, which receives lists of creatives grouped under string
    /// keys and sets the ref flag to signal success alongside its int result.
    /// </summary>
    internal abstract class ICreativeUploader : IUploader
    {
        /// <summary>
        /// 修改创意
        /// </summary>
        /// <param name="accKwDic"></param>
        /// <param name="IsSucced"></param>
        /// <returns></returns>
        public abstract int UploadCreatives(Dictionary<string, List<SEAPICommons.common.SECreative>> accKwDic, ref bool IsSucced);        
    }

}
