/*
 * Runs one customer's traffic query and folds each result row into the caller's dictionary of
 * report rows. The column names of the first row decide which fields are read and which get
 * defaults. Account, media, channel, plan and user names come from the passed dictionaries and the
 * media and channel caches. Each row is keyed through FormatDataCreator.GetKey: a new key inserts
 * the row, and an existing key has the row's counts and visit-weighted averages added into the
 * stored row. The same dictionary instance is changed and returned, the reader and connection are
 * closed on every path, and any exception is logged and rethrown.
 */
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;

namespace CustomerReportWebServiceV4.operation
{
    public class PvRateFormatManager
    {
        /// <summary>
        /// Supplies the merge key for each row and the two-decimal formatting used for the merged
        /// averages.
        /// </summary>
        private FormatDataCreator fdc = new FormatDataCreator();
        /// <summary>
        /// pv被格式化成为数据列表
        /// </summary>
        public Dictionary<string, NewReportDataRes> PvFormat(string sql, int cid, ReportOption option, Dictionary<string, NewReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            // Dic must not be null, since its Count and entries are used directly. resultDic ends
            // up as the same Dic instance, not a copy.
            Dictionary<string, NewReportDataRes> resultDic = new Dictionary<string, NewReportDataRes>();
            // Maps each column name of the result set to true. ContainsKey on it tells whether the
            // query selected a column, because most fields are read only when their column exists.
            Dictionary<string, bool> styleDic = new Dictionary<string, bool>();
            MySqlDataReader reader = null;
            MySqlConnection conn = null;
            // Counts the rows read, for the closing log line only.
            int sum_num = 0;
            try
            {
                string diff_name = string.Empty;
                Global.log.Info("NewReportManager---PvRateFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + "；开始获取流量数据");
                // The connection is chosen by customer id, so the SQL must target tables reachable
                // from that customer's connection.
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

                while (reader.Read())
                {
                    sum_num++;
                    // 动态构建一个列名是否存在的字典
                    if (styleDic.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            styleDic[reader.GetName(i)] = true;
                        }
                    }
                    NewReportDataRes data = new NewReportDataRes();
                    data.startDate = option.startDate; // 初始化起始时间
                    data.endDate = option.endDate; // 初始化结束时间
                    CommonMethod method = new CommonMethod();
                    // dateline is read without a styleDic check, so every query given to this
                    // method must return a dateline column. GetStartAndEnd is called twice and
                    // must return at least two values: the first becomes startDiff and the second
                    // endDiff.
                    data.startDiff = method.GetStartAndEnd(Convert.ToDateTime(reader["dateline"]), option).ToArray()[0];
                    data.endDiff = method.GetStartAndEnd(Convert.ToDateTime(reader["dateline"]), option).ToArray()[1];
                    data.cid = cid; // 客户ID
                    // 收益类型设置为0
                    data.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        data.rev[i] = 0;
                    }
                    // A NULL createtime reads as an empty string and leaves createTime unassigned.
                    // A missing column sets DateTime.MinValue. updatetime below follows the same
                    // rule.
                    if (styleDic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            data.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        data.createTime = DateTime.MinValue;
                    }

                    if (styleDic.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            data.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        data.updateTime = DateTime.MinValue;
                    }
                    if (styleDic.ContainsKey("accid"))
                    {
                        // A value that fails to parse leaves accid at 0. The name lookup is
                        // skipped for 0 or -1 and when the account dictionary is empty.
                        Int32.TryParse(reader["accid"].ToString(), out data.accid);
                        if (data.accid != 0 && data.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            data.accname = accountDic.GetAccountName(data.accid);
                        }
                    }
                    else
                    {
                        // A missing accid column marks the row with -1 and "--", and the media and
                        // channel lookup below is then skipped.
                        data.accid = -1;
                        data.accname = "--";
                    }

                    string mediaName = "未知媒体";
                    string channelName = "未知渠道";
                    // Every accid except -1 goes through the lookup, including 0 from a failed
                    // parse. When a cache returns null, the default media or channel name is kept.
                    if (data.accid != -1)
                    {
                        data.medialid = accountDic.GetMediaId(data.accid);
                        data.channelid = accountDic.GetChannelId(data.accid);
                        Media media = CustomerReportWebServiceV4.Cache.MediaCache.GetInstance().Get(data.medialid.ToString());
                        if (media != null)
                        {
                            mediaName = media.MediaName;
                        }

                        Channel channel = CustomerReportWebServiceV4.Cache.ChannelCache.GetInstance().Get(data.channelid.ToString());
                        if (channel != null)
                        {
                            channelName = channel.ChannelName;
                        }
                    }
                    data.medianame = mediaName;
                    data.channelname = channelName;

                    // When a descriptive column is missing, des1 to des5 and searchword become
                    // null, while seid becomes an empty string.
                    if (styleDic.ContainsKey("des1"))
                    {
                        data.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        data.des1 = null;
                    }

                    if (styleDic.ContainsKey("des2"))
                    {
                        data.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        data.des2 = null;
                    }
                    if (styleDic.ContainsKey("des3"))
                    {
                        data.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        data.des3 = null;
                    }
                    if (styleDic.ContainsKey("des4"))
                    {
                        data.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        data.des4 = null;
                    }
                    if (styleDic.ContainsKey("des5"))
                    {
                        data.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        data.des5 = null;
                    }
                    if (styleDic.ContainsKey("searchword"))
                    {
                        data.searchword = reader["searchword"].ToString();
                    }
                    else
                    {
                        data.searchword = null;
                    }
                    if (styleDic.ContainsKey("seid"))
                    {
                        data.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        data.seid = string.Empty;
                    }
                    // planname 计划id对应名称;
                    if (styleDic.ContainsKey("src1"))
                    {
                        data.src1 = reader["src1"].ToString();
                        if (planDic.planDic.ContainsKey(data.src1))
                        {
                            // The plan info is a '$'-separated string with at least four parts:
                            // region target, schedule time, a numeric price ratio, and budget
                            // offline time. For example, "r$s$1.5$t" gives priceratio 1.5. Fewer
                            // parts, or a non-numeric third part, throws and ends the whole read
                            // through the catch below.
                            string plan_info = planDic.GetPlanInfo(data.src1);
                            data.regiontarget = plan_info.Split('$')[0];
                            data.scheduletime = plan_info.Split('$')[1];
                            data.priceratio = Double.Parse(plan_info.Split('$')[2]);
                            data.budgetofflinetime = plan_info.Split('$')[3];
                        }
                    }
                    else
                    {
                        data.src1 = null;
                    }

                    if (styleDic.ContainsKey("src2"))
                    {
                        data.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        data.src2 = null;
                    }

                    if (styleDic.ContainsKey("src3"))
                    {
                        data.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        data.src3 = null;
                    }

                    if (styleDic.ContainsKey("uid"))
                    {
                        Int32.TryParse(reader["uid"].ToString(), out data.uid);
                        // uname falls back to "--" when uid is 0 or -1, when the user dictionary
                        // is empty, or when the id is not in it. A missing uid column sets uid to
                        // -1 and leaves uname untouched.
                        if (data.uid != 0 && data.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(data.uid))
                            {
                                data.uname = uDic.GetUName(data.uid);
                            }
                            else
                            {
                                data.uname = "--";
                            }
                        }
                        else
                        {
                            data.uname = "--";
                        }
                    }
                    else
                    {
                        data.uid = -1;
                    }

                    // Below the IDEA level, device 2 is stamped directly, because combined-device
                    // queries do not select a device column. Any other device requires the query
                    // to return one.
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            data.device = 2;
                        }
                        else
                        {
                            Int32.TryParse(reader["device"].ToString(), out data.device);
                        }
                    }
                    if (styleDic.ContainsKey("matchtype"))
                    {
                        Int32.TryParse(reader["matchtype"].ToString(), out data.matchType);
                    }

