/*
 * Reads revenue rows for one customer id from a MySQL query and merges them into a caller-supplied
 * dictionary of NewReportDataRes records. Required columns (datetime, sumorev, sumrev1..sumrevN,
 * and device below IDEA level) are always read. Optional columns are detected by name on the first
 * row and given defaults when absent. Names come from the AccountDic, UDic and PlanDic arguments
 * and from MediaCache and ChannelCache. FormatDataCreator supplies the grouping key and ROI
 * rounding, and a row whose key is already present adds its revenue to that entry instead of
 * replacing it.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using System.Data.Common;
using MySQLPackage;
using System.Threading;

using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using System.Data;


namespace CustomerReportWebServiceV4.operation
{
    public class RevFormatManager
    {
        /// <summary>
        /// Shared by RevFormat for building keys and rounding ROI.
        /// </summary>
        private FormatDataCreator fdc = new FormatDataCreator();

        public RevFormatManager()
        {
        }
        /// <summary>
        /// Dic is changed in place and returned. A read failure is logged and rethrown. revNum
        /// must match the sumrevN columns the query returns.
        /// </summary>
        public Dictionary<string, NewReportDataRes> RevFormat(string sql, int cid, ReportOption option, Dictionary<string, NewReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
          
            Dictionary<string, NewReportDataRes> result = new Dictionary<string, NewReportDataRes>();
            // Column names seen in the result set, collected from the first row. Optional columns
            // are read only when listed here, since the reader's name indexer throws for an
            // unselected column.
            Dictionary<string, Boolean> dytable = new Dictionary<string, Boolean>();
            MySqlDataReader dr = null;
            MySqlConnection conn = null;
            int count = 0;
            try
            {
                string tmp = string.Empty;
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取收益数据");

                // Connection and reader are closed in the finally block on both success and
                // failure.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);

                // No rows leaves Dic untouched and logs a count of 0.
                while (dr.Read())
                {
                    count++;

                    if (dytable.Count == 0)
                    {
                        for (int ind = 0; ind < dr.FieldCount; ind++)
                        {
                            dytable[dr.GetName(ind)] = true;
                        }
                    }
                    NewReportDataRes p = new NewReportDataRes();
                    p.startDate = option.startDate;
                    p.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // The datetime column must be present and non-null; GetStartAndEnd's first two
                    // values become startDiff and endDiff.
                    p.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]),option).ToArray()[0];
                    p.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dr["datetime"]), option).ToArray()[1];

                    p.cid = cid;

                    p.rev = new double[revNum];

                    for (int i = 0; i < revNum; i++)
                    {
                        p.rev[i] = 0;
                    }

                    double[] revList = new double[revNum];

                    for (int i = 1; i <= revNum; i++)
                    {
                        string revFieldName = "sumrev" + i;
                        revList[i - 1] = Convert.ToDouble(Convert.ToDouble(dr[revFieldName].ToString()).ToString("F2"));

                    }
                    p.rev = revList;


                    p.orev = Convert.ToDouble(Convert.ToDouble(dr["sumorev"].ToString()).ToString("F2"));
                    // Applied after rounding, so -1.004 also becomes 0.
                    if (p.orev == -1)
                    {
                        p.orev = 0;
                    }
                    // A present but empty createtime or updatetime leaves the record's starting
                    // value; only an absent column forces DateTime.MinValue, which then loses the
                    // updateTime comparison during merges.
                    if (dytable.ContainsKey("createtime"))
                    {
                        if (!String.IsNullOrEmpty(dr["createtime"].ToString()))
                        {
                            p.createTime = Convert.ToDateTime(dr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        p.createTime = DateTime.MinValue;
                    }
                    if (dytable.ContainsKey("updatetime"))
                    {
                        if (!String.IsNullOrEmpty(dr["updatetime"].ToString()))
                        {
                            p.updateTime = Convert.ToDateTime(dr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        p.updateTime = DateTime.MinValue;
                    }

                    if (dytable.ContainsKey("accid"))
                    {
                        // An unparsable accid becomes 0. Names are looked up only for ids other
                        // than 0 and -1 and only when accountDic has entries.
                        int.TryParse(dr["accid"].ToString(), out p.accid);
                        if (p.accid != 0 && p.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            p.accname = accountDic.GetAccountName(p.accid);
                        }
                    }
                    else
                    {
                        p.accid = -1;
                        p.accname = "--";
                    }
                    Media media = null;
                    FennoRix.Entity.Channel channel = null;
                    // -1 comes only from a missing accid column, so accid 0 still triggers the
                    // media and channel lookups. A cache miss leaves the fixed fallback names.
                    if (p.accid != -1)
                    {
                        p.medialid = accountDic.GetMediaId(p.accid);
                        p.channelid = accountDic.GetChannelId(p.accid);

                        media = MediaCache.GetInstance().Get(p.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(p.channelid.ToString());
                    }
                    p.medianame = media != null ? media.MediaName : "未知媒体";
                    p.channelname = channel != null ? channel.ChannelName : "未知渠道";

                    // Absent description, search-word and source columns become null; an absent
                    // seid becomes an empty string.
                    if (dytable.ContainsKey("des1"))
                    {
                        p.des1 = dr["des1"].ToString();
                    }
                    else
                    {
                        p.des1 = null;
                    }
                    if (dytable.ContainsKey("des2"))
                    {
                        p.des2 = dr["des2"].ToString();
                    }
                    else
                    {
                        p.des2 = null;
                    }
                    if (dytable.ContainsKey("des3"))
                    {
                        p.des3 = dr["des3"].ToString();
                    }
                    else
                    {
                        p.des3 = null;
                    }
                    if (dytable.ContainsKey("des4"))
                    {
                        p.des4 = dr["des4"].ToString();
                    }
                    else
                    {
                        p.des4 = null;
                    }
                    if (dytable.ContainsKey("des5"))
                    {
                        p.des5 = dr["des5"].ToString();
                    }
                    else
                    {
                        p.des5 = null;
                    }
                    if (dytable.ContainsKey("searchword"))
                    {
                        p.searchword = dr["searchword"].ToString();
                    }
                    else
                    {
                        p.searchword = null;
                    }
                    if (dytable.ContainsKey("seid"))
                    {
                        p.seid = dr["seid"].ToString();
                    }
                    else
                    {
                        p.seid = string.Empty;
                    }
                    if (dytable.ContainsKey("src1"))
                    {
                        p.src1 = dr["src1"].ToString();
                        // The plan string is split on '$' into region target, schedule time, price
                        // ratio and budget offline time, e.g. "a$b$0.8$c" gives priceratio 0.8.
                        // Fewer than four parts or a non-numeric ratio throws and ends the read.
                        if (planDic.planDic.ContainsKey(p.src1))
                        {
                            var plan = planDic.GetPlanInfo(p.src1);
                            p.regiontarget = plan.Split('$')[0];
                            p.scheduletime = plan.Split('$')[1];
                            p.priceratio = double.Parse(plan.Split('$')[2]);
                            p.budgetofflinetime=plan.Split('$')[3];
                        }
                    }
                    else
                    {
                        p.src1 = null;
                    }
                    if (dytable.ContainsKey("src2"))
                    {
                        p.src2 = dr["src2"].ToString();
                    }
                    else
                    {
                        p.src2 = null;
                    }
                    if (dytable.ContainsKey("src3"))
                    {
                        p.src3 = dr["src3"].ToString();
                    }
                    else
                    {
                        p.src3 = null;
                    }

                    // uname is "--" unless the uid parses to a value other than 0 or -1 that the
                    // user dictionary holds. A missing uid column gives -1 and leaves uname unset.
                    if (dytable.ContainsKey("uid"))
                    {
                        int.TryParse(dr["uid"].ToString(), out p.uid);
                        if (p.uid != 0 && p.uid != -1 && uDic.uDic.Count != 0)
                        {
                            if (uDic.uDic.ContainsKey(p.uid))
                            {
                                p.uname = uDic.GetUName(p.uid);
                            }
                            else
                            {
                                p.uname = "--";
                            }
                        }
                        else
                        {
                            p.uname = "--";
                        }

                    }
                    else
                    {
                        p.uid = -1;
                    }

                    // Below IDEA level the device column is read unchecked unless option.device is
                    // 2, which forces 2. At IDEA level device is left as it is.
                    if (option.reportStatLevel != ReportOption.STAT_LEVEL.IDEA)
                    {
                        if (option.device == 2)
                        {
                            p.device = 2;
                        }
                        else
                        {
                            int.TryParse(dr["device"].ToString(), out p.device);
                        }
                    }
                    if (dytable.ContainsKey("matchtype"))
                    {
                        int.TryParse(dr["matchtype"].ToString(), out p.matchType);
                    }
                    // TryParse runs first here, so an empty or non-numeric average becomes 0
                    // before rounding, e.g. 2.456 gives 2.46. Nothing is thrown for a bad value.
                    if (dytable.ContainsKey("avgbid"))
                    {
                        double.TryParse(dr["avgbid"].ToString(), out p.bid);
                        p.bid = Convert.ToDouble(p.bid.ToString("F2"));
                    }
                    if (dytable.ContainsKey("avgqs"))
                    {
                        double.TryParse(dr["avgqs"].ToString(), out p.qs);
                        p.qs = Convert.ToDouble(p.qs.ToString("F2"));
                    }
                    if (dytable.ContainsKey("avgmqs"))
                    {
                        double.TryParse(dr["avgmqs"].ToString(), out p.mqs);
                        p.mqs = Convert.ToDouble(p.mqs.ToString("F2"));

                    }
                    // Missing pause, status and srcid become -1. revSrcId merges by maximum, so -1
                    // loses to any non-negative id.
                    if (dytable.ContainsKey("pause"))
                    {
                        int.TryParse(dr["pause"].ToString(), out p.pause);
                    }
                    else
                    {
                        p.pause = -1;
                    }

                    if (dytable.ContainsKey("status"))
                    {
                        int.TryParse(dr["status"].ToString(), out p.status);
                    }
                    else
                    {
                        p.status = -1;
                    }

                    if (dytable.ContainsKey("srcid"))
                    {
                        int.TryParse(dr["srcid"].ToString(), out p.revSrcId);
                    }
                    else
                    {
                        p.revSrcId = -1;
                    }

                    // URL, plan-id and unit-id columns default to empty strings when absent.
                    if (dytable.ContainsKey("kwurl"))
                    {
                        p.kwurl = dr["kwurl"].ToString();
                    }
                    else
                    {
                        p.kwurl = "";
                    }
                    if (dytable.ContainsKey("kwtrackingurl"))
                    {
                        p.kwtrackingurl = dr["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        p.kwtrackingurl = "";
                    }
                    if (dytable.ContainsKey("murl"))
                    {
                        p.murl = dr["murl"].ToString();
                    }
                    else
                    {
                        p.murl = "";
                    }
                    if (dytable.ContainsKey("mtrackingurl"))
                    {
                        p.mtrackingurl = dr["mtrackingurl"].ToString();
                    }
                    else
                    {
                        p.mtrackingurl = "";
                    }
                    if (dytable.ContainsKey("ideaurl"))
                    {
                        p.ideaurl = dr["ideaurl"].ToString();
                    }
                    else
                    {
                        p.ideaurl = "";
                    }

                    if (dytable.ContainsKey("mideaurl"))
                    {
                        p.mideaurl = dr["mideaurl"].ToString();
                    }
                    else
                    {
                        p.mideaurl = "";
                    }
                    if (dytable.ContainsKey("mideatrackingurl"))
                    {
                        p.mideatrackingurl = dr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        p.mideatrackingurl = "";
                    }
                    if (dytable.ContainsKey("ideatrackingurl"))
                    {
                        p.ideatrackingurl = dr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        p.ideatrackingurl = "";
                    }
                    if (dytable.ContainsKey("planseid"))
                    {
                        p.planseid = dr["planseid"].ToString();
                    }
                    else
                    {
                        p.planseid = "";
                    }

                    if (dytable.ContainsKey("unitseid"))
                    {
                        p.unitseid = dr["unitseid"].ToString();
                    }
                    else
                    {
                        p.unitseid = "";
                    }

                    // Rows whose GetKey result matches are merged into one dictionary entry.
                    string key = fdc.GetKey(option, p, true);                    

                    // Both an empty Dic and a missing key add the record as it is. A matching
                    // entry keeps its own fields and takes only the sums and maxima below.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].orev = Dic[key].orev + p.orev;
                            // ROI uses the summed orev and the entry's unchanged cost; cost 0
                            // gives 0, and orev 18 over cost 8 gives 2.25.
                            Dic[key].roi = fdc.FloatFormat(Dic[key].cost == 0 ? 0 : Dic[key].orev / Dic[key].cost, "F2");

                            Dic[key].revSrcId = Dic[key].revSrcId > p.revSrcId ? Dic[key].revSrcId : p.revSrcId;

                            // uv and arrive are not set from the row, so the record's starting
                            // values are what get added.
                            Dic[key].uv = p.uv + Dic[key].uv;
                            Dic[key].arrive = p.arrive + Dic[key].arrive;
                            Dic[key].updateTime = p.updateTime > Dic[key].updateTime ? p.updateTime : Dic[key].updateTime;



                            // When the entry already has a rev array, srevList is that same array
                            // and is updated in place.
                            double[] srevList = new double[revNum];

                            if (Dic[key].rev != null)
                            {
                                srevList = Dic[key].rev;
                            }

                            // Summed index by index; an index beyond the existing array's length
                            // is logged and skipped. E.g. [2, 4] plus [1, 0.5] gives [3, 4.5].
                            for (int i = 0; i < revNum; i++)
                            {
                                try
                                {
                                    srevList[i] = (Dic[key].rev != null) ? (Dic[key].rev[i] + p.rev[i]) : p.rev[i];
                                   
                                }
                                catch (Exception ex)
                                {
                                    Global.log.Error("NewReportManager---RevFormatManager--rev:--读取处理收益数据抛出异常 sql=" + sql, ex);
                                   
                                }

                            }
                            Dic[key].rev = srevList;
                        }
                        else
                        {
                            Dic.Add(key, p);
                        }
                    }
                    else
                    {
                        Dic.Add(key, p);
                    }
                }
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束");
                
            }
            catch (Exception ex)
            {
                // Rows merged before the failure remain in Dic, since it is modified in place.
                Global.log.Error("NewReportManager---RevFormatManager---读取处理收益数据抛出异常 sql=" + sql, ex);
                throw;
               
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }

            }
            // count includes merged and added rows and is logged only after a read without
            // exceptions.
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + count);
            result = Dic;
            return result;
        }
    }
}
