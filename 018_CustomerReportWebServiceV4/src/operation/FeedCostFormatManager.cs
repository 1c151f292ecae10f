/*
 * Reads rows from a caller-supplied SQL query, run on the connection for one customer id, and
 * folds each row into the caller's dictionary. Each row becomes a FeedReportDataRes, keyed by
 * FormatDataCreator.GetKey. Column presence is recorded once from the first row. Absent optional
 * columns get fixed defaults of -1, null, empty string or zero instead of being read. Account,
 * user and plan details come from the AccountDic, UDic and PlanDic arguments, and media and
 * channel names come from the singleton caches. A row whose key already exists has its counts
 * summed and its cpc, ctr, roi and cpm recomputed from the totals, and the same dictionary
 * instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using CustomerReportWebServiceV4.Cache;
using Newtonsoft.Json.Linq;
using FennoRix.Entity;
using System.Threading;//加载命名空间

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 处理消费型数据
    /// </summary>
    public class FeedCostFormatManager
    {
        /// <summary>
        /// Builds grouping keys and rounds the derived ratios. One instance is reused for every row
        /// and every call on this manager.
        /// </summary>
        private FormatDataCreator fdc = new FormatDataCreator();
        /// <summary>
        /// 处理消费型数据
        /// </summary>
        public Dictionary<string, FeedReportDataRes> CostFormat(string sql, int cid, ReportOption option, Dictionary<string, FeedReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            DateTime dtstart = DateTime.Now;
            // RspRecords is replaced by Dic before returning, so the caller gets back the very
            // dictionary it passed in, now with this query's rows merged.
            Dictionary<string, FeedReportDataRes> RspRecords = new Dictionary<string, FeedReportDataRes>();
            // Set of column names in the result set. Every optional-field check below consults it
            // instead of probing the reader, and it stays empty when the query returns no rows.
            Dictionary<string, Boolean> columnNameDic = new Dictionary<string, bool>();//数据库查出字段存放寄存器
            MySqlDataReader mdr = null;
            MySqlConnection conn = null;
            // Counts rows read. It is used only in the final log line, not in the merge.
            int count = 0;
            List<FeedReportDataRes> res = new List<FeedReportDataRes>();
            try
            {
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据");
                // The connection is chosen by customer id. conn and mdr are declared outside the
                // try so that the finally block can close whichever of them was created, even if a
                // later step throws.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                mdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (mdr.Read())
                {
                    count++;
                    // Column names are captured only on the first row, because every row of one
                    // result set shares the same schema.
                    if (columnNameDic.Count == 0)
                    {
                        for (int i = 0; i < mdr.FieldCount; i++)
                        {
                            columnNameDic[mdr.GetName(i)] = true;
                        }
                    }

                    #region 解析list

                    FeedReportDataRes record = new FeedReportDataRes();
                    record.startDate = option.startDate;
                    record.endDate = option.endDate;
                    CommonMethod commonMethod = new CommonMethod();
                    // startDiff and endDiff are the first and second elements returned by
                    // GetStartAndEnd for this row's datetime and the report option. Unlike the
                    // optional columns, datetime is read without a presence check, and a null
                    // value makes Convert.ToDateTime throw, which aborts the whole read.
                    record.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(mdr["datetime"]), option).ToArray()[0];
                    record.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(mdr["datetime"]), option).ToArray()[1];
                    record.cid = cid;
                    // Every record gets a rev array of length revNum with all slots at 0. A revNum
                    // of 0 yields an empty array, and this method never fills the array.
                    record.rev = new double[revNum];
                    for (int j = 0; j < revNum; j++)
                    {
                        record.rev[j] = 0;
                    }
                    // When createtime exists but the value is empty (a database null prints as an
                    // empty string), createTime keeps the record's default. Only a missing column
                    // sets DateTime.MinValue. updatetime follows the same rule.
                    if (columnNameDic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(mdr["createtime"].ToString()))
                        {
                            record.createTime = Convert.ToDateTime(mdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        record.createTime = DateTime.MinValue;
                    }
                    if (columnNameDic.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(mdr["updatetime"].ToString()))
                        {
                            record.updateTime = Convert.ToDateTime(mdr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        record.updateTime = DateTime.MinValue;
                    }
                    if (columnNameDic.ContainsKey("accid"))
                    {
                        // TryParse leaves accid at 0 for an empty or non-numeric value. The name
                        // is looked up only for ids other than 0 and -1, and only when the account
                        // dictionary has entries. Otherwise accname keeps its default.
                        int.TryParse(mdr["accid"].ToString(), out record.accid);
                        if (record.accid != 0 && record.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            record.accname = accountDic.GetAccountName(record.accid);
                        }
                    }
                    else
                    {
                        record.accid = -1;
                        record.accname = "--";
                    }
                    Media media = null;
                    Channel channel = null;
                    // Media and channel are resolved for any accid except -1, including 0. The
                    // caches are keyed by the ids as strings, and a null result from either cache
                    // falls back to the placeholder names below.
                    if (record.accid != -1)
                    {
                        record.medialid = accountDic.GetMediaId(record.accid);
                        record.channelid = accountDic.GetChannelId(record.accid);
                        media = MediaCache.GetInstance().Get(record.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(record.channelid.ToString());
                    }
                    record.medianame = media == null ? "未知媒体" : media.MediaName;
                    record.channelname = channel == null ? "未知渠道" : channel.ChannelName;
                    // sumclick and sumimpression are read without a presence check. An unparsable
                    // value leaves click or imp at 0.
                    int.TryParse(mdr["sumclick"].ToString(), out record.click);
                    int.TryParse(mdr["sumimpression"].ToString(), out record.imp);
                    //设备
                    if (option.device == 2)
                    {
                        record.device = 2;
                    }
                    else
                    {
                        int.TryParse(mdr["device"].ToString(), out record.device);
                    }
                    double.TryParse((Convert.ToDouble(mdr["sumcost"].ToString()).ToString("F2")), out record.cost);
                    // cpc comes from totalCPC when that column exists, otherwise -1. Either value
                    // is overwritten if another row later merges into the same key.
                    if (columnNameDic.ContainsKey("totalCPC"))
                    {
                        double.TryParse((Convert.ToDouble(mdr["totalCPC"].ToString()).ToString("F2")), out record.cpc);
                    }
                    else
                    {
                        record.cpc = -1;
                    }
                    // avgposition is read without a presence check and rounded to two decimals
                    // like cost.
                    double.TryParse((Convert.ToDouble(mdr["avgposition"].ToString()).ToString("F2")), out record.position);
                    // uname becomes the looked-up name only when uid is not 0 or -1, the user
                    // dictionary is non-empty, and it contains the id. Every other case gives
                    // "--". When the column is absent, uid is -1 and uname is left untouched.
                    if (columnNameDic.ContainsKey("uid"))
                    {
                        int.TryParse(mdr["uid"].ToString(), out record.uid);
                        if (record.uid != 0 && record.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(record.uid))
                            {
                                record.uname = uDic.GetUName(record.uid);
                            }
                            else
                            {
                                record.uname = "--";
                            }
                        }
                        else
                        {
                            record.uname = "--";
                        }
                    }
                    else
                    {
                        record.uid = -1;
                    }
                    //uidCount
                    if (columnNameDic.ContainsKey("uidcount"))
                    {
                        int.TryParse(mdr["uidcount"].ToString(), out record.uidCount);
                    }
                    else
                    {
                        record.uidCount = 0;
                    }
                    if (columnNameDic.ContainsKey("matchtype"))
                    {
                        int.TryParse(mdr["matchtype"].ToString(), out record.matchType);
                    }
                    else
                    {
                        record.matchType = -1;
                    }
                    
                    //自定义
                    if (columnNameDic.ContainsKey("des1"))
                    {
                        record.des1 = mdr["des1"].ToString();
                    }
                    else
                    {
                        record.des1 = null;
                    }
                    if (columnNameDic.ContainsKey("des2"))
                    {
                        record.des2 = mdr["des2"].ToString();
                    }
                    else
                    {
                        record.des2 = null;
                    }
                    if (columnNameDic.ContainsKey("des3"))
                    {
                        record.des3 = mdr["des3"].ToString();
                    }
                    else
                    {
                        record.des3 = null;
                    }
                    if (columnNameDic.ContainsKey("des4"))
                    {
                        record.des4 = mdr["des4"].ToString();
                    }
                    else
                    {
                        record.des4 = null;
                    }
                    if (columnNameDic.ContainsKey("des5"))
                    {
                        record.des5 = mdr["des5"].ToString();
                    }
                    else
                    {
                        record.des5 = null;
                    }
                    if (columnNameDic.ContainsKey("src1"))
                    {
                        record.src1 = mdr["src1"].ToString();
                        //取计划相关的信息
                        if (planDic.planDic.ContainsKey(record.src1))
                        {
                            string planInfo = planDic.GetPlanInfo(record.src1);
                            // Fewer than four parts, or a non-numeric third part, throws inside
                            // this block. The error is logged and the row is kept, and fields
                            // assigned before the failing part keep their new values.
                            try
                            {
                                record.regiontarget = planInfo.Split('$')[0];//投放区域
                                record.scheduletime = planInfo.Split('$')[1];//投放时间段
                                record.priceratio = double.Parse(planInfo.Split('$')[2]);//溢价比例
                                record.budgetofflinetime = planInfo.Split('$')[3];//预算暂停时间
                            }
                            catch (Exception ex)
                            {
                                Global.log.Error("NewReportManager---FeedCostFormatManager---double.Parse异常 planInfo=" + planInfo, ex);
                            }
                        }
                    }
                    else
                    {
                        record.src1 = null;
                    }
                    if (columnNameDic.ContainsKey("src2"))
                    {
                        record.src2 = mdr["src2"].ToString();
                    }
                    else
                    {
                        record.src2 = null;
                    }
                    if (columnNameDic.ContainsKey("src3"))
                    {
                        record.src3 = mdr["src3"].ToString();
                    }
                    else
                    {
                        record.src3 = null;
                    }
                    if (columnNameDic.ContainsKey("ukey"))
                    {
                        record.ukey = mdr["ukey"].ToString();
                    }
                    else
                    {
                        record.ukey = null;
                    }
                    // seid defaults to an empty string rather than null when the column is
                    // missing.
                    if (columnNameDic.ContainsKey("seid"))
                    {
                        record.seid = mdr["seid"].ToString();
                    }
                    else
                    {
                        record.seid = string.Empty;
                    }
                    // avgbid, avgqs and avgmqs have no else branch. When a column is absent, bid,
                    // qs or mqs keeps the record's default value.
                    if (columnNameDic.ContainsKey("avgbid"))
                    {
                        double.TryParse((Convert.ToDouble(mdr["avgbid"].ToString()).ToString("F2")), out record.bid);
                    }
                    if (columnNameDic.ContainsKey("avgqs"))
                    {
                        double.TryParse((Convert.ToDouble(mdr["avgqs"].ToString()).ToString("F2")), out record.qs);
                    }
                    if (columnNameDic.ContainsKey("avgmqs"))
                    {
                        double.TryParse((Convert.ToDouble(mdr["avgmqs"].ToString()).ToString("F2")), out record.mqs);
                    }
                    // pause and status use -1 when their column is absent, keeping that case apart
                    // from a real value of 0.
                    if (columnNameDic.ContainsKey("pause"))
                    {
                        int.TryParse(mdr["pause"].ToString(), out record.pause);
                    }
                    else
                    {
                        record.pause = -1;
                    }

                    if (columnNameDic.ContainsKey("status"))
                    {
                        int.TryParse(mdr["status"].ToString(), out record.status);
                    }
                    else
                    {
                        record.status = -1;
                    }
                    // URL and seid-style text fields fall back to an empty string when their
                    // column is absent.
                    if (columnNameDic.ContainsKey("kwurl"))
                    {
                        record.kwurl = mdr["kwurl"].ToString();
                    }
                    else
                    {
                        record.kwurl = "";
                    }
                    if (columnNameDic.ContainsKey("murl"))
                    {
                        record.murl = mdr["murl"].ToString();
                    }
                    else
                    {
                        record.murl = "";
                    }
                    if (columnNameDic.ContainsKey("kwtrackingurl"))
                    {
                        record.kwtrackingurl = mdr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        record.kwtrackingurl = "";
                    }
                    if (columnNameDic.ContainsKey("mtrackingurl"))
                    {
                        record.mtrackingurl = mdr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        record.mtrackingurl = "";
                    }
                    if (columnNameDic.ContainsKey("ideaurl"))
                    {
                        record.ideaurl = mdr["ideaurl"].ToString();
                    }
                    else
                    {
                        record.ideaurl = "";
                    }
                    if (columnNameDic.ContainsKey("ideatrackingurl"))
                    {
                        record.ideatrackingurl = mdr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        record.ideatrackingurl = "";
                    }
                    if (columnNameDic.ContainsKey("mideaurl"))
                    {
                        record.mideaurl = mdr["mideaurl"].ToString();
                    }
                    else
                    {
                        record.mideaurl = "";
                    }
                    if (columnNameDic.ContainsKey("mideatrackingurl"))
                    {
                        record.mideatrackingurl = mdr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        record.mideatrackingurl = "";
                    }
                    if (columnNameDic.ContainsKey("planseid"))
                    {
                        record.planseid = mdr["planseid"].ToString();
                    }
                    else
                    {
                        record.planseid = "";
                    }
                    if (columnNameDic.ContainsKey("unitseid"))
                    {
                        record.unitseid = mdr["unitseid"].ToString();
                    }
                    else
                    {
                        record.unitseid = "";
                    }
                    //信息流数据
                    if (columnNameDic.ContainsKey("feedname"))
                    {
                        record.feedname = mdr["feedname"].ToString();
                    }
                    else
                    {
                        record.feedname = null;
                    }
                    if (columnNameDic.ContainsKey("title"))
                    {
                        record.title = mdr["title"].ToString();
                    }
                    else
                    {
                        record.title = null;
                    }
                    if (columnNameDic.ContainsKey("content"))
                    {
                        record.content = mdr["content"].ToString();
                    }
                    else
                    {
                        record.content = null;
                    }
                    if (columnNameDic.ContainsKey("pictures1"))
                    {
                        record.pictures1 = mdr["pictures1"].ToString();
                    }
                    else
                    {
                        record.pictures1 = null;
                    }
                    if (columnNameDic.ContainsKey("pictures2"))
                    {
                        record.pictures2 = mdr["pictures2"].ToString();
                    }
                    else
                    {
                        record.pictures2 = null;
                    }
                    if (columnNameDic.ContainsKey("pictures3"))
                    {
                        record.pictures3 = mdr["pictures3"].ToString();
                    }
                    else
                    {
                        record.pictures3 = null;
                    }
                    if (columnNameDic.ContainsKey("feedurl"))
                    {
                        record.feedurl = mdr["feedurl"].ToString();
                    }
                    else
                    {
                        record.feedurl = null;
                    }
                    // cpm comes from its column when present, otherwise -1. It is recomputed from
                    // summed cost and impressions if another row merges into the same key.
                    if (columnNameDic.ContainsKey("cpm"))
                    {
                        double.TryParse((Convert.ToDouble(mdr["cpm"].ToString()).ToString("F2")), out record.cpm);
                    }
                    else
                    {
                        record.cpm = -1;
                    }
                    if (columnNameDic.ContainsKey("download"))
                    {
                        // Int64.Parse throws on an empty or non-numeric value. The empty catch
                        // then leaves download at the record's default, and the row is still kept.
                        try
                        {
                            record.download = Int64.Parse(mdr["download"].ToString());
                        }
                        catch { }
                    }
                    else
                    {
                        record.download = 0;
                    }
                    if (columnNameDic.ContainsKey("biztype"))
                    {
                        record.biztype = mdr["biztype"].ToString();
                    }
                    else
                    {
                        record.biztype = "";
                    }
                    if (columnNameDic.ContainsKey("adspec"))
                    {
                        record.adspec = mdr["adspec"].ToString();
                    }
                    else
                    {
                        record.adspec = "";
                    }
                    if (columnNameDic.ContainsKey("billingtype"))
                    {
                        record.billingtype = mdr["billingtype"].ToString();
                    }
                    else
                    {
                        record.billingtype = "";
                    }
                    if (columnNameDic.ContainsKey("auditstatus"))
                    {
                        record.auditstatus = mdr["auditstatus"].ToString();
                    }
                    else
                    {
                        record.auditstatus = "";
                    }
                    if (columnNameDic.ContainsKey("materialstyle"))
                    {
                        record.materialstyle = mdr["materialstyle"].ToString();
                    }
                    else
                    {
                        record.materialstyle = "";
                    }
                    if (columnNameDic.ContainsKey("apppackage"))
                    {
                        record.apppackage = mdr["apppackage"].ToString();
                    }
                    else
                    {
                        record.apppackage = "";
                    }
                    if (columnNameDic.ContainsKey("sts"))
                    {
                        record.sts = mdr["sts"].ToString();
                    }
                    else
                    {
                        record.sts = "";
                    }
                    if (columnNameDic.ContainsKey("sbf"))
                    {
                        record.sbf = mdr["sbf"].ToString();
                    }
                    else
                    {
                        record.sbf = "";
                    }
                    // price follows the same pattern. A parse failure is swallowed, and price
                    // keeps the record's default.
                    if (columnNameDic.ContainsKey("price"))
                    {
                        try
                        {
                            record.price = float.Parse(mdr["price"].ToString());
                        }
                        catch { }
                    }
                    else
                    {
                        record.price = 0;
                    }
                    if (columnNameDic.ContainsKey("activatedcount"))
                    {
                        // TryParse sets acc to 0 on failure, so an unparsable activatedcount
                        // counts as 0.
                        Int64 acc = 0;
                        Int64.TryParse(mdr["activatedcount"].ToString(), out acc);
                        record.activatedcount = acc;
                    }
                    else
                    {
                        record.activatedcount = 0;
                    }
                    #endregion

                    // The key decides grouping: rows producing the same key are merged into one
                    // entry. Which record fields form the key is defined by GetKey with this
                    // option and the true flag.
                    string key = fdc.GetKey(option, record, true);

                    //合并字典
                    if (Dic.Count > 0)
                    {
                        // On a key match, uidCount, cost, click, imp, download and activatedcount
                        // are summed. The ratios are recomputed from the summed totals rather than
                        // averaged. Fields not touched here, such as position, bid, names and the
                        // text fields, keep the values of the first row stored under the key.
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].uidCount = Dic[key].uidCount + record.uidCount;
                            Dic[key].cost = Dic[key].cost + record.cost;
                            Dic[key].click = Dic[key].click + record.click;
                            Dic[key].imp = Dic[key].imp + record.imp;
                            // cpc is cost over clicks at two decimals, so cost 10 and 4 clicks
                            // give 2.50, and 0 clicks give 0. ctr is clicks over impressions at
                            // four decimals, so 3 clicks and 200 impressions give 0.0150, and 0
                            // impressions give 0.
                            Dic[key].cpc = fdc.FloatFormat((Dic[key].click == 0 ? 0 : (Dic[key].cost / Dic[key].click)), "F2");//cpc
                            Dic[key].ctr = fdc.FloatFormat((Dic[key].imp == 0 ? 0 : ((double)Dic[key].click / (double)Dic[key].imp)), "F4");//ctr
                            // roi divides the stored entry's orev, which this method never
                            // changes, by the summed cost. A total cost of 0 gives 0.
                            Dic[key].roi = fdc.FloatFormat((Dic[key].cost == 0 ? 0 : (Dic[key].orev / Dic[key].cost)), "F2");//roi
                            // updateTime keeps the later of the two timestamps. createTime stays
                            // as it was on the first row stored under the key.
                            Dic[key].updateTime = record.updateTime > Dic[key].updateTime ? record.updateTime : Dic[key].updateTime;
                            // For example, cost 30 and imp 400 give 30 * 1000 / 400, which is 75.00 at
                            // F2.
                            Dic[key].cpm = fdc.FloatFormat((Dic[key].imp == 0 ? 0 : (Dic[key].cost * 1000 / (double)Dic[key].imp)), "F2");//cpm = cost*1000/imp
                            Dic[key].download = Dic[key].download + record.download;
                            Dic[key].activatedcount = Dic[key].activatedcount + record.activatedcount;
                        }
                        else
                        {
                            // The first row for a key is stored as-is. Its cpc and cpm come from
                            // the columns or -1, and ctr and roi keep their defaults until a
                            // second row with the same key triggers a recompute.
                            Dic.Add(key, record);
                        }
                    }
                    else
                    {
                        Dic.Add(key, record);
                    }
                }
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
                // The reader is closed once all rows are read. The finally block also closes the
                // reader and the connection on both the success path and the failure path.
                mdr.Close();
            }
            catch (Exception ex)
            {
                // The SQL text is logged and the exception is rethrown with its original stack.
                // Rows merged into Dic before the failure remain there, so the caller's dictionary
                // may be partly updated.
                Global.log.Error("NewReportManager---FeedCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                if (mdr != null)
                    mdr.Close();
                if (conn != null)
                    conn.Close();
            }
            // The returned object is the caller's Dic, so repeated calls with the same dictionary
            // accumulate results across several queries.
            RspRecords = Dic;
            Global.log.Info("NewReportManager---FeedCostFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + count);
            return RspRecords;
        }
    }
}
