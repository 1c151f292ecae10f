using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using AGTaskWebService.AccountService;
using AGTaskWebService.operation;
using AGTaskWebService.entity;

namespace AGTaskWebService
{
    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class AGRuleService : System.Web.Services.WebService
    {
        #region 图元规则DAO包相关
        /// <summary>
        /// 获取所有的元数据（图元类型）
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        [WebMethod]
        public byte[] GetAllAGSchema(AuthHeader header)
        {
            // Every operation here passes the SOAP header straight to AGRuleManager and only
            // adapts the result.
            List<AGSchema> listSchema = AGRuleManager.GetInstance().GetAllAGSchema(header);

            // A null list from the manager goes back to the client as a null byte array. An empty
            // list is still zipped.
            if (listSchema == null) return null;

            // This is the zipped form of the same list that GetAllSchema returns unzipped.
            return AGRuleManager.GetInstance().zp.getZipData(listSchema);
        }
        /// <summary>
        /// 所有的图元规则数据包
        /// </summary>
        /// <param name="header"></param>
        /// <param name="skey"></param>
        /// <returns></returns>
        [WebMethod]
        public byte[] GetAllAGRule(AuthHeader header, string skey)
        {
            // skey selects which rules are returned; it is passed through unchanged.
            List<AGRule> listRule = AGRuleManager.GetInstance().GetAllAGRule(header, skey);

            // Null is returned as null rather than being zipped, so clients must check for it
            // before unzipping.
            if (listRule == null) return null;

            return AGRuleManager.GetInstance().zp.getZipData(listRule);
        }
        /// <summary>
        /// 查询所有的图元规则条件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="rkey"></param>
        /// <returns></returns>
        [WebMethod]
        public byte[] GetAllAGCondition(AuthHeader header, string rkey)
        {
            // rkey selects which conditions are returned; it is passed through unchanged.
            List<AGCondition> listCondition = AGRuleManager.GetInstance().GetAllAGCondition(header, rkey);

            // A null list means no data or a failure. It is passed through without being zipped.
            if (listCondition == null) return null;
            return AGRuleManager.GetInstance().zp.getZipData(listCondition);
        }

        /// <summary>
        /// 查询所有AGSchema
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        [WebMethod]
        public List<AGSchema> GetAllSchema(AuthHeader header)
        {
            // This is the unzipped counterpart of GetAllAGSchema. The data is the same, but the
            // payload is larger.
            return AGRuleManager.GetInstance().GetAllAGSchema(header);
        }

        /// <summary>
        /// 分组查询所有的图元规则数据
        /// </summary>
        /// <param name="header"></param>
        /// <param name="skey"></param>
        /// <returns></returns>
        [WebMethod]
        public List<AGRule> GetAllRule(AuthHeader header, string skey)
        {
            // This is the unzipped counterpart of GetAllAGRule for the same skey.
            return AGRuleManager.GetInstance().GetAllAGRule(header, skey);
        }

        /// <summary>
        /// 查询所有的图元规则条件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="rkey"></param>
        /// <returns></returns>
        [WebMethod]
        public List<AGCondition> GetAllCondition(AuthHeader header, string rkey)
        {
            // This is the unzipped counterpart of GetAllAGCondition for the same rkey.
            return AGRuleManager.GetInstance().GetAllAGCondition(header, rkey);
        }

        /// <summary>
        /// 新增AG元数据
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agschema"></param>
        /// <returns></returns>
        [WebMethod]
        public int AddAGSchema(AuthHeader header, AGSchema agschema)
        {
            // The manager's int status code is returned unchanged. Its meaning is defined by
            // AGRuleManager.
            return AGRuleManager.GetInstance().AddAGSchema(header, agschema);
        }

        /// <summary>
        /// 更新元数据
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agschema"></param>
        /// <returns></returns>
        [WebMethod]
        public int UpdateAGSchema(AuthHeader header, AGSchema agschema)
        {
            return AGRuleManager.GetInstance().UpdateAGSchema(header, agschema);
        }

        /// <summary>
        /// 删除元数据
        /// </summary>
        /// <param name="header"></param>
        /// <param name="skey"></param>
        /// <returns></returns>
        [WebMethod]
        public int DelAGSchema(AuthHeader header, string skey)
        {
            // skey identifies the schema to delete; the status code is returned unchanged.
            return AGRuleManager.GetInstance().DelAGSchema(header, skey);
        }

        /// <summary>
        /// 新增图元规则
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agrule"></param>
        /// <returns></returns>
        [WebMethod]
        public int AddAGRule(AuthHeader header, AGRule agrule)
        {
            return AGRuleManager.GetInstance().AddAGRule(header, agrule);
        }

        /// <summary>
        /// 更新图元规则
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agrule"></param>
        /// <returns></returns>
        [WebMethod]
        public int UpdateAGRule(AuthHeader header, AGRule agrule)
        {
            return AGRuleManager.GetInstance().UpdateAGRule(header, agrule);
        }

        /// <summary>
        /// 删除图元规则
        /// </summary>
        /// <param name="header"></param>
        /// <param name="rkey"></param>
        /// <returns></returns>
        [WebMethod]
        public int DelAGRule(AuthHeader header, string rkey)
        {
            // rkey identifies the rule to delete; the status code is returned unchanged.
            return AGRuleManager.GetInstance().DelAGRule(header, rkey);
        }

        /// <summary>
        /// 新增图元规则条件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agcondition"></param>
        /// <returns></returns>
        [WebMethod]
        public int AddAGCondition(AuthHeader header, AGCondition agcondition)
        {
            return AGRuleManager.GetInstance().AddAGCondition(header, agcondition);
        }

        /// <summary>
        /// 更新图元规则条件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="agcondition"></param>
        /// <returns></returns>
        [WebMethod]
        public int UpdateAGCondition(AuthHeader header, AGCondition agcondition)
        {
            return AGRuleManager.GetInstance().UpdateAGCondition(header, agcondition);
        }

        /// <summary>
        /// 删除图元规则条件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="rkey"></param>
        /// <returns></returns>
        [WebMethod]
        public int DelAGCondition(AuthHeader header, string rkey)
        {
            // rkey is also the parameter name here, but it identifies the condition to delete.
            return AGRuleManager.GetInstance().DelAGCondition(header, rkey);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="schemaKey">图元类型指针</param>
        /// <returns></returns>
        [WebMethod]
        public byte[] DownLoadfileDataZip(AuthHeader header, string userName, string schemaKey)
        {
            // userName and schemaKey together select the file; the header is passed along for
            // validation.
            byte[] data = AGRuleManager.GetInstance().DownLoadfileData(header, userName,  schemaKey);

            // A null result means no file data, and it is returned without being zipped.
            if (data == null) return null;

            // The raw file bytes are compressed with the same zipper used for the list results.
            return AGRuleManager.GetInstance().zp.getZipData(data);

        }

        
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        [WebMethod]
        public int UpLoadfileData(AuthHeader header, byte[] data, string fileName)
        {
            // The uploaded bytes are passed through as received. Nothing here unzips them, even
            // though downloads are zipped.
            return AGRuleManager.GetInstance().UpLoadfileData(header, data, fileName);
        }

        /// <summary>
        /// 获取服务版本号
        /// </summary>
        /// <param name="header"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [WebMethod]
        public float GetServiceVer(AuthHeader header, string name)
        {
            // The version is returned as a float, so values are compared numerically and not as
            // text.
            return AGRuleManager.GetInstance().GetServiceVer(header, name);
        }

        /// <summary>
        /// 查询图元类型名
        /// </summary>
        /// <param name="header"></param>
        /// <param name="schemaKey"></param>
        /// <returns></returns>
        [WebMethod]
        public string GetName(AuthHeader header, string schemaKey)
        {
            return AGRuleManager.GetInstance().GetName(header, schemaKey);
        }

        #endregion
    }

    /// <summary>
    /// This is a separate service class. It uses the AccountService header type and creates a new
    /// AGAuthority for each call, so no state is shared between requests.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class AGAuthorityService : System.Web.Services.WebService
    {
        /// <summary>
        /// 查询授权的数量级，例如 可以同时基于多少个电气图创建图元规则
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="authorityName">权限名</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public int GetAuthorityLimit(AccountService.AuthHeader header, string authorityName)
        {
            AGAuthority op = new AGAuthority();

            // The result is -1 when identity validation fails. Otherwise it is the stored limit,
            // and a missing record is first created with the default of 5.
            return op.GetAuthorityLimit(header, authorityName);
        }

        /// <summary>
        /// 查询授权的域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public List<AGDomainInfo> GetAGDomain(AccountService.AuthHeader header)
        {
            AGAuthority op = new AGAuthority();

            // The result is null when identity validation fails.
            return op.GetAGDomain(header);
        }

        /// <summary>
        /// 新增授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="url">域名</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public int AddAGDomain(AccountService.AuthHeader header, string url)
        {
            AGAuthority op = new AGAuthority();

            // The result is 1 on success, -2 for a failed identity and -1 for a database error.
            return op.AddAGDomain(header, url);
        }

        /// <summary>
        /// 批量新增授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="urls">要新增的域名</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public int AddAGDomainBatch(AccountService.AuthHeader header, string[] urls)
        {
            AGAuthority op = new AGAuthority();

            // The result is -3 when the array is empty or every URL is blank.
            return op.AddAGDomain(header, urls);
        }

        /// <summary>
        /// 更新授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="id">记录ID</param>
        /// <param name="url">新域名</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public int UpdateAGDomain(AccountService.AuthHeader header, string id, string url)
        {
            AGAuthority op = new AGAuthority();

            // The result is 1 even when no record with this id belongs to the caller.
            return op.UpdateAGDomain(header, id, url);
        }

        /// <summary>
        /// 批量更新授权域名
        /// </summary>
        /// <param name="header">身份验证信息</param>
        /// <param name="ids">记录ID</param>
        /// <param name="urls">新域名</param>
        /// <returns>数量限制</returns>
        [WebMethod]
        public int UpdateAGDomainBatch(AccountService.AuthHeader header, string[] ids, string[] urls)
        {
            AGAuthority op = new AGAuthority();

            // ids and urls are paired by index, so both arrays must have the same length or -3 is
            // returned.
            return op.UpdateAGDomain(header, ids, urls);
        }
    }
}
