/*
 * Pairs a keyword string with a result string, both empty at construction.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class KeywordResult 
    {
        public String keyword = String.Empty;
        public String result = String.Empty;
    }
}
