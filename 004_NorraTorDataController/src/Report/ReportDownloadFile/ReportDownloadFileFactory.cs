/*
 * Maps a numeric report type to its download handler through a lazily created shared factory: type
 * 1 yields REVReportDownloadFile, type 4 TransDetailReportDownloadFile, and any other value null,
 * which callers check before use.
 */
using NorraTor.Interface;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    public class ReportDownloadFileFactory
    {
        private static ReportDownloadFileFactory instance = null;

        public static ReportDownloadFileFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportDownloadFileFactory();
            }
            return instance;
        }

        public IReportDownloadFile CreateReportDownloadFile(int type)
        {
            if (type == 1)
            {
                return new REVReportDownloadFile();
            }
            else if (type == 4)
            {
                return new TransDetailReportDownloadFile();
            }
            return null;
        }
    }
}
