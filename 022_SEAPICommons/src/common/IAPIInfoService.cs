using System.Collections.Generic;
using SEAPICommons.common;

namespace SEAPICommons.common
{
    /// <summary>
    /// API信息服务类接口
    /// </summary>
    public interface IAPIInfoService
    {
        /// <summary>
        /// 推广计划启用暂停状态字典
        /// </summary>
        Dictionary<string, string> PlanStatusMap { get; }
        /// <summary>
        /// 推广组状态字典
        /// </summary>
        Dictionary<string, string> UnitStatusMap { get; }
        /// <summary>
        /// 关键词状态字典
        /// </summary>
        Dictionary<string, string> KeywordStatusMap { get; }
        /// <summary>
        /// 创意状态字典
        /// </summary>
        Dictionary<string, string> CreativeStatusMap { get; }
        /// <summary>
        /// PC质量度原因字典
        /// </summary>
        Dictionary<string, string> PCQualityReasonMap { get; }
        /// <summary>
        /// 移动质量度原因字典
        /// </summary>
        Dictionary<string, string> MobileQualityReasonMap { get; }
        /// <summary>
        /// 获取SE返回错误信息的位置
        /// </summary>
        /// <param name="failureMessage"></param>
        /// <returns></returns>
        int GetFailurePosition(string failureMessage);
        /// <summary>
        /// 获取SE错误代码对应信息
        /// </summary>
        /// <param name="errCode"></param>
        /// <returns></returns>
        string GetErrorMessge(string errCode);
        /// <summary>
        /// 获取AG状态
        /// </summary>
        /// <returns></returns>
        int GetAGStatus(int seStatus);
        /// <summary>
        /// 获取SE状态
        /// </summary>
        /// <returns></returns>
        int GetSEStatus(int agStatus);
        /// <summary>
        /// 获取AG匹配类型
        /// </summary>
        /// <param name="seMatchType">SE匹配类型</param>
        /// <param name="phraseType">SE短语类型</param>
        /// <returns></returns>
        string GetAGMatchType(int seMatchType, int phraseType);
        /// <summary>
        /// 获取SE匹配类型
        /// </summary>
        /// <param name="agMatchType">AG匹配类型</param>
        /// <param name="phraseType">SE短语类型</param>
        /// <returns></returns>
        int GetSEMatchType(string agMatchType, out int phraseType);
        /// <summary>
        /// 检测匹配类型
        /// </summary>
        /// <param name="matchType"></param>
        /// <returns></returns>
        bool CheckMatchType(string matchType);
        /// <summary>
        /// 转换匹配类型，为中文含义
        /// </summary>
        /// <param name="agMatchType"></param>
        /// <returns></returns>
        string TransMatchType_CN(string agMatchType);
        /// <summary>
        /// 获取计划启用暂停状态
        /// </summary>
        /// <param name="seStatus"></param>
        /// <returns></returns>
        string GetPlanStatus(string seStatus);
        /// <summary>
        /// 获取推广组状态
        /// </summary>
        /// <param name="seStatus"></param>
        /// <returns></returns>
        string GetUnitStatus(string seStatus);
        /// <summary>
        /// 获取关键词状态
        /// </summary>
        /// <param name="seStatus"></param>
        /// <returns></returns>
        string GetKeywordStatus(string seStatus);
        /// <summary>
        /// 获取创意状态
        /// </summary>
        /// <param name="seStatus"></param>
        /// <returns></returns>
        string GetCreativeStatus(string seStatus);
        /// <summary>
        /// 获取关键词PC质量度原因
        /// </summary>
        /// <param name="pcQuality"></param>
        /// <param name="sePCReasonCode"></param>
        /// <returns></returns>
        string GetPCQualityReason(string pcQuality, string sePCReasonCode);
        /// <summary>
        /// 获取关键词移动质量度原因
        /// </summary>
        /// <param name="mobileQuality"></param>
        /// <param name="seMobileReasonCode"></param>
        /// <returns></returns>
        string GetMobileQualityReason(string mobileQuality, string seMobileReasonCode);
    }  
}
