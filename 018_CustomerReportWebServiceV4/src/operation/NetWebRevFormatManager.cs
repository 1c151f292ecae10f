/*
 * Runs a prepared revenue query against the customer's database and folds each returned row into a
 * caller-supplied dictionary of report rows. RevFormat opens a connection for the cid and reads
 * rows one at a time. It maps whichever columns the query returned onto a new NetReportDataRes,
 * with defaults for absent ones, and asks NetFormatDataCreator for the row's key. A row whose key
 * is already present is merged into the existing entry by adding revenue and totals; a new key
 * adds the row. The reader and connection are closed on every path, and query errors are logged
 * together with the SQL and rethrown.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using log4net;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using MySql.Data.MySqlClient;


namespace CustomerReportWebServiceV4.operation
{
    public class NetWebRevFormatManager
    {
        /// <summary>
        /// Supplies the grouping key for each row and the number formatting used when ROI is
        /// recomputed during a merge.
        /// </summary>
        private NetFormatDataCreator fdc = new NetFormatDataCreator();

        public NetWebRevFormatManager()
        { }
        /// <summary>
        /// Dic is changed in place and also returned. If the query fails, the error is logged and
        /// rethrown.
        /// </summary>
        public Dictionary<string,NetReportDataRes> RevFormat(string sql, int cid, NetReportOption option, Dictionary<string, NetReportDataRes> Dic, int revNum,AccountDic accountDic)
        {
            Dictionary<string, NetReportDataRes> MyDic = new Dictionary<string, NetReportDataRes>();
            // Column names are recorded from the first row, so the mapping below can fall back to
            // defaults for columns this query does not return.
            Dictionary<string, bool> Colunms = new Dictionary<string, bool>();
            MySqlDataReader rdr = null;
            MySqlConnection conn=null;
            // Counts rows read; the count is logged after the reader closes.
            int total = 0;
            try
            {
                string temp = string.Empty;
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取收益数据");


                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                rdr = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null);
                // An empty result skips the loop and leaves Dic unchanged.
                while (rdr.Read())
                {
                    total++;
                    if (Colunms.Count == 0)
                    {
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            Colunms[rdr.GetName(i)] = true;
                        }
                    }
                    NetReportDataRes tmp = new NetReportDataRes();
                    tmp.startDate = option.startDate;
                    tmp.endDate = option.endDate;
                    CommonMethod commonMethod = new CommonMethod();
                    // GetStartAndEnd works from the row's datetime column and the option. Its
                    // first element becomes startDiff and its second becomes endDiff, and it is
                    // called once for each value.
                    tmp.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]),option).ToArray()[0];
                    tmp.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[1];
                    tmp.cid = cid;

                    tmp.rev = new double[revNum]; // 收益
                    for (int i = 0; i < revNum; i++)
                    {
                        tmp.rev[i] = 0;
                    }

                    // The query must return sumrev1 through sumrevN for N equal to revNum, and
                    // NetWebRevSqlBuilder emits exactly those names for the same count. Each value
                    // is rounded to two places through an F2 string; for example, 1.239 becomes
                    // 1.24.
                    double[] Rev = new double[revNum];
                    for (int i = 1; i <= revNum; i++)
                    {
                        string sumRevColumn = "sumrev" + i;
                        Rev[i - 1] = Convert.ToDouble(Convert.ToDouble(rdr[sumRevColumn].ToString()).ToString("F2"));
                    }
                    tmp.rev = Rev;
                    // The revenue SQL computes sumorev as IFNULL(SUM(orev),-1), so -1 marks a
                    // group with no orev values and is stored as 0.
                    tmp.orev = Convert.ToDouble(Convert.ToDouble(rdr["sumorev"].ToString()).ToString("F2"));
                    if (tmp.orev == -1)
                    {
                        tmp.orev = 0;
                    }

                    tmp.roi = tmp.cost == 0 ? 0 : tmp.orev / tmp.cost;

                    // A createtime column that is present but empty leaves createTime at its
                    // default, and only an absent column sets DateTime.MinValue. updatetime below
                    // follows the same rule.
                    if (Colunms.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(rdr["createtime"].ToString()))
                        {
                            tmp.createTime = Convert.ToDateTime(rdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        tmp.createTime = DateTime.MinValue;
                    }
                    if (Colunms.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(rdr["updatetime"].ToString()))
                        {
                            tmp.updateTime = Convert.ToDateTime(rdr["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        tmp.updateTime = DateTime.MinValue;
                    }
                    // A non-numeric accid parses to 0. The account name is looked up only for ids
                    // other than 0 and -1, and only when the account dictionary has entries.
                    if (Colunms.ContainsKey("accid"))
                    {
                        int.TryParse(rdr["accid"].ToString(), out tmp.accid);
                        if (tmp.accid != 0 && tmp.accid != -1 && accountDic.accountDic.Count!=0)
                        {
                            tmp.accname = accountDic.GetAccountName(tmp.accid);
                        }
                    }
                    else
                    {
                        // Without an accid column the row gets -1 and '--' as its name, and -1
                        // also skips the media and channel lookups below.
                        tmp.accid = -1;
                        tmp.accname = "--";
                    }
                    Media mediaEntity = null;
                    Channel channelEntity = null;
                    // Media and channel ids come from the account dictionary, and their entities
                    // come from the caches. When an entity is missing, or accid is -1, the fixed
                    // fallback names are used.
                    if (tmp.accid != -1)
                    {
                        tmp.medialid = accountDic.GetMediaId(tmp.accid);
                        tmp.channelid = accountDic.GetChannelId(tmp.accid);
                        mediaEntity = MediaCache.GetInstance().Get(tmp.medialid.ToString());
                        channelEntity = ChannelCache.GetInstance().Get(tmp.channelid.ToString());
                    }
                    tmp.medianame = mediaEntity != null ? mediaEntity.MediaName : "未知媒体";
                    tmp.channelname = channelEntity != null ? channelEntity.ChannelName : "未知渠道";
                    // Missing columns default as follows: null for the descriptions, website and
                    // src ids, empty text for seid and the URL fields, and -1 for pause and
                    // status. A pause or status that is present but fails to parse becomes 0.
                    if (Colunms.ContainsKey("des1"))
                    {
                        tmp.des1 = rdr["des1"].ToString();
                    }
                    else
                    {
                        tmp.des1 = null;
                    }
                    if (Colunms.ContainsKey("des2"))
                    {
                        tmp.des2 = rdr["des2"].ToString();
                    }
                    else
                    {
                        tmp.des2 = null;
                    }
                    if (Colunms.ContainsKey("des3"))
                    {
                        tmp.des3 = rdr["des3"].ToString();
                    }
                    else
                    {
                        tmp.des3 = null;
                    }
                    if (Colunms.ContainsKey("des4"))
                    {
                        tmp.des4 = rdr["des4"].ToString();
                    }
                    else
                    {
                        tmp.des4 = null;
                    }
                    if (Colunms.ContainsKey("des5"))
                    {
                        tmp.des5 = rdr["des5"].ToString();
                    }
                    else
                    {
                        tmp.des5 = null;
                    }
                    if (Colunms.ContainsKey("website"))
                    {
                        tmp.WebSite = rdr["website"].ToString();
                    }
                    else
                    {
                        tmp.WebSite = null;
                    }

                    if (Colunms.ContainsKey("seid"))
                    {
                        tmp.seid = rdr["seid"].ToString();
                    }
                    else
                    {
                        tmp.seid = String.Empty;
                    }
                    if (Colunms.ContainsKey("src1"))
                    {
                        tmp.src1 = rdr["src1"].ToString();
                    }
                    else
                    {
                        tmp.src1 = null;
                    }
                    if (Colunms.ContainsKey("src2"))
                    {
                        tmp.src2 = rdr["src2"].ToString();
                    }
                    else
                    {
                        tmp.src2 = null;
                    }


                    if (Colunms.ContainsKey("src3"))
                    {
                        tmp.src3 = rdr["src3"].ToString();
                    }
                    else
                    {
                        tmp.src3 = null;
                    }
                    if (Colunms.ContainsKey("pause"))
                    {
                        int.TryParse(rdr["pause"].ToString(), out tmp.pause);
                    }
                    else
                    {
                        tmp.pause = -1;
                    }

                    if (Colunms.ContainsKey("status"))
                    {
                        int.TryParse(rdr["status"].ToString(), out tmp.status);
                    }
                    else
                    {
                        tmp.status = -1;
                    }

                    if (Colunms.ContainsKey("trackingurl"))
                    {
                        tmp.IdeaTrackUrl = rdr["trackingurl"].ToString();
                    }
                    else
                    {
                        tmp.IdeaTrackUrl = "";
                    }
                    if (Colunms.ContainsKey("ideaurl"))
                    {
                        tmp.ideaurl = rdr["ideaurl"].ToString();
                    }
                    else
                    {
                        tmp.ideaurl = "";
                    }
                    if (Colunms.ContainsKey("mideaurl"))
                    {
                        tmp.mideaurl = rdr["mideaurl"].ToString();
                    }
                    else
                    {
                        tmp.mideaurl = "";
                    }
                    if (Colunms.ContainsKey("mideatrackingurl"))
                    {
                        tmp.mideatrackingurl = rdr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.mideatrackingurl = "";
                    }
                    if (Colunms.ContainsKey("imageurl"))
                    {
                        tmp.ImageUrl = rdr["imageurl"].ToString();
                    }
                    else
                    {
                        tmp.ImageUrl = "";
                    }

                    // Dic may already hold entries when the method is called. A row whose key
                    // matches is merged into that entry, and a new key is added as it is.
                    string key = fdc.GetKey(option, tmp, true);
                    Global.log.Info("Rev key=" + key);
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // Merging sums orev, uv and arrive, keeps the larger revSrcId and the
                            // later updateTime, and recomputes ROI from the existing entry's cost.
                            // For example, orev 30 over cost 12 gives 2.5 before FloatFormat.
                            Dic[key].orev = Dic[key].orev + tmp.orev;
                            Dic[key].roi = fdc.FloatFormat(Dic[key].cost == 0 ? 0 : Dic[key].orev / Dic[key].cost);
                            Dic[key].revSrcId = Dic[key].revSrcId > tmp.revSrcId ? Dic[key].revSrcId : tmp.revSrcId;
                            Dic[key].uv = tmp.uv + Dic[key].uv;
                            Dic[key].arrive = tmp.arrive + Dic[key].arrive;
                            Dic[key].updateTime = tmp.updateTime > Dic[key].updateTime ? tmp.updateTime : Dic[key].updateTime;
                            // When the existing entry has a rev array, MyRev is that same array
                            // and is added to in place, so it must hold at least revNum elements.
                            // For example, existing [1.5, 2] plus row [0.5, 1] gives [2, 3]. When
                            // there is no existing array, the new one takes the row's values.
                            double[] MyRev = new double[revNum];
                            MyRev = Dic[key].rev ?? MyRev;
                            for (int i = 0; i < revNum; i++)
                            {
                                MyRev[i] = Dic[key].rev!=null?Dic[key].rev[i] + tmp.rev[i]:tmp.rev[i];
                            }
                            Dic[key].rev = MyRev;
                        }
                        else
                        {
                            Dic.Add(key, tmp);
                        }
                    }
                    else
                    {
                        Dic.Add(key, tmp);
                    }
                }
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束");
            }
            catch (Exception ex)
            {
                Global.log.Error("NewReportManager---RevFormatManager---读取处理收益数据抛出异常 sql=" + sql, ex);
                // throw; rethrows the exception after logging and keeps its original stack trace.
                throw;
            }
            finally
            {
                // The reader is closed before its connection, and either may still be null if
                // opening the connection or running the query failed.
                if (rdr != null)
                {
                    rdr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
               
            }

            Global.log.Info("当前线程名称："+Thread.CurrentThread.ManagedThreadId.ToString()+",End sql , fetched data count="
                + total);

            // The return value is Dic itself, not a copy, so callers see the merged rows through
            // either reference.
            MyDic = Dic;
            return MyDic;
        }
    }
}
