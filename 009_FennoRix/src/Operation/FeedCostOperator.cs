/*
 * Reads, inserts, updates and deletes per-day feed cost rows, where a row is keyed by src3,
 * dateline and device inside a table chosen from the row's cid and date through CidConfigHelper.
 * Each method opens its own connection from ConnectionFactory using ReadFlag.READ_SLAVE and the
 * cid. Add is the write entry point: it calls IsExist, and when a row is already stored it calls
 * isChanged and hands off to Update only if some stored value differs; otherwise it inserts. Read
 * methods log and rethrow a wrapped exception, while write methods log and report failure through
 * OpResult.code or a false return.
 */
using System;
using System.Data;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using MySQLPackage;

using FennoRix.Entity;


namespace FennoRix.Operation
{
    class FeedCostOperator
    {

        /// <summary>
        /// Prefix written at the start of every log message and wrapped exception message in this
        /// class.
        /// </summary>
        private static readonly String method = "FennoRix.FeedCostOperator";
        public string suffix = "";



        /// <summary>
        /// Returns true when at least one row matches src3, dateline and device; only the first row
        /// is read. Failures are logged and rethrown wrapped, so Add sees them as exceptions, not
        /// as an OpResult with FAIL.
        /// </summary>
        public bool IsExist(FeedCost feedCost)
        {
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            try
            {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, feedCost.Cid);
                // Start and end date are both the row's dateline, so one table is expected and the
                // first entry is taken; if the helper returns no tables, the indexing throws and
                // the catch below wraps that error.
                String tableName = CidConfigHelper.GetTableNames(feedCost.Dateline, feedCost.Dateline, "AD_BASE.Feed3Cost", feedCost.Cid)[0];
                // The table name is concatenated because it cannot be bound as a parameter; the
                // key values are bound through parameters.
                String sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateline=@dateline and device=@device ";
                MySqlParameter paraSrc3 = new MySqlParameter("@src3", feedCost.Src3);
                MySqlParameter paraDataline = new MySqlParameter("@dateLine", feedCost.Dateline);
                MySqlParameter paraDevice = new MySqlParameter("@device", feedCost.Device);
                MySqlParameter[] parasIsExist = { paraSrc3, paraDataline, paraDevice};

                // The connection must stay open while the reader is in use, which is why the
                // finally block closes the reader before the connection.
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parasIsExist);
                if (rd.Read())
                {
                    rd.Close();
                    return true;
                }
                else
                {
                    rd.Close();
                    return false;
                }
            }
            catch (Exception e)
            {
                String msg = "[" + method + "] 查询feed消费失败";
                Utility.log.Error(msg, e);
                throw new Exception(msg, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Looks up one row by src3 and dateline without a device filter, so when rows for several
        /// devices exist, the first one the server returns is used. When nothing matches, the
        /// result is a new, unfilled FeedCost and never null, so callers must tell an empty result
        /// from a real one by its fields.
        /// </summary>
        public FeedCost GetFeedCost(int cid, int accid, String src3, DateTime dt)
        {
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            FeedCost feedCost = new FeedCost();
            try
            {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, cid);
                String tableName = CidConfigHelper.GetTableNames(dt, dt, "AD_BASE.Feed3Cost", cid)[0];
                String sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateline=@dateline";
                MySqlParameter paraSrc3 = new MySqlParameter("@src3", src3);
                MySqlParameter paraDateline = new MySqlParameter("@dateline", dt);
                MySqlParameter[] parasIsExist = { paraSrc3, paraDateline };

                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parasIsExist);
                if (rd.Read())
                {
                    // The default instance created above is replaced only when a row was found.
                    feedCost = BuildFeedCost(rd);
                }
                
            }
            catch (Exception e)
            {
                String msg = "[" + method + "] 查询创意消费失败";
                Utility.log.Error(msg, e);
                throw new Exception(msg, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return feedCost;
        }

        /// <summary>
        /// Maps the reader's current row into a new FeedCost, so the caller must already have
        /// called Read() and got true. Cid and accid go through Int32.Parse on ToString(); a NULL
        /// column gives DBNull, whose ToString() is an empty string, which Int32.Parse rejects with
        /// an exception that is wrapped below. Other columns go through the Utility *Safe helpers
        /// instead.
        /// </summary>
        public FeedCost BuildFeedCost(MySqlDataReader rd)
        {
            FeedCost feedCost = new FeedCost();

            try
            {
                feedCost.Cid = Int32.Parse(rd["cid"].ToString());
                feedCost.Accid = Int32.Parse(rd ["accid"].ToString());
                feedCost.Src1 = rd["src1"].ToString();
                feedCost.Src2 = rd["src2"].ToString();
                feedCost.Src3 = rd["src3"].ToString();
                feedCost.Des3 = rd["des3"].ToString();
                // Dateline, createTime and updateTime are read through GetDateTimeSafe, so a
                // DateTime column does not go through string parsing here.
                feedCost.Dateline = Utility.GetDateTimeSafe(rd, "dateline");
                feedCost.Impression = Utility.GetFloatSafe(rd, "impression");
                feedCost.Click = Utility.GetFloatSafe(rd, "click");
                feedCost.Cost = Utility.GetFloatSafe(rd, "cost");
                feedCost.Cpc = Utility.GetFloatSafe(rd, "cpc");
                feedCost.Ctr = Utility.GetFloatSafe(rd, "ctr");
                feedCost.Cpm = Utility.GetFloatSafe(rd, "cpm");
                feedCost.Device = Utility.GetIntSafe(rd, "device");
                feedCost.CreateTime = Utility.GetDateTimeSafe(rd, "createTime");
                feedCost.UpdateTime = Utility.GetDateTimeSafe(rd, "updateTime");
            }
            catch (Exception e)
            {
                String msg = "[" + method + "] BuildFeedCost消费失败";
                Utility.log.Error(msg, e);
                throw new Exception(msg, e);
            }
            return feedCost;
        }

        /// <summary>
        /// Returns Update's result, typed UPDATE, when a stored row differs; returns FAIL typed ADD
        /// for an identical duplicate; otherwise inserts. Example: stored cost 12.5 and incoming
        /// cost 13.0 for the same src3, dateline and device go to Update, while equal values in
        /// every compared field give FAIL. Exceptions thrown by IsExist or isChanged leave this
        /// method uncaught.
        /// </summary>
        public OpResult Add(FeedCost feedCost)
        {
            // The connection is opened before the existence check but used only by the insert
            // branch. The update and duplicate paths close it themselves before returning.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, feedCost.Cid);
            // The table is resolved once here from cid and dateline and is used only by the insert
            // below.
            String tableName = CidConfigHelper.GetTableNames(feedCost.Dateline, feedCost.Dateline, "AD_BASE.Feed3Cost", feedCost.Cid)[0];
            OpResult opResult = new OpResult(OpResult.OPER_TYPE.ADD);

            if (IsExist(feedCost))
            {
                // Update and the duplicate branch open or need no connection of their own from
                // here, so this one is closed before either runs.
                conn.Close();
                if (isChanged(feedCost))
                {
                    return Update(feedCost);
                }
                else
                {
                    opResult.code = OpResult.STATUS.FAIL;
                    String msg = "[" + method + "] 已经存在相同的创意消费";
                    Utility.log.Debug(msg);
                    return opResult;
                }
            }
            else if (opResult.code != OpResult.STATUS.FAIL)
            {
                // The insert writes every column from the entity, including materialstyle,
                // createtime and updatetime, so the caller must fill these before calling Add.
                String sql = "insert into " + tableName + " (cid, accid,src1, src2, src3,des3,dateline,impression,click,cost,ctr,cpc,cpm,materialstyle,device,createtime, updatetime)" +
                                                          " values (@cid, @accid, @src1, @src2, @src3, @des3,@dateline,@impression,@click,@cost,@ctr,@cpc,@cpm,@materialstyle,@device, @createtime, @updatetime)";

                // Parmeters Declaration
                MySqlParameter paraCid = new MySqlParameter("@cid", feedCost.Cid);
                MySqlParameter paraAccId = new MySqlParameter("@accid", feedCost.Accid);
                MySqlParameter paraSrc1 = new MySqlParameter("@src1", feedCost.Src1);
                MySqlParameter paraSrc2 = new MySqlParameter("@src2", feedCost.Src2);
                MySqlParameter paraSrc3 = new MySqlParameter("@src3", feedCost.Src3);
                MySqlParameter paraDes3 = new MySqlParameter("@des3", feedCost.Des3);
                MySqlParameter paraDateline = new MySqlParameter("@dateline", feedCost.Dateline);
                MySqlParameter paraImpression = new MySqlParameter("@impression", feedCost.Impression);
                MySqlParameter paraCick = new MySqlParameter("@click", feedCost.Click);
                MySqlParameter paraCost = new MySqlParameter("@cost", feedCost.Cost);

                MySqlParameter paraCpc = new MySqlParameter("@cpc", feedCost.Cpc);
                MySqlParameter paraCpm = new MySqlParameter("@cpm", feedCost.Cpm);
                MySqlParameter paraCtr = new MySqlParameter("@ctr", feedCost.Ctr);
                MySqlParameter paraMaterialstyle = new MySqlParameter("@materialstyle", feedCost.Materialstyle);
                MySqlParameter paraDevice = new MySqlParameter("@device", feedCost.Device);

                MySqlParameter paraCreateTime = new MySqlParameter("@createtime", feedCost.CreateTime);
                MySqlParameter paraUpdateTime = new MySqlParameter("@updatetime", feedCost.UpdateTime);
       
                // The array order differs from the column list; MySqlParameter values are matched
                // by their names, so the order has no effect.
                MySqlParameter[] paras = { paraCid, paraAccId, paraSrc1, paraSrc2, paraSrc3, paraDes3, paraCpm, paraCtr, paraDateline, paraImpression, paraCick, paraCost, paraCpc, paraMaterialstyle, paraDevice, paraCreateTime, paraUpdateTime };
                try
                {
                    int count;
                    // The count is the number of inserted rows; zero and an exception both end as
                    // FAIL.
                    count = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);
                    if (count > 0)
                    {
                        opResult.code = OpResult.STATUS.SUCCESS;
                        Utility.log.Debug("[" + method + "] 添加创意消费成功。Src3=" + feedCost.Src3);

                    }
                    else
                    {
                        opResult.code = OpResult.STATUS.FAIL;
                        Utility.log.Debug("[" + method + "] 添加创意消费失败!Src3=" + feedCost.Src3);
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so the caller sees only the FAIL
                    // code.
                    opResult.code = OpResult.STATUS.FAIL;
                    String msg = "[" + method + "] 添加创意消费异常：";
                    Utility.log.Error(msg, e);
                }
                finally
                {
                    conn.Close();
                }

                // On a failed insert, the row for this src3, dateline and device is deleted, to
                // leave no partial row behind. Other devices' rows stay.
                if (opResult.code == OpResult.STATUS.FAIL)
                {
                    // The code stays FAIL whatever DeleteFeedCost returns.
                    DeleteFeedCost(feedCost);
                    opResult.code = OpResult.STATUS.FAIL;
                    Utility.log.Debug("[" + method +
                                          "] 添加创意消费失败!" +
                                          "Src3=" + feedCost.Src3);
                }
            }

            return opResult;
        }

        /// <summary>
        /// Rewrites des3, impression, click, cost, cpc, cpm, ctr, materialstyle and updatetime on
        /// the rows matching src3, dateline and device; cid, accid, src1, src2 and createtime keep
        /// their stored values. It checks nothing first, so a direct call with no matching row
        /// gives FAIL.
        /// </summary>
        public OpResult Update(FeedCost feedCost)
        {
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, feedCost.Cid);
            String tableName = CidConfigHelper.GetTableNames(feedCost.Dateline, feedCost.Dateline, "AD_BASE.Feed3Cost", feedCost.Cid)[0];
            OpResult opResult = new OpResult(OpResult.OPER_TYPE.UPDATE);
            
            
            string sql = "update " + tableName + " set updatetime=@updatetime, des3=@des3, impression=@impression,click=@click,cost=@cost,cpc=@cpc,cpm=@cpm,ctr=@ctr,materialstyle=@materialstyle where src3=@src3 and dateline=@dateline and device=@device";
            MySqlParameter paraDateline = new MySqlParameter("@dateline", feedCost.Dateline);
            MySqlParameter paraSrc3 = new MySqlParameter("@src3", feedCost.Src3);
            MySqlParameter paraDes3 = new MySqlParameter("@des3", feedCost.Des3);
            MySqlParameter paraImpression = new MySqlParameter("@impression", feedCost.Impression);
            MySqlParameter paraClick = new MySqlParameter("@click", feedCost.Click);
            MySqlParameter paraCost = new MySqlParameter("@cost", feedCost.Cost);

            MySqlParameter paraCtr = new MySqlParameter("@ctr", feedCost.Ctr);
            MySqlParameter paraCpm = new MySqlParameter("@cpm", feedCost.Cpm);
            MySqlParameter paraCpc = new MySqlParameter("@cpc", feedCost.Cpc);
            MySqlParameter paraMaterialstyle = new MySqlParameter("@materialstyle", feedCost.Materialstyle);
            MySqlParameter paraUpdateTime = new MySqlParameter("@updatetime", feedCost.UpdateTime);            
            MySqlParameter paraDevice = new MySqlParameter("@device", feedCost.Device);
            
            // Values are bound by parameter name, so this order need not follow the SET clause.
            MySqlParameter[] paras = { paraDes3, paraSrc3, paraDateline, paraImpression, paraClick, paraCost, paraCtr, paraCpm, paraCpc, paraMaterialstyle, paraUpdateTime, paraDevice };

            try
            {
                // Any count above zero counts as success, so one call may change more than one row
                // when the key is not unique.
                int updatedCount = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);
                if (updatedCount > 0)
                {
                    opResult.code = OpResult.STATUS.SUCCESS;
                    Utility.log.Debug("[" + method + "] 更新创意成功。" + "src3=" + feedCost.Src3);
                }
                else
                {
                    opResult.code = OpResult.STATUS.FAIL;
                    Utility.log.Debug("[" + method + "] 更新创意失败。" + "src3=" + feedCost.Src3);
                }
            }
            catch (Exception e)
            {
                // As in Add, the exception is logged and turned into FAIL instead of being
                // rethrown.
                opResult.code = OpResult.STATUS.FAIL;
                String msg = "[" + method + "] 更新创意发生异常：";
                Utility.log.Error(msg, e);
            }
            finally
            {
                conn.Close();
            }
            return opResult;
        }

