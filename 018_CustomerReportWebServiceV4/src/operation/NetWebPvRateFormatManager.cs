/*
 * Reads PV traffic rows for idea and website data for one customer cid and merges them into a
 * keyed dictionary of NetReportDataRes that the caller passes in. PVFormat runs the given SQL on
 * the cid's connection and turns each row into a record. Optional columns get defaults when
 * absent, and account ids are resolved to names, media and channels. An empty des1 is filled with
 * a plan name looked up in PlanWebDic by src1, and the website column is also read. Per-row rates
 * and averages are derived, then records that share a key are summed, with averages weighted by
 * entry visits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLPackage;
using CustomerReportWebServiceV4.entity;
using FennoRix.Entity;
using CustomerReportWebServiceV4.Cache;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 网站和创意PV流量查询
    /// </summary>
    public class NetWebPvRateFormatManager
    {
        /// <summary>
        /// Kept for the life of the instance; it provides the grouping key and the rounding used
        /// when merged averages are computed.
        /// </summary>
        private NetFormatDataCreator fdc = new NetFormatDataCreator();

        /// <summary>
        /// 构造函数
        /// </summary>
        public NetWebPvRateFormatManager()
        {
        }

        /// <summary>
        /// 查询PV
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cid"></param>
        /// <param name="option"></param>
        /// <param name="Dic"></param>
        /// <param name="revNum"></param>
        /// <param name="accountDic"></param>
        /// <returns></returns>
        public Dictionary<string, NetReportDataRes> PVFormat(string sql, int cid, NetReportOption option, Dictionary<string, NetReportDataRes> Dic, int revNum, AccountDic accountDic,PlanWebDic planWebDic)
        {
            // Set to Dic once every row is read.
            Dictionary<string, NetReportDataRes> rtn = new Dictionary<string, NetReportDataRes>();
            // Holds the column names seen in the result, captured from the first row. The exact
            // names below must match what the query returns, because the default string comparison
            // is case-sensitive.
            Dictionary<string, bool> contain = new Dictionary<string, bool>();
            MySqlDataReader reader = null;
            MySqlConnection conn = null;
            int count = 0;
            try
            {
                string tmp = string.Empty;
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取idea+website的PV流量数据,");
                // The connection is picked by cid. It and the reader stay open while rows are read
                // and are closed in finally, reader first.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (reader.Read())
                {
                    count++;
                    // The name set is built only on the first row, since every row has the same
                    // columns. With no rows the loop never runs and Dic comes back unchanged.
                    if (contain.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            contain[reader.GetName(i)] = true;
                        }
                    }
                    NetReportDataRes p = new NetReportDataRes();
                    p.startDate = option.startDate;
                    p.endDate = option.endDate;
                    // 时间参数
                    CommonMethod commonMethod = new CommonMethod();
                    // datetime is read without a contain check, so the SQL must return that
                    // column. GetStartAndEnd is called once for each field, taking element 0 for
                    // startDiff and element 1 for endDiff.
                    p.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[0];
                    p.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];
                    //客户cid
                    p.cid = cid;
                    // A createtime column that is present but empty leaves createTime at its
                    // initial value; only an absent column sets DateTime.MinValue. updatetime is
                    // handled the same way.
                    if (contain.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            p.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        p.createTime = DateTime.MinValue;
                    }
                    if (contain.ContainsKey("seid"))
                    {
                        p.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        p.seid = string.Empty;
                    }
                    if (contain.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            p.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        p.updateTime = DateTime.MinValue;
                    }
                    if (contain.ContainsKey("accid"))
                    {
                        // A failed parse leaves accid at 0. Neither 0 nor -1 triggers the name
                        // lookup, and neither does an empty account dictionary, so accname keeps
                        // its initial value in those cases.
                        Int32.TryParse(reader["accid"].ToString(), out p.accid);
                        if (p.accid != 0 && p.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            p.accname = accountDic.GetAccountName(p.accid);
                        }
                    }
                    else
                    {
                        //为空的情况 显示为-1 或者 --
                        p.accid = -1;
                        p.accname = "--";
                    }

                    Media m = null;
                    Channel channel = null;
                    // accid is -1 only when the column is absent, so an accid of 0 still goes
                    // through the media and channel lookups. When a cache returns null, the name
                    // falls back to the fixed unknown label.
                    if (p.accid != -1)
                    {
                        p.medialid = accountDic.GetMediaId(p.accid);
                        p.channelid = accountDic.GetChannelId(p.accid);
                        m = MediaCache.GetInstance().Get(p.medialid.ToString()); 
                        channel = ChannelCache.GetInstance().Get(p.channelid.ToString()); 
                    }
                    p.medianame = m != null ? m.MediaName : "未知媒体";
                    p.channelname = channel != null ? channel.ChannelName : "未知渠道";

                    if (contain.ContainsKey("uid"))
                    {
                        Int32.TryParse(reader["uid"].ToString(), out p.uid);
                    }
                    else
                    {
                        // A missing uid, tag, pause or status column becomes -1. A missing count
                        // becomes 0, and a missing URL or website becomes an empty string.
                        p.uid = -1;
                    }

                    if (contain.ContainsKey("des1"))
                    {
                        p.des1 = reader["des1"].ToString();
                        // When des1 is empty, a plan name is looked up by src1. src1 is read
                        // straight from the reader because p.src1 is only set further down, so the
                        // query must return src1 whenever des1 can be empty. Whatever GetPlanName
                        // returns becomes des1.
                        if (string.IsNullOrEmpty(p.des1)) 
                        {
                            string src1 = reader["src1"].ToString();
                            p.des1 = planWebDic.GetPlanName(src1);
                        }
                    }
                    else
                    {
                        // When des1 is absent it stays null, and no plan lookup is made.
                        p.des1 = null;
                    }
                    if (contain.ContainsKey("des2"))
                    {
                        p.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        p.des2 = null;
                    }
                    if (contain.ContainsKey("des3"))
                    {
                        p.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        p.des3 = null;
                    }
                    if (contain.ContainsKey("des4"))
                    {
                        p.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        p.des4 = null;
                    }
                    if (contain.ContainsKey("des5"))
                    {
                        p.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        p.des5 = null;
                    }
                    if (contain.ContainsKey("src1"))
                    {
                        p.src1 = reader["src1"].ToString();
                    }
                    else
                    {
                        p.src1 = null;
                    }
                    if (contain.ContainsKey("src2"))
                    {
                        p.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        p.src2 = null;
                    }
                    if (contain.ContainsKey("src3"))
                    {
                        p.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        p.src3 = null;
                    }
                    if (contain.ContainsKey("tag"))
                    {
                        Int32.TryParse(reader["tag"].ToString(), out p.tag);
                    }
                    else
                    {
                        p.tag = -1;
                    }
                    if (contain.ContainsKey("pause"))
                    {
                        Int32.TryParse(reader["pause"].ToString(), out p.pause);
                    }
                    else
                    {
                        p.pause = -1;
                    }
                    if (contain.ContainsKey("status"))
                    {
                        Int32.TryParse(reader["status"].ToString(), out p.status);
                    }
                    else
                    {
                        p.status = -1;
                    }

                    if (contain.ContainsKey("ideatrackingurl"))
                    {
                        p.IdeaTrackUrl = reader["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        p.IdeaTrackUrl = "";
                    }

                    if (contain.ContainsKey("ideaurl"))
                    {
                        p.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        p.ideaurl = "";
                    }

                    if (contain.ContainsKey("mideaurl"))
                    {
                        p.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        p.mideaurl = "";
                    }

                    if (contain.ContainsKey("mideatrackingurl"))
                    {
                        p.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        p.mideatrackingurl = "";
                    }
                    if (contain.ContainsKey("adtype"))
                    {
                        Int32.TryParse(reader["adtype"].ToString(), out p.AdType);
                    }
                    else
                    {
                        p.AdType = 0;
                    }
                    if (contain.ContainsKey("width"))
                    {
                        Int32.TryParse(reader["width"].ToString(), out p.Width);
                    }
                    else
                    {
                        p.Width = 0;
                    }
                    if (contain.ContainsKey("height"))
                    {
                        Int32.TryParse(reader["height"].ToString(), out p.Height);
                    }
                    else
                    {
                        p.Height = 0;
                    }
                    if (contain.ContainsKey("imageurl"))
                    {
                        p.ImageUrl = reader["imageurl"].ToString();
                    }
                    else
                    {
                        p.ImageUrl = "";
                    }

                    if (contain.ContainsKey("website"))
                    {
                        // website is the extra column read by this class; it is copied as text,
                        // and an absent column gives an empty string.
                        p.WebSite = reader["website"].ToString();
                    }
                    else
                    {
                        p.WebSite = "";
                    }

                    if (contain.ContainsKey("pv"))
                    {
                        // Counts are parsed with Int32.TryParse, so a null, fractional or
                        // out-of-range value becomes 0 instead of throwing.
                        Int32.TryParse(reader["pv"].ToString(), out p.pv);
                    }
                    else
                    {
                        p.pv = 0;
                    }
                    if (contain.ContainsKey("entryvisit"))
                    {
                        Int32.TryParse(reader["entryvisit"].ToString(), out p.entryvisit);
                    }
                    else
                    {
                        p.entryvisit = 0;
                    }
                    if (contain.ContainsKey("uv"))
                    {
                        Int32.TryParse(reader["uv"].ToString(), out p.da_uv);
                    }
                    else
                    {
                        p.da_uv = 0;
                    }
                    if (contain.ContainsKey("nuv"))
                    {
                        Int32.TryParse(reader["nuv"].ToString(), out p.nuv);
                    }
                    else
                    {
                        p.nuv = 0;
                    }
                    if (contain.ContainsKey("ip"))
                    {
                        Int32.TryParse(reader["ip"].ToString(), out p.ip);
                    }
                    else
                    {
                        p.ip = 0;
                    }
                    if (contain.ContainsKey("bounce"))
                    {
                        Int32.TryParse(reader["bounce"].ToString(), out p.bounce);
                    }
                    else
                    {
                        p.bounce = 0;
                    }
                    // The rate is computed in double and then cast to float. For example, bounce 4
                    // over entryvisit 16 gives 0.25, and no entry visits give 0.
                    p.bouncerate = p.entryvisit == 0 ? 0 : (float)(p.bounce * 1.0 / p.entryvisit);
                    if (contain.ContainsKey("pagenum"))
                    {
                        float.TryParse(reader["pagenum"].ToString(), out p.pagenum);
                    }
                    else
                    {
                        p.pagenum = 0;
                    }

                    // The pagenum total becomes pages per entry visit, rounded to two decimals
                    // through an F2 string and parsed back in the same culture. A total of 10 over
                    // 3 visits gives 3.333…, stored as 3.33.
                    float.TryParse((p.entryvisit == 0 ? 0 : p.pagenum / p.entryvisit).ToString("F2"), out p.pagenum);
                    if (contain.ContainsKey("avgduration"))
                    {
                        float.TryParse(reader["avgduration"].ToString(), out p.avgduration);
                    }
                    else
                    {
                        p.avgduration = 0;
                    }

                    // avgduration is not divided. It is only rounded to two decimals, and it is
                    // set to 0 when the row has no entry visits.
                    float.TryParse((p.entryvisit == 0 ? 0 : p.avgduration).ToString("F2"), out p.avgduration);
                    // The key decides which rows fall into one record, for example one per idea
                    // and website if GetKey includes those fields.
                    string key = fdc.GetKey(option, p,true);

                    // One Info line is written for every row read, so log volume grows with the
                    // size of the result.
                    Global.log.Info("PV key=" + key);
                    // Dic can already contain records from earlier calls, so this row may merge
                    // into data produced by another query.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // The stored record is the first row object inserted under this key,
                            // and it is updated in place.
                            Dic[key].pv = p.pv + Dic[key].pv;

                            // When the stored record has no entry visits, its averages have zero
                            // weight, so the new row's values replace them.
                            if (Dic[key].entryvisit == 0)
                            {
                                Dic[key].pagenum = p.pagenum;
                                Dic[key].avgduration = p.avgduration;
                            }
                            else
                            {
                                //pagenum和avgduration的累加
                                Dic[key].pagenum = (float)(fdc.FloatFormat((Dic[key].entryvisit + p.entryvisit) == 0 ? 0 : (Dic[key].pagenum * Dic[key].entryvisit + p.pagenum * p.entryvisit) / (Dic[key].entryvisit + p.entryvisit)));
                                // Both averages are weighted by entry visits. Stored 40.00 over 20
                                // visits plus new 100.00 over 20 gives (800 + 2000) / 40 = 70;
                                // pages are computed the same way on the line above.
                                Dic[key].avgduration = (float)(fdc.FloatFormat((Dic[key].entryvisit + p.entryvisit) == 0 ? 0 : (Dic[key].avgduration * Dic[key].entryvisit + p.avgduration * p.entryvisit) / (Dic[key].entryvisit + p.entryvisit)));
                            }

                            // The counts are summed only after the averages, which rely on the
                            // stored entryvisit before this row is added to it.
                            Dic[key].entryvisit = p.entryvisit + Dic[key].entryvisit;
                            Dic[key].da_uv = p.da_uv + Dic[key].da_uv;
                            Dic[key].nuv = p.nuv + Dic[key].nuv;
                            Dic[key].ip = p.ip + Dic[key].ip;
                            Dic[key].bounce = p.bounce + Dic[key].bounce;
                            // Bounce rate is recomputed from the summed counts. A stored 4 of 16
                            // plus a new 6 of 4 gives 10 / 20 = 0.5.
                            Dic[key].bouncerate = Dic[key].entryvisit == 0 ? 0 : (float)(Dic[key].bounce * 1.0 / Dic[key].entryvisit);

                        }
                        else
                        {
                            // For a new key, the row object itself is stored and becomes the
                            // accumulator for later rows with that key.
                            Dic.Add(key, p);
                            // These log lines carry the NetPvRateFormatManager tag, so a search on
                            // that tag returns entries from both classes.
                            Global.log.Info("NewReportManager---NetPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                        }
                    }
                    else
                    {
                        // An empty dictionary cannot contain the key, so the row is added
                        // directly.
                        Dic.Add(key, p);
                        Global.log.Info("NewReportManager---NetPvRateFormatManager---当前key名称：" + key + "；数据字典中不存在该key，插入到数据字典中");
                    }

                }
                // The method returns the caller's Dic, changed in place; rtn takes it only after
                // all rows have been read.
                rtn = Dic;
                Global.log.Info("NewReportManager------NetPvRateFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取PV数据结束");

            }
            catch (Exception ex)
            {
                // The SQL is logged with the error and the exception is rethrown unchanged. Rows
                // merged before the failure remain in the caller's Dic.
                Global.log.Error("NewReportManager---NetPvRateFormatManager---读取处理流量数据抛出异常 sql=" + sql, ex);
                throw;

            }
            finally
            {
                // The null checks cover a failure that happens before the connection or the reader
                // exists.
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            // count is the number of rows read, which can exceed the number of keys when rows
            // merge.
            Global.log.Info("NewReportManager---NetPvRateFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + ",获取数据结束总数为 count=" + count);
            return rtn;
        }

    }
}
