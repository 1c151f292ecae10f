using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// 账户服务接口
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns></returns>
        SEAccountInfo GetAccountInfo();
        
        /// <summary>
        /// 获取账户组下所有子账户的地域信息
        /// </summary>
        /// <returns></returns>
        SEAccountInfo[] GetAccountsInfo();
        
        /// <summary>
        /// 更新账户信息
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        OperResult UpdateAccountInfo(SEAccountInfo si);
        
        /// <summary>
        /// 获取账户余额
        /// </summary>
        /// <returns></returns>
        double GetBalance();
        
        /// <summary>
        /// 验证账户
        /// </summary>
        /// <returns></returns>
        OperResult Valitate();
        
        /// <summary> 
        /// 获得修改后的地域信息
        /// 注：如果未调用CheckUpdate方法，默认返回所有子账户的地域信息
        /// </summary>
        /// <returns></returns>
        OperResult CheckUpdate();
        
        /// <summary> 
        /// 获取账户组下指定的账户列表
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        OperResult GetAllObject(List<string> idList);
        
        /// <summary>
        /// 获取账户屏蔽IP
        /// 注: UShop 推广助手 中文API接口无此项功能 返回null 
        /// <returns></returns>
        string[] GetExcludeIp();
        
        /// <summary>
        /// 更新账户屏蔽IP
        /// 注: UShop 推广助手 中文API接口无此项功能 返回OperResult Obj=null 
        /// <param name="ipList"></param>
        /// <returns></returns>
        OperResult UpdateExcludeIp(string[] ipList);
    }

}
