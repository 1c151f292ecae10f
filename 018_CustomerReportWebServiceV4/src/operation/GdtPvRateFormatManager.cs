/*
 * Turns the rows of a per-customer traffic query into GdtReportDataRes records and merges them
 * into a dictionary that the caller supplies, keyed by report dimensions. PvFormat opens a
 * connection for the cid and reads the rows one by one. For each row it fills the optional fields
 * only when that column is in the result set, and uses defaults otherwise. It also adds account,
 * media, channel, user and plan details from the supplied lookup dictionaries and caches. A record
 * whose key is new is inserted, while a record whose key is already present has its counts summed
 * and its per-visit averages recombined, weighted by entry visits. The dictionary passed in is
 * changed in place and returned, so calling the method again with the same dictionary adds several
 * queries into one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using Media = FennoRix.Entity.Media;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class GdtPvRateFormatManager
    {
            /// <summary>
            /// Supplies the grouping key for each record and the two-decimal formatting used when
            /// merging averages.
            /// </summary>
            private FormatDataCreator fdc = new FormatDataCreator();

        public GdtPvRateFormatManager()
        {
          
        }



        /// <summary>
        /// Preconditions: sql must return a dateline column, and also a device column unless the
        /// stat level is IDEA or option.device is 2; every other column is optional. revNum sets
        /// the length of each new record's rev array. Dic must not be null, because it is both
        /// updated and returned. Any failure while reading or parsing is logged with the SQL and
        /// rethrown after the reader and connection are closed.
        /// </summary>
        public Dictionary<string, GdtReportDataRes> PvFormat(String sql, int cid, ReportOption option,
            Dictionary<string, GdtReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
           
            
            Dictionary<string, GdtReportDataRes> result = new Dictionary<string, GdtReportDataRes>();
            // Filled once from the first row's column names, and checked before every later
            // optional read, because reading an absent column by name from the reader throws.
            Dictionary<string, Boolean> dfield = new Dictionary<string, bool>(); //存放当前获取的数据集中包括的所有列
            MySqlDataReader reader = null;
            MySqlConnection conn = null;
            // Logged only when reading finishes, since a rethrown exception skips the final log
            // line.
            int count = 0;
            try
            {
                Global.log.Info("NewReportManager---GdtPvRateFormatManager---当前线程名称："+Thread.CurrentThread.ManagedThreadId+"；开始获取流量数据");
                // The connection is chosen per customer id, so the SQL runs against that
                // customer's database.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null);
                // With no rows, dfield stays empty, Dic is returned unchanged and count stays 0.
                while (reader.Read())
                {
                    count++;
                    //通过一条数据获取当前查询的所有列及数量
                    if (dfield.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            dfield[reader.GetName(i)] = true;
                        }
                    }
                    GdtReportDataRes res = new GdtReportDataRes();
                    res.startDate = option.startDate;
                    res.endDate = option.endDate;
                    //添加时差
                    var cmethod = new CommonMethod();
                    // The start and end offsets come from elements 0 and 1 of GetStartAndEnd for
                    // this row's dateline. The dateline column is read without a presence check.
                    res.startDiff = cmethod.GetStartAndEnd(Convert.ToDateTime(reader["dateline"]), option).ToArray()[0];
                    res.endDiff = cmethod.GetStartAndEnd(Convert.ToDateTime(reader["dateline"]), option).ToArray()[1];

                    res.cid = cid;
                    // Revenue slots sized by revNum, all starting at zero; this method never fills
                    // them.
                    res.rev = new double[revNum];
                    //为返回结果初始化数据
                    for (int i = 0; i < revNum; i++)
                    {
                        res.rev[i] = 0;
                    }
                    // A createtime column that is present but empty leaves createTime unset. Only
                    // an absent column gets DateTime.MinValue, and updatetime follows the same
                    // rule.
                    if (dfield.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            res.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        res.createTime = DateTime.MinValue;
                    }
                    if (dfield.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            res.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        res.updateTime = DateTime.MinValue;
                    }
                    if (dfield.ContainsKey("accid"))
                    {
                        // A non-numeric accid parses to 0. The name is looked up only for ids
                        // other than 0 and -1, and only when the account dictionary has entries.
                        int.TryParse(reader["accid"].ToString(), out res.accid);
                        if (res.accid != 0 && res.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            res.accname = accountDic.GetAccountName(res.accid);
                        }
                    }
                    else
                    {
                        // -1 marks a missing account column and makes the code below skip the
                        // media and channel lookup.
                        res.accid = -1;
                        res.accname = "--";
                    }
                    Media media = null;
                    Channel channel = null;
                    // An accid of 0 from a failed parse still goes through this lookup; only -1
                    // skips it. A null cache result falls back to the placeholder names below.
                    if (res.accid != -1)
                    {
                        res.medialid = accountDic.GetMediaId(res.accid);
                        res.channelid = accountDic.GetChannelId(res.accid);

                        media = MediaCache.GetInstance().Get(res.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(res.channelid.ToString());
                    }                    
                    res.medianame = media == null ? "未知媒体" : media.MediaName;
                    res.channelname = channel == null ? "未知渠道" : channel.ChannelName;
                    // Text descriptor columns default to null when absent, while seid below
                    // defaults to an empty string.
                    if (dfield.ContainsKey("des1"))
                    {
                        res.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        res.des1 = null;
                    }

                    if (dfield.ContainsKey("des2"))
                    {
                        res.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        res.des2 = null;
                    }
                    if (dfield.ContainsKey("des3"))
                    {
                        res.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        res.des3 = null;
                    }
                    if (dfield.ContainsKey("des4"))
                    {
                        res.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                           res.des4 = null;
                    }
                 
                    if (dfield.ContainsKey("des5"))
                    {
                        res.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        res.des5 = null;
                    }
                    if (dfield.ContainsKey("searchword"))
                    {
                        res.searchword = reader["searchword"].ToString();
                    }
                    else
                    {
                        res.searchword = null;
                    }
                    if (dfield.ContainsKey("seid"))
                    {
                        res.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        res.seid = string.Empty;
                    }
                    if (dfield.ContainsKey("src1"))
                    {
                        res.src1 = reader["src1"].ToString();
                        // Plan info is a '$'-separated string read by position: region target,
                        // schedule time, price ratio and budget offline time. Fewer than four
                        // parts, or a third part that is not a number, throws, which ends the
                        // whole call through the catch below.
                        if (planDic.planDic.ContainsKey(res.src1))
                        {
                            var onePlanInfo = planDic.GetPlanInfo(res.src1);
                            res.regiontarget = onePlanInfo.Split('$')[0];
                            res.scheduletime = onePlanInfo.Split('$')[1];
                            res.priceratio = double.Parse(onePlanInfo.Split('$')[2]);
                            res.budgetofflinetime = onePlanInfo.Split('$')[3];
                        }
                    }
                    else
                    {
                        res.src1 = null;
                    }

                    if (dfield.ContainsKey("src2"))
                    {
                        res.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        res.src2 = null;
                    }
                    if (dfield.ContainsKey("src3"))
                    {
                        res.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        res.src3 = null;
                    }
                    // uname is "--" unless uid is nonzero, is not -1, and is found in a non-empty
                    // user dictionary. With no uid column, uid becomes -1 and uname is not set.
                    if (dfield.ContainsKey("uid"))
                    {
                        int.TryParse(reader["uid"].ToString(), out res.uid);
                        if (res.uid != 0 && res.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(res.uid))
                            {
                                res.uname = uDic.GetUName(res.uid);
                            }
                            else
                            {
                                res.uname = "--";
                            }
                        }
                        else
                        {
                            res.uname = "--";
                        }
                    }
                    else
                    {
                        res.uid = -1;
                    }
                    // At IDEA level device is left untouched. At other levels, option.device 2
                    // forces every row to 2 without reading the column; any other value reads
                    // device from the row, and a failed parse gives 0.
                    if (option.reportStatLevel != entity.ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            res.device = 2;
                        }
                        else
                        {
                            int.TryParse(reader["device"].ToString(), out  res.device);
                        }
                    }
                   

                    if (dfield.ContainsKey("matchtype"))
                    {
                        int.TryParse(reader["matchtype"].ToString(), out  res.matchType);
                    }
                    // Averages are rounded to two decimals by formatting with F2 and parsing the
                    // text back, so 1.236 becomes 1.24. A value that is present but empty leaves
                    // the field unset. qs and mqs below work the same way.
                    if (dfield.ContainsKey("avgbid"))
                    {
                        if (!string.IsNullOrEmpty(reader["avgbid"].ToString()))
                            double.TryParse(Convert.ToDouble(reader["avgbid"].ToString()).ToString("F2"), out  res.bid);
                    }

                    if (dfield.ContainsKey("avgqs"))
                    {
                        if (!string.IsNullOrEmpty(reader["avgqs"].ToString()))
                            double.TryParse(Convert.ToDouble(reader["avgqs"].ToString()).ToString("F2"), out  res.qs);
                    }
                    if (dfield.ContainsKey("avgmqs"))
                    {
                        if (!string.IsNullOrEmpty(reader["avgmqs"].ToString()))
                            double.TryParse(Convert.ToDouble(reader["avgmqs"].ToString()).ToString("F2"), out  res.mqs);
                    }
                    // In pause, status and revSrcId, -1 means the column was absent, which keeps
                    // it apart from a parsed 0.
                    if (dfield.ContainsKey("pause"))
                    {
                        int.TryParse(reader["pause"].ToString(), out  res.pause);
                    }
                    else
                    {
                        res.pause = -1;
                    }
                    if (dfield.ContainsKey("status"))
                    {
                        int.TryParse(reader["status"].ToString(), out  res.status);
                    }
                    else
                    {
                        res.status = -1;
                    }
                    if (dfield.ContainsKey("srcid"))
                    {
                        int.TryParse(reader["srcid"].ToString(), out  res.revSrcId);
                    }
                    else
                    {
                        res.revSrcId = -1;
                    }
                    // URL columns default to an empty string when absent.
                    if (dfield.ContainsKey("kwurl"))
                    {
                        res.kwurl=reader["kwurl"].ToString();
                    }
                    else
                    {
                        res.kwurl = "";

                    }
                    if (dfield.ContainsKey("kwtrackingurl"))
                    {
                        res.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        res.kwtrackingurl = "";
                      
                    }
                    if (dfield.ContainsKey("murl"))
                    {
                        res.murl = reader["murl"].ToString();
                    }
                        else
                    {
                        res.murl = "";

                    }
                    if (dfield.ContainsKey("mtrackingurl"))
                    {
                        res.mtrackingurl= reader["mtrackingurl"].ToString();
                    }
                    else
                    {
                        res.mtrackingurl = "";
                      
                    }
                    if (dfield.ContainsKey("ideaurl"))
                    {
                        res.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        res.ideaurl = "";
                      
                    }
                    if (dfield.ContainsKey("mideatrackingurl"))
                    {
                        res.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        res.mideatrackingurl = "";
                    }
                    if (dfield.ContainsKey("mideaurl"))
                    {
                        res.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        res.mideaurl = "";
                    }
                    // Traffic counts default to 0 when the column is absent, and a failed parse
                    // also gives 0.
                    if (dfield.ContainsKey("pv"))
                    {
                        int.TryParse(reader["pv"].ToString(), out  res.pv);
                    }
                    else
                    {
                        res.pv = 0;
                    }
                    if (dfield.ContainsKey("entryvisit"))
                    {
                        int.TryParse(reader["entryvisit"].ToString(), out  res.entryvisit);
                    }
                    else
                    {
                        res.entryvisit = 0;
                    }
                    if (dfield.ContainsKey("uv"))
                    {
                        int.TryParse(reader["uv"].ToString(), out  res.da_uv);
                    }
                    else
                    {
                        res.da_uv =  0;
                    }
                    if (dfield.ContainsKey("nuv"))
                    {
                        int.TryParse(reader["nuv"].ToString(), out  res.nuv);
                    }
                    else
                    {
                        res.nuv = 0;
                    }

                    if (dfield.ContainsKey("ip"))
                    {
                        int.TryParse(reader["ip"].ToString(), out  res.ip);
                    }
                    else
                    {
                        res.ip = 0;
                    }

                    if (dfield.ContainsKey("bounce"))
                    {
                        int.TryParse(reader["bounce"].ToString(), out  res.bounce);
                        res.bouncerate = res.entryvisit == 0 ? 0 : res.bounce / res.entryvisit;
                    }
                    else
                    {
                        res.bounce = 0;
                    }
                    // Bounce rate as a floating-point fraction of entry visits: bounce 5 over
                    // entryvisit 20 gives 0.25. Zero entry visits give 0.
                    res.bouncerate = res.entryvisit == 0 ? 0 : (float)(res.bounce * 1.0 / res.entryvisit);

                    if (dfield.ContainsKey("pagenum"))
                    {
                        float.TryParse(reader["pagenum"].ToString(), out  res.pagenum);
                    }
                    else
                    {
                        res.pagenum =  0;
                    }
                    // The column value is divided by entry visits and rounded to two decimals:
                    // pagenum 50 over entryvisit 20 gives 2.50. Zero entry visits give 0.
                    float.TryParse((res.entryvisit == 0 ? 0 : res.pagenum / res.entryvisit).ToString("F2"), out res.pagenum);
                    if (dfield.ContainsKey("avgduration"))
                    {
                        float.TryParse(reader["avgduration"].ToString(), out  res.avgduration);

                    }
                    else
                    {
                        res.avgduration = 0;
                    }
                // Logged before and after rounding so the raw and stored durations can be
                // compared.
                Global.log.Info("GdtPvRateFormatManager avgduration="+res.avgduration);
                    // Rounded to two decimals, so 3.14159 becomes 3.14. Unlike pagenum, it is not
                    // divided by entry visits, so the column is taken as already averaged.
                    float.TryParse(Math.Round(res.avgduration,2).ToString(),out res.avgduration);
                Global.log.Info("GdtPvRateFormatManager end avgduration=" + res.avgduration);

                    // cpm is -1 when the column is absent; a value that is present but empty
                    // leaves it unset.
                    if (dfield.ContainsKey("cpm"))
                    {
                        if (!string.IsNullOrEmpty(reader["cpm"].ToString()))
                            double.TryParse(Convert.ToDouble(reader["cpm"].ToString()).ToString("F2"), out res.cpm);
                    }
                    else
                    {
                        res.cpm = -1;
                    }
                    if (dfield.ContainsKey("ad1seid"))
                    {
                        res.ad1seid = reader["ad1seid"].ToString();
                    }
                    else
                    {
                        res.ad1seid = "";
                    }

                    if (dfield.ContainsKey("ad2seid"))
                    {
                        res.ad2seid = reader["ad2seid"].ToString();
                    }
                    else
                    {
                        res.ad2seid = "";
                    }
                    if (dfield.ContainsKey("ad3seid"))
                    {
                        res.ad3seid = reader["ad3seid"].ToString();
                    }
                    else
                    {
                        res.ad3seid = "";
                    }

                    // Rows with equal keys collapse into one dictionary entry. The key depends on
                    // the option and on the record's dimension fields.
                    string key = fdc.GetKey(option, res, true);

                    // Both the empty-dictionary path and the missing-key path insert this row's
                    // record object itself, so it becomes the accumulator for later rows with the
                    // same key.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].pv = res.pv + Dic[key].pv;
                            // When the stored entry has no entry visits, its pagenum and
                            // avgduration are replaced by this row's values instead of being
                            // averaged. pv is summed in either case.
                            if (Dic[key].entryvisit == 0)
                            {
                                Dic[key].pagenum = res.pagenum;
                                Dic[key].avgduration = res.avgduration;
                            }
                            else
                            {
                                // Weighted average by entry visits, formatted to two decimals.
                                // Stored 2.0 over 10 visits and row 4.0 over 30 visits give (20 +
                                // 120) / 40 = 3.5, and avgduration is combined the same way. This
                                // must run before entryvisit is summed below, or the row's weight
                                // would be counted twice.
                                Dic[key].pagenum =
                                    (float)
                                        fdc.FloatFormat(
                                            Dic[key].entryvisit + res.entryvisit == 0
                                                ? 0
                                                : (Dic[key].pagenum*Dic[key].entryvisit + res.pagenum*res.entryvisit)/
                                                  (Dic[key].entryvisit + res.entryvisit),
                                            "F2");
                                Dic[key].avgduration =
                                    (float)
                                        fdc.FloatFormat(
                                            Dic[key].entryvisit + res.entryvisit == 0
                                                ? 0
                                                : (Dic[key].avgduration*Dic[key].entryvisit +
                                                   res.avgduration*res.entryvisit)/
                                                  (Dic[key].entryvisit + res.entryvisit),
                                            "F2");
                            }
                            // Counts are summed after the averages so the weights above use the
                            // old stored visits. Bounce rate is then recomputed from the summed
                            // totals, so 5/20 and 3/30 give 8/50 = 0.16.
                            Dic[key].entryvisit = res.entryvisit + Dic[key].entryvisit;
                            Dic[key].da_uv = res.da_uv + Dic[key].da_uv;
                            Dic[key].nuv = res.nuv + Dic[key].nuv;
                            Dic[key].ip = res.ip + Dic[key].ip;
                            Dic[key].bounce = res.bounce + Dic[key].bounce;
                            Dic[key].bouncerate = Dic[key].entryvisit == 0 ? 0 : (float)(Dic[key].bounce*1.0/Dic[key].entryvisit);
                        }
                        else
                        {
                            Dic.Add(key, res);
                            Global.log.Info("NewReportManager---GdtPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                        }
                    }
                    else
                    {
                        Dic.Add(key, res);
                       Global.log.Info("NewReportManager---GdtPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                    }
                }
                Global.log.Info("NewReportManager---GdtPvRateFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；执行SQL获取收益数据结束-sql="+sql);
            }
            catch (Exception ex)
            {
                // Logged with the SQL and rethrown, so the caller sees the original exception. Dic
                // may already hold rows that were merged before the failure.
                Global.log.Error("NewReportManager---GdtPvRateFormatManager---读取处理流量数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                // Reader and connection are closed on every path, the reader first, even when an
                // exception is propagating.
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + ",End sql , fetched data count=" + count);
            // Returns the same dictionary instance that was passed in, now holding the merged
            // rows.
            result = Dic;
            return result;
        }




    }
}
