/*
 * Reads PV rows for one cid from a MySQL query and folds them into a caller-supplied dictionary of
 * NetReportDataRes, keyed by NetFormatDataCreator.GetKey. Each row becomes a NetReportDataRes.
 * Columns the query may lack are tested against a name set taken from the first row, and absent
 * ones get fixed defaults. Account, media and channel names are resolved through AccountDic and
 * the media and channel caches. Rows whose key is already present are merged by summing uv and
 * arrive and keeping the later updateTime. The reader and connection are closed in a finally
 * block, and errors are logged with the SQL and rethrown.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// PV处理数据格式化
    /// </summary>
    public class NetPVFormatManager
    {
        /// <summary>
        /// Shared by every PVFormat call on this instance; only its GetKey is used, to decide which
        /// rows merge together.
        /// </summary>
        NetFormatDataCreator fdc = new NetFormatDataCreator();

        public NetPVFormatManager()
        { 
        
        }

        /// <summary>
        /// Reads one query result for a single cid and folds each row into Dic under the key from
        /// GetKey; Dic is changed in place and also returned. On any exception the error is logged
        /// and rethrown.
        /// </summary>
        public Dictionary<String, NetReportDataRes> PVFormat(String sql, int cid, NetReportOption option, Dictionary<String, NetReportDataRes> Dic, int revNum, AccountDic accountDic)
        {
            // Set to Dic only after the read loop finishes, so a successful call returns the same
            // dictionary instance it was given.
            Dictionary<String, NetReportDataRes> return_dic = new Dictionary<string,NetReportDataRes>();
            // Holds the result's column names so optional columns can be tested by ContainsKey. It
            // stays empty when the query returns no rows, and then the loop body never runs.
            Dictionary<String, bool> aSet = new Dictionary<string, bool>();//字段列表       
            MySqlDataReader reader =null;
            MySqlConnection conn =null;
            // Counts rows read, not distinct keys; it is logged only after a successful read.
            int count = 0;
            try
            {
                String firstRow = string.Empty;
                Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + "；" + "开始获取" + "PV数据,");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null);
                while (reader.Read())
                {
                    count++;
                    // Column names are identical for every row, so the set is filled once, on the
                    // first row.
                    if (aSet.Count == 0)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            aSet[reader.GetName(i)] = true;
                        }
                    }
                    NetReportDataRes temp = new NetReportDataRes();
                    //每日开始时间
                    temp.startDate = option.startDate;
                    //每日结束时间  
                    temp.endDate = option.endDate;
                    //相差天数
                    CommonMethod commonMethod = new CommonMethod();
                    // The row's datetime column is required here for every row. Element 0 of
                    // GetStartAndEnd's result becomes startDiff and element 1 becomes endDiff; the
                    // call is made once for each.
                    temp.startDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[0];
                    temp.endDiff = commonMethod.GetStartAndEnd(Convert.ToDateTime(reader["datetime"]), option).ToArray()[1];

                    temp.cid = cid;

                    // One zeroed slot per revenue series, revNum long; a revNum of 0 gives an
                    // empty array.
                    temp.rev = new Double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        temp.rev[i] = 0;
                    }

                    // If the column exists but the value is empty, createTime keeps whatever the
                    // new NetReportDataRes holds; DateTime.MinValue is used only when the column
                    // is absent. updatetime below follows the same rule.
                    if (aSet.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(reader["createtime"].ToString()))
                        {
                            temp.createTime = Convert.ToDateTime(reader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        temp.createTime = DateTime.MinValue;//若该字段不存在，就以最小时间为创建时间
                    }
                    if (aSet.ContainsKey("seid"))
                    {
                        temp.seid = reader["seid"].ToString();
                    }
                    else
                    {
                        temp.seid = string.Empty;
                    }
                    if (aSet.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(reader["updatetime"].ToString()))
                        {
                            temp.updateTime = Convert.ToDateTime(reader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        temp.updateTime = DateTime.MinValue;//若该字段不存在，就以最小时间为更新时间
                    }
                    if (aSet.ContainsKey("accid"))
                    {
                        // A value that fails to parse sets accid to 0. With accid 0 or -1, or an
                        // empty accountDic, no name lookup happens and accname keeps its initial
                        // value.
                        Int32.TryParse(reader["accid"].ToString(), out temp.accid);
                        if (temp.accid != 0 && temp.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            temp.accname = accountDic.GetAccountName(temp.accid);
                        }
                    }
                    else
                    {
                        // The -1 sentinel also makes the media/channel lookup below be skipped.
                        temp.accid = -1;//若该字段不存在则accountid序列为-1,即未知账户
                        temp.accname = "--";
                    }

                    //媒体和channel字段不在该记录中，通过内存记录查
                    Media Media = null;
                    Channel channel = null;
                    // Only -1 is excluded, so an accid of 0 from a failed parse still goes through
                    // the id and cache lookups.
                    if (temp.accid != -1)
                    {
                        temp.medialid = accountDic.GetMediaId(temp.accid);
                        temp.channelid = accountDic.GetChannelId(temp.accid);
                        Media = MediaCache.GetInstance().Get(temp.medialid.ToString());
                        channel = ChannelCache.GetInstance().Get(temp.channelid.ToString());
                    }

                    // A null cache result, or a skipped lookup, yields the fixed unknown-media and
                    // unknown-channel labels instead of a null name.
                    temp.medianame = Media == null ? "未知媒体" : Media.MediaName;
                    temp.channelname = channel == null ? "未知渠道" : channel.ChannelName;
                    
                    // The des and src text fields become null when their column is absent. The URL
                    // fields further down become an empty string instead.
                    if (aSet.ContainsKey("des1"))
                    {
                        temp.des1 = reader["des1"].ToString();
                    }
                    else
                    {
                        temp.des1 = null;
                    }
                    if (aSet.ContainsKey("des2"))
                    {
                        temp.des2 = reader["des2"].ToString();
                    }
                    else
                    {
                        temp.des2 = null;
                    }
                    if (aSet.ContainsKey("des3"))
                    {
                        temp.des3 = reader["des3"].ToString();
                    }
                    else
                    {
                        temp.des3 = null;
                    }
                    if (aSet.ContainsKey("des4"))
                    {
                        temp.des4 = reader["des4"].ToString();
                    }
                    else
                    {
                        temp.des4 = null;
                    }
                    if (aSet.ContainsKey("des5"))
                    {
                        temp.des5 = reader["des5"].ToString();
                    }
                    else
                    {
                        temp.des5 = null;
                    }
                    if (aSet.ContainsKey("src1"))
                    {
                        temp.src1 = reader["src1"].ToString();
                    }
                    else
                    {
                        temp.src1 = null;
                    }
                    if (aSet.ContainsKey("src2"))
                    {
                        temp.src2 = reader["src2"].ToString();
                    }
                    else
                    {
                        temp.src2 = null;
                    }
                    if (aSet.ContainsKey("src3"))
                    {
                        temp.src3 = reader["src3"].ToString();
                    }
                    else
                    {
                        temp.src3 = null;
                    }
                    // When sumarrive or sumuv is absent, arrive and uv keep their initial values;
                    // a value that fails to parse sets them to 0.
                    if (aSet.ContainsKey("sumarrive"))
                    {
                        Int32.TryParse(reader["sumarrive"].ToString(), out temp.arrive);
                    }
                    if (aSet.ContainsKey("sumuv"))
                    {
                        Int32.TryParse(reader["sumuv"].ToString(),out temp.uv);
                    }
                    // matchtype, pause and status use -1 when the column is absent and 0 when
                    // parsing fails.
                    if (aSet.ContainsKey("matchtype"))
                    {
                        Int32.TryParse(reader["matchtype"].ToString(), out temp.matchType);
                    }
                    else
                    {
                        temp.matchType = -1;
                    }
                    if (aSet.ContainsKey("avgqs"))
                    {
                        // A DBNull avgqs stays 0. Otherwise the value is rounded to two decimals
                        // by formatting with F2 and parsing it back, e.g. 3.456 becomes 3.46.
                        double v = 0;
                        if(DBNull.Value != reader["avgqs"])
                        {
                            double.TryParse(reader["avgqs"].ToString(), out v);
                        }
                        double.TryParse(v.ToString("F2"), out temp.qs);
                    }                       
                    if (aSet.ContainsKey("pause"))
                    {
                        Int32.TryParse(reader["pause"].ToString(), out temp.pause);
                    }
                    else
                    {
                        temp.pause = -1;
                    }
                    if (aSet.ContainsKey("status"))
                    {
                        Int32.TryParse(reader["status"].ToString(), out temp.status);
                    }
                    else
                    {
                        temp.status = -1;
                    }
                    if (aSet.ContainsKey("kwurl"))
                    {
                        temp.kwurl = reader["kwurl"].ToString();
                    }
                    else
                    {
                        temp.kwurl = "";
                    }
                    if (aSet.ContainsKey("kwtrackingurl"))
                    {
                        temp.kwtrackingurl = reader["kwtrackingurl"].ToString();
                    }
                    else
                    {
                        temp.kwtrackingurl = "";
                    }
                    if (aSet.ContainsKey("ideaurl"))
                    {
                        temp.ideaurl = reader["ideaurl"].ToString();
                    }
                    else
                    {
                        temp.ideaurl = "";
                    }
                    if (aSet.ContainsKey("mideaurl"))
                    {
                        temp.mideaurl = reader["mideaurl"].ToString();
                    }
                    else
                    {
                        temp.mideaurl = "";
                    }
                    if (aSet.ContainsKey("mideatrackingurl"))
                    {
                        temp.mideatrackingurl = reader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        temp.mideatrackingurl = "";
                    }

                    // Rows that produce the same key from option and the row's fields are treated
                    // as one report line.
                    String key = fdc.GetKey(option, temp, true);//temp包含是否早期PV

                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            // Only uv, arrive and updateTime are merged; every other field keeps
                            // the first row's value. For example, an existing uv of 5 plus a new
                            // row with uv 3 leaves 8.
                            Dic[key].uv = temp.uv + Dic[key].uv;
                            Dic[key].arrive = temp.arrive + Dic[key].arrive;
                            Dic[key].updateTime = temp.updateTime > Dic[key].updateTime ? temp.updateTime : Dic[key].updateTime;
                        }
                        else
                        {
                            // A new key stores the row object itself, so later merges change this
                            // instance in place.
                            Dic.Add(key, temp);
                        }
                    }
                    else
                    {
                        Dic.Add(key, temp);
                    }
                }

                return_dic = Dic;
                Global.log.Info("NewReportManager------PVFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + "；" + "执行SQL获取PV数据结束");
            }
            catch (Exception e)
            {
                // The SQL text is logged with the exception; the bare throw keeps the original
                // stack trace.
                Global.log.Error("NewReportManager---PVFormatManager---读取处理收益数据抛出异常 sql=" + sql, e);
                throw;
            }
            finally
            {
                // Reader and connection are closed even after a failed read.
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Reached only when no exception escaped, so this log marks a completed read with its
            // row count.
            Global.log.Info("NewReportManager---NetPVFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId + ",获取数据结束总数为 count=" + count);
            return return_dic;
        }

    }
}
