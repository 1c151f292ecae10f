/*
 * Runs a revenue query for one cid and folds each result row into a caller-supplied dictionary of
 * report rows, keyed by NetFormatDataCreator.GetKey. Each row becomes a NetReportDataRes. Revenue
 * columns sumrev1..sumrevN and sumorev are rounded to two decimals. Optional columns are read only
 * when the result set has them and otherwise get fixed defaults. Account, media and channel names
 * come from AccountDic and the media and channel caches. A row with a new key is stored as is, and
 * a row whose key is already present is summed into the stored entry. The reader and connection
 * are closed on every path, and any error is logged with the SQL and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

using System.Data;
using CustomerReportWebServiceV4.Cache;

namespace CustomerReportWebServiceV4.operation
{
    public class NetRevFormatManager
    {
        /// <summary>
        /// Supplies the merge key for each row (GetKey) and the rounding applied to roi
        /// (FloatFormat). It is shared by every RevFormat call on this instance.
        /// </summary>
        NetFormatDataCreator fdc = new NetFormatDataCreator();
        public NetRevFormatManager()
        {
            
        }

        /// <summary>
        /// Expects the SQL to return the aliases produced by NetRevReportSQLConstructor.build:
        /// datetime, sumrev1..sumrev{revNum} and sumorev, which are read unconditionally, plus
        /// optional grouping and description columns. Dic is updated in place, and the same
        /// instance is returned.
        /// </summary>
        public Dictionary<string, NetReportDataRes> RevFormat(string sql,int cid, NetReportOption option, Dictionary<string, NetReportDataRes> Dic, int revNum, AccountDic accountDic)
        {
            Dictionary<string, NetReportDataRes> MergeDic = new Dictionary<string, NetReportDataRes>();
            // key对应是否存在该列
            Dictionary<string, bool> contains_column_of_key = new Dictionary<string, bool>();
            
            // Declared outside the try so the finally block can close whichever of the two was
            // opened, even when opening the reader throws.
            MySql.Data.MySqlClient.MySqlDataReader dataReader = null;
            MySql.Data.MySqlClient.MySqlConnection conn = null;
            // Counts the rows read; it is only used in the closing log line.
            int cnt_of_fetched_data = 0;
            try
            {
                //查询结果数据整合到dataModel链表   
                string bellowParam = string.Empty;

                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；开始获取收益数据");
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                dataReader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (dataReader.Read())
                {
                    cnt_of_fetched_data++;

                    // Records the column names only once, from the first row, because every row of
                    // one result set shares the same columns. Later ContainsKey checks decide
                    // which optional fields to read. With zero rows the map stays empty and
                    // nothing else runs.
                    if (0 == contains_column_of_key.Count)
                    {
                        for (int i = 0; i < dataReader.FieldCount; i++)
                        {
                            contains_column_of_key[dataReader.GetName(i)] = true;
                        }
                    }

                    NetReportDataRes m = new NetReportDataRes();
                    m.startDate = option.startDate;
                    m.endDate = option.endDate;
                    CommonMethod cm = new CommonMethod();
                    // GetStartAndEnd is evaluated from the row's datetime and the option. Element
                    // 0 becomes startDiff here, and the next line calls it again and takes element
                    // 1 for endDiff.
                    m.startDiff = cm.GetStartAndEnd(Convert.ToDateTime(dataReader["datetime"]), option).ToArray()[0];
                    m.endDiff = cm.GetStartAndEnd(Convert.ToDateTime(dataReader["datetime"]), option).ToArray()[1];
                    m.cid = cid;
                    m.rev = new double[revNum];
                    for (int i = 0; i < revNum; i++)
                    {
                        m.rev[i] = 0;
                    }
                    double[] temp = new double[revNum];
                    for (int i = 1; i <= revNum; i++)
                    {
                        string sumRevColumn = "sumrev" + i;
                        // Rounds by formatting with "F2" and parsing back, so 3.14159 becomes
                        // "3.14" and then 3.14. A sumrev column missing from the result set throws
                        // here and aborts the whole call.
                        temp[i - 1] = Convert.ToDouble(Convert.ToDouble(dataReader[sumRevColumn].ToString()).ToString("F2"));
                    }
                    m.rev = temp;

                    // sumorev is -1 when the group had no orev values, and that counts as 0, so
                    // the merge below adds nothing to orev.
                    m.orev = Convert.ToDouble(Convert.ToDouble(dataReader["sumorev"].ToString()).ToString("F2"));
                    if (m.orev == -1)
                    {
                        m.orev = 0;
                    }
                    // Present-but-empty createtime leaves the object's own createTime untouched. A
                    // missing column sets DateTime.MinValue. The updatetime block below follows
                    // the same pattern.
                    if (contains_column_of_key.ContainsKey("createtime"))
                    {
                        if (!string.IsNullOrEmpty(dataReader["createtime"].ToString()))
                        {
                            m.createTime = Convert.ToDateTime(dataReader["createtime"].ToString());
                        }
                    }
                    else
                    {
                        m.createTime = DateTime.MinValue;
                    }
                    if (contains_column_of_key.ContainsKey("updatetime"))
                    {
                        if (!string.IsNullOrEmpty(dataReader["updatetime"].ToString()))
                        {
                            m.updateTime = Convert.ToDateTime(dataReader["updatetime"].ToString());
                        }
                    }
                    else
                    {
                        m.updateTime = DateTime.MinValue;
                    }
                    if (contains_column_of_key.ContainsKey("accid"))
                    {
                        // A value that does not parse leaves accid at 0. That skips the
                        // account-name lookup but still runs the media and channel lookups below.
                        // Only a missing accid column gives -1 and the "--" name.
                        int.TryParse(dataReader["accid"].ToString(), out m.accid);
                        if (m.accid != 0 && m.accid != -1 && accountDic.accountDic.Count != 0)
                        {
                            m.accname = accountDic.GetAccountName(m.accid);
                        }
                    }
                    else
                    {
                        m.accid = -1;
                        m.accname = "--";
                    }

                    // 可搜索按媒体和渠道，但不用这两列输出。故不在前面输出了
                    FennoRix.Entity.Media med = null;
                    FennoRix.Entity.Channel chn = null;
                    // Only accid -1 skips the lookups. Otherwise a cache miss leaves med or chn
                    // null, and the fallback labels below are used.
                    if (-1 != m.accid)
                    {
                        m.medialid = accountDic.GetMediaId(m.accid);
                        m.channelid = accountDic.GetChannelId(m.accid);
                        med = MediaCache.GetInstance().Get(m.medialid + "");
                        chn = ChannelCache.GetInstance().Get(m.channelid + "");
                    }
                    m.medianame = med != null ? med.MediaName : "未知媒体";
                    m.channelname = chn != null ? chn.ChannelName : "未知渠道";

                    if (contains_column_of_key.ContainsKey("des1"))
                    {
                        m.des1 = dataReader["des1"].ToString();
                    }
                    else
                    {
                        m.des1 = null;
                    }
                    if (contains_column_of_key.ContainsKey("des2"))
                    {
                        m.des2 = dataReader["des2"].ToString();
                    }
                    else
                    {
                        m.des2 = null;
                    }
                    if (contains_column_of_key.ContainsKey("des3"))
                    {
                        m.des3 = dataReader["des3"].ToString();
                    }
                    else
                    {
                        m.des3 = null;
                    }
                    if (contains_column_of_key.ContainsKey("des4"))
                    {
                        m.des4 = dataReader["des4"].ToString();
                    }
                    else
                    {
                        m.des4 = null;
                    }
                    if (contains_column_of_key.ContainsKey("des5"))
                    {
                        m.des5 = dataReader["des5"].ToString();
                    }
                    else
                    {
                        m.des5 = null;
                    }

                    if (contains_column_of_key.ContainsKey("seid"))
                    {
                        m.seid = dataReader["seid"].ToString();
                    }
                    else
                    {
                        m.seid = string.Empty;
                    }

                    if (contains_column_of_key.ContainsKey("src1"))
                    {
                        m.src1 = dataReader["src1"].ToString();
                    }
                    else
                    {
                        m.src1 = null;
                    }
                    if (contains_column_of_key.ContainsKey("src2"))
                    {
                        m.src2 = dataReader["src2"].ToString();
                    }
                    else
                    {
                        m.src2 = null;
                    }
                    if (contains_column_of_key.ContainsKey("src3"))
                    {
                        m.src3 = dataReader["src3"].ToString();
                    }
                    else
                    {
                        m.src3 = null;
                    }

                    if (contains_column_of_key.ContainsKey("adtype"))
                    {
                        int.TryParse(dataReader["adtype"].ToString(), out m.AdType);
                    }
                    else
                    {
                        m.AdType = -1;
                    }
                    if (contains_column_of_key.ContainsKey("width"))
                    {
                        int.TryParse(dataReader["width"].ToString(), out m.Width);
                    }
                    else
                    {
                        m.Width = -1;
                    }
                    if (contains_column_of_key.ContainsKey("height"))
                    {
                        int.TryParse(dataReader["height"].ToString(), out m.Height);
                    }
                    else
                    {
                        m.Height = -1;
                    }
                    if (contains_column_of_key.ContainsKey("imageurl"))
                    {
                        m.ImageUrl = dataReader["imageurl"].ToString();
                    }
                    else
                    {
                        m.ImageUrl = null;
                    }
                    if (contains_column_of_key.ContainsKey("pause"))
                    {
                        int.TryParse(dataReader["pause"].ToString(), out m.pause);
                    }
                    else
                    {
                        m.pause = -1;
                    }
                    if (contains_column_of_key.ContainsKey("status"))
                    {
                        int.TryParse(dataReader["status"].ToString(), out m.status);
                    }
                    else
                    {
                        m.status = -1;
                    }
                    if (contains_column_of_key.ContainsKey("ideatrackingurl"))
                    {
                        m.IdeaTrackUrl = dataReader["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        m.IdeaTrackUrl = "";
                    }
                    if (contains_column_of_key.ContainsKey("ideaurl"))
                    {
                        m.ideaurl = dataReader["ideaurl"].ToString();
                    }
                    else
                    {
                        m.ideaurl = "";
                    }
                    if (contains_column_of_key.ContainsKey("mideaurl"))
                    {
                        m.mideaurl = dataReader["mideaurl"].ToString();
                    }
                    else
                    {
                        m.mideaurl = "";
                    }
                    if (contains_column_of_key.ContainsKey("mideatrackingurl"))
                    {
                        m.mideatrackingurl = dataReader["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        m.mideatrackingurl = "";
                    }

                    // 读完一行数据，将数据加入Dic                    
                    //从数据对象生成key
                    string key = fdc.GetKey(option, m, true);
                    // Merge rule: a new key stores this row object itself. An existing key keeps
                    // the stored object and adds into it. For example, stored orev 10 and cost 30
                    // plus a row with orev 5 gives orev 15 and roi 15/30 = 0.5. roi is 0 when cost
                    // is 0. updateTime and revSrcId keep the larger value.
                    if (Dic.Count > 0)
                    {
                        if (Dic.ContainsKey(key))
                        {
                            Dic[key].orev = Dic[key].orev + m.orev;
                            Dic[key].roi = fdc.FloatFormat((Dic[key].cost == 0) ? 0 : Dic[key].orev/Dic[key].cost);
                            Dic[key].revSrcId = Dic[key].revSrcId > m.revSrcId ? Dic[key].revSrcId : m.revSrcId;
                            Dic[key].uv = m.uv + Dic[key].uv;
                            Dic[key].arrive = m.arrive + Dic[key].arrive;
                            Dic[key].updateTime = m.updateTime > Dic[key].updateTime ? m.updateTime : Dic[key].updateTime;
                            double[] revArr = new double[revNum];
                            // When the stored entry already has a rev array, revArr is that same
                            // array and is summed in place. Otherwise a fresh zero array receives
                            // this row's values.
                            if (Dic[key].rev != null)
                            {
                                revArr = Dic[key].rev;
                            }
                            for (int i = 0; i < revNum; i++)
                            {
                                // An index that fails here, for example when the stored array is
                                // shorter than revNum, is logged and skipped, so the rest of the
                                // row still merges.
                                try
                                {
                                    revArr[i] = Dic[key].rev != null ? (Dic[key].rev[i] + m.rev[i]) : m.rev[i];
                                }
                                catch (Exception ex)
                                {
                                    Global.log.Info("NewReportManager---RevFormatManager---rev：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString(), ex);
                                }
                            }
                            Dic[key].rev = revArr;
                        }
                        else
                        {
                            Dic.Add(key, m);
                        }
                    }
                    else
                    {
                        Dic.Add(key, m);
                    }

                }
                Global.log.Info("NewReportManager---RevFormatManager---当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + "；执行SQL获取收益数据结束");
            }
            catch (Exception e)
            {
                Global.log.Error("NewReportManager---RevFormatManager---读取处理收益数据抛出异常 sql=" + sql, e);
                // Rethrows after logging, keeping the original stack trace. The finally block
                // still closes the reader and connection.
                throw;
            }
            finally
            {
                if (null != dataReader)
                    dataReader.Close();
                if (null != conn)
                    conn.Close();
            }

            Global.log.Info("当前线程名称：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + ",End sql , fetched data count=" + cnt_of_fetched_data);
            // Returns the caller's dictionary, not a copy. Repeated calls with the same Dic
            // therefore accumulate rows from several queries into one map.
            MergeDic = Dic;
            return MergeDic;
        }

    }
}
