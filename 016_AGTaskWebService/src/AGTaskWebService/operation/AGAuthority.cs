/*
 * Manages per-company authority limits and allowed domains. Each public method first asks the
 * remote AccountService to validate the header, which yields a company id (cid), then passes that
 * id to a private overload that reads or writes the AGUsers tables through DBHelper. A cid of 0 or
 * less stops the work before any database call. Read methods rethrow database failures wrapped in
 * a new exception, while write methods catch them and return -1. Writes otherwise return 1 on
 * success, -2 for a bad cid and -3 when no usable input remains.
 */
using LorneNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using AGTaskWebService.entity;

namespace AGTaskWebService.operation
{
    /// <summary>
    /// 用户权限服务
    /// </summary>
    public class AGAuthority
    {
        /// <summary>
        /// Each AGAuthority builds its own AccountService proxy, and the web service classes create
        /// a new AGAuthority for every call, so no proxy is shared between requests.
        /// </summary>
        private AccountService.AccountService accountService = new AccountService.AccountService();

        public AGAuthority()
        {

        }

        #region 外部接口

        /// <summary>
        /// 查询授权的数量级，例如 可以同时基于多少个电气图创建图元规则
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="authorityName">权限名</param>
        /// <returns>数量限制</returns>
        public int GetAuthorityLimit(AccountService.AuthHeader header, string authorityName)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);