                    if (styleDic.ContainsKey("avgbid"))
                    {
                        Double.TryParse(Convert.ToDouble(reader["avgbid"].ToString()).ToString("F2"), out data.bid);
                    }

                    if (styleDic.ContainsKey("avgqs"))
                    {
                        Double.TryParse(Convert.ToDouble(reader["avgqs"].ToString()).ToString("F2"), out data.qs);
                    }

                    if (styleDic.ContainsKey("avgmqs"))
                    {
                        Double.TryParse(Convert.ToDouble(reader["avgmqs"].ToString()).ToString("F2"), out data.mqs);
                    }
                    if (styleDic.ContainsKey("pause"))
                    {
                        Int32.TryParse(reader["pause"].ToString(), out data.pause);
                    }
                    else
                    {
                        // Missing pause, status and srcid columns give -1, while the URL fields
                        // below default to empty strings.
                        data.pause = -1;
                    }
                    if (styleDic.ContainsKey("status"))
                    {
                        Int32.TryParse(reader["status"].ToString(), out data.status);
                    }
                    else
                    {
                        data.status = -1;
                    }
                    if (styleDic.ContainsKey("srcid"))
                    {
                        Int32.TryParse(reader["srcid"].ToString(), out data.revSrcId);
                    }
                    else
                    {
                        data.revSrcId = -1;
                    }
                    if (styleDic.ContainsKey("kwurl"))
                    {
                        data.kwurl = reader["kwurl"].ToString();
                    }
                    else
                    {
                        data.kwurl = "";
                    }

