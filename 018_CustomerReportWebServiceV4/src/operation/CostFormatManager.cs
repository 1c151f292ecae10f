/*
 * Reads cost report rows from a per-customer MySQL database and merges them into a dictionary of
 * report entries supplied by the caller. CostFormat opens a connection for the cid and runs the
 * given SQL. It turns each row into a NewReportDataRes, filling an optional field only when the
 * result set has a column of that name and using default markers otherwise. Account, media,
 * channel, user and plan names come from the passed-in dictionaries and from the media and channel
 * caches. Each entry is keyed by FormatDataCreator.GetKey, and a row whose key already exists is
 * summed into the existing entry, whose derived rates are then recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using System.Data;
using CustomerReportWebServiceV4.Cache;
using FennoRix.Entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    public class CostFormatManager
    {
        /// <summary>
        /// One FormatDataCreator per manager, used both to build the merge key for each row and to
        /// round the recomputed rates.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();

        public CostFormatManager() { }

        /// <summary>
        /// Returns the same dictionary object passed in as Dic, after adding or merging every row.
        /// revNum sets the length of each new entry's rev array. On any exception the error is
        /// logged with the SQL and rethrown, so Dic may already hold the rows merged before the
        /// failure.
        /// </summary>
        public Dictionary<string, NewReportDataRes> CostFormat(string sql, int cid, ReportOption option, Dictionary<string, NewReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic,PlanDic planDic)
        {
            DateTime end_time = DateTime.Now;
            Dictionary<string, NewReportDataRes> DataDic = new Dictionary<string, NewReportDataRes>();
            Dictionary<string, bool> ColDic = new Dictionary<string, bool>();
            MySqlDataReader dr = null;
            MySqlConnection conn = null;
            // Counts the rows read; it is only used in the final log line.
            int num = 0;
            List<NewReportDataRes> lists = new List<NewReportDataRes>();
            try
            {
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (dr.Read())
                {
                    num++;
                    // Column names are captured once, from the first row, because every row of one
                    // reader shares the same schema. The ContainsKey checks below use them to
                    // decide which optional fields the query returned.
                    if (ColDic.Count == 0)
                    {
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            ColDic[dr.GetName(i)] = true;
                        }
                    }
                    NewReportDataRes temp = new NewReportDataRes();
                    temp.startDate = option.startDate;
                    temp.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // startDiff and endDiff are elements 0 and 1 of GetStartAndEnd for the row's
                    // datetime. That column is read without a column check, so every query must
                    // return it.
                    temp.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[0];
                    temp.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[1];
                    temp.cid = cid;
                    // Each new entry gets revNum zeroed slots; merging never touches rev, so a
                    // merged entry keeps the first row's array.
                    temp.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        temp.rev[i] = 0;
                    }
                    // A createtime column that is present but empty leaves createTime at its
                    // default; only a missing column sets DateTime.MinValue. updatetime follows
                    // the same rule.
                    if (ColDic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(dr["createtime"].ToString()))
                        {
                            temp.createTime = Convert.ToDateTime(dr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        temp.createTime = DateTime.MinValue;
                    }
                    if (ColDic.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(dr["updatetime"].ToString()))
                        {
                            temp.updateTime = Convert.ToDateTime(dr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        temp.updateTime = DateTime.MinValue;
                    }
                    if (ColDic.ContainsKey("accid"))
                    {
                        // A non-numeric accid parses to 0. A name is looked up only for ids other
                        // than 0 and -1, and only when the account dictionary is non-empty;
                        // otherwise accname keeps its default.
                        int.TryParse(dr["accid"].ToString(), out temp.accid);
                        if (temp.accid != 0 && temp.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            temp.accname = accountDic.GetAccountName(temp.accid);
                        }
                    }
                    else
                    {
                        // -1 marks a query without an accid column, which also skips the media and
                        // channel lookup below.
                        temp.accid = -1;
                        temp.accname = "--";
                    }

                    Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    // Media and channel ids are taken from the account. If either cache lookup
                    // returns null, the fallback names on the next lines are used; an accid of 0
                    // still goes through the lookup.
                    if (temp.accid != -1)
                    {
                        temp.medialid = accountDic.GetMediaId(temp.accid);
                        temp.channelid = accountDic.GetChannelId(temp.accid);
                        media = MediaCache.GetInstance().Get(temp.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(temp.channelid.ToString());
                    }
                    temp.medianame = media != null ? media.MediaName : "未知媒体";
                    temp.channelname = channel != null ? channel.ChannelName : "未知渠道";
                    // sumclick, sumimpression and sumcost are read without column checks, so every
                    // query must return them. Click or impression values that do not parse become
                    // 0.
                    int.TryParse(dr["sumclick"].ToString(), out temp.click);
                    int.TryParse(dr["sumimpression"].ToString(), out temp.imp);
                    // When the option's device is 2, the row's device column is ignored and may be
                    // absent from the query.
                    if (option.device == 2)
                    {
                        temp.device = 2;
                    }
                    else
                    {
                        int.TryParse(dr["device"].ToString(), out temp.device);
                    }
                    double.TryParse(Convert.ToDouble(dr["sumcost"].ToString()).ToString("F2"), out temp.cost);
                    if (ColDic.ContainsKey("totalCPC"))
                    {
                        double.TryParse(Convert.ToDouble(dr["totalCPC"].ToString()).ToString("F2"), out temp.cpc);
                    }
                    else
                    {
                        // A cpc of -1 marks a query without totalCPC.
                        temp.cpc = -1;
                    }
                    if (ColDic.ContainsKey("avgposition") && !string.IsNullOrEmpty(dr["avgposition"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(dr["avgposition"].ToString()).ToString("F2"), out temp.position);
                    }
                    // uname is "--" when the uid is 0, -1 or unknown, or when the user dictionary
                    // is empty. When the uid column is missing, uid is -1 and uname keeps its
                    // default.
                    if (ColDic.ContainsKey("uid"))
                    {
                        int.TryParse(dr["uid"].ToString(), out temp.uid);
                        if (temp.uid != 0 && temp.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(temp.uid))
                            {
                                temp.uname = uDic.GetUName(temp.uid);
                            }
                            else
                            {
                                temp.uname = "--";
                            }

                        }
                        else
                        {
                            temp.uname = "--";
                        }
                    }
                    else
                    {
                        temp.uid = -1;
                    }
                    // uidCount is summed on merge, so a missing column contributes 0 to the total.
                    if (ColDic.ContainsKey("uidcount"))
                    {
                        int.TryParse(dr["uidcount"].ToString(), out temp.uidCount);
                    }
                    else
                    {
                        temp.uidCount = 0;
                    }
                    if (ColDic.ContainsKey("matchtype"))
                    {
                        int.TryParse(dr["matchtype"].ToString(), out temp.matchType);
                    }
                    else
                    {
                        temp.matchType = -1;
                    }
                    // A missing des1 to des5, src2, src3 or ukey column gives null, while a
                    // missing seid, URL, planseid or unitseid column gives an empty string.
                    if (ColDic.ContainsKey("des1"))
                    {
                        temp.des1 = dr["des1"].ToString();
                    }
                    else
                    {
                        temp.des1 = null;
                    }
                    if (ColDic.ContainsKey("des2"))
                    {
                        temp.des2 = dr["des2"].ToString();
                    }
                    else
                    {
                        temp.des2 = null;
                    }
                    if (ColDic.ContainsKey("des3"))
                    {
                        temp.des3 = dr["des3"].ToString();
                    }
                    else
                    {
                        temp.des3 = null;
                    }
                    if (ColDic.ContainsKey("des4"))
                    {
                        temp.des4 = dr["des4"].ToString();
                    }
                    else
                    {
                        temp.des4 = null;
                    }
                    if (ColDic.ContainsKey("des5"))
                    {
                        temp.des5 = dr["des5"].ToString();
                    }
                    else
                    {
                        temp.des5 = null;
                    }
                    // src1 is also the plan key. When the plan dictionary holds it, the plan info
                    // string is split on '$' into region target, schedule time, price ratio and
                    // budget offline time, in that order.
                    if (ColDic.ContainsKey("src1"))
                    {
                        temp.src1 = dr["src1"].ToString();
                        if (planDic.planDic.ContainsKey(temp.src1))
                        {
                            string planInfo = planDic.GetPlanInfo(temp.src1);
                            // Fewer than four parts, or a non-numeric third part, throws inside
                            // this block. The error is logged and the read goes on, keeping any
                            // fields assigned before the failing part.
                            try
                            {
                                temp.regiontarget = planInfo.Split('$')[0];
                                temp.scheduletime = planInfo.Split('$')[1];
                                temp.priceratio = double.Parse(planInfo.Split('$')[2]);
                                temp.budgetofflinetime = planInfo.Split('$')[3];
                            }
                            catch(Exception ex)
                            {
                                Global.log.Error("NewReportManager---CostFormatManager---double.Parse异常 planInfo=" + planInfo,ex);
                            }
                        }
                    }
                    else
                    {
                        temp.src1 = null;
                    }
                    if (ColDic.ContainsKey("src2"))
                    {
                        temp.src2 = dr["src2"].ToString();
                    }
                    else
                    {
                        temp.src2 = null;
                    }
                    if (ColDic.ContainsKey("src3"))
                    {
                        temp.src3 = dr["src3"].ToString();
                    }
                    else
                    {
                        temp.src3 = null;
                    }
                    if (ColDic.ContainsKey("ukey"))
                    {
                        temp.ukey = dr["ukey"].ToString();
                    }
                    else
                    {
                        temp.ukey = null;
                    }
                    if (ColDic.ContainsKey("seid"))
                    {
                        temp.seid = dr["seid"].ToString();
                    }
                    else
                    {
                        temp.seid = string.Empty;
                    }
                    if (ColDic.ContainsKey("avgbid"))
                    {
                        double.TryParse(Convert.ToDouble(dr["avgbid"].ToString()).ToString("F2"), out temp.bid);
                    }
                    if (ColDic.ContainsKey("avgqs") && !string.IsNullOrEmpty(dr["avgqs"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(dr["avgqs"].ToString()).ToString("F2"), out temp.qs);
                    }
                    if (ColDic.ContainsKey("avgmqs") && !string.IsNullOrEmpty(dr["avgmqs"].ToString()))
                    {
                        double.TryParse(Convert.ToDouble(dr["avgmqs"].ToString()).ToString("F2"), out temp.mqs);
                    }
                    // pause and status use -1 to mark a missing column, which keeps it apart from
                    // a parsed 0.
                    if (ColDic.ContainsKey("pause"))
                    {
                        int.TryParse(dr["pause"].ToString(), out temp.pause);
                    }
                    else
                    {
                        temp.pause = -1;
                    }
                    if (ColDic.ContainsKey("status"))
                    {
                        int.TryParse(dr["status"].ToString(), out temp.status);
                    }
                    else
                    {
                        temp.status = -1;
                    }
                    if (ColDic.ContainsKey("kwurl"))
                    {
                        temp.kwurl = dr["kwurl"].ToString();
                    }
                    else
                    {
                        temp.kwurl = "";
                    }
                    if (ColDic.ContainsKey("murl"))
                    {
                        temp.murl = dr["murl"].ToString();
                    }
                    else
                    {
                        temp.murl = "";
                    }
                    if (ColDic.ContainsKey("kwtrackingurl"))
                    {
                        temp.kwtrackingurl = dr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        temp.kwtrackingurl = "";
                    }
                    if (ColDic.ContainsKey("mtrackingurl"))
                    {
                        temp.mtrackingurl = dr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        temp.mtrackingurl = "";
                    }
                    if (ColDic.ContainsKey("ideaurl"))
                    {
                        temp.ideaurl = dr["ideaurl"].ToString();
                    }
                    else
                    {
                        temp.ideaurl = "";
                    }
                    if (ColDic.ContainsKey("ideatrackingurl"))
                    {
                        temp.ideatrackingurl = dr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        temp.ideatrackingurl = "";
                    }
                    if (ColDic.ContainsKey("mideaurl"))
                    {
                        temp.mideaurl = dr["mideaurl"].ToString();
                    }
                    else
                    {
                        temp.mideaurl = "";
                    }
                    if (ColDic.ContainsKey("mideatrackingurl"))
                    {
                        temp.mideatrackingurl = dr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        temp.mideatrackingurl = "";
                    }
                    // Any parse failure here, including an empty value, is swallowed, so the price
                    // guide keeps its default instead of ending the read.
                    if (ColDic.ContainsKey("leftPriceGuide"))
                    {
                        try
                        {
                            temp.leftPriceGuide = double.Parse(Convert.ToDouble(dr["leftPriceGuide"].ToString()).ToString("F2"));
                        }
                        catch
                        { }
                    }
                    if (ColDic.ContainsKey("mPriceGuide"))
                    {
                        try
                        {
                            temp.mPriceGuide = double.Parse(Convert.ToDouble(dr["mPriceGuide"].ToString()).ToString("F2"));
                        }
                        catch
                        { }
                    }
                    if (ColDic.ContainsKey("planseid"))
                    {
                        temp.planseid = dr["planseid"].ToString();
                    }
                    else
                    {
                        temp.planseid = "";
                    }
                    if (ColDic.ContainsKey("unitseid"))
                    {
                        temp.unitseid = dr["unitseid"].ToString();
                    }
                    else
                    {
                        temp.unitseid = "";
                    }
                    // Rows that GetKey maps to the same string, given the option and the row's
                    // fields, are merged into one entry.
                    String key = fdc.GetKey(option, temp,true);
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // A merge sums uidCount, cost, click and imp, then recomputes cpc, ctr
                            // and roi from the totals instead of averaging the rows' rates. For
                            // example, costs 10 and 5 with clicks 4 and 1 give cpc 15/5 = 3.00. A
                            // zero denominator yields 0.
                            Dic[key].uidCount = Dic[key].uidCount + temp.uidCount;

                            Dic[key].cost = Dic[key].cost + temp.cost;
                            Dic[key].click = Dic[key].click + temp.click;
                            Dic[key].imp = Dic[key].imp + temp.imp;
                            Dic[key].cpc = fdc.FloatFormat(Dic[key].click != 0 ? Dic[key].cost / Dic[key].click : 0, "F2");
                            Dic[key].ctr = fdc.FloatFormat(Dic[key].imp != 0 ? ((double)Dic[key].click / (double)Dic[key].imp) : 0, "F4");
                            // roi divides the entry's orev by the summed cost; this method never
                            // assigns orev.
                            Dic[key].roi = fdc.FloatFormat(Dic[key].cost != 0 ? (Dic[key].orev / Dic[key].cost) : 0, "F2");
                            // updateTime keeps the latest of the merged rows, while createTime
                            // keeps the first row's value.
                            Dic[key].updateTime = temp.updateTime > Dic[key].updateTime ? temp.updateTime : Dic[key].updateTime;
                        }
                        else
                        {
                            // The row object itself is stored, so later merges with the same key
                            // change it in place. An entry that never merges keeps the row's cpc
                            // (from totalCPC, or -1) and its default ctr and roi.
                            Dic.Add(key, temp);
                        }
                    }
                    else
                    {
                        Dic.Add(key, temp);
                    }
                }
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
                dr.Close();
            }
            catch (Exception e)
            {
                Global.log.Error("NewReportManager---CostFormatManager---读取处理消费数据抛出异常 sql=" + sql, e);
                throw;
            }
            finally
            {
                // The reader and connection are closed here on both success and failure.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            DataDic = Dic;
            Global.log.Info("NewReportManager---CostFormatManager---" + "当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + num);
            return DataDic;
        }
    }
}
