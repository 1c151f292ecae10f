/*
 * Holds FennoRix.Util.RevDef items, written with the full namespace because this file imports
 * FennoRix.Entity but not FennoRix.Util. ResultList starts empty.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.Headers;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    //返回RevDef列表
    public class AGWebSerivceResponseOfRevDef : AGWebSerivceResponse
    {
        private List<FennoRix.Util.RevDef> resultList = new List<FennoRix.Util.RevDef>();
        public  List<FennoRix.Util.RevDef> ResultList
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
