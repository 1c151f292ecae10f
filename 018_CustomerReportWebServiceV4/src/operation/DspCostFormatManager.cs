/*
 * Runs one cost SQL query for a customer id and turns each result row into a DspReportDataRes,
 * merging rows that share a key into the dictionary the caller passes in. Optional columns are
 * detected once from the first row's schema, and missing ones get fixed defaults (-1, null, an
 * empty string or a placeholder name). Account, media, channel, optimizer and plan details come
 * from the passed lookup dictionaries and from the media and channel caches. When a row's key is
 * already present, its clicks, impressions, cost and visitor counts are added to the stored entry
 * and the rates are recomputed from the sums. The dictionary passed in is the one returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using MySQLPackage;
using CustomerReportWebServiceV4.entity;
using FennoRix.Entity;
using System.Data;

namespace CustomerReportWebServiceV4.operation
{
    public class DspCostFormatManager
    {
        /// <summary>
        /// Shared helper that builds each row's merge key and rounds the recomputed rates.
        /// </summary>
        FormatDataCreator fdc = new FormatDataCreator();
        public DspCostFormatManager()
        { }

        /// <summary>
        /// 将数据库查询出来的sql结果转换成报表数据格式，并加入到数据对象IReportObject中,返回结果集
        /// </summary>
        /// <param name="sql">需要处理的sql</param>
        /// <param name="option">获取sql结果时使用的参数对象</param>
        /// <returns></returns>
        public Dictionary<string, DspReportDataRes> CostFormat(string sql, int cid, ReportOption option, Dictionary<string, DspReportDataRes> Dic, int revNum, AccountDic accountDic, UDic uDic, PlanDic planDic)
        {
            DateTime startTime = DateTime.Now;
            Dictionary<string, DspReportDataRes> returnDwd = new Dictionary<string, DspReportDataRes>();
            // Filled from the first row's schema only, and every later row is checked against this
            // set, so a column the SQL does not select counts as absent for all rows. With no rows
            // it stays empty and no row is built.
            Dictionary<string, Boolean> columnname = new Dictionary<string, bool>();
            MySqlDataReader reader = null;
            MySqlConnection conn = null;
            // Counts the rows read; it is used only in the final log line.
            int count = 0;
            //记录有哪些列
            List<DspReportDataRes> DicList = new List<DspReportDataRes>();
            try
            {
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据");
                // The connection is chosen by customer id; the finally block closes it and the
                // reader whether or not reading succeeds.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql);
                while (reader.Read())
                {
                    count++;
                    if (columnname.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            columnname[reader.GetName(i)] = true;
                        }
                    }
                    DspReportDataRes dwd = new DspReportDataRes();
                    dwd.startDate = option.startDate;
                    dwd.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // The row's datetime goes through GetStartAndEnd with the report option, and
                    // the first and second elements of the result become startDiff and endDiff.
                    // The helper is called twice per row, once for each value.
                    dwd.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[0];
                    dwd.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];
                    //设定列名存在的计划必算的统计数据
                    dwd.cid = cid;
                    // One zeroed slot for each of the revNum revenue values; this method fills
                    // none of them.
                    dwd.rev = new Double[revNum];
                    for (int revindex = 0; revindex < revNum; revindex++)
                    {
                        dwd.rev[revindex] = 0;
                    }

                    // If the column exists but its value is NULL or empty, createTime is left
                    // unassigned; only a missing column forces MinValue.
                    if (columnname.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            dwd.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        dwd.createTime = DateTime.MinValue;
                    }
                    // Same rule as createtime. When rows merge, the entry keeps the later of the
                    // two update times.
                    if (columnname.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            dwd.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        dwd.updateTime = DateTime.MinValue;
                    }
                    //记录设定账户相关数据

                    if (columnname.ContainsKey("accid"))
                    {
                        // A NULL or non-numeric accid parses to 0. That still passes the -1 test
                        // below, so media and channel ids are looked up for account 0 too. The
                        // account name is fetched only for ids other than 0 and -1, and only when
                        // the account dictionary is not empty.
                        int.TryParse(reader["accid"].ToString(), out dwd.accid);
                        if (dwd.accid != 0 && dwd.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            dwd.accname = accountDic.GetAccountName(dwd.accid);
                        }
                    }
                    else
                    {
                        dwd.accid = -1;
                        dwd.accname = "--";
                    }

                    Media media = null;
                    Channel channel = null;
                    // Only a missing accid column gives -1. That skips the cache lookups and
                    // leaves both names at the placeholder text below.
                    if (dwd.accid != -1)
                    {
                        dwd.medialid = accountDic.GetMediaId(dwd.accid);
                        dwd.channelid = accountDic.GetChannelId(dwd.accid);

                        media = CustomerReportWebServiceV4.Cache.MediaCache.GetInstance().Get(dwd.medialid.ToString());
                        channel = CustomerReportWebServiceV4.Cache.ChannelCache.GetInstance().Get(dwd.channelid.ToString());
                    }

                    dwd.medianame = media != null ? media.MediaName : "未知媒体";
                    dwd.channelname = channel != null ? channel.ChannelName : "未知渠道";
                    // These columns are read without a presence check, so the SQL must always
                    // select sumclick, sumimpression, sumcost, avgposition, sumsrchuv, sumsrsur,
                    // sumclickuv and datetime.
                    int.TryParse(reader["sumclick"].ToString(), out dwd.click);
                    int.TryParse(reader["sumimpression"].ToString(), out dwd.imp);
                    // When the option's device is 2, the device column is not read, which fits
                    // queries that group across devices and do not select it. Any other option
                    // value needs a device column.
                    if (option.device == 2)
                    {
                        dwd.device = 2;
                    }
                    else
                    {
                        int.TryParse(reader["device"].ToString(), out dwd.device);
                    }
                    double.TryParse(Convert.ToDouble(reader["sumcost"].ToString()).ToString("F2"), out dwd.cost);
                    if (columnname.ContainsKey("totalCPC"))
                    {
                        // A cpc of -1 marks a missing totalCPC column. For a merged entry, cpc is
                        // recomputed from the summed cost and clicks instead.
                        double.TryParse(Convert.ToDouble(reader["totalCPC"].ToString()).ToString("F2"), out dwd.cpc);
                    }
                    else
                    {
                        dwd.cpc = -1;
                    }
                    double.TryParse(Convert.ToDouble(reader["avgposition"].ToString()).ToString("F2"), out dwd.position);
                    //设定优化师数据是uid相关数据
                    if (columnname.ContainsKey("uid"))    //meta中根据ctrdbconfig设定的columns，如果包括uid 那么在sql中紧接着select uid，返回的结果集理所当然也是UID，并加入到ReportObject对象。
                    {
                        // uname gets a real name only for a uid other than 0 or -1 that is found
                        // in a non-empty uDic. Every other case gives "--". When the uid column is
                        // missing, uid becomes -1 and uname is not assigned.
                        int.TryParse(reader["uid"].ToString(), out dwd.uid);
                        if (dwd.uid != 0 && dwd.uid != -1 && uDic.uDic.Count != 0)    //根据uDic获取优化师姓名
                        {
                            if (uDic.uDic.ContainsKey(dwd.uid))
                            {
                                dwd.uname = uDic.GetUName(dwd.uid);
                            }
                            else
                            {
                                dwd.uname = "--";
                            }
                        }
                        else
                        {
                            dwd.uname = "--";
                        }
                    }
                    else
                    {
                        dwd.uid = -1;
                    }
                    if (columnname.ContainsKey("uidcount"))
                    {
                        int.TryParse(reader["uidcount"].ToString(), out dwd.uidCount);
                    }
                    else
                    {
                        dwd.uidCount = 0;
                    }
                    //关键词匹配方式
                    if (columnname.ContainsKey("matchtype"))
                    {
                        int.TryParse(reader["matchtype"].ToString(), out dwd.matchType);
                    }
                    else
                    {
                        dwd.matchType = -1;
                    }
                    //记录设定计划配置相关数据
                    //根据meta中的设定得知，计划配置相关的数据列名中可能包括：des1~5,src1~3
                    //默认值为null
                    if (columnname.ContainsKey("des1"))
                    {
                        dwd.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        dwd.des1 = null;
                    }
                    if (columnname.ContainsKey("des2"))
                    {
                        dwd.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        dwd.des2 = null;
                    }
                    if (columnname.ContainsKey("des3"))
                    {
                        dwd.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        dwd.des3 = null;
                    }
                    if (columnname.ContainsKey("des4"))
                    {
                        dwd.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        dwd.des4 = null;
                    }
                    if (columnname.ContainsKey("des5"))
                    {
                        dwd.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        dwd.des5 = null;
                    }
                    if (columnname.ContainsKey("src1"))
                    {
                        dwd.src1 = reader["src1"].ToString();
                        // Plan details are filled only when src1 was selected and its value is a
                        // key in planDic.
                        if (planDic.planDic.ContainsKey(dwd.src1))  //如果planKey存在，计划poj
                        {
                            string planInfo = planDic.GetPlanInfo(dwd.src1);

                            // planInfo must hold at least four '$'-separated parts, and the third
                            // must be numeric. Fields are assigned in order. For "r$s$x$t",
                            // regiontarget and scheduletime are set, then double.Parse("x")
                            // throws. priceratio and budgetofflinetime stay unassigned, the error
                            // is only logged, and the row is still kept.
                            try
                            {
                                dwd.regiontarget = planInfo.Split('$')[0];
                                dwd.scheduletime = planInfo.Split('$')[1];
                                dwd.priceratio = double.Parse(planInfo.Split('$')[2]);
                                dwd.budgetofflinetime = planInfo.Split('$')[3];

                            }
                            catch (Exception ex)
                            {
                                Global.log.Error("NewReportManager---DspCostFormatManager---double.Parse异常 planInfo=" + planInfo, ex);
                            }
                        }
                    }
                    else
                    {
                        dwd.src1 = null;
                    }
                    if (columnname.ContainsKey("src2"))
                    {
                        dwd.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        dwd.src2 = null;
                    }
                    //设定关键字级层级统计数据

                    if (columnname.ContainsKey("ukey"))
                    {
                        dwd.ukey = reader["ukey"].ToString();
                    }
                    else
                    {
                        dwd.ukey = null;
                    }
                    if (columnname.ContainsKey("src3"))
                    {
                        dwd.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        dwd.src3 = null;
                    }
                    // Unlike the other text ids, a missing seid becomes an empty string, not null.
                    if (columnname.ContainsKey("seid"))
                    {
                        dwd.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        dwd.seid = string.Empty;
                    }
                    // avgbid, avgqs and avgmqs have no else branch, so when they are absent, bid,
                    // qs and mqs keep whatever the new object starts with.
                    if (columnname.ContainsKey("avgbid"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgbid"].ToString()).ToString("F2"), out dwd.bid);
                    }
                    if (columnname.ContainsKey("avgqs"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgqs"].ToString()).ToString("F2"), out dwd.qs);
                    }
                    if (columnname.ContainsKey("avgmqs"))
                    {
                        double.TryParse(Convert.ToDouble(reader["avgmqs"].ToString()).ToString("F2"), out dwd.mqs);
                    }
                    //暂停
                    if (columnname.ContainsKey("pause"))
                    {
                        int.TryParse(reader["pause"].ToString(), out dwd.pause);
                    }
                    else
                    {
                        dwd.pause = -1;
                    }
                    //状态
                    if (columnname.ContainsKey("status"))
                    {
                        int.TryParse(reader["status"].ToString(), out dwd.status);
                    }
                    else
                    {
                        dwd.status = -1;
                    }
                    //物料链接
                    if (columnname.ContainsKey("kwurl"))
                    {
                        dwd.kwurl = reader["kwurl"].ToString();
                    }
                    else
                    {
                        dwd.kwurl = "";
                    }
                    if (columnname.ContainsKey("murl"))
                    {
                        dwd.murl = reader["murl"].ToString();
                    }
                    else
                    {
                        dwd.murl = "";
                    }
                    //监控链接
                    if (columnname.ContainsKey("kwtrackingurl"))
                    {
                        dwd.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        dwd.kwtrackingurl = "";
                    }
                    if (columnname.ContainsKey("mtrackingurl"))
                    {
                        dwd.mtrackingurl = reader["mtrackingurl"].ToString();
                    }
                    else
                    {
                        dwd.mtrackingurl = "";
                    }
                    //创意链接
                    if (columnname.ContainsKey("ideaurl"))
                    {
                        dwd.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        dwd.ideaurl = "";
                    }
                    if (columnname.ContainsKey("ideatrackingurl"))
                    {
                        dwd.ideatrackingurl = reader["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        dwd.ideatrackingurl = "";
                    }
                    if (columnname.ContainsKey("mideaurl"))
                    {
                        dwd.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        dwd.mideaurl = "";
                    }
                    if (columnname.ContainsKey("mideatrackingurl"))
                    {
                        dwd.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        dwd.mideatrackingurl = "";
                    }
                    //uuid
                    if (columnname.ContainsKey("planseid"))
                    {
                        dwd.planseid = reader["planseid"].ToString();
                    }
                    else
                    {
                        dwd.planseid = "";
                    }
                    if (columnname.ContainsKey("unitseid"))
                    {
                        dwd.unitseid = reader["unitseid"].ToString();
                    }
                    else
                    {
                        dwd.unitseid = "";
                    }
                    //cpm
                    if (columnname.ContainsKey("cpm"))
                    {
                        double.TryParse(Convert.ToDouble(reader["cpm"].ToString()).ToString("F2"), out dwd.cpm);
                    }
                    else
                    {
                        dwd.cpm = -1;
                    }
                    //srchuv
                    int.TryParse(reader["sumsrchuv"].ToString(), out dwd.srchuv);
                    //srsur
                    int.TryParse(reader["sumsrsur"].ToString(), out dwd.srsur);
                    //clickuv
                    int.TryParse(reader["sumclickuv"].ToString(), out dwd.clickuv);
                    // The key comes from FormatDataCreator and depends on the option and the
                    // filled row, so that helper decides which rows merge.
                    string key = fdc.GetKey(option, dwd, true);
                    if (Dic.Count > 0)
                    {
                        // An existing entry keeps its own identity fields, rev values and
                        // position; only the counts and cost are added, and the rates are rebuilt
                        // from the sums. Example: a stored entry with cost 10, click 4 and imp
                        // 100, plus a row with cost 6, click 4 and imp 100, gives cost 16, click
                        // 8, imp 200, cpc 2.00, ctr 0.0400 and cpm 80.00.
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].uidCount = Dic[key].uidCount + dwd.uidCount;
                            //消费相关计算
                            Dic[key].cost += dwd.cost;
                            Dic[key].click += dwd.click;
                            Dic[key].imp += dwd.imp;
                            Dic[key].cpc = fdc.FloatFormat((Dic[key].click == 0 ? 0 : Dic[key].cost / Dic[key].click), "F2");
                            Dic[key].ctr = fdc.FloatFormat((Dic[key].imp == 0 ? 0 : (Double)Dic[key].click / (Double)Dic[key].imp), "F4");
                            // roi divides the stored entry's orev by the new total cost. This
                            // method never changes orev, so here roi moves only with cost.
                            Dic[key].roi = fdc.FloatFormat((Dic[key].cost == 0 ? 0 : (Double)Dic[key].orev / (Double)Dic[key].cost), "F2");
                            Dic[key].updateTime = dwd.updateTime > Dic[key].updateTime ? dwd.updateTime : Dic[key].updateTime;
                            Dic[key].cpm = fdc.FloatFormat(Dic[key].imp == 0 ? 0 : (double)Dic[key].cost * 1000d / Dic[key].imp, "F2");
                            Dic[key].srchuv = Dic[key].srchuv + dwd.srchuv;
                            Dic[key].srsur = Dic[key].srsur + dwd.srsur;
                            Dic[key].clickuv = Dic[key].clickuv + dwd.clickuv;
                        }
                        else
                        {
                            // The first row for a key is stored as it is, with its cpc from
                            // totalCPC and its cpm from the SQL; ctr and roi are not computed for
                            // it in this method.
                            Dic.Add(key, dwd);
                        }
                    }
                    else
                    {
                        Dic.Add(key, dwd);
                    }
                }
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
                reader.Close();
            }
            catch (Exception ex)
            {
                // Logs the SQL with the error and rethrows the original exception. The finally
                // block still closes the reader and the connection.
                Global.log.Error("NewReportManager---DspCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }

            // Only the reference is assigned, so the caller gets back its own dictionary with this
            // query's rows merged in; the empty dictionary created at the start is dropped.
            returnDwd = Dic;

            //返回
            Global.log.Info("NewReportManager---DspCostFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + count);
            return returnDwd;
        }
    }
}
