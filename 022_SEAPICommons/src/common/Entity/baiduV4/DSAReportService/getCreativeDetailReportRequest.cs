/*
 * Carries the parameters for a creative detail report: userId, start and end time strings, a long
 * device, plan and unit id filters, and limit and offset for paging. timeDim starts at 5,
 * reportWeekDay at 1, limit at 5000 and offset at 0. An untouched instance carries those values,
 * while the time strings and id arrays stay null.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.DSAReportService
{
    public class GetCreativeDetailReportRequest
    {

        public long userId { get; set; }

        public string startTime { get; set; }

        public string endTime { get; set; }

        private int _timeDim = 5;

        public int timeDim
        {
            get { return _timeDim; }
            set { _timeDim = value; }
        }
        
        private int _reportWeekDay = 1;


        public int reportWeekDay
        {
            get { return _reportWeekDay; }
            set { _reportWeekDay = value; }
        }

        public long device { get; set; }


        public long[] planIds { get; set; }

        public long[] unitIds { get; set; }

        private int _limit = 5000;

        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        public int offset { get; set; }
    }

}
