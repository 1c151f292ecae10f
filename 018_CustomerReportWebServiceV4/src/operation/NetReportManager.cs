using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Network (alliance) and website cost and revenue reports of CustomerReportService: the Net*
    /// and NetWeb* SQL builders over the customer's date-split tables (see ReportTables), merged
    /// by their format managers.
    /// </summary>
    public class NetReportManager
    {
        /// <summary>Network cost, revenue and traffic by account, plan, unit or idea.</summary>
        public List<NetReportDataRes> GetNetCostAndRev(NetReportOption option, int cid)
        {
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            Dictionary<string, NetReportDataRes> dic = new Dictionary<string, NetReportDataRes>();
            foreach (MonthDepart mdpt in ReportTables.Split(option.startDate, option.endDate, cid))
            {
                new NetCostFormatManager().CostFormat(new NetCostReportSQLConstructor(option, mdpt, cid).build(), cid, option, dic, revNum, accountDic, false);
                new NetRevFormatManager().RevFormat(new NetRevReportSQLConstructor(option, mdpt, revNum, cid).build(), cid, option, dic, revNum, accountDic);
                new NetPvRateFormatManager().PVFormat(new NetPvRateReportSQLConstructor(option, mdpt, revNum).build(), cid, option, dic, revNum, accountDic);
            }
            return dic.Values.ToList();
        }

        /// <summary>Network cost and revenue by website.</summary>
        public List<NetReportDataRes> GetNetWebCostAndRev(NetReportOption option, int cid)
        {
            return GetWeb(option, cid, false);
        }

        /// <summary>Network cost and revenue by website and keyword.</summary>
        public List<NetReportDataRes> GetNetWebKwCostAndRev(NetReportOption option, int cid)
        {
            return GetWeb(option, cid, true);
        }

        private List<NetReportDataRes> GetWeb(NetReportOption option, int cid, bool isLuKw)
        {
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            PlanWebDic planWebDic = new PlanWebDic(cid);
            Dictionary<string, NetReportDataRes> dic = new Dictionary<string, NetReportDataRes>();
            // The idea (AD3) level of the website report is the ADX report: only its SQL reads src3.
            bool isADXReport = option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3;
            foreach (MonthDepart mdpt in ReportTables.Split(option.startDate, option.endDate, cid))
            {
                string costSql = new NetWebCostSqlBuilder(option, mdpt).Build(option, isADXReport, isLuKw, true);
                new NetWebCostFormatManager().CostFormat(costSql, cid, option, dic, revNum, accountDic, planWebDic, isADXReport, isLuKw);
                new NetWebRevFormatManager().RevFormat(new NetWebRevSqlBuilder(option, mdpt, revNum, cid).build(), cid, option, dic, revNum, accountDic);
                if (!isLuKw)
                {
                    new NetWebPvRateFormatManager().PVFormat(new NetWebPvSqlBuilder(option, mdpt).Build(isADXReport), cid, option, dic, revNum, accountDic, planWebDic);
                }
            }
            return dic.Values.ToList();
        }
    }
}
