/*
 * Carries product report detail parameters, shaped like GetCreativeDetailReportRequest with a few
 * differences. timeDim and reportWeekDay start at 0 rather than 5 and 1, and device is an int, not
 * a long. limit starts at 5000 and offset at 0.
 */
namespace SEAPICommons.common.Entity.baiduV4.DSAReportService
{
    public class GetProductReportDetailRequest
    {

        public long userId { get; set; }

        public string startTime { get; set; }

        public string endTime { get; set; }

        public int timeDim { get; set; }

        public int reportWeekDay { get; set; }


        public long[] planIds { get; set; }

        public long[] unitIds { get; set; }

        public int device { get; set; }

        private int _limit = 5000;

        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        private int _offset = 0;

        public int offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

    }
}