            // The failure value -1 from Validate is not checked here; the private overload turns
            // any cid of 0 or less into -1.
            return GetAuthorityLimit(cid, authorityName);
        }

        /// <summary>
        /// 查询授权的域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <returns>数量限制</returns>
        public List<AGDomainInfo> GetAGDomain(AccountService.AuthHeader header)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);

            // A failed validation yields null, because the private overload rejects cid <= 0.
            return GetAGDomain(cid);
        }

        /// <summary>
        /// 新增授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="url">域名</param>
        /// <returns>数量限制</returns>
        public int AddAGDomain(AccountService.AuthHeader header, string url)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);

            return AddAGDomain(cid, url);
        }

        /// <summary>
        /// 批量新增授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="urls">要新增的域名</param>
        /// <returns>数量限制</returns>
        public int AddAGDomain(AccountService.AuthHeader header, string[] urls)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);

            return AddAGDomain(cid, urls);
        }

        /// <summary>
        /// 更新授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="id">记录ID</param>
        /// <param name="newURL">新域名</param>
        /// <returns>数量限制</returns>
        public int UpdateAGDomain(AccountService.AuthHeader header, string id, string newURL)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);

            AGAuthority op = new AGAuthority();

            return op.UpdateAGDomain(cid, id, newURL);
        }

        /// <summary>
        /// 批量更新授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="ids">记录ID</param>
        /// <param name="urls">新域名</param>
        /// <returns>数量限制</returns>
        public int UpdateAGDomain(AccountService.AuthHeader header, string[] ids, string[] urls)
        {
            //验证身份（失败返回-1）
            int cid = accountService.Validate(header);
            return UpdateAGDomain(cid, ids, urls);
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 查询授权的数量级，例如 可以同时基于多少个电气图创建图元规则
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="authorityName"></param>
        /// <returns>-1：验证失败；正数：可授权的数量</returns>
        private int GetAuthorityLimit(int cid, string authorityName)
        {
            if (cid <= 0) return -1;

            // Default limit: it is written for a new cid/name pair and returned with it.
            int authorityNum = 5;

            try
            {
                DBHelper db = new DBHelper("product");
                // Trimming makes " Maps " and "Maps" the same record. A null authorityName throws
                // here and surfaces as the wrapped exception below.
                string trimmedName = authorityName.Trim();
                // Only the int cid is formatted into the text; the name travels as a parameter.
                string sql = string.Format("SELECT AuthorityLimit FROM AGUsers.dbo.AGAuthority WHERE cid={0} AND AuthorityName=@AuthorityName", cid);
                DataSet ds = new DataSet();

                // The connection is disposed once Fill has copied the rows into ds, and ds stays
                // usable afterwards.
                using (SqlConnection conn = db.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    sda.SelectCommand.Parameters.AddWithValue("@AuthorityName", trimmedName);
                    sda.Fill(ds, "AuthorityLimit");
                }

                //如果不存在记录，则默认插入基础数据
                if (ds == null || ds.Tables["AuthorityLimit"] == null || ds.Tables["AuthorityLimit"].Rows.Count == 0)
                {
                    // Seeds the missing row with the default, so later calls read 5 from the table
                    // instead of inserting again.
                    sql = string.Format("insert into AGUsers.dbo.AGAuthority(CID,AuthorityName,AuthorityLimit) values ({0},@AuthorityName,{1})", cid, authorityNum);
                    db.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@AuthorityName", trimmedName) });
                }
                else
                {
                    //说明数据存储的有问题，不为数字类型，所以进行更新
                    if (!int.TryParse(ds.Tables["AuthorityLimit"].Rows[0][0].ToString(), out authorityNum))
                    {
                        sql = string.Format("update AGUsers.dbo.AGAuthority set AuthorityLimit={1} where cid ={0} and AuthorityName=@AuthorityName", cid, authorityNum);
                        db.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@AuthorityName", trimmedName) });
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including the insert or update, leaves the method through this
                // exception with the original as inner exception. Callers never get -1 for a
                // database error here.
                throw new Exception("查询账户权限信息失败", ex);
            }

            return authorityNum;
        }

        /// <summary>
        /// 获取有授权的域名
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private List<AGDomainInfo> GetAGDomain(int cid)
        {
            if (cid <= 0) return null;

            List<AGDomainInfo> listDomain = null;

            try
            {
                DBHelper db = new DBHelper("product");
                // cid is an int, so the only value formatted into this SQL is a number.
                string sql = string.Format("SELECT ID,Domain FROM AGUsers.dbo.AGUserDomain WHERE cid={0}", cid);

                using (SqlConnection conn = db.GetConnection())
                {
                    SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                    DataSet ds = new DataSet();
                    sda.Fill(ds, "AGUserDomain");

                    // ds was created just above, so this test passes whenever Fill succeeds. A cid
                    // without domains therefore gets an empty list rather than null.
                    if (ds != null || ds.Tables["AGUserDomain"] != null || ds.Tables["AGUserDomain"].Rows.Count > 0)
                    {
                        listDomain = new List<AGDomainInfo>();

                        foreach (DataRow row in ds.Tables["AGUserDomain"].Rows)
                        {
                            // Each row becomes an AGDomainInfo of trimmed ID text and trimmed
                            // domain; a NULL in either column turns into an empty string.
                            listDomain.Add(new AGDomainInfo(row["ID"].ToString().Trim(), row["Domain"].ToString().Trim()));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Uses the same message as the limit query and keeps the original error as inner
                // exception.
                throw new Exception("查询账户权限信息失败", ex);
            }

            return listDomain;
        }

        /// <summary>
        /// 批量新增授权信息
        /// </summary>
        /// <param name="cid">企业编号</param>
        /// <param name="urls">域名</param>
        /// <returns></returns>
        private int AddAGDomain(int cid, string[] urls)
        {
            if (cid <= 0) return -2;
            // -3 means nothing to insert, and it is checked before any SQL is built.
            if (urls == null || urls.Length == 0) return -3;

            List<string> operations = new List<string>();
            string insertSql;

            foreach (string url in urls)
            {
                // Null, empty and whitespace-only entries are skipped rather than rejected.
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(url.Trim()))
                {
                    continue;
                }

                // The domain is trimmed and each single quote is doubled so it stays inside the
                // SQL literal, e.g. " a'b.com " becomes 'a''b.com'.
                insertSql = string.Format("insert into AGUsers.dbo.AGUserDomain (CID,Domain,UpdateTime) values({0},'{1}',GetDate())", cid, url.Trim().Replace("'", "''"));

                // Identical statements are dropped, so URLs that are equal after trimming are
                // inserted once: {"a.com", " a.com "} gives one insert.
                if (!operations.Contains(insertSql))
                {
                    operations.Add(insertSql);
                }
            }

            // Every entry was blank, so nothing is sent to the database.
            if (operations.Count == 0) return -3;

            try
            {
                DBHelper db = new DBHelper();
                // All statements go to a single TransactionExecuteSql2 call on a fresh connection;
                // any positive result counts as success and maps to 1.
                if (db.TransactionExecuteSql2(db.GetConnection(), operations.ToArray()) > 0)
                {
                    return 1;
                }

                return -1;
            }
            catch (System.Exception)
            {
                // Errors become -1 here, unlike in the read methods, so the caller does not see
                // the cause.
                return -1;
            }
        }

        /// <summary>
        /// 批量更新授权
        /// </summary>
        /// <param name="cid">企业编号</param>
        /// <param name="ids">记录ID</param>
        /// <param name="urls">域名</param>
        /// <returns></returns>
        private int UpdateAGDomain(int cid, string[] ids, string[] urls)
        {

            if (cid <= 0) return -2;
            // ids and urls pair up by index, so both must be non-empty and of equal length;
            // otherwise the method returns -3.
            if (ids == null || ids.Length == 0 || urls == null || urls.Length == 0 || ids.Length != urls.Length) return -3;

            List<string> operations = new List<string>();
            string updateSql;

            for (int i = 0; i < urls.Length; i++)
            {
                // A pair is skipped when either side is null, empty or whitespace-only; the
                // remaining pairs still run.
                if (string.IsNullOrEmpty(ids[i]) || string.IsNullOrEmpty(urls[i]) || string.IsNullOrEmpty(ids[i].Trim()) || string.IsNullOrEmpty(urls[i].Trim()))
                {
                    continue;
                }

                // CID limits the update to this company's rows, and id is compared as quoted text.
                // Example: cid 12, id "7", url "b.com" gives set Domain='b.com' ... where CID=12
                // and id='7'.
                updateSql = string.Format("update AGUsers.dbo.AGUserDomain set Domain='{1}',UpdateTime=GetDate() where CID={0} and id='{2}'", cid, urls[i].Trim().Replace("'", "''"), ids[i].Trim().Replace("'", "''"));

                // Repeated identical pairs produce a single statement.
                if (!operations.Contains(updateSql))
                {
                    operations.Add(updateSql);
                }
            }

            if (operations.Count == 0) return -3;

            try
            {
                DBHelper db = new DBHelper();
                if (db.TransactionExecuteSql2(db.GetConnection(), operations.ToArray()) > 0)
                {
                    return 1;
                }

                return -1;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 新增授权
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private int AddAGDomain(int cid, string url)
        {
            // There is no -3 case here: a null url throws at Trim below and is caught as -1.
            if (cid <= 0) return -2;

            try
            {
                DBHelper db = new DBHelper();
                string sql = string.Format("insert into AGUsers.dbo.AGUserDomain (CID,Domain,UpdateTime) values({0},@Domain,GetDate())", cid);

                // Success needs at least one affected row; zero rows gives -1.
                if (db.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@Domain", url.Trim()) }) > 0)
                {
                    return 1;
                }

                return -1;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 更新授权
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="id"></param>
        /// <param name="newURL"></param>
        /// <returns></returns>
        private int UpdateAGDomain(int cid, string id, string newURL)
        {
            if (cid <= 0) return -2;

            try
            {
                DBHelper db = new DBHelper();
                string sql = string.Format("update AGUsers.dbo.AGUserDomain set Domain=@Domain,UpdateTime=GetDate() where CID={0} and id=@ID", cid);

                // The affected-row count is not checked, so 1 comes back whenever ExecuteSql does
                // not throw, even when no row matches this id and CID. A null id or newURL throws
                // at Trim and yields -1.
                db.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@Domain", newURL.Trim()), new SqlParameter("@ID", id.Trim()) });

                return 1;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }


        #endregion
    }

}
