/*
 * Abstract base for keyword bid updaters: subclasses implement the entry points by accounts, by
 * plans and by units, and report through two events. One event carries status text and the other
 * carries progress counts. Handlers are added and removed with a compare-and-swap loop, so
 * concurrent subscribers do not lose each other's handlers. InvokeOutputText and
 * ReportProgressValue fire those events from the running update. GetStrategy turns a price
 * strategy into the readable text that subclasses write into record rows.
 */
using System;
using System.Collections.Generic;

using System.Threading;
using System.Xml.Serialization;

using NorraTor.Function;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using NorraTor.Entity;

using System.Security;



namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    abstract class IKeywordPriceUpdate
    {
        public delegate void DelUI(string text);
        /// <summary>
        /// Backing delegate for OutputText; it is null while nothing is subscribed.
        /// </summary>
        event DelUI em;

        public event DelUI OutputText
        {
            // Reads the current delegate, builds the combined one and stores it only if the field
            // still holds what was read; if another thread changed the field, CompareExchange
            // returns the newer value and the loop retries from it.
            add
            {
                DelUI act = em;
                DelUI prev;
                do
                {
                    prev = act;
                    DelUI comb = (DelUI)System.Delegate.Combine(prev, value);
#pragma warning disable 0420
                    act = System.Threading.Interlocked.CompareExchange(ref em, comb, prev);
#pragma warning restore 0420
                } while (act != prev);
            }
            // Same retry loop using Delegate.Remove; removing a handler that was never added
            // leaves the list as it was.
            remove
            {
                DelUI act = em;
                DelUI prev;
                do
                {
                    prev = act;
                    DelUI remove = (DelUI)System.Delegate.Remove(prev, value);
#pragma warning disable 0420
                    act = System.Threading.Interlocked.CompareExchange(ref em, remove, prev);
#pragma warning restore 0420
                } while (act != prev);
            }



        }

        /// <summary>
        /// Does nothing when no handler is subscribed; handlers run synchronously on the calling
        /// thread.
        /// </summary>
        public void InvokeOutputText(string text)
        {
            if (em != null)
                em(text);
        }


        public delegate void ReportProgress(int cnt);
        /// <summary>
        /// Backing delegate for ReportProgressEventHandler; it is null while nothing is subscribed.
        /// </summary>
        event ReportProgress en;
        public event ReportProgress ReportProgressEventHandler
        {

            // Same compare-and-swap pattern as OutputText, applied to the progress delegate.
            add
            {
                ReportProgress act = en;
                ReportProgress prev;
                do
                {
                    prev = act;
                    ReportProgress comb = (ReportProgress)System.Delegate.Combine(prev, value);
#pragma warning disable 0420
                    act = System.Threading.Interlocked.CompareExchange(ref en, comb, prev);
#pragma warning restore 0420
                } while (act != prev);
            }

            remove
            {
                ReportProgress act = en;
                ReportProgress prev;
                do
                {
                    prev = act;
                    ReportProgress remove = (ReportProgress)System.Delegate.Remove(prev, value);
#pragma warning disable 0420
                    act = System.Threading.Interlocked.CompareExchange(ref en, remove, prev);
#pragma warning restore 0420
                } while (act != prev);
            }
        }

        /// <summary>
        /// Subclasses pass 1 for each finished account, plan or unit, so subscribers add up the
        /// counts.
        /// </summary>
        public void ReportProgressValue(int cnt)
        {
            if (en != null)
                en(cnt);
        }

        /// <summary>
        /// Each returns an int; the Baidu subclass always returns 0.
        /// </summary>
        public abstract int  UploadByAccounts(List<string> accounts);
        public abstract int UploadByPlans(Dictionary<string, List<PlanInfo>> plans);
        public abstract int UploadByUnits(Dictionary<string, List<UnitInfo>> units);
        /// <summary>
        /// 获取改词价的策略
        /// </summary>
        /// <param name="updatePriceType"></param>
        /// <returns></returns>
        public string GetStrategy(UpdatePriceType updatePriceType)
        {
            // A PriceType or Filter with no matching case leaves the empty string.
            string strategy = "";
            switch (updatePriceType.PriceType)
            {
                case UpdatePriceType.UpdateType.Price:
                    // Value is formatted unchanged in both branches, and 0 takes the 下降 branch.
                    if (updatePriceType.Value > 0)
                        strategy = string.Format("上涨{0}元", updatePriceType.Value);
                    else
                        strategy = string.Format("下降{0}元", updatePriceType.Value);

                    break;

                case UpdatePriceType.UpdateType.Percentage:
                    if (updatePriceType.Value > 0)
                        strategy = string.Format("上涨{0}%", updatePriceType.Value);
                    else
                        strategy = string.Format("下降{0}%", updatePriceType.Value);

                    break;

                case UpdatePriceType.UpdateType.Specify:
                    switch (updatePriceType.Filter)
                    {
                        case UpdatePriceType.FiltType.ALL:
                            strategy = string.Format("指定为{0}元", updatePriceType.Value);
                            break;

                        case UpdatePriceType.FiltType.LARGE:
                            // The filtered forms name both the threshold FiltValue and the target
                            // Value.
                            strategy = string.Format("将出价大于{0}的词出价调整为{1}元", updatePriceType.FiltValue, updatePriceType.Value);
                            break;

                        case UpdatePriceType.FiltType.LARGEEQUAL:
                            strategy = string.Format("将出价大于等于{0}的词出价调整为{1}元", updatePriceType.FiltValue, updatePriceType.Value);
                            break;

                        case UpdatePriceType.FiltType.LESS:
                            strategy = string.Format("将出价小于{0}的词出价调整为{1}元", updatePriceType.FiltValue, updatePriceType.Value);
                            break;

                        case UpdatePriceType.FiltType.LESSEQUAL:
                            strategy = string.Format("将出价小于等于{0}的词出价调整为{1}元", updatePriceType.FiltValue, updatePriceType.Value);
                            break;
                    }
                    break;
            }
            return strategy;
        }
    }
}
