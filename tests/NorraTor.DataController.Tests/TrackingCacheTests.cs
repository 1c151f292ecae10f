/*
 * Writes one TrackingEvent row straight into the report cache database, then reads it back through
 * BaseTrackingEvent.getTrackingEventDataFromDB. BaseTrackingEvent is constructed first so the
 * tables exist. The insert goes through the SQLite wrapper's Transaction with only ckey as a
 * parameter, and the database is closed before the read.
 */
using System;
using System.Data.SQLite;
using NorraTor.Common;
using NorraTor.DataController.Report;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class TrackingCacheTests
    {
        public TrackingCacheTests() { LocalEnv.Init(); }

        [Fact]
        public void CachedTrackingEventsAreReadBackWithTheirRevenues()
        {
            BaseTrackingEvent tracking = new BaseTrackingEvent(); // creates the report cache's fixed tables
            // A fresh ckey per run keeps the lookup from matching rows that earlier runs left
            // behind.
            string ckey = "ck-" + Guid.NewGuid().ToString("N");
            var db = new SQLite.SQLite();
            db.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                // the row as BaseTrackingEvent stores an event fetched from the revenue service
                string cols = "ckey,rkey,device,cid,accid,accname,des1,des2,des3,des4,des5,eventid,evtdatetime,indatetime,evtp1,evtp2,evtp3,evtp4,inurl,matchType,orev,rev1,rev2,param,refurl,refwebsite,region1,region2,region3,searchword,tid,uid,ukey,uname,userid,userip";
                db.Transaction(new[] { "INSERT INTO TrackingEvent (" + cols + ") VALUES (@ckey,'r1',2,7,101,'bdacc','plan A','unit A','flowers','','',3,'2026-01-05T10:00:00','2026-01-05T09:58:00','','','','','http://shop.example.test/',1,12.5,3.5,'','','','',1,2,3,'buy flowers','t1',9,'u1','un','','')" },
                    new[] { new[] { new SQLiteParameter("ckey", ckey) } });
            }
            finally { db.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD); }

            var events = tracking.getTrackingEventDataFromDB(ckey);
            var e = Assert.Single(events);
            Assert.Equal("flowers", e.Des3);
            Assert.Equal(3, e.EvenTid);
            Assert.Equal(12.5, e.Orev);
            // REV starts at rev1, so REV[0] is the 3.5 written to rev1.
            Assert.Equal(3.5, e.REV[0]);
            Assert.Equal(0, e.REV[2]); // revenue columns left empty stay 0
            // An unknown key yields null, not an empty list.
            Assert.Null(tracking.getTrackingEventDataFromDB("no-such-key"));
        }
    }
}
