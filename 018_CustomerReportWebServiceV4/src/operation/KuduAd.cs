/*
 * Keyword subclass adding Tkis and Errs string lists and MatchType2, each starting empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.operation
{
    public class KuduAd: FennoRix.Entity.Keyword
    {
       public List<string> Tkis = new List<string>();
       public List<string> Errs = new List<string>();
       public string MatchType2 = "";

    }
}
