/*
 * Reads the rows of one traffic query from the customer's MySQL connection, turns each row into a
 * DspReportDataRes and merges it into the caller's dictionary under a key from FormatDataCreator.
 * Which optional columns exist is learned from the first row, so one method serves queries with
 * different column sets; absent columns get fixed defaults such as null, empty, 0 or -1. Account,
 * media, channel, user and plan details come from the passed lookup objects and the media and
 * channel caches. A row whose key is already stored adds its counts to that entry, with per-visit
 * averages weighted by entry visits. The reader and connection are closed after success and after
 * failure.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 计费引擎投放数据处理
    /// </summary>
    public class DspPvRateFormatManager
    {

        /// <summary>
        /// Shared by every call on this instance: it builds each row's dictionary key and rounds
        /// the merged averages.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();

        public DspPvRateFormatManager()
        {
        }
        /// <summary>
        /// 处理流量数据("Dsp","dspautov35_pvratereport2_2012")
        /// </summary>
        public Dictionary<string, DspReportDataRes> PvFormat(string sql, int cid, ReportOption option, Dictionary<string, DspReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            // The caller's Dic is filled in place and is what gets returned; this new dictionary
            // is replaced by it at the end.
            Dictionary<string, DspReportDataRes> ret = new Dictionary<string, DspReportDataRes>();

            //构建返回结果字典
            Dictionary<string, bool> DicStruct = new Dictionary<string, bool>();
            // Declared outside the try block so the finally block can close whichever of them was
            // opened, even when the query throws.
            MySqlDataReader dr = null;
            MySqlConnection Connection = null;

            // Counts the rows read; it is used only in the closing log line.
            int i = 0;
            try
            {
                string driver = string.Empty;

                Global.log.Info("NewReportManager---DspPvRateFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取流量数据");

                Connection = ConnectionFactory.GetInstance().CreateCidConnection(cid);

                // Runs the caller's SQL as plain text with no parameters, so the text must already
                // be complete.
                dr = MySqlHelperBase.ExcuteReader(Connection, CommandType.Text, sql,null);//提高查询速度

                while (dr.Read())
                {
                    i++;

                    // Column names are captured once, from the first row, into DicStruct, and
                    // every later ContainsKey test relies on them, because indexing the reader by
                    // a column the query did not select would throw. With no rows the loop never
                    // runs and Dic comes back unchanged.
                    if (DicStruct.Count == 0)
                    {
                        for (int h = 0; h < dr.FieldCount; h++)
                        {
                            DicStruct[dr.GetName(h)] = true;
                        }
                    }

                    DspReportDataRes d = new DspReportDataRes();
                    d.startDate = option.startDate;

                    d.endDate = option.endDate;

                    CommonMethod method = new CommonMethod();
                    // GetStartAndEnd is given the row's dateline and the report options; element 0
                    // of its result becomes startDiff and element 1 becomes endDiff, so every
                    // query read here needs a dateline column.
                    d.startDiff = method.GetStartAndEnd(Convert.ToDateTime(dr["dateline"]), option).ToArray()[0];
                    d.endDiff = method.GetStartAndEnd(Convert.ToDateTime(dr["dateline"]), option).ToArray()[1];

                    d.cid = cid;
                    // One zeroed slot per revenue column (revNum of them); nothing in this method
                    // writes to them.
                    d.rev = new double[revNum];
                    for (int g = 0; g < revNum; g++)
                    {
                        d.rev[g] = 0;
                    }

                    // When the column exists but holds an empty value, createTime keeps its
                    // default; DateTime.MinValue is set only when the column is absent. updatetime
                    // follows the same pattern.
                    if (DicStruct.ContainsKey("createtime"))
                    {
                        if (!String.IsNullOrEmpty(dr["createtime"].ToString()))
                        {
                            d.createTime = Convert.ToDateTime(dr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        d.createTime = DateTime.MinValue;
                    }
                    if (DicStruct.ContainsKey("updatetime"))
                    {
                        if (!String.IsNullOrEmpty(dr["updatetime"].ToString()))
                        {
                            d.updateTime = Convert.ToDateTime(dr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        d.updateTime = DateTime.MinValue;
                    }
                    if (DicStruct.ContainsKey("accid"))
                    {
                        // A value that fails to parse leaves accid at 0; the name lookup is
                        // skipped for 0, for -1 and when no accounts are loaded, and accname is
                        // then left unset.
                        int.TryParse(dr["accid"].ToString(), out d.accid);
                        if (d.accid != 0 && d.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            d.accname = accountDic.GetAccountName(d.accid);
                        }
                    }
                    else
                    {
                        // -1 marks a missing account column and is what skips the media and
                        // channel lookups below; an accid of 0 from a failed parse still goes
                        // through them.
                        d.accid = -1;
                        d.accname = "--";
                    }
                    Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    if (d.accid != -1)
                    {
                        d.medialid = accountDic.GetMediaId(d.accid);
                        d.channelid = accountDic.GetChannelId(d.accid);
                        media = Cache.MediaCache.GetInstance().Get(d.medialid.ToString());
                        channel = Cache.ChannelCache.GetInstance().Get(d.channelid.ToString());

                    }
                    // A cache miss or a missing account yields the fixed unknown-media and
                    // unknown-channel labels.
                    d.medianame = media != null ? media.MediaName : "未知媒体";
                    d.channelname = channel != null ? channel.ChannelName : "未知渠道";

                    // Absent text columns are set to null, except seid, which becomes an empty
                    // string.
                    if (DicStruct.ContainsKey("des1"))
                    {
                        d.des1 = dr["des1"].ToString();
                    }
                    else
                    {
                        d.des1 = null;
                    }
                    if (DicStruct.ContainsKey("des2"))
                    {
                        d.des2 = dr["des2"].ToString();
                    }
                    else
                    {
                        d.des2 = null;
                    }
                    if (DicStruct.ContainsKey("des3"))
                    {
                        d.des3 = dr["des3"].ToString();
                    }
                    else
                    {
                        d.des3 = null;
                    }
                    if (DicStruct.ContainsKey("des4"))
                    {
                        d.des4 = dr["des4"].ToString();
                    }
                    else
                    {
                        d.des4 = null;
                    }
                    if (DicStruct.ContainsKey("des5"))
                    {
                        d.des5 = dr["des5"].ToString();
                    }
                    else
                    {
                        d.des5 = null;
                    }
                    if (DicStruct.ContainsKey("searchword"))
                    {
                        d.searchword = dr["searchword"].ToString();
                    }
                    else
                    {
                        d.searchword = null;
                    }
                    if (DicStruct.ContainsKey("seid"))
                    {
                        d.seid = dr["seid"].ToString();
                    }
                    else
                    {
                        d.seid = string.Empty;
                    }
                    if (DicStruct.ContainsKey("src1"))
                    {
                        d.src1 = dr["src1"].ToString();
                        // The plan info is one '$'-separated string read by position: region
                        // target, schedule time, price ratio and budget offline time. For example
                        // 'R$S$1.5$T' gives priceratio 1.5. Fewer than four parts, or a
                        // non-numeric third part, throws, and the catch below then ends the whole
                        // read.
                        if (planDic.planDic.ContainsKey(d.src1))
                        {
                            string taoRegion = planDic.GetPlanInfo(d.src1);
                            d.regiontarget = taoRegion.Split('$')[0];
                            d.scheduletime = taoRegion.Split('$')[1];
                            d.priceratio = double.Parse(taoRegion.Split('$')[2]);
                            d.budgetofflinetime = taoRegion.Split('$')[3];
                        }
                    }
                    else
                    {
                        d.src1 = null;
                    }
                    if (DicStruct.ContainsKey("src2"))
                    {
                        d.src2 = dr["src2"].ToString();
                    }
                    else
                    {
                        d.src2 = null;
                    }
                    if (DicStruct.ContainsKey("src3"))
                    {
                        d.src3 = dr["src3"].ToString();
                    }
                    else
                    {
                        d.src3 = null;
                    }
                    // uname falls back to '--' when uid is 0, -1 or unparsable, when the user
                    // dictionary is empty, or when the uid is not in it; when the uid column is
                    // absent, uid is -1 and uname is left unset.
                    if (DicStruct.ContainsKey("uid"))
                    {
                        int.TryParse(dr["uid"].ToString(), out d.uid);
                        if (d.uid != 0 && d.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(d.uid))
                            {
                                d.uname = uDic.GetUName(d.uid);
                            }
                            else
                            {
                                d.uname = "--";
                            }

                        }
                        else
                        {
                            d.uname = "--";
                        }
                    }
                    else
                    {
                        d.uid = -1;
                    }
                    // Device is read only below the idea level, and there the row must have a
                    // device column. Option device 2 sets 2 without reading the row, which fits
                    // queries that leave device out of their grouping.
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            d.device = 2;
                        }
                        else
                        {
                            int.TryParse(dr["device"].ToString(), out d.device);
                        }
                    }
                    if (DicStruct.ContainsKey("matchtype"))
                    {
                        int.TryParse(dr["matchtype"].ToString(), out d.matchType);
                    }
                    if (DicStruct.ContainsKey("avgbid"))
                    {
                        if (!String.IsNullOrEmpty(dr["avgbid"].ToString()))
                        {
                            double.TryParse(Convert.ToDouble(dr["avgbid"].ToString()).ToString("F2"), out d.bid);
                        }
                    }
                    if (DicStruct.ContainsKey("avgqs"))
                    {
                        if (!String.IsNullOrEmpty(dr["avgqs"].ToString()))
                        {
                            double.TryParse(Convert.ToDouble(dr["avgqs"].ToString()).ToString("F2"), out d.qs);
                        }
                    }
                    if (DicStruct.ContainsKey("avgmqs"))
                    {
                        if (!String.IsNullOrEmpty(dr["avgmqs"].ToString()))
                        {
                            double.TryParse(Convert.ToDouble(dr["avgmqs"].ToString()).ToString("F2"), out d.mqs);
                        }
                    }
                    // Absent pause, status and srcid columns become -1, which stays distinct from
                    // a parsed 0.
                    if (DicStruct.ContainsKey("pause"))
                    {
                        int.TryParse(dr["pause"].ToString(), out d.pause);
                    }
                    else
                    {
                        d.pause = -1;
                    }
                    if (DicStruct.ContainsKey("status"))
                    {
                        int.TryParse(dr["status"].ToString(), out d.status);
                    }
                    else
                    {
                        d.status = -1;
                    }
                    if (DicStruct.ContainsKey("srcid"))
                    {
                        int.TryParse(dr["srcid"].ToString(), out d.revSrcId);
                    }
                    else
                    {
                        d.revSrcId = -1;
                    }
                    // Absent URL columns become empty strings, not null.
                    if (DicStruct.ContainsKey("kwurl"))
                    {
                        d.kwurl = dr["kwurl"].ToString();
                    }
                    else
                    {
                        d.kwurl = "";
                    }
                    if (DicStruct.ContainsKey("kwtrackingurl"))
                    {
                        d.kwtrackingurl = dr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        d.kwtrackingurl = "";
                    }
                    if (DicStruct.ContainsKey("murl"))
                    {
                        d.murl = dr["murl"].ToString();
                    }
                    else
                    {
                        d.murl = "";
                    }
                    if (DicStruct.ContainsKey("mtrackingurl"))
                    {
                        d.mtrackingurl = dr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        d.mtrackingurl = "";
                    }
                    if (DicStruct.ContainsKey("ideaurl"))
                    {
                        d.ideaurl = dr["ideaurl"].ToString();
                    }
                    else
                    {
                        d.ideaurl = "";
                    }
                    if (DicStruct.ContainsKey("mideatrackingurl"))
                    {
                        d.mideatrackingurl = dr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        d.mideatrackingurl = "";
                    }
                    if (DicStruct.ContainsKey("mideaurl"))
                    {
                        d.mideaurl = dr["mideaurl"].ToString();
                    }
                    else
                    {
                        d.mideaurl = "";
                    }
                    // Absent count columns give 0, and so does a value int.TryParse cannot read.
                    if (DicStruct.ContainsKey("pv"))
                    {
                        int.TryParse(dr["pv"].ToString(), out d.pv);
                    }
                    else
                    {
                        d.pv = 0;
                    }
                    if (DicStruct.ContainsKey("entryvisit"))
                    {
                        int.TryParse(dr["entryvisit"].ToString(), out d.entryvisit);
                    }
                    else
                    {
                        d.entryvisit = 0;
                    }
                    if (DicStruct.ContainsKey("uv"))
                    {
                        int.TryParse(dr["uv"].ToString(), out d.da_uv);
                    }
                    else
                    {
                        d.da_uv = 0;
                    }
                    if (DicStruct.ContainsKey("nuv"))
                    {
                        int.TryParse(dr["nuv"].ToString(), out d.nuv);
                    }
                    else
                    {
                        d.nuv = 0;
                    }
                    if (DicStruct.ContainsKey("ip"))
                    {
                        int.TryParse(dr["ip"].ToString(), out d.ip);
                    }
                    else
                    {
                        d.ip = 0;
                    }
                    if (DicStruct.ContainsKey("bounce"))
                    {
                        int.TryParse(dr["bounce"].ToString(), out d.bounce);
                        d.bouncerate = d.entryvisit == 0 ? 0 : d.bounce / d.entryvisit;
                    }
                    else
                    {
                        d.bounce = 0;
                    }

                    // The rate is recomputed in floating point whether or not a bounce column
                    // exists: bounce 3 over entryvisit 4 gives 0.75, and zero entry visits give 0
                    // instead of a division by zero.
                    d.bouncerate = d.entryvisit == 0 ? 0 : (float)(d.bounce * 1.0 / d.entryvisit);

                    if (DicStruct.ContainsKey("pagenum"))
                    {
                        float.TryParse(dr["pagenum"].ToString(), out d.pagenum);
                    }
                    else
                    {
                        d.pagenum = 0;
                    }
                    // The row's pagenum arrives as a total; this turns it into pages per entry
                    // visit rounded to two places, so 10 pages over 4 entry visits gives 2.5, and
                    // no entry visits gives 0.
                    float.TryParse((d.entryvisit == 0 ? 0 : d.pagenum / d.entryvisit).ToString("F2"), out d.pagenum);

                    if (DicStruct.ContainsKey("avgduration"))
                    {
                        float.TryParse(dr["avgduration"].ToString(), out d.avgduration);
                    }
                    else
                    {
                        d.avgduration = 0;
                    }

                    Global.log.Info("DspPvRateFormatManager avgduration=" + d.avgduration);
                    // Rounds the duration to two places; the log lines on either side record the
                    // value before and after.
                    float.TryParse(Math.Round(d.avgduration, 2).ToString(), out d.avgduration);
                    Global.log.Info("DspPvRateFormatManager end avgduration=" + d.avgduration);

                    if (DicStruct.ContainsKey("cpm"))
                    {
                        if (!String.IsNullOrEmpty(dr["cpm"].ToString()))
                        {
                            double.TryParse(Convert.ToDouble(dr["cpm"].ToString()).ToString("F2"), out d.cpm);
                        }
                    }
                    else
                    {
                        // -1 marks a missing cpm column; a cpm column with an empty value leaves
                        // the default.
                        d.cpm = -1;
                    }

                    //构造用于返回的数据字典
                    string key = fdc.GetKey(option, d, true);//得到该行的KEY

                    // Both branches add an unseen key; the count check only avoids a lookup in an
                    // empty dictionary.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // Only the traffic counts and averages are merged; every other field
                            // of the stored entry, including rev and cpm, keeps the value from the
                            // first row stored under that key.
                            Dic[key].pv = d.pv + Dic[key].pv;

                            // When the stored entry has no entry visits, its averages are replaced
                            // by the new row's, since a weight of zero would drop them.
                            if (Dic[key].entryvisit == 0)
                            {
                                Dic[key].pagenum = d.pagenum;
                                Dic[key].avgduration = d.avgduration;
                            }
                            else
                            {
                                // Weighted by entry visits and computed before entryvisit is
                                // summed below, so the old weight is still in place: a stored 2.0
                                // over 10 visits and a new 3.0 over 30 give (20 + 90) / 40 = 2.75.
                                Dic[key].pagenum = (float)fdc.FloatFormat(((Dic[key].entryvisit + d.entryvisit == 0) ? 0 : ((Dic[key].pagenum * Dic[key].entryvisit + d.pagenum * d.entryvisit) / (Dic[key].entryvisit + d.entryvisit))), "F2");
                                Dic[key].avgduration = (float)fdc.FloatFormat(((Dic[key].entryvisit + d.entryvisit == 0) ? 0 : ((Dic[key].avgduration * Dic[key].entryvisit + d.avgduration * d.entryvisit) / (Dic[key].entryvisit + d.entryvisit))), "F2");
                            }
                            Dic[key].entryvisit = d.entryvisit + Dic[key].entryvisit;
                            Dic[key].da_uv = d.da_uv + Dic[key].da_uv;
                            Dic[key].nuv = d.nuv + Dic[key].nuv;
                            Dic[key].ip = d.ip + Dic[key].ip;
                            Dic[key].bounce = d.bounce + Dic[key].bounce;
                            // The rate is rebuilt from the summed bounce and entry visits rather
                            // than by averaging the two rates.
                            Dic[key].bouncerate = Dic[key].entryvisit == 0 ? 0 : (float)(Dic[key].bounce * 1.0 / Dic[key].entryvisit);
                        }
                        else
                        {
                            Dic.Add(key, d);
                            Global.log.Info("NewReportManager---DspPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                        }
                    }
                    else
                    {
                        Dic.Add(key, d);
                        Global.log.Info("NewReportManager---DspPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                    }
                }
                Global.log.Info("NewReportManager---DspPvRateFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束-sql=" + sql);
            }
            catch (System.Exception ex)
            {
                // Logged with the SQL and rethrown, so the caller sees the failure, and Dic may
                // already hold the rows merged before it.
                Global.log.Error("NewReportManager---DspPvRateFormatManager---读取处理流量数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure; the reader is closed before its connection.
                if (dr != null)
                {
                    dr.Close();
                }
                if (Connection != null)
                {
                    Connection.Close();
                }
            }
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + i);
            ret = Dic;
            return ret;
        }
    }
}