                    if (styleDic.ContainsKey("kwtrackingurl"))
                    {
                        data.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        data.kwtrackingurl = "";
                    }
                    if (styleDic.ContainsKey("murl"))
                    {
                        data.murl = reader["murl"].ToString();
                    }
                    else
                    {
                        data.murl = "";
                    }
                    if (styleDic.ContainsKey("mtrackingurl"))
                    {
                        data.mtrackingurl = reader["mtrackingurl"].ToString();
                    }
                    else
                    {
                        data.mtrackingurl = "";
                    }
                    if (styleDic.ContainsKey("ideaurl"))
                    {
                        data.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        data.ideaurl = "";
                    }
                    if (styleDic.ContainsKey("mideatrackingurl"))
                    {
                        data.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        data.mideatrackingurl = "";
                    }
                    if (styleDic.ContainsKey("mideaurl"))
                    {
                        data.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        data.mideaurl = "";
                    }

                    // 过来报告参数的表的列名称
                    if (styleDic.ContainsKey("pv"))
                    {
                        Int32.TryParse(reader["pv"].ToString(), out data.pv);
                    }
                    else
                    {
                        data.pv = 0;
                    }


                    if (styleDic.ContainsKey("entryvisit"))
                    {
                        Int32.TryParse(reader["entryvisit"].ToString(), out data.entryvisit);
                    }
                    else
                    {
                        data.entryvisit = 0;
                    }

                    if (styleDic.ContainsKey("uv"))
                    {
                        Int32.TryParse(reader["uv"].ToString(), out data.da_uv);
                    }
                    else
                    {
                        data.da_uv = 0;
                    }
                    if (styleDic.ContainsKey("nuv"))
                    {
                        Int32.TryParse(reader["nuv"].ToString(), out data.nuv);
                    }
                    else
                    {
                        data.nuv = 0;
                    }
                    if (styleDic.ContainsKey("ip"))
                    {
                        Int32.TryParse(reader["ip"].ToString(), out data.ip);
                    }
                    else
                    {
                        data.ip = 0;
                    }

                    if (styleDic.ContainsKey("bounce"))
                    {
                        Int32.TryParse(reader["bounce"].ToString(), out data.bounce);
                        if (data.entryvisit != 0)
                        {
                            data.bouncerate = data.bounce / data.entryvisit;
                        }
                        else
                        {
                            data.bouncerate = 0;
                        }
                    }
                    else
                    {
                        data.bounce = 0;
                    }

                    // Recomputes the bounce rate in floating point, whatever was set above, e.g.
                    // bounce 3 and entryvisit 4 give 0.75. Zero visits give 0.
                    data.bouncerate = data.entryvisit == 0 ? 0 : (float)((data.bounce * 1.0) / data.entryvisit);

                    if (styleDic.ContainsKey("pagenum"))
                    {
                        float.TryParse(reader["pagenum"].ToString(), out data.pagenum);
                    }
                    else
                    {
                        data.pagenum = 0;
                    }

                    // pagenum arrives as a summed page count and is turned into pages per visit
                    // rounded to two decimals, e.g. 10 pages over 3 visits gives 3.33. Zero visits
                    // give 0.
                    float.TryParse((data.entryvisit == 0 ? 0 : data.pagenum / data.entryvisit).ToString("F2"), out data.pagenum);

