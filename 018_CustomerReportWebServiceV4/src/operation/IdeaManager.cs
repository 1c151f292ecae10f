/*
 * Serves idea requests. Add, update, delete and lookup by unit each go through a fresh external
 * idea operator per call; the three write calls get a status summarized from the per-idea results.
 * GetSrc3ByIdea and GetIdeaByMatch instead query the cid's idea table directly, matching each
 * input idea on cid, accid, des1 to des3 and seid. The operator-backed methods catch any exception
 * and return FAIL with one error entry and a log line. GetSrc3ByIdea catches only errors around
 * each query, and GetIdeaByMatch catches none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class IdeaManager
    {
        public IdeaOpResultListResponse AddIdea(List<Idea> ideaList, int cid){
            IdeaOpResultListResponse resp = new IdeaOpResultListResponse();
            try
            {
                FennoRix.Operation.IdeaOperator ideaOperator = new FennoRix.Operation.IdeaOperator();
                // The operator receives copies built by builtMyIdea, not the caller's objects.
                // Fields not passed to that Idea constructor, such as Src3, are not copied from
                // the input.
                ideaList = builtMyIdea(ideaList, cid);
                List<IdeaOpResult> orsList = ideaOperator.AddNewIdea(ideaList, cid);
                resp.value = orsList;
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.ADD_IDEA_FAIL;
                err.errmsg = "ADD_IDEA_FAIL";
                resp.errors.Add(err);
                Global.log.Error("IdeaManager---AddIdea---使用cid=" + cid, ex);
            }
            return resp;
        }

        /// <summary>
        /// Builds a new list with one new Idea per input, made from twenty properties in
        /// constructor order. Null or empty input gives an empty list rather than null, so
        /// AddNewIdea always receives a list.
        /// </summary>
        private List<Idea> builtMyIdea(List<Idea> ideaList, int cid)
        {
            List<Idea> idList = new List<Idea>();
            if (ideaList != null && ideaList.Count > 0) {
                foreach (Idea id in ideaList) {
                    Idea newid = new Idea(id.Cid,id.Accid,id.Uid,id.SeId,id.Src1,id.Src2,id.Des1,id.Des2,id.Des3,id.Des4,id.Des5,id.Url,id.TrackingUrl,id.MUrl,id.MTrackingUrl,id.Pause,id.Status,id.Tag,id.CreateTime,id.UpdateTime);
                    idList.Add(newid);
                }
            }
            return idList;
        }
        /// <summary>
        /// Applies the same counting rule as the creative manager, reading IdeaOpResult.STATUS.
        /// Four SUCCEED results give SUCCESS, and four CID_ERROR results give FAIL. One SUCCEED
        /// with three CID_ERROR gives PARTIAL_FAIL. Four results with some other code also give
        /// PARTIAL_FAIL, since neither count reaches 4. A null or empty list gives FAIL.
        /// </summary>
        private int getRetCode(List<IdeaOpResult> orsList)
        {
            if (orsList == null || orsList.Count == 0)
            {
                return Constants.ResponseStatus.FAIL;
            }
            int successCount = 0;
            int failCount = 0;
            foreach (IdeaOpResult item in orsList)
            {
                if (item.code == IdeaOpResult.STATUS.CID_ERROR)
                {
                    failCount++;
                }
                else if (item.code == IdeaOpResult.STATUS.SUCCEED)
                {
                    successCount++;
                }
            }
            if (successCount == orsList.Count)
            {
                return Constants.ResponseStatus.SUCCESS;
            }
            else if (failCount == orsList.Count)
            {
                return Constants.ResponseStatus.FAIL;
            }
            else
            {
                return Constants.ResponseStatus.PARTIAL_FAIL;
            }
        }

        public IdeaOpResultListResponse UpdateIdea(List<Idea> ideaList, int cid)
        {
            IdeaOpResultListResponse resp = new IdeaOpResultListResponse();
            try
            {
                FennoRix.Operation.IdeaOperator ideaOperator = new FennoRix.Operation.IdeaOperator();
                // Unlike AddIdea, the caller's list is passed to the operator as given, without
                // copying.
                List<IdeaOpResult> orsList = ideaOperator.UpdateNewIdea(ideaList, cid);
                resp.value = orsList;
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.UPDATE_IDEA_FAIL;
                err.errmsg = "UPDATE_IDEA_FAIL";
                resp.errors.Add(err);
                Global.log.Error("IdeaManager---UpdateIdea---使用cid=" + cid, ex);
            }
            return resp;
        }

        public IdeaOpResultListResponse DeleteIdea(List<Idea> ideaList, int cid)
        {
            IdeaOpResultListResponse resp = new IdeaOpResultListResponse();
            try
            {
                FennoRix.Operation.IdeaOperator ideaOperator = new FennoRix.Operation.IdeaOperator();
                // Like UpdateIdea, the list goes to the operator unchanged.
                List<IdeaOpResult> orsList = ideaOperator.DeleteIdea(ideaList, cid);
                resp.value = orsList;
                resp.status = getRetCode(orsList);
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.DELETE_IDEA_FAIL;
                err.errmsg = "DELETE_IDEA_FAIL";
                resp.errors.Add(err);
                Global.log.Error("IdeaManager---DeleteIdea---使用cid=" + cid, ex);
            }
            return resp;
        }

        public IdeaListResponse GetIdeaByUnitId(int cid,int accid,string src1,string src2)
        {
            IdeaListResponse resp = new IdeaListResponse();
            try
            {
                FennoRix.Operation.IdeaOperator ideaOperator = new FennoRix.Operation.IdeaOperator();
                List<Idea> ideaList = ideaOperator.GetIdeaByUnitId(cid,accid,src1,src2);
                resp.value = ideaList;
                // Status is SUCCESS whenever the operator returns without throwing, even if the
                // list it returns is empty or null.
                resp.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.GET_IDEA_BY_UNIT_ID;
                err.errmsg = "GET_IDEA_BY_UNIT_ID";
                resp.errors.Add(err);
                Global.log.Error(String.Format("IdeaManager---GetIdeaByUnitId---使用cid={0},accid={1},src1={2},src2={3}", cid,accid,src1,src2), ex);
            }
            return resp;
        }

        /// <summary>
        /// Looks up src3 for each input idea with one query each and builds a result list aligned
        /// by index with the input. A null array gives FAIL with the null-array error. An empty
        /// array skips every branch, so the response comes back with no status or error set here.
        /// </summary>
        public StringListResponse GetSrc3ByIdea(Idea[] ideaArray, int cid)
        {
            StringListResponse resp = new StringListResponse();
            if (ideaArray != null)
            {
                if (ideaArray.Count() > 0)
                {
                    MySql.Data.MySqlClient.MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.FORCE_MASTER_ON_UID, cid);
                    string tableIdea = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
                    List<string> idList = new List<string>();
                    foreach (Idea id in ideaArray)
                    {
                        // Text fields and seid pass through Utility.SqlFormat before going into
                        // the statement; cid and accid are inserted as numbers.
                        string sql = string.Format(
                            " SELECT src3 FROM {0} WHERE cid={1} AND accid={2} AND des1={3} AND des2={4} AND des3={5} AND seid={6}",
                            tableIdea, cid, id.Accid,
                            FennoRix.Util.Utility.SqlFormat(id.Des1), FennoRix.Util.Utility.SqlFormat(id.Des2), FennoRix.Util.Utility.SqlFormat(id.Des3), FennoRix.Util.Utility.SqlFormat(id.SeId));
                        // Closes the previous connection and opens a new one, so each idea's query
                        // runs on its own connection. The finally block below closes that
                        // connection again.
                        conn.Close();
                        conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.FORCE_MASTER_ON_UID, cid);
                        MySql.Data.MySqlClient.MySqlDataReader reader = null;
                        try
                        {
                            reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null);
                            // Only the first matching row is read, and any further matches are
                            // ignored. When no row matches, an empty string is added so the index
                            // still lines up with the input.
                            if (reader.Read())
                            {
                                // A database NULL in src3 becomes an empty string through
                                // ToString, so it is counted as not found just like a missing row.
                                idList.Add(reader["src3"].ToString());
                            }
                            else
                            {
                                idList.Add(string.Empty);
                            }
                        }
                        catch (Exception ex)
                        {
                            // After a query error an empty string is added for that idea, so the
                            // list stays aligned with the input.
                            Global.log.Error("IdeaManager---GetSrc3ByIdea--sql=" + sql, ex);
                            idList.Add(string.Empty);
                        }
                        finally
                        {
                            // reader stays null if ExcuteReader throws, so it is closed only when
                            // it was opened; the connection is closed either way.
                            if (reader != null)
                            {
                                reader.Close();
                            }
                            conn.Close();
                        }
                    }

                    resp.value = idList;
                    // Example: for three ideas where only the second has no match, empCount ends
                    // at 1. The partial branch then runs, and value stays as the three entries
                    // with an empty string in the middle.
                    int empCount = 0;
                    foreach (string t in idList)
                    {
                        if (string.IsNullOrEmpty(t))
                            empCount++;
                    }
                    // Every entry empty, including entries left empty by errors, gives 1001 with
                    // error 5022 and a null value. Some entries empty gives 1001 with error 5023
                    // but keeps the list.
                    if (idList.Count == empCount)
                    {
                        resp.value = null;
                        resp.status = Constants.ResponseStatus.FAIL;
                        WebServiceError err = new WebServiceError();
                        err.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_IDEA;
                        err.errmsg = "CAN_NOT_FIND_ANY_IDEA";
                        resp.errors.Add(err);
                    }
                    else if (empCount > 0 && empCount < idList.Count)
                    {
                        resp.value = idList;
                        resp.status = Constants.ResponseStatus.FAIL;
                        WebServiceError err = new WebServiceError();
                        err.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_PARTIAL_IDEA;
                        err.errmsg = "CAN_NOT_FIND_PARTIAL_IDEA";
                        resp.errors.Add(err);
                    }
                    else
                    {
                        // Reached only when empCount is 0, meaning every idea produced a non-empty
                        // src3.
                        resp.status = Constants.ResponseStatus.SUCCESS;
                        resp.value = idList;
                    }
                }
            }
            else
            {
                resp.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                err.errorCode = Constants.WebServiceErrorCode.ARRAY_OF_KEYWORD_IS_NULL;
                err.errmsg = "ARRAY_OF_KEYWORD_IS_NULL";
                resp.errors.Add(err);
            }

            return resp;
        }
        /// <summary>
        /// Returns every row matching each input idea, so the result can be shorter or longer than
        /// the input and is not aligned with it. Null or empty input gives an empty list. All
        /// queries share one connection opened with FORCE_MASTER and disposed by the using block.
        /// Any exception propagates to the caller.
        /// </summary>
        internal List<Idea> GetIdeaByMatch(Idea[] ideaArray, int cid)
        {
            List<Idea> idList = new List<Idea>();
            if (ideaArray != null && ideaArray.Length > 0)
            {
                string tableIdea = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
                using (MySql.Data.MySqlClient.MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.FORCE_MASTER, cid))
                {
                    foreach (Idea id in ideaArray)
                    {
                        string sql = string.Format(
                            " SELECT accid,uid,seid,src1,src2,src3,src3,des1,des2,des3,des4,des5,pause FROM {0} WHERE cid={1} AND accid={2} AND des1={3} AND des2={4} AND des3={5} AND seid={6}",
                            tableIdea, cid, id.Accid,
                            FennoRix.Util.Utility.SqlFormat(id.Des1), FennoRix.Util.Utility.SqlFormat(id.Des2), FennoRix.Util.Utility.SqlFormat(id.Des3), FennoRix.Util.Utility.SqlFormat(id.SeId));
                        // Each statement is logged at Info level before it runs.
                        Global.log.Info("GetIdeaByMatch sql=" + sql);
                        using (MySql.Data.MySqlClient.MySqlDataReader reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, null))
                        {
                            while (reader.Read())
                            {
                                // Cid comes from the argument rather than the row. Idea fields
                                // that are not selected, such as the URLs, status and times, keep
                                // whatever the parameterless constructor sets.
                                Idea tempId = new Idea();
                                tempId.Cid = cid;
                                tempId.Accid = reader.GetInt32("accid");
                                tempId.Src1 = reader.GetString("src1");
                                tempId.Src2 = reader.GetString("src2");
                                tempId.Src3 = reader.GetString("src3");
                                tempId.Des1 = reader.GetString("des1");
                                tempId.Des2 = reader.GetString("des2");
                                tempId.Des3 = reader.GetString("des3");
                                tempId.Des4 = reader.GetString("des4");
                                tempId.Des5 = reader.GetString("des5");
                                tempId.SeId = reader.GetString("seid");
                                tempId.Uid = reader.GetInt32("uid");
                                tempId.Pause = reader.GetInt32("pause");
                                idList.Add(tempId);
                            }
                        }
                    }
                }
            }
            return idList;
        }
    }
}
