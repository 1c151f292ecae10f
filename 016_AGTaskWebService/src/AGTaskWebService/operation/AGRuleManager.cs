/*
 * Serves customer-scoped create, read, update and delete calls for schemas, rules, conditions and
 * scopes kept in the AGTask SQL Server tables, plus upload and download of schema files in the
 * AGSchemaPath folder. Each exported method first turns the header into a customer id through
 * accountService.Validate; a result of zero or less ends the call with null or -1. Most calls also
 * reject keys that the ownership queries find under a different customer. The private methods then
 * open a new DBHelper("product") for each query, map rows to entity objects, and replace a
 * parent's conditions and scopes by deleting and reinserting them. Callers reach the shared object
 * through GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGTaskWebService.AccountService;
using AGTaskWebService.entity;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using AGSEM_Commons;
using LorneNix;

namespace AGTaskWebService.operation
{
    public class AGRuleManager
    {
        /// <summary>
        /// Built once when the type is first used and handed out by GetInstance; the public
        /// constructor still allows separate instances, each with its own accountService.
        /// </summary>
        private static AGRuleManager instance = new AGRuleManager();
        public ZipOperator zp = new ZipOperator();

        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Validate on this object yields the customer id that every method in the export region
        /// uses; nothing else here touches account data.
        /// </summary>
        private AGTaskWebService.AccountService.AccountService accountService = new AGTaskWebService.AccountService.AccountService();

        public AGRuleManager() { }

        public static AGRuleManager GetInstance()
        {
            return instance;
        }

        #region Method Export

        /// <summary>
        /// Returns the bytes of the schema file named after the caller's newest stored version of
        /// schemaKey, or null when validation fails or that file does not exist.
        /// </summary>
        public byte[] DownLoadfileData(AuthHeader header, string userName, string schemaKey)
        {
            // Every later lookup in the download path is scoped to this id.
            int cid = accountService.Validate(header);
            if (cid <= 0)
            {
                return null;
            }
            else
                return this.downLoadfileData(cid, userName, schemaKey);
        }
        /// <summary>
        /// Once the header validates, cid plays no further part: the file is written under fileName
        /// as given and 1 comes back; -1 means validation failed.
        /// </summary>
        public int UpLoadfileData(AuthHeader header,byte[] data,string fileName)
        {
            //验证头信息
            int cid = accountService.Validate(header);
            if (cid <= 0)
            {
                return -1;
            }
            else
                return this.upLoadfileData(data, fileName);
        }

        /// <summary>
        /// null signals a failed header, while an empty list means a valid customer with no schemas
        /// or a read error.
        /// </summary>
        public List<AGSchema> GetAllAGSchema(AuthHeader header)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0)
            {
                return null;
            }
            else
                return this.getAllAGSchema(cid);
        }
        /// <summary>
        /// null when the header fails or skey belongs to another customer; an skey with no schema
        /// rows at all passes the check and yields an empty list.
        /// </summary>
        public List<AGRule> GetAllAGRule(AuthHeader header,string skey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || this.isOtherCustomerSchema(cid, skey))
            {
                return null;
            }
            else
                return this.getAllAGRule(skey);
        }
        /// <summary>
        /// rkey is checked through isOtherCustomerRule, which follows the key through rules and
        /// conditions back to the owning schema.
        /// </summary>
        public List<AGCondition> GetAllAGCondition(AuthHeader header, string rkey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || this.isOtherCustomerRule(cid, rkey))
            {
                return null;
            }
            else
                return this.getAllAGCondition(rkey);
        }

        /// <summary>
        /// The CID on the incoming schema is overwritten with the validated id, so an inserted row
        /// carries the caller's customer; a null schema passes the checks and gets -1 from
        /// addAGSchema.
        /// </summary>
        public int AddAGSchema(AuthHeader header, AGSchema agschema)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agschema != null && this.isOtherCustomerSchema(cid, agschema.SchemaKey)))
            {
                return -1;
            }
            if (agschema != null)
            {
                agschema.CID = cid;
            }
            return this.addAGSchema(agschema);
        }
        /// <summary>
        /// Ownership is checked by SchemaKey alone; cid is not copied because updateAGSchema
        /// changes only name, updateTime and the schema-level scopes.
        /// </summary>
        public int UpdateAGSchema(AuthHeader header, AGSchema agschema)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agschema != null && this.isOtherCustomerSchema(cid, agschema.SchemaKey)))
            {
                return -1;
            }
            else
                return this.updateAGSchema(agschema);
        }
        /// <summary>
        /// Rejects an skey held by another customer, then removes the schema together with the
        /// rules, conditions and scopes keyed by that skey.
        /// </summary>
        public int DelAGSchema(AuthHeader header, string skey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || this.isOtherCustomerSchema(cid, skey))
            {
                return -1;
            }
            else
                return this.delAGSchema(skey);
        }

        /// <summary>
        /// The rule passes when its SchemaKey is not held by another customer; addAGRule writes its
        /// conditions and scopes in the same call.
        /// </summary>
        public int AddAGRule(AuthHeader header, AGRule agrule)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agrule != null && this.isOtherCustomerSchema(cid, agrule.SchemaKey)))
            {
                return -1;
            }
            return this.addAGRule(agrule);
        }
        /// <summary>
        /// Same gate as AddAGRule; the update replaces the rule's conditions and scopes wholesale.
        /// </summary>
        public int UpdateAGRule(AuthHeader header, AGRule agrule)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agrule != null && this.isOtherCustomerSchema(cid, agrule.SchemaKey)))
            {
                return -1;
            }
            return this.updateAGRule(agrule);
        }
        /// <summary>
        /// Ownership is judged from rkey through isOtherCustomerRule, since the caller supplies
        /// only the rule key.
        /// </summary>
        public int DelAGRule(AuthHeader header, string rkey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || this.isOtherCustomerRule(cid, rkey))
            {
                return -1;
            }
            else
                return this.delAGRule(rkey);
        }

        /// <summary>
        /// Only the condition's SchemaKey goes through the ownership check.
        /// </summary>
        public int AddAGCondition(AuthHeader header, AGCondition agcondition)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agcondition != null && this.isOtherCustomerSchema(cid, agcondition.SchemaKey)))
            {
                return -1;
            }
            else
                return this.addAGCondition(agcondition);
        }
        public int UpdateAGCondition(AuthHeader header, AGCondition agcondition)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || (agcondition != null && this.isOtherCustomerSchema(cid, agcondition.SchemaKey)))
            {
                return -1;
            }
            else
                return this.updateAGCondition(agcondition);
        }
        /// <summary>
        /// This removes every condition row stored under the rule key at once, not a single
        /// condition.
        /// </summary>
        public int DelAGCondition(AuthHeader header, string rkey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0 || this.isOtherCustomerRule(cid, rkey))
            {
                return -1;
            }
            else
                return this.delAGCondition(rkey);
        }
        /// <summary>
        /// name is passed on as the schema key; -1 covers both a failed header and any case
        /// getServiceVer cannot resolve.
        /// </summary>
        public float GetServiceVer(AuthHeader header, string name)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0)
            {
                return -1;
            }
            return this.getServiceVer(cid,name);
        }
        /// <summary>
        /// null means the header failed; an empty string means the schema was not found for this
        /// customer or the read failed.
        /// </summary>
        public string GetName(AuthHeader header, string schemaKey)
        {
            int cid = accountService.Validate(header);
            if (cid <= 0)
            {
                return null;
            }
            return this.getName(cid, schemaKey);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Loads all schema rows of cid ordered by ID and collapses rows that share an skey; any
        /// conversion or database error discards the whole result and an empty list comes back.
        /// </summary>
        private List<AGSchema> getAllAGSchema(int cid)
        {
            List<AGSchema> allschema = new List<AGSchema>();
            if (cid <= 0)
            {
                return allschema;
            }
            else
            {
                try
                {
                    DBHelper dh = new DBHelper("product");
                    // cid is an int, so formatting it into the text adds only digits to the query.
                    string strSQL = string.Format("SELECT id,skey,cid,name,createTime,updateTime,scopecount,ruleCount,version,status FROM AGTask.dbo.AGSchema WHERE cid = {0} order by ID", cid);
                    DataSet ds = new DataSet();
                    using (SqlConnection conn = dh.GetConnection())
                    {
                        // The using block closes the connection even when Fill or a parse throws;
                        // the catch below then runs.
                        SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                        //过滤重复，保留最后一条
                        sda.Fill(ds, "AGSchema");
                        if (ds != null && ds.Tables["AGSchema"] != null && ds.Tables["AGSchema"].Rows.Count > 0)
                        {
                            // Because rows arrive sorted by ID, a later row overwrites an earlier
                            // one: rows with ID 3 and ID 8 that both have skey "A" leave only the
                            // ID 8 row.
                            Dictionary<string, DataRow> dicSchemaTable = new Dictionary<string, DataRow>();
                            foreach (DataRow dr in ds.Tables["AGSchema"].Rows)
                            {
                                if (!dicSchemaTable.ContainsKey(dr["skey"].ToString()))
                                {
                                    dicSchemaTable.Add(dr["skey"].ToString(), dr);
                                }
                                else
                                {
                                    dicSchemaTable[dr["skey"].ToString()] = dr;
                                }
                            }
                            foreach (string skey in dicSchemaTable.Keys)
                            {
                                DataRow dr = dicSchemaTable[skey];

                                AGSchema current = new AGSchema();
                                current.SchemaKey = dr["skey"].ToString();
                                // Taken from the argument rather than the row; the two agree
                                // because the query filtered on cid.
                                current.CID = cid;
                                current.Name = dr["name"].ToString();
                                // DateTime.Parse, int.Parse and float.Parse throw on a malformed
                                // value or on DBNull, which ToString turns into an empty string,
                                // and the catch then drops every schema, not just the bad row.
                                current.CreateTime = DateTime.Parse(dr["createTime"].ToString());
                                current.UpdateTime = DateTime.Parse(dr["updateTime"].ToString());
                                current.ScopeCount = int.Parse(dr["scopecount"].ToString());
                                current.RuleCount = int.Parse(dr["rulecount"].ToString());
                                current.Version = float.Parse(dr["version"].ToString());
                                current.Status = dr["status"].ToString();
                                allschema.Add(current);
                            }
                        }
                    }
                }
                catch
                {
                    return allschema = new List<AGSchema>();
                }
                return allschema;
            }
        }
        /// <summary>
        /// Returns the rules of one schema, each with its scope rows loaded by a further query on
        /// the rule key; conditions are not filled here and stay for GetAllAGCondition.
        /// </summary>
        private List<AGRule> getAllAGRule(string skey)
        {
            List<AGRule> allrule = new List<AGRule>();
            if (string.IsNullOrEmpty(skey))
            {
                return allrule;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                DataSet ds = new DataSet();
                string strSQL = "SELECT skey,rkey,name,conditionType,oprType,bidType,bidValue FROM AGTask.dbo.AGRule WHERE skey = @skey";
                using (SqlConnection conn = dh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@skey", skey);
                    sda.Fill(ds, "AGRule");
                    if (ds.Tables["AGRule"] != null && ds.Tables["AGRule"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["AGRule"].Rows)
                        {
                            AGRule current = new AGRule();
                            current.SchemaKey = dr["skey"].ToString();
                            current.RuleKey = dr["rkey"].ToString();
                            current.Name = dr["name"].ToString();
                            current.ConditionType = dr["conditionType"].ToString();
                            current.OprType = dr["oprType"].ToString();
                            current.BidType = dr["bidType"].ToString();
                            current.BidValue = dr["bidValue"].ToString();
                            // One extra round trip per rule: a schema with 10 rules issues 11
                            // queries. getAllScope handles its own errors, so a failed scope read
                            // does not empty the rule list.
                            current.Scope = this.getAllScope(current.RuleKey);
                            allrule.Add(current);
                        }
                    }
                }
            }
            catch
            {
                return new List<AGRule>();
            }
            return allrule;
        }
        /// <summary>
        /// Reads AGScope rows whose dkey equals the key, whatever their scopelevel, into six-slot
        /// arrays; dkey holds a schema key on level "0" rows and a rule key on level "1" rows, as
        /// addAGScope writes them.
        /// </summary>
        private List<string[]> getAllScope(string dkey)
        {
            List<string[]> allsubscope = new List<string[]>();
            if (string.IsNullOrEmpty(dkey))
            {
                return allsubscope;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                DataSet ds = new DataSet();
                string strScopeSQL = "SELECT dkey,scopelevel,ukey,accName,des3,des4,des5,matchType FROM AGTask.dbo.AGScope WHERE dkey = @dkey";
                using (SqlConnection conn = dh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(strScopeSQL, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@dkey", dkey);
                    sda.Fill(ds, "AGScope");
                    if (ds != null && ds.Tables["AGScope"] != null && ds.Tables["AGScope"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["AGScope"].Rows)
                        {
                            // Slot layout: 0 accName, 1 des3, 2 des4, 3 des5, 4 matchType, 5 ukey;
                            // addAGScope reads the same indexes, so the two methods must change
                            // together.
                            string[] current = new string[6];
                            current[0] = dr["accName"].ToString();
                            current[1] = dr["des3"].ToString();
                            current[2] = dr["des4"].ToString();
                            current[3] = dr["des5"].ToString();
                            current[4] = dr["matchType"].ToString();
                            current[5] = dr["ukey"].ToString();
                            allsubscope.Add(current);
                        }
                    }
                }
            }
            catch
            {
                // Unlike the other readers, an error here returns the rows gathered so far instead
                // of a fresh empty list.
                return allsubscope;
            }
            return allsubscope;
        }
        /// <summary>
        /// Returns the conditions stored under one rule key; the targetlevel column feeds the
        /// Target property.
        /// </summary>
        private List<AGCondition> getAllAGCondition(string rkey)
        {
            List<AGCondition> allcon = new List<AGCondition>();
            if (string.IsNullOrEmpty(rkey))
            {
                return allcon;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "SELECT skey,rkey,timelevel,targetlevel,logicSymbol,targetValue FROM AGTask.dbo.AGCondition WHERE rkey = @rkey";
                DataSet ds = new DataSet();
                using (SqlConnection conn = dh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@rkey", rkey);
                    sda.Fill(ds, "AGCondition");
                    if (ds != null && ds.Tables["AGCondition"] != null && ds.Tables["AGCondition"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["AGCondition"].Rows)
                        {
                            AGCondition current = new AGCondition();
                            current.SchemaKey = dr["skey"].ToString();
                            current.RuleKey = dr["rkey"].ToString();
                            current.TimeLevel = dr["timelevel"].ToString();
                            current.Target = dr["targetlevel"].ToString();
                            current.LogicSymbol = dr["logicSymbol"].ToString();
                            current.TargetValue = dr["targetValue"].ToString();
                            allcon.Add(current);
                        }
                    }
                }
            }
            catch
            {
                return allcon = new List<AGCondition>();
            }
            return allcon;
        }

        /// <summary>
        /// Inserts one schema row using the times and counts the caller supplies; 1 when ExecuteSql
        /// reports at least one row, else -1, and an exception also becomes -1. Scopes on the
        /// object are not written here.
        /// </summary>
        private int addAGSchema(AGSchema agschema)
        {
            if (agschema == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "INSERT INTO AGTask.dbo.AGSchema (skey,cid,name,createTime,updateTime,scopecount,rulecount,version,status) VALUES (@skey,@cid,@name,@createTime,@updateTime,@scopecount,@rulecount,@version,@status)";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agschema.SchemaKey),
                    new SqlParameter("@cid",agschema.CID),
                    new SqlParameter("@name",agschema.Name),
                    new SqlParameter("@createTime",agschema.CreateTime),
                    new SqlParameter("@updateTime",agschema.UpdateTime),
                    new SqlParameter("@scopecount",agschema.ScopeCount),
                    new SqlParameter("@rulecount",agschema.RuleCount),
                    new SqlParameter("@version",agschema.Version),
                    new SqlParameter("@status",agschema.Status)
                };
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Changes only name and sets updateTime from the server clock; version, counts and the
        /// other columns keep their stored values.
        /// </summary>
        private int updateAGSchema(AGSchema agschema)
        {
            if (agschema == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "UPDATE AGTask.dbo.AGSchema SET name = @name ,updateTime = GETDATE() WHERE skey = @skey";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agschema.SchemaKey),
                    new SqlParameter("@name",agschema.Name)
                };
                // Scopes are replaced only after the row update succeeds: every row with dkey
                // equal to SchemaKey is deleted, then each array in Scope is inserted as level
                // "0". Deleting first stops reinsertion from doubling rows; the results of the
                // delete and the inserts are not checked.
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    this.delAGScope(agschema.SchemaKey);
                    if (agschema.Scope != null && agschema.Scope.Count > 0)
                    {
                        for (int i = 0; i < agschema.Scope.Count; i++)
                        {
                            this.addAGScope(agschema.SchemaKey, "0", agschema.Scope[i]);
                        }
                    }
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Deletes the schema and then the rules, conditions and scopes keyed by its skey, in that
        /// order, as one batch handed to TransactionExecuteSql2; 1 when that call returns a
        /// positive number.
        /// </summary>
        private int delAGSchema(string skey)
        {
            try
            {
                DBHelper dh = new DBHelper("product");
                // The key is formatted into quoted literals, so single quotes are doubled: O'Key
                // becomes O''Key, and null becomes an empty literal.
                string safeKey = escapeSqlValue(skey);
                List<string> sqllist = new List<string>();
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGSchema WHERE skey = '{0}'", safeKey));
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGRule WHERE skey = '{0}'", safeKey));
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGCondition WHERE skey = '{0}'", safeKey));
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGScope WHERE dkey = '{0}'", safeKey));
                if (dh.TransactionExecuteSql2(dh.GetConnection(), sqllist.ToArray()) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Inserts the rule row, then each condition and each scope as level "1" under RuleKey; the
        /// child inserts run one at a time and their results are not inspected.
        /// </summary>
        private int addAGRule(AGRule agrule)
        {
            if (agrule == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "INSERT INTO AGTask.dbo.AGRule (skey,rKey,name,conditionType,oprType,bidType,bidValue) VALUES (@skey,@rKey,@name,@conditionType,@oprType,@bidType,@bidValue)";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agrule.SchemaKey),
                    new SqlParameter("@rKey",agrule.RuleKey),
                    new SqlParameter("@name",agrule.Name),
                    new SqlParameter("@conditionType",agrule.ConditionType),
                    new SqlParameter("@oprType",agrule.OprType),
                    new SqlParameter("@bidType",agrule.BidType),
                    new SqlParameter("@bidValue",agrule.BidValue)
                };
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    if (agrule.AllConditions != null && agrule.AllConditions.Count > 0)
                    {
                        for (int i = 0; i < agrule.AllConditions.Count; i++)
                        {
                            // Each condition is inserted with its own SchemaKey and RuleKey, not
                            // those of agrule.
                            this.addAGCondition(agrule.AllConditions[i]);
                        }
                    }
                    if (agrule.Scope != null && agrule.Scope.Count > 0)
                    {
                        for (int i = 0; i < agrule.Scope.Count; i++)
                        {
                            this.addAGScope(agrule.RuleKey, "1", agrule.Scope[i]);
                        }
                    }
                    return 1;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Matches on both skey and rKey, so when agrule.SchemaKey differs from the stored one, no
        /// row matches and -1 comes back before any child rows are touched.
        /// </summary>
        private int updateAGRule(AGRule agrule)
        {
            if (agrule == null)
            {
                return 1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "UPDATE AGTask.dbo.AGRule SET name = @name,conditionType = @conditionType,oprType = @oprType,bidType = @bidType,bidValue = @bidValue WHERE skey = @skey and rKey = @rKey";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agrule.SchemaKey),
                    new SqlParameter("@rKey",agrule.RuleKey),
                    new SqlParameter("@name",agrule.Name),
                    new SqlParameter("@conditionType",agrule.ConditionType),
                    new SqlParameter("@oprType",agrule.OprType),
                    new SqlParameter("@bidType",agrule.BidType),
                    new SqlParameter("@bidValue",agrule.BidValue)
                };
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    // Child rows are cleared before reinsertion so the stored conditions and
                    // scopes end up matching AllConditions and Scope; a null or empty list leaves
                    // the rule with none.
                    this.delAGCondition(agrule.RuleKey);
                    this.delAGScope(agrule.RuleKey);
                    if (agrule.AllConditions != null && agrule.AllConditions.Count > 0)
                    {
                        for (int i = 0; i < agrule.AllConditions.Count; i++)
                        {
                            this.addAGCondition(agrule.AllConditions[i]);
                        }
                    }
                    if (agrule.Scope != null && agrule.Scope.Count > 0)
                    {
                        for (int i = 0; i < agrule.Scope.Count; i++)
                        {
                            this.addAGScope(agrule.RuleKey, "1", agrule.Scope[i]);
                        }
                    }
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Removes the rule and every condition and scope row keyed by rkey through one
        /// TransactionExecuteSql2 call; the key is quote-doubled because it is formatted into the
        /// statements.
        /// </summary>
        private int delAGRule(string rkey)
        {
            try
            {
                DBHelper dh = new DBHelper("product");
                string safeKey = escapeSqlValue(rkey);
                List<string> sqllist = new List<string>();
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGRule WHERE rkey = '{0}'", safeKey));
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGCondition WHERE rkey = '{0}'", safeKey));
                sqllist.Add(string.Format("DELETE FROM AGTask.dbo.AGScope WHERE dkey = '{0}'", safeKey));
                if (dh.TransactionExecuteSql2(dh.GetConnection(), sqllist.ToArray()) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Inserts one condition row from the entity's properties; a null condition or an exception
        /// yields -1.
        /// </summary>
        private int addAGCondition(AGCondition agcondition)
        {
            if (agcondition == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "INSERT INTO AGTask.dbo.AGCondition (skey,rKey,timeLevel,targetlevel,logicSymbol,targetvalue) VALUES (@skey,@rKey,@timeLevel,@targetlevel,@logicSymbol,@targetvalue)";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agcondition.SchemaKey),
                    new SqlParameter("@rKey",agcondition.RuleKey),
                    new SqlParameter("@timeLevel",agcondition.TimeLevel),
                    new SqlParameter("@targetlevel",agcondition.Target),
                    new SqlParameter("@logicSymbol",agcondition.LogicSymbol),
                    new SqlParameter("@targetvalue",agcondition.TargetValue)
                };
                if (dh.ExecuteSql(strSQL, listParam) <= 0)
                {
                    return 1;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// The WHERE clause matches every condition row with this skey and rKey pair, and all of
        /// them take the new values; 1 when at least one row changed.
        /// </summary>
        private int updateAGCondition(AGCondition agcondition)
        {
            if (agcondition == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "UPDATE AGTask.dbo.AGCondition SET timeLevel = @timeLevel,targetlevel = @targetlevel,logicSymbol = @logicSymbol,targetvalue = @targetvalue WHERE skey = @skey and rKey = @rKey";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@skey",agcondition.SchemaKey),
                    new SqlParameter("@rKey",agcondition.RuleKey),
                    new SqlParameter("@timeLevel",agcondition.TimeLevel),
                    new SqlParameter("@targetlevel",agcondition.Target),
                    new SqlParameter("@logicSymbol",agcondition.LogicSymbol),
                    new SqlParameter("@targetvalue",agcondition.TargetValue)
                };
                if (dh.ExecuteSql(strSQL, listParam) <= 0)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Deletes all conditions under rkey; -1 also when the rule had none, a result updateAGRule
        /// ignores.
        /// </summary>
        private int delAGCondition(string rkey)
        {
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "DELETE FROM AGTask.dbo.AGCondition WHERE rkey = @rkey";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@rkey",rkey ?? string.Empty)
                };
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// agscope needs at least six slots in the layout getAllScope produces; a shorter array
        /// throws inside the try and returns -1.
        /// </summary>
        private int addAGScope(string dkey, string level, string[] agscope)
        {
            if (string.IsNullOrEmpty(dkey) || string.IsNullOrEmpty(level) || agscope == null)
            {
                return -1;
            }
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "INSERT INTO AGTask.dbo.AGScope (dKey,scopeLevel,uKey,accname,des3,des4,des5,matchType) VALUES (@dKey,@scopeLevel,@uKey,@accname,@des3,@des4,@des5,@matchType)";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@dKey",dkey),
                    new SqlParameter("@scopeLevel",level),
                    new SqlParameter("@uKey",agscope[5]),
                    new SqlParameter("@accname",agscope[0]),
                    new SqlParameter("@des3",agscope[1]),
                    new SqlParameter("@des4",agscope[2]),
                    new SqlParameter("@des5",agscope[3]),
                    new SqlParameter("@matchType",agscope[4])
                };
                if (dh.ExecuteSql(strSQL, listParam) <= 0)
                {
                    return 1;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Clears every scope row with this dkey, whatever its level; -1 means nothing was deleted
        /// or an error occurred.
        /// </summary>
        private int delAGScope(string dkey)
        {
            try
            {
                DBHelper dh = new DBHelper("product");
                string strSQL = "DELETE FROM AGTask.dbo.AGScope WHERE dkey = @dkey";
                SqlParameter[] listParam =
                {
                    new SqlParameter("@dkey",dkey ?? string.Empty)
                };
                if (dh.ExecuteSql(strSQL, listParam) > 0)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// The file name joins userName, the schema's stored name and its highest version with "^":
        /// user "u1", name "Plan" and version 1.5 give "u1^Plan^1.5.schema" under a culture that
        /// writes a dot. An unknown schema gives name "" and version -1, so the lookup becomes
        /// "u1^^-1.schema".
        /// </summary>
        private byte[] downLoadfileData(int cid, string userName, string schemaKey)
        {
            string schemaFileName = string.Format(userName + "^" + this.getName(cid, schemaKey) + "^{0}.schema", this.getServiceVer(cid, schemaKey));
            // AGSchemaPath from the app settings is joined to the file name with the platform
            // separator; upload writes to the same folder.
            string pathStr = System.Configuration.ConfigurationManager.AppSettings["AGSchemaPath"];
            if (!File.Exists(pathStr + Path.DirectorySeparatorChar + schemaFileName))
            {
                return null;
            }
            else
            {
                FileStream fs = File.OpenRead(pathStr + Path.DirectorySeparatorChar + schemaFileName);
                byte[] buffer = new byte[fs.Length];
                int offset = 0;
                int length = buffer.Length;
                // Read may return fewer bytes than asked, so the loop advances offset until the
                // buffer holds fs.Length bytes; a zero read before that throws
                // EndOfStreamException out of the method, since nothing here catches it.
                while (length > 0)
                {
                    int readSize = fs.Read(buffer, offset, length);
                    if (readSize <= 0)
                        throw new EndOfStreamException("文件读取到" + readSize.ToString() + "失败！");
                    length -= readSize;
                    offset += readSize;
                }
                fs.Close();
                return buffer;
            }
        }
        /// <summary>
        /// File.Create truncates an existing file of the same name, so a repeat upload replaces it;
        /// a null data argument or an IO failure throws to the caller.
        /// </summary>
        private int upLoadfileData(byte[] data,string fileName)
        {
            string pathStr = System.Configuration.ConfigurationManager.AppSettings["AGSchemaPath"];
            FileStream fs = File.Create(pathStr + Path.DirectorySeparatorChar + fileName);
            fs.Write(data, 0, data.Length);
            fs.Close();
            return 1;
        }
        private float getServiceVer(int cid, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }
            float ver = 0;
            try
            {
                DBHelper dh = new DBHelper("product");
                DataSet ds = new DataSet();
                string strSQL = "SELECT cid,name,version FROM AGTask.dbo.AGSchema WHERE cid = @cid and skey = @skey ORDER BY version DESC";

                using (SqlConnection conn = dh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@cid", cid);
                    sda.SelectCommand.Parameters.AddWithValue("@skey", name);
                    sda.Fill(ds, "Version");
                    if (ds.Tables["Version"] != null && ds.Tables["Version"].Rows.Count > 0)
                    {
                        // The row is indexed as "Version" while the query selects "version";
                        // DataRow lookup by name falls back to a case-insensitive match, so it
                        // finds the column.
                        if (float.TryParse(ds.Tables["Version"].Rows[0]["Version"].ToString(), out ver))
                        {
                            return ver;
                        }
                    }
                }
            }
            catch { }
            return -1;

        }
        /// <summary>
        /// Runs the same query as getServiceVer and returns the name on the highest-version row, so
        /// downLoadfileData takes name and version from the same row unless the table changes
        /// between the two calls.
        /// </summary>
        private string getName(int cid, string schemaKey)
        {
            if (string.IsNullOrEmpty(schemaKey))
            {
                return string.Empty;
            }
            string name = string.Empty; ;
            try
            {
                DBHelper dh = new DBHelper("product");
                DataSet ds = new DataSet();
                string strSQL = "SELECT cid,name,version FROM AGTask.dbo.AGSchema WHERE cid = @cid and skey = @skey ORDER BY version DESC";

                using (SqlConnection conn = dh.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@cid", cid);
                    sda.SelectCommand.Parameters.AddWithValue("@skey", schemaKey);
                    sda.Fill(ds, "Version");
                    if (ds.Tables["Version"] != null && ds.Tables["Version"].Rows.Count > 0)
                    {
                        name = ds.Tables["Version"].Rows[0]["Name"].ToString();
                    }
                }
            }
            catch
            {
                name = string.Empty;
            }
            return name;
        }
        /// <summary>
        /// True when a schema row with this skey exists under a cid other than the caller's; a key
        /// with no rows at all counts as free, which lets AddAGSchema insert new keys.
        /// </summary>
        private bool isOtherCustomerSchema(int cid, string skey)
        {
            return isOtherCustomers("SELECT cid FROM AGTask.dbo.AGSchema WHERE skey = @key and cid <> @cid", cid, skey);
        }
        /// <summary>
        /// Follows rkey through both AGRule and AGCondition to their skey values and reports true
        /// if any of those schemas belongs to a different cid; a rule key found in neither table
        /// counts as free.
        /// </summary>
        private bool isOtherCustomerRule(int cid, string rkey)
        {
            return isOtherCustomers("SELECT cid FROM AGTask.dbo.AGSchema WHERE cid <> @cid and (skey IN (SELECT skey FROM AGTask.dbo.AGRule WHERE rkey = @key) or skey IN (SELECT skey FROM AGTask.dbo.AGCondition WHERE rkey = @key))", cid, rkey);
        }
        /// <summary>
        /// True when strSQL, given @key and @cid, finds the key under another customer; an empty key is no one's.
        /// </summary>
        private bool isOtherCustomers(string strSQL, int cid, string key)
        {
            // Null or empty keys are never reported as foreign; the private methods deal with them
            // on their own.
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            // No try block: a database error here propagates out of the calling public method
            // instead of becoming null or -1.
            DBHelper dh = new DBHelper("product");
            DataSet ds = new DataSet();
            using (SqlConnection conn = dh.GetConnection())
            {
                SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
                sda.SelectCommand.Parameters.AddWithValue("@key", key);
                sda.SelectCommand.Parameters.AddWithValue("@cid", cid);
                sda.Fill(ds, "Owner");
                return ds.Tables["Owner"] != null && ds.Tables["Owner"].Rows.Count > 0;
            }
        }
        /// <summary>
        /// Used by delAGSchema and delAGRule, the two methods that build their statements by
        /// formatting keys into quoted string literals.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #endregion
    }
}
