/*
 * Holds one trKey string paired with an integer groupId as public mutable fields, defaulting to an
 * empty string and zero.
 */
using System.Data.OleDb;
using FennoRix.Util;
using FennoRix.Operation;
using FennoRix.Entity;



using RestSharp;
using CustomerReportWebServiceV4.entity;

using log4net;

namespace CustomerReportWebServiceV4.operation
{
    //TrkeyGroup与GroupId的逻辑关系类
    public class TrkeyAndGroupId
    {
        public string trKey = string.Empty;
        public int groupId = 0;

        public TrkeyAndGroupId()
        {

        }
    }
}