        /// <summary>
        /// Removes the rows for src3, dateline and device. It returns false both
        /// when no row matched and when the delete threw; the exception itself is not logged, only
        /// the src3.
        /// </summary>
        public bool DeleteFeedCost(FeedCost feedCost)
        {
            String tableName = CidConfigHelper.GetTableNames(feedCost.Dateline, feedCost.Dateline, "AD_BASE.Feed3Cost", feedCost.Cid)[0];
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, feedCost.Cid);

            // Every row matching all three key values is removed; rows with the same src3 and
            // dateline but another device stay.
            string sql = "delete from " + tableName + " where src3=@src3 and dateline=@dateline and device=@device";
            MySqlParameter paraDateline = new MySqlParameter("@dateline", feedCost.Dateline);
            MySqlParameter paraSrc3 = new MySqlParameter("@src3", feedCost.Src3);
            MySqlParameter paraDevice = new MySqlParameter("@device", feedCost.Device);
            MySqlParameter[] paras = { paraSrc3, paraDateline, paraDevice };

            try
            {
                // A count of zero means nothing matched and gives false, the same result as an
                // exception.
                int updatedCount = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);

                if (updatedCount > 0)
                {
                    Utility.log.Debug("[" + method + "] 删除创意。" + "Src3=" + feedCost.Src3);
                    return true;
                }
                else
                {
                    Utility.log.Debug("[" + method + "] 删除创意失败。" + "Src3=" + feedCost.Src3);
                    return false;
                }
            }
            catch (Exception)
            {
                Utility.log.Error("[" + method + "] 删除AdIdea失败!" + "Src3=" + feedCost.Src3);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns true only when a stored row exists and at least one of des3, src1, src2,
        /// impression, click, cost, cpc, cpm, ctr or materialstyle differs; returns false when no
        /// row matches or all of them are equal. Cid, accid, device and dateline are not compared,
        /// and failures are logged and rethrown wrapped.
        /// </summary>
        public bool isChanged(FeedCost feedCost)
        {
            MySqlConnection conn = null;
            MySqlDataReader rd = null;
            try
            {
                String tableName = CidConfigHelper.GetTableNames(feedCost.Dateline, feedCost.Dateline, "AD_BASE.Feed3Cost", feedCost.Cid)[0];
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ_SLAVE, feedCost.Cid);
                String sql = "SELECT * FROM " + tableName + " where src3=@src3 and dateline=@dateline and device=@device";
                MySqlParameter paraDateline = new MySqlParameter("@dateline", feedCost.Dateline);
                MySqlParameter paraSrc3 = new MySqlParameter("@src3", feedCost.Src3);
                MySqlParameter paraDevice = new MySqlParameter("@device", feedCost.Device);
                MySqlParameter[] paras = { paraSrc3, paraDateline, paraDevice};

                // Only the first matching row is read and compared.
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, paras);
                if (rd.Read())
                {
                    // Numbers are compared for exact equality after conversion to double or Int16:
                    // stored cost 12.5 against 12.5 counts as equal, 12.5 against 12.51 counts as
                    // changed. A NULL in any of these columns makes Convert throw, which the catch
                    // below wraps.
                    if (
                        (Convert.ToString(rd["des3"]) == feedCost.Des3) && 
                        (Convert.ToDouble(rd["impression"]) == feedCost.Impression) && 
                        (Convert.ToDouble(rd["click"]) == feedCost.Click)  &&  
                        (rd["src1"].ToString() == feedCost.Src1) &&
                        (rd["src2"].ToString() == feedCost.Src2) &&

                        (Convert.ToDouble(rd["cost"]) == feedCost.Cost) &&
                        (Convert.ToDouble(rd["cpc"]) == feedCost.Cpc) &&
                        (Convert.ToDouble(rd["cpm"]) == feedCost.Cpm) &&
                        (Convert.ToDouble(rd["ctr"]) == feedCost.Ctr) &&
                        (Convert.ToInt16(rd["materialstyle"]) == feedCost.Materialstyle)
                       )
                    {
                        rd.Close();
                        return false;
                    }
                    else
                    {
                        rd.Close();
                        return true;
                    }
                }
                else
                {
                    // A missing row reports "not changed", so in Add, a row deleted between
                    // IsExist and this call ends as the duplicate FAIL rather than an insert.
                    return false;
                }
            }
            catch (Exception e)
            {
                String msg = "[" + method + "] 查询关键词失败";
                Utility.log.Error(msg, e);
                throw new Exception(msg, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

    }

}