                    if (styleDic.ContainsKey("avgduration"))
                    {
                        float.TryParse(reader["avgduration"].ToString(), out data.avgduration);
                    }
                    else
                    {
                        data.avgduration = 0;
                    }

                    Global.log.Info("PvRateFormatManager avgduration=" + data.avgduration);
                    // Rounds the weighted duration from the query to two decimals, logging it
                    // before and after.
                    float.TryParse(Math.Round(data.avgduration, 2).ToString(), out data.avgduration);
                    Global.log.Info("PvRateFormatManager end avgduration=" + data.avgduration);

                    if (styleDic.ContainsKey("planseid"))
                    {
                        data.planseid = reader["planseid"].ToString();
                    }
                    else
                    {
                        data.planseid = "";
                    }

                    if (styleDic.ContainsKey("unitseid"))
                    {
                        data.unitseid = reader["unitseid"].ToString();
                    }
                    else
                    {
                        data.unitseid = "";
                    }
                    // The key decides which rows merge. Rows from this query, or from rows already
                    // in Dic, that map to the same key are combined below.
                    string key = fdc.GetKey(option, data, true);
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // pv is summed first. It does not feed the weighted averages, so its
                            // place in the order does not matter.
                            Dic[key].pv = data.pv + Dic[key].pv;
                            if (Dic[key].entryvisit == 0)
                            {
                                // When the stored row has no visits yet, the weighted formula
                                // would give no weight to its old values, so the new row's
                                // averages are taken as they are.
                                Dic[key].pagenum = data.pagenum;
                                Dic[key].avgduration = data.avgduration;
                            }
                            else
                            {
                                // Each average is weighted by entryvisit before the counts are
                                // summed: a stored 2.00 over 4 visits plus a new 5.00 over 2
                                // visits gives (8+10)/6 = 3.00.
                                Dic[key].pagenum = (float)fdc.FloatFormat((Dic[key].entryvisit + data.entryvisit) == 0 ? 0 : ((Dic[key].pagenum * Dic[key].entryvisit) + (data.pagenum * data.entryvisit)) / (Dic[key].entryvisit + data.entryvisit), "F2");
                                Dic[key].avgduration = (float)fdc.FloatFormat((Dic[key].entryvisit + data.entryvisit) == 0 ? 0 : ((Dic[key].avgduration * Dic[key].entryvisit) + (data.avgduration * data.entryvisit)) / (Dic[key].entryvisit + data.entryvisit), "F2");
                            }
                            // entryvisit must be updated only after both weighted averages,
                            // because they need the stored visit count before it grows.
                            Dic[key].entryvisit = data.entryvisit + Dic[key].entryvisit;
                            Dic[key].da_uv = data.da_uv + Dic[key].da_uv;
                            Dic[key].nuv = data.nuv + Dic[key].nuv;
                            Dic[key].ip = data.ip + Dic[key].ip;
                            Dic[key].bounce = data.bounce + Dic[key].bounce;
                            // The rate is taken from the summed bounce and visit counts, not by
                            // averaging the two rates.
                            Dic[key].bouncerate = Dic[key].entryvisit == 0 ? 0 : (float)((Dic[key].bounce * 1.0) / Dic[key].entryvisit);

                        }
                        else
                        {
                            // The row object itself is stored, so later rows with the same key
                            // change this instance in place.
                            Dic.Add(key, data);
                            Global.log.Info("NewReportManager---PvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                        }
                    }
                    else
                    {
                        // With an empty dictionary, every first row is inserted without a lookup.
                        Dic.Add(key, data);
                        Global.log.Info("NewReportManager---PvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                    }
                }
                Global.log.Info("NewReportManager---PvRateFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + "；执行SQL获取收益数据结束-sql=" + sql);
            }
            catch (Exception e)
            {
                Global.log.Error("NewReportManager---PvRateFormatManager---读取处理流量数据抛出异常 sql=" + sql, e);
                // A bare throw rethrows after logging and keeps the original stack trace for the
                // caller.
                throw;
            }
            finally
            {
                // The reader is closed before its connection, on both the success path and the
                // exception path.
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + ",End sql , fetched data count=" + sum_num);
            // Returns the caller's own dictionary, now holding both the merged rows and the newly
            // inserted ones.
            resultDic = Dic;
            return resultDic;
        }

    }
}
