/*
 * Serializable holder for an id and a url string; both stay null unless set through the
 * two-argument constructor or directly.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    [System.Serializable]
    public class AGDomainInfo
    {
        public string id = null;
        public string url = null;

        public AGDomainInfo()
        {
        }

        public AGDomainInfo(string id, string url)
        {
            this.id = id;
            this.url = url;
        }

    }

}
