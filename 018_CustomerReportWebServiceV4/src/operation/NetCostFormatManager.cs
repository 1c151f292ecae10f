/*
 * Reads aggregated cost rows for one cid and merges them into the caller's network-report
 * dictionary. CostFormat opens a connection for the cid, records which column names the result
 * carries, and builds a NetReportDataRes from each row. Required sums and the position are read on
 * every row, while optional columns fall back to -1, null, an empty string or DateTime.MinValue
 * when the query does not return them. Each item is keyed through NetFormatDataCreator.GetKey, and
 * entries with the same key accumulate cost, clicks and impressions and have their ratios
 * recomputed. The passed dictionary is filled in place and returned, so several queries can feed
 * one result.
 */
using System;
using System.Collections.Generic;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.Cache;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class NetCostFormatManager
    {
        private NetFormatDataCreator fdc = new NetFormatDataCreator();

        /// <summary>
        /// sumclick, sumimpression, sumcost, avgposition and datetime are read on every row without
        /// a presence check, so the query must return them. The indexer throws for a missing name,
        /// which ends the call through the catch. revNum only sizes the zero-filled rev array.
        /// </summary>
        public Dictionary<string, NetReportDataRes> CostFormat(string sql, int cid, NetReportOption option,
            Dictionary<string, NetReportDataRes> Dic, int revNum, AccountDic accountDic, bool isAdxReport)
        {
            Dictionary<string, NetReportDataRes> fnRes = new Dictionary<string, NetReportDataRes>();
            // Holds the column names of the current result.
            Dictionary<string, bool> columnDic = new Dictionary<string, bool>();
            MySqlDataReader mySqlReader = null;
            MySqlConnection conn = null;
            int loopCnt = 0;
            try
            {
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取消费报表数据,isAdxReport=" + isAdxReport.ToString());
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                mySqlReader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                // With no rows, columnDic stays empty and Dic is returned as it was passed.
                while (mySqlReader.Read())
                {
                    loopCnt++;
                    #region column dic build
                    // The names are collected once, from the first row, and reused for every later
                    // row, since all rows of one result share the same columns. This turns each
                    // optional column into a presence test instead of an indexer failure.
                    if (columnDic.Count == 0)
                    {
                        for (int i = 0; i < mySqlReader.FieldCount; i++)
                        {
                            columnDic[mySqlReader.GetName(i)] = true;
                        }
                    }
                    #endregion
                    NetReportDataRes item = new NetReportDataRes();

                    item.startDate = option.startDate;
                    item.endDate = option.endDate;
                    CommonMethod cmmethod = new CommonMethod();
                    // Convert.ToDateTime throws on DBNull, so datetime has to be non-NULL.
                    // GetStartAndEnd is called twice with the same arguments, taking element 0 for
                    // startDiff and element 1 for endDiff.
                    item.startDiff = cmmethod.GetStartAndEnd(Convert.ToDateTime(mySqlReader["datetime"]), option).ToArray()[0];
                    item.endDiff = cmmethod.GetStartAndEnd(Convert.ToDateTime(mySqlReader["datetime"]), option).ToArray()[1];
                    item.cid = cid;
                    // rev is sized by revNum and zero-filled here; this method reads no revenue
                    // columns.
                    item.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        item.rev[i] = 0.0d;
                    }
                    #region 创建时间、修改时间
                    // When createtime exists but is NULL or empty (DBNull prints as an empty
                    // string), createTime is left unset; only an absent column sets
                    // DateTime.MinValue. updatetime below follows the same rule.
                    if (columnDic.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(mySqlReader["createtime"].ToString()))
                        {
                            item.createTime = Convert.ToDateTime(mySqlReader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        item.createTime = DateTime.MinValue;
                    }

                    if (columnDic.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(mySqlReader["updatetime"].ToString()))
                        {
                            item.updateTime = Convert.ToDateTime(mySqlReader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        item.updateTime = DateTime.MinValue;
                    }
                    #endregion

                    #region 广告账户
                    if (columnDic.ContainsKey("accid"))
                    {
                        // int.TryParse writes 0 on failure, so a NULL or non-numeric accid gives 0
                        // rather than -1. An accid of 0 skips the account name but still goes
                        // through the media and channel lookups below. Only an absent accid column
                        // gives -1 with accname "--".
                        int.TryParse(mySqlReader["accid"].ToString(), out item.accid);
                        if (item.accid != 0 && item.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            item.accname = accountDic.GetAccountName(item.accid);
                        }
                    }
                    else
                    {
                        item.accid = -1;
                        item.accname = "--";
                    }
                    #endregion

                    #region 媒体渠道
                    Media media = null;
                    Channel channel = null;
                    if (item.accid != -1)
                    {
                        item.medialid = accountDic.GetMediaId(item.accid);
                        item.channelid = accountDic.GetChannelId(item.accid);
                        media = MediaCache.GetInstance().Get(item.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(item.channelid.ToString());
                    }
                    // A media or channel that was not found, which includes every item with accid
                    // -1, gets a fixed placeholder name.
                    item.medianame = media != null ? media.MediaName : "未知媒体";
                    item.channelname = channel != null ? channel.ChannelName : "未知渠道";
                    #endregion

                    // A TryParse failure leaves click, imp or cost at 0.
                    int.TryParse(mySqlReader["sumclick"].ToString(), out item.click);
                    int.TryParse(mySqlReader["sumimpression"].ToString(), out item.imp);
                    double.TryParse(mySqlReader["sumcost"].ToString(), out item.cost);
                    // ADX reports keep five decimals and the others keep two. A positive ADX cost
                    // below 0.00001 is raised to 0.00001 (e.g. 0.000004 becomes 0.00001), so F5
                    // formatting cannot turn it into 0. Any other ADX cost, including 0 and
                    // negative values, is rounded by F5, e.g. 1.234567 becomes 1.23457.
                    if (isAdxReport)
                    {
                        if (item.cost > 0d && item.cost < 0.00001)
                        {
                            item.cost = 0.00001;
                        }
                        else
                        {
                            string rawCost = mySqlReader["sumcost"].ToString();
                            try
                            {
                                // If GetDouble throws, the catch logs the raw text and cost keeps
                                // the unrounded value parsed above.
                                double.TryParse(mySqlReader.GetDouble("sumcost").ToString("F5"), out item.cost);
                            }
                            catch (Exception costEx)
                            {
                                Global.log.Info("CostFormat item.cost=" + item.cost + ",cost=" + rawCost, costEx);
                            }
                        }
                    }
                    else {
                        double.TryParse(Convert.ToDouble(mySqlReader["sumcost"].ToString()).ToString("F2"), out item.cost);
                    }
                    if (columnDic.ContainsKey("totalCPC"))
                    {
                        double.TryParse(Convert.ToDouble(mySqlReader["totalCPC"].ToString()).ToString("F2"), out item.cpc);
                    }
                    else {
                        // -1 marks a result without totalCPC; merged entries get cpc recomputed
                        // from cost and clicks either way.
                        item.cpc = -1;
                    }
                    double.TryParse(Convert.ToDouble(mySqlReader["avgposition"].ToString()).ToString("F2"), out item.position);

                    #region 关键词相关
                    // An optional integer column that fails to parse becomes 0, while an absent
                    // one becomes -1. matchtype, adtype, width, height, pause and status all
                    // follow this rule.
                    if (columnDic.ContainsKey("matchtype"))
                    {
                        int.TryParse(mySqlReader["matchtype"].ToString(), out item.matchType);
                    }
                    else
                    {
                        item.matchType = -1;
                    }
                    #endregion

                    #region 账户基本信息
                    // Text columns are copied with ToString, so a NULL value becomes an empty
                    // string, while an absent column gives null for des1..des5, src1..src3 and
                    // ukey.
                    if (columnDic.ContainsKey("des1"))
                    {
                        item.des1 = mySqlReader["des1"].ToString();
                    }
                    else
                    {
                        item.des1 = null;
                    }
                    if (columnDic.ContainsKey("des2"))
                    {
                        item.des2 = mySqlReader["des2"].ToString();
                    }
                    else
                    {
                        item.des2 = null;
                    }
                    if (columnDic.ContainsKey("des3"))
                    {
                        item.des3 = mySqlReader["des3"].ToString();
                    }
                    else
                    {
                        item.des3 = null;
                    }
                    if (columnDic.ContainsKey("des4"))
                    {
                        item.des4 = mySqlReader["des4"].ToString();
                    }
                    else
                    {
                        item.des4 = null;
                    }
                    if (columnDic.ContainsKey("des5"))
                    {
                        item.des5 = mySqlReader["des5"].ToString();
                    }
                    else
                    {
                        item.des5 = null;
                    }
                    #endregion

                    #region 账户自定义参数
                    if (columnDic.ContainsKey("src1"))
                    {
                        item.src1 = mySqlReader["src1"].ToString();
                    }
                    else
                    {
                        item.src1 = null;
                    }
                    if (columnDic.ContainsKey("src2"))
                    {
                        item.src2 = mySqlReader["src2"].ToString();
                    }
                    else
                    {
                        item.src2 = null;
                    }
                    if (columnDic.ContainsKey("src3"))
                    {
                        item.src3 = mySqlReader["src3"].ToString();
                    }
                    else
                    {
                        item.src3 = null;
                    }
                    #endregion

                    #region 计划、单元
                    if (columnDic.ContainsKey("ukey"))
                    {
                        item.ukey = mySqlReader["ukey"].ToString();
                    }
                    else
                    {
                        item.ukey = null;
                    }
                    if (columnDic.ContainsKey("seid"))
                    {
                        item.seid = mySqlReader["seid"].ToString();
                    }
                    else {
                        // seid, the idea and mobile-idea URLs and website default to an empty
                        // string rather than null when absent.
                        item.seid = string.Empty;
                    }
                    #endregion

                    #region 创意信息
                    if (columnDic.ContainsKey("adtype"))
                    {
                        int.TryParse(mySqlReader["adtype"].ToString(), out item.AdType);
                    }
                    else
                    {
                        item.AdType = -1;
                    }
                    if (columnDic.ContainsKey("width"))
                    {
                        int.TryParse(mySqlReader["width"].ToString(), out item.Width);
                    }
                    else
                    {
                        item.Width = -1;
                    }
                    if (columnDic.ContainsKey("height"))
                    {
                        int.TryParse(mySqlReader["height"].ToString(), out item.Height);
                    }
                    else
                    {
                        item.Height = -1;
                    }
                    if (columnDic.ContainsKey("imageurl"))
                    {
                        item.ImageUrl = mySqlReader["imageurl"].ToString();
                    }
                    else
                    {
                        item.ImageUrl = null;
                    }
                    #endregion

                    if (columnDic.ContainsKey("pause"))
                    {
                        int.TryParse(mySqlReader["pause"].ToString(), out item.pause);
                    }
                    else {
                        item.pause = -1;
                    }

                    if (columnDic.ContainsKey("status"))
                    {
                        int.TryParse(mySqlReader["status"].ToString(), out item.status);
                    }
                    else {
                        item.status = -1;
                    }

                    if (columnDic.ContainsKey("ideatrackingurl"))
                    {
                        item.IdeaTrackUrl = mySqlReader["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        item.IdeaTrackUrl = "";
                    }

                    if (columnDic.ContainsKey("ideaurl"))
                    {
                        item.ideaurl = mySqlReader["ideaurl"].ToString();
                    }
                    else
                    {
                        item.ideaurl = "";
                    }

                    if (columnDic.ContainsKey("mideaurl"))
                    {
                        item.mideaurl = mySqlReader["mideaurl"].ToString();
                    }
                    else
                    {
                        item.mideaurl = "";
                    }

                    if (columnDic.ContainsKey("mideatrackingurl"))
                    {
                        item.mideatrackingurl = mySqlReader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        item.mideatrackingurl = "";
                    }
                    if (columnDic.ContainsKey("website"))
                    {
                        item.WebSite = mySqlReader["website"].ToString();
                    }
                    else
                    {
                        item.WebSite = "";
                    }
                    #region (字典数据持久)

                    // Items with equal keys end up in one entry, whether they come from this
                    // result or from earlier calls on the same Dic.
                    string key = fdc.GetKey(option, item, true);

                    // The Count check only skips the lookup on an empty Dic. An unseen key is
                    // always added, with no media-id condition.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // Merging sums cost, click and imp and recomputes the ratios from the
                            // totals. For example, an entry at cost 10, click 4, imp 100 merged
                            // with a row at cost 2, click 2, imp 50 becomes cost 12, click 6, imp
                            // 150, cpc 2 and ctr 0.04 before FloatFormat. Zero clicks, impressions
                            // or cost give 0 instead of dividing. Other fields of the existing
                            // entry, such as createTime and the names, are kept as they were.
                            Dic[key].cost = Dic[key].cost + item.cost;
                            Dic[key].click = Dic[key].click + item.click;
                            Dic[key].imp = Dic[key].imp + item.imp;
                            Dic[key].cpc = fdc.FloatFormat(Dic[key].click == 0 ? 0 : Dic[key].cost / Dic[key].click);
                            // The cast to double keeps click / imp from integer division, which
                            // would give 0 for any ctr below 1.
                            Dic[key].ctr = fdc.FloatFormat(Dic[key].imp == 0 ? 0 : (double)Dic[key].click / Dic[key].imp);
                            // roi uses the entry's orev, which this method never changes.
                            Dic[key].roi = fdc.FloatFormat(Dic[key].cost == 0 ? 0 : Dic[key].orev / Dic[key].cost);
                            // updateTime keeps the later of the two timestamps.
                            Dic[key].updateTime = item.updateTime > Dic[key].updateTime ? item.updateTime : Dic[key].updateTime;

                        }
                        else
                        {
                            Dic.Add(key, item);
                        }
                    }
                    else
                    {
                        Dic.Add(key, item);
                    }
                    #endregion
                }
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取消费数据结束");
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so a partially filled Dic is never returned.
                Global.log.Error("NewReportManager---NetCostFormatManager---读取处理消费数据抛出异常 sql=" + sql, ex);
                // Rows merged before the exception stay in the caller's Dic, since it is filled in
                // place.
                throw;
            }
            finally
            {
                if (mySqlReader != null) mySqlReader.Close();
                // Both closes run on success and on failure, reader before connection.
                if (conn != null) conn.Close();
            }

            // The return value is the caller's Dic itself; fnRes is only another reference to it.
            fnRes = Dic;
            // loopCnt counts rows read, which can exceed the number of entries when rows merge.
            Global.log.Info("NewReportManager---NetCostFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "读取处理消费数据结束，获得结果count=" + loopCnt);
            return fnRes;
        }
    }
}
