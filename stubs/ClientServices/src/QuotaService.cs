// Stand-in for the maker's quota service that the client's AGQuotaServiceDataSource calls: each
// account name holds a quota of its customer; it is set, topped up, spent and read. Records live
// in memory while the host runs.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace ClientServices
{
    public class MySoapHeader : SoapHeader
    {
        public string Username;
        public int ProductId;
        public string Token;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class QuotaService : WebService
    {
        class Quota
        {
            public int Cid;
            public int MediaId;
            public int Amount;
        }

        static readonly Dictionary<string, Quota> quotas = new Dictionary<string, Quota>();

        public MySoapHeader MySoapHeader;

        /// <summary>Sets the account's quota (a new account or a reset); answers the quota.</summary>
        [WebMethod]
        [SoapHeader("MySoapHeader")]
        public int InitQuota(int cid, int mediaId, string accname, int quota)
        {
            if (string.IsNullOrEmpty(accname) || quota < 0) return -1;
            lock (quotas)
            {
                quotas[accname] = new Quota { Cid = cid, MediaId = mediaId, Amount = quota };
                return quota;
            }
        }

        /// <summary>Tops up the quota of an account of the customer; answers the new quota, -1 for an unknown account.</summary>
        [WebMethod]
        [SoapHeader("MySoapHeader")]
        public int AddQuota(int cid, string accname, int quota)
        {
            lock (quotas)
            {
                Quota q;
                if (quota < 0 || accname == null || !quotas.TryGetValue(accname, out q) || q.Cid != cid) return -1;
                q.Amount += quota;
                return q.Amount;
            }
        }

        /// <summary>Spends quota of an account of the customer; answers what is left, -1 when unknown or not enough.</summary>
        [WebMethod]
        [SoapHeader("MySoapHeader")]
        public int ExpendQuota(int cid, string accname, int quota)
        {
            lock (quotas)
            {
                Quota q;
                if (quota < 0 || accname == null || !quotas.TryGetValue(accname, out q) || q.Cid != cid || q.Amount < quota) return -1;
                q.Amount -= quota;
                return q.Amount;
            }
        }

        /// <summary>The account's quota, -1 for an unknown account.</summary>
        [WebMethod]
        [SoapHeader("MySoapHeader")]
        public int GetQuota(string accname)
        {
            lock (quotas)
            {
                Quota q;
                return accname != null && quotas.TryGetValue(accname, out q) ? q.Amount : -1;
            }
        }
    }
}
