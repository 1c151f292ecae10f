/*
 * Holds TrackEvtDataRes items. ResultList is an empty list on a fresh instance, and the setter
 * replaces the held list reference with the one given.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    // 返回TrackEvtDataRes对象和List<TrackEvtDataRes>
    public class AGWebSerivceResponseOfTrackEvtDataRes : AGWebSerivceResponse
    {
        private List<TrackEvtDataRes> resultList = new List<TrackEvtDataRes>();
        public  List<TrackEvtDataRes> ResultList
        {
            get
            {
                return this.resultList;
            }
            set
            {
                this.resultList = value;
            }
        }
    }
}
