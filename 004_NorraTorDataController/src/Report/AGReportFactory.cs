/*
 * Maps a numeric task type to a new report object implementing IAGReport, through one lazily
 * created shared factory instance.
 */
using NorraTor.Entity;
using NorraTor.Interface;

namespace NorraTor.DataController.Report
{
    public class AGReportFactory
    {
        private static AGReportFactory instance = null;
        public static AGReportFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new AGReportFactory();
            }
            return instance;
        }
        /// <summary>
        /// Each call returns a new object. Types 2 and 3 share BaseCostReport, and any type outside
        /// 1 to 8 yields null, so callers must check the result.
        /// </summary>
        public IAGReport CreateAGReport(int taskType) 
        {
            switch (taskType) 
            {
                case 1:
                    return new BaseREVReport();
                case 2:
                    return new BaseCostReport();
                case 3:
                    return new BaseCostReport();
                case 4:
                    return new BaseTransDetailReport();
                case 5:
                    return new BaseBaiduSearchReport();
                case 8:
                    return new BaseQihooSearchReport();
                case 6:
                    return new BaseUnionReport();
                case 7:
                    return new BaseUnionDailyReport();
            }
            return null;
        }
    }
}
