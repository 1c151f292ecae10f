using System;

namespace AGTaskWebService.entity
{
    /// <summary>
    /// An authorised domain of a customer (row of AGUsers.dbo.AGUserDomain); the same shape as
    /// 018's CustomerReportWebServiceV4.entity.AGDomainInfo.
    /// </summary>
    [Serializable]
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
