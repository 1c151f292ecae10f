/*
 * Exposes keyword operations for one cid as response objects that carry a status, a value and an
 * error list. The add, update, delete and unit-lookup methods delegate to KeywordOperator and turn
 * its result, or any exception, into a response. Add, update and delete take their status from the
 * per-keyword result codes through getRetCode. The src3 and ukey lookups build parameterised SQL
 * against the per-cid table name resolved for AD_BASE.AD3, and they open and close their own
 * connections from ConnectionFactory. Failures inside the public methods' handlers are logged and
 * reported as an error code in the response, while the internal GetKeyWordByMatch has no handler
 * and lets exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FennoRix.Operation;
using FennoRix.Entity;
using FennoRix.Util;
using MySQLPackage;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using log4net;

namespace CustomerReportWebServiceV4.operation
{
    public class KeywordManager
    {

        /// <summary>
        /// 添加关键字
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public entity.KeywordOpResultListResponse AddKeyword(List<Keyword> keywordList, int cid)
        {
            // On success the response holds the operator's per-keyword results. On an exception it
            // holds FAIL plus an ADD_KEYWORD_FAIL error, and value is left unset.
            entity.KeywordOpResultListResponse res = new entity.KeywordOpResultListResponse();

            try
            {
                KeywordOperator kwO = new KeywordOperator();

                List<KeywordOpResult> orsList = kwO.AddKeyword(keywordList, cid);        //调用添加关键字方法，返回操作结果
                res.value = orsList;                                                        //把操作结果赋给value
                // An empty or null result list counts as FAIL even when nothing threw.
                res.status = getRetCode(orsList);

            }
            catch (Exception e)
            {
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.ADD_KEYWORD_FAIL;
                err.errmsg = "ADD_KEYWORD_FAIL";
                res.errors.Add(err);
                Global.log.Error("KeywordManager---AddKeyword---使用cid=" + cid, e);
            }
            return res;
        }


        /// <summary>
        /// Copies each keyword field by field through the full constructor into a new list. A null
        /// or empty input gives an empty list.
        /// </summary>
        private List<Keyword> builtMyKeyword(List<Keyword> keywordList, int cid)
        {
            List<Keyword> newkeyword = new List<Keyword>();
            if (keywordList != null && keywordList.Count > 0)
            {
                foreach (Keyword k in keywordList)
                {
                    Keyword keyword = new Keyword(k.Cid, k.Accid, k.Uid, k.SeId, k.Src1, k.Src2, k.Src3, k.Des1, k.Des2, k.Des3, k.MatchType, k.Ukey, k.Url, k.TrackingUrl, k.Price, k.MiniPrice, k.Pause, k.Status, k.Qs, k.Tag, k.CreateTime, k.UpdateTime);
                    newkeyword.Add(keyword);
                }
            }
            return newkeyword;
        }

        /// <summary>
        /// Maps per-keyword result codes to one response status. Only DB_ERROR counts as failed and
        /// only OK counts as succeeded, so any other code counts toward neither total. For example,
        /// OK, OK, DB_ERROR gives PARTIAL_FAIL, three OK gives SUCCESS, and a single result with
        /// some other code also gives PARTIAL_FAIL.
        /// </summary>
        private int getRetCode(List<KeywordOpResult> orsList)
        {
            // Handling the empty case first keeps the all-OK test below from passing on zero
            // items, where 0 == 0.
            if (orsList == null || orsList.Count == 0) return entity.Constants.ResponseStatus.FAIL;
            int okNumber = 0;
            int failedNumber = 0;
            foreach (OpResult orss in orsList)
            {
                if (orss.code == OpResult.STATUS.DB_ERROR)
                {
                    failedNumber++;
                }
                else if (orss.code == OpResult.STATUS.OK)
                {
                    okNumber++;
                }
            }
            if (okNumber == orsList.Count)
            {
                return entity.Constants.ResponseStatus.SUCCESS;
            }
            else if (failedNumber == orsList.Count)
            {
                return entity.Constants.ResponseStatus.FAIL;
            }
            else
            {
                return entity.Constants.ResponseStatus.PARTIAL_FAIL;
            }
        }

        /// <summary>
        /// update keyword
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public entity.KeywordOpResultListResponse UpdateKeyword(List<Keyword> keywordList, int cid)
        {
            // Follows the same pattern as AddKeyword, reporting UPDATE_KEYWORD_FAIL when the
            // operator throws.
            entity.KeywordOpResultListResponse res = new entity.KeywordOpResultListResponse();

            try
            {
                KeywordOperator kwO = new KeywordOperator();

                List<KeywordOpResult> orsList = kwO.UpdateKeyword(keywordList, cid);
                res.value = orsList;
                res.status = getRetCode(orsList);
            }
            catch (Exception e)
            {
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.UPDATE_KEYWORD_FAIL;
                err.errmsg = "UPDATE_KEYWORD_FAIL";
                res.errors.Add(err);
                Global.log.Error("KeywordManager---UpdateKeyword---使用cid=" + cid, e);
            }

            return res;
        }


        /// <summary>
        /// delete keyword
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public entity.KeywordOpResultListResponse DeleteKeyword(List<Keyword> keywordList, int cid)
        {
            // Follows the same pattern as AddKeyword, reporting DELETE_KEYWORD_FAIL when the
            // operator throws.
            entity.KeywordOpResultListResponse res = new entity.KeywordOpResultListResponse();

            try
            {
                KeywordOperator kwO = new KeywordOperator();                             //实例化关键字操作类

                List<KeywordOpResult> orsList = kwO.DeleteKeyword(keywordList, cid); //调用删除方法
                res.value = orsList;
                res.status = getRetCode(orsList);
            }
            catch (Exception e)
            {
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.DELETE_KEYWORD_FAIL;
                err.errmsg = "DELETE_KEYWORD_FAIL";
                res.errors.Add(err);
                Global.log.Error("KeywordManager---DeleteKeyword---使用cid=" + cid, e);

            }

            return res;
        }



        /// <summary>
        ///根据单元id获取关键字信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns></returns>
        public entity.KeywordListResponse GetKeywordByUnitId(int cid, int accid, string src1, string src2)
        {

            entity.KeywordListResponse res = new entity.KeywordListResponse();

            try
            {

                KeywordOperator kwO = new KeywordOperator();                             //实例化关键字操作类
                // src1 and src2 pass to the operator unchanged. Status is SUCCESS for whatever
                // list comes back, an empty one included, as long as nothing throws.
                List<Keyword> keywordList = kwO.GetKeywordByUnitId(cid, accid, src1, src2);
                res.value = keywordList;
                res.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.GET_KEYWORD_BY_UINT_ID_FAIL;
                err.errmsg = "GET_KEYWORD_BY_UINT_ID_FAIL";
                res.errors.Add(err);
                Global.log.Error(
                    String.Format("KeywordManager---GetKeywordByUnitId---使用cid={0},accid={1}, src1={2},src2={3}"
                        , cid, accid, src1, src2), e);
            }

            return res;
        }

        /// <summary>
        /// Returns the non-empty src3 values of AD3 rows for the given cid and accid, optionally
        /// narrowed by src1, src2 and a list of des3 values.
        /// </summary>
        public entity.StringListResponse GetSRC3ByKW(int cid, int accid, string src1, string src2, string[] kw)
        {
            entity.StringListResponse res = new entity.StringListResponse();
            List<string> src3List = new List<string>();
            try
            {
                bool hasKW = false;
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                List<string> kwParamNames = new List<string>();
                // Each keyword gets its own placeholder, so kw = {"a","b"} yields " AND des3 IN
                // (@kw0,@kw1) " with the values bound as parameters. A null or empty kw drops the
                // des3 filter entirely, so the query matches every des3 rather than none.
                if (kw != null)
                {
                    if (kw.Length != 0)
                    {
                        for (int i = 0; i < kw.Length; i++)
                        {
                            kwParamNames.Add("@kw" + i);
                            parameters.Add(new MySqlParameter("@kw" + i, kw[i]));
                        }
                        hasKW = true;
                    }
                }
                string kwStr = string.Join(",", kwParamNames);
                // A null or empty src1 or src2 adds neither a condition nor a parameter, which
                // keeps the placeholders in the SQL in step with the parameter list.
                string src1Where = string.IsNullOrEmpty(src1) ? string.Empty : " AND src1 = @src1 ";
                string src2Where = string.IsNullOrEmpty(src2) ? string.Empty : " AND src2 = @src2 ";
                if (!string.IsNullOrEmpty(src1)) parameters.Add(new MySqlParameter("@src1", src1));
                if (!string.IsNullOrEmpty(src2)) parameters.Add(new MySqlParameter("@src2", src2));
                string kwWhere = hasKW ? string.Format(" AND des3 IN ({0}) ", kwStr) : string.Empty;
                // The table name comes from per-cid configuration. cid and accid are integers and
                // are formatted straight into the SQL text.
                string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
                // A read-only connection, closed in the finally below whether the read succeeds or
                // fails.
                MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.RO, cid);
                string sql = string.Format("SELECT src3 FROM {2} WHERE cid = {0} AND accid = {1} {3} {4} {5} ", cid, accid, tableName, src1Where, src2Where, kwWhere);
                Global.log.Info("GetSRC3ByKW sql = " + sql);
                MySqlDataReader dr = null;
                // Errors while reading are logged and passed on, so the outer handler reports 1001.
                try
                {
                    dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters.ToArray());
                    while (dr.Read())
                    {
                        // Rows whose src3 is empty or null are skipped, since DBNull turns into an
                        // empty string through ToString. The list can therefore be shorter than
                        // the number of matched rows.
                        if (!string.IsNullOrEmpty(dr["src3"].ToString()))
                            src3List.Add(dr["src3"].ToString());
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Global.log.Error("AccountManager---GetUkey---Get ukey Exception! sql=", ex);
                    throw;
                }
                finally
                {
                    if (dr != null) dr.Close();
                    conn.Close();
                }
                res.value = src3List;
                res.status = entity.Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                // Any failure, including one while creating the connection, leaves value unset and
                // reports GET_SRC3_BY_KW_FAIL.
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.GET_SRC3_BY_KW_FAIL;
                err.errmsg = "GET_SRC3_BY_KW_FAIL";
                res.errors.Add(err);
                Global.log.Error(
                    String.Format("KeywordManager---GetKeywordByUnitId---使用cid={0},accid={1}, src1={2},src2={3}"
                        , cid, accid, src1, src2), e);
            }

            return res;
        }




        /// <summary>
        /// 根据src3信息获取关键字信息
        /// </summary>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public entity.KeywordListResponse GetKeywordByUkey(string[] src3Array, int cid)
        {
            // Looks up full keyword rows whose src3 is in src3Array and builds each row into a
            // Keyword through KeywordOperator.BuildKeyword.
            entity.KeywordListResponse res = new entity.KeywordListResponse();
            KeywordOperator kwO = new KeywordOperator();

            List<Keyword> keywordList = new List<Keyword>();
            MySqlConnection conn = null;
            MySqlDataReader reader = null;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            List<string> src3ParamNames = new List<string>();
            // src3Array is read here, before the try block, so it must not be null. Each element
            // becomes its own bound parameter: @src3_0, @src3_1 and so on.
            for (int i = 0; i < src3Array.Length; i++)
            {
                src3ParamNames.Add("@src3_" + i);
                parameters.Add(new MySqlParameter("@src3_" + i, src3Array[i]));
            }
            string src3Str = string.Join(",", src3ParamNames);
            // Only cid and the table name are formatted into the text, and the src3 values stay as
            // placeholders. The query has no ORDER BY, so row order is not tied to src3Array, and
            // a src3 value with no row is simply absent.
            string selectOption = string.Format("SELECT cid,accid,uid,seid,src1,src2,src3,des1,des2,des3,matchtype,ukey,url,trackingurl,price,miniprice,\r\n\r\n            pause,status,qs,tag,createtime,updatetime FROM {0} WHERE cid={1}  AND src3 IN({2})", MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid), cid, src3Str);
            try
            {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.RO, cid);
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, selectOption, parameters.ToArray());

                while (reader.Read())
                {
                    FennoRix.Entity.Keyword keyWord = new FennoRix.Entity.Keyword();
                    keyWord = kwO.BuildKeyword(reader);
                    keywordList.Add(keyWord);
                }
                res.value = keywordList;
                res.status = entity.Constants.ResponseStatus.SUCCESS;

            }
            catch (Exception e)
            {
                string msg = "KeywordManager--GetKeywordByUkey关键词异常,sql=" + selectOption;
                Global.log.Error(msg, e);

                // The logged SQL shows the placeholders rather than the src3 values. The response
                // keeps value unset and reports GET_KEYWORD_BY_UKEY_FAIL.
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.GET_KEYWORD_BY_UKEY_FAIL;
                err.errmsg = "GET_KEYWORD_BY_UKEY_FAIL";
                res.errors.Add(err);
            }
            finally
            {

                if (reader != null)
                {
                    reader.Close();
                }
                conn.Close();
            }
            return res;
        }


        /// <summary>
        /// 根据keywordarray返回src3信息
        /// </summary>
        /// <param name="kwArray"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public entity.StringListResponse GetSrc3ByKeyWord(Keyword[] kwArray, int cid)
        {
            // Produces one src3 per input keyword, in input order, so callers can pair each result
            // with kwArray by index.
            entity.StringListResponse res = new entity.StringListResponse();
            if (kwArray != null)
            {
                // A non-null but empty array skips every branch below and returns the response
                // without any status or error set by this method.
                if (kwArray.Length != 0)
                {
                    // This OPERATION connection is closed in the first iteration and replaced by a
                    // new read-only connection for every keyword.
                    MySql.Data.MySqlClient.MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().
                        CreateCidConnection(MySQLPackage.ReadFlag.OPERATION, cid);//一次性打开一个连接
                    string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
                    List<string> src3List = new List<string>();

                    foreach (Keyword keyword in kwArray)
                    {
                        // A row must match accid, all three des fields and the match type exactly.
                        // ORDER BY pause DESC means the row with the highest pause value is read
                        // first when several match.
                        string sql = string.Format(" SELECT src3 FROM {0} WHERE cid={1} AND accid={2} AND des1=@des1 AND des2=@des2 AND des3=@des3 AND matchtype={3} ORDER BY pause DESC", tableName, cid, keyword.Accid, (int)keyword.MatchType);
                        MySqlParameter[] parameters = new MySqlParameter[]
                        {
                            new MySqlParameter("@des1", keyword.Des1),
                            new MySqlParameter("@des2", keyword.Des2),
                            new MySqlParameter("@des3", keyword.Des3)
                        };
                        MySql.Data.MySqlClient.MySqlDataReader reader = null;
                        Global.log.Info("GetSrc3ByKeyWord sql=" + sql);
                        conn.Close();
                        conn = MySQLPackage.ConnectionFactory.GetInstance().
                        CreateCidConnection(MySQLPackage.ReadFlag.RO, cid);
                        try
                        {
                            reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                            // Only the first row is used, and a keyword with no match gets an
                            // empty string in its slot.
                            if (reader.Read())
                            {
                                src3List.Add(reader["src3"].ToString());
                            }
                            else
                            {
                                src3List.Add(string.Empty);
                            }
                        }
                        catch (Exception e)
                        {
                            // A query that throws adds an empty entry, so the list still lines up
                            // with kwArray.
                            Global.log.Error("KeywordManager---GetSrc3ByKeyword--sql=" + sql, e);
                            src3List.Add(string.Empty);
                        }
                        finally
                        {
                            if (reader != null) reader.Close();
                            // Each keyword's read-only connection is closed here, so none stays
                            // open between iterations or after the loop.
                            conn.Close();
                        }
                    }
                    res.value = src3List;
                    int emptyCount = 0;//计算为空的数量，如果为空的数量等于src3List.Count，返回错误

                    foreach (string src3 in src3List)
                    {
                        if (string.IsNullOrEmpty(src3))
                            emptyCount++;
                    }
                    // For example, three keywords where only the second finds nothing give ["x",
                    // "", "z"] and emptyCount 1, which is a partial result that keeps the list.
                    // When every slot is empty, value is cleared to null before returning.
                    if (src3List.Count == emptyCount)
                    {
                        res.value = null;
                        res.status = entity.Constants.ResponseStatus.FAIL;
                        entity.WebServiceError err = new entity.WebServiceError();
                        err.errorCode = entity.Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_KEYWORD;
                        err.errmsg = "CAN_NOT_FIND_ANY_KEYWORD";
                        res.errors.Add(err);
                        return res;
                    }
                    else if (emptyCount > 0 && emptyCount < src3List.Count)//部分成功
                    {
                        res.value = src3List;
                        res.status = entity.Constants.ResponseStatus.PARTIAL_FAIL;
                        entity.WebServiceError err = new entity.WebServiceError();
                        err.errorCode = entity.Constants.WebServiceErrorCode.CAN_NOT_FIND_PARTIAL_KEYWORD;
                        err.errmsg = "CAN_NOT_FIND_PARTIAL_KEYWORD";
                        res.errors.Add(err);
                        return res;
                    }
                    else
                    {
                        // No empty slots means every keyword was found.
                        res.status = entity.Constants.ResponseStatus.SUCCESS;
                        res.value = src3List;
                    }
                }
            }
            else
            {
                // A null array is the only case reported as ARRAY_OF_KEYWORD_IS_NULL.
                res.status = entity.Constants.ResponseStatus.FAIL;
                entity.WebServiceError err = new entity.WebServiceError();
                err.errorCode = entity.Constants.WebServiceErrorCode.ARRAY_OF_KEYWORD_IS_NULL;
                err.errmsg = "ARRAY_OF_KEYWORD_IS_NULL";
                res.errors.Add(err);
            }
            return res;

        }

        /// <summary>
        /// 根据关键字match条件获取关键字信息
        /// </summary>
        /// <param name="kwArray"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        internal List<Keyword> GetKeyWordByMatch(Keyword[] kwArray, int cid)
        {
            // Unlike GetSrc3ByKeyWord, every matching row for each keyword is returned, flattened
            // into one list, so one input keyword can yield zero, one or several results. A null
            // or empty array gives an empty list.
            List<Keyword> keylist = new List<Keyword>();
            if (kwArray != null && kwArray.Length != 0)
            {
                string tableName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
                // One OPERATION connection serves every query, and the using block disposes it
                // even when a query throws. There is no catch here, so exceptions go to the
                // caller.
                using (MySql.Data.MySqlClient.MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().
                   CreateCidConnection(MySQLPackage.ReadFlag.OPERATION, cid))
                {
                    foreach (Keyword keyword in kwArray)
                    {

                        string sql = string.Format(" SELECT accid,src1,src2,src3,uid,seid,pause FROM {0} WHERE cid={1} AND accid={2} AND des1=@des1 AND des2=@des2 AND des3=@des3 AND matchtype={3} ORDER BY pause DESC", tableName, cid, keyword.Accid, (int)keyword.MatchType);
                        MySqlParameter[] parameters = new MySqlParameter[]
                        {
                            new MySqlParameter("@des1", keyword.Des1),
                            new MySqlParameter("@des2", keyword.Des2),
                            new MySqlParameter("@des3", keyword.Des3)
                        };
                        Global.log.Info("GetKeyWordByMatch sql=" + sql);
                        MySqlDataReader reader = null;
                        // Each reader is disposed before the next query runs, as a MySQL
                        // connection allows only one open reader at a time.
                        using (reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters))
                        {
                            while (reader.Read())
                            {
                                Keyword kw = new Keyword();
                                kw.Cid = cid;
                                kw.Accid = reader.GetInt32("accid");
                                kw.Src1 = reader.GetString("src1");
                                kw.Src2 = reader.GetString("src2");
                                kw.Src3 = reader.GetString("src3");
                                // The des fields and the match type are copied from the input
                                // keyword, and cid comes from the argument. Everything else is
                                // read from the row.
                                kw.Des1 = keyword.Des1;
                                kw.Des2 = keyword.Des2;
                                kw.Des3 = keyword.Des3;
                                kw.SeId = reader.GetString("seid");
                                kw.Uid = reader.GetInt32("uid");
                                kw.Pause = reader.GetInt32("pause");
                                kw.MatchType = keyword.MatchType;
                                keylist.Add(kw);
                            }
                        }

                    }
                }
            }
            return keylist;
        }
    }
}
