/*
 * Declares the contract for a monitoring run: Execute takes keyword records grouped by search
 * engine, and callers register per-page show callbacks and a finished callback through the two Add
 * methods before they call it.
 */
using System.Collections.Generic;
using NorraTor.Function;
using GarraVia.Entity;
using System.Xml.Serialization;

namespace GarraVia.Common
{
    public delegate void I_Event_Show(KeywordRecord keywordRecord, int pageNo);

    public delegate void I_Event_Finished();
    /// <summary>
    /// 执行接口
    /// </summary>
    public interface IExecuteable
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="keywordDic"></param>
        /// <returns></returns>
        int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic);

        int Stop();

        void AddShowEvent(I_Event_Show eventShow);

        void AddFinishedEvent(I_Event_Finished eventFinished);
    }
}
