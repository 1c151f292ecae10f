/*
 * Tests RevManager's revenue definitions, tracked events, click routes and update times on seeded
 * data for customer 91201. The constructor clears six tables for the customer and then inserts
 * revenue config, one account, one keyword, two events and two route levels, so every test reads
 * the same fixed rows. The keyword's src3 links the events and routes to the keyword's names and
 * the account's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // C: RevWebService's revenue definitions, tracked events and click routes, called on RevManager
    // as the web methods call it behind the check.
    public class RevManagerTests : TestBase
    {
        const int Cid = 91201;
        static readonly DateTime Start = new DateTime(2026, 3, 1);
        /// <summary>
        /// The end bound is the last second of the month, so events on its last day still count;
        /// GetRevRoute gets only the date part.
        /// </summary>
        static readonly DateTime End = new DateTime(2026, 3, 31, 23, 59, 59);

        public RevManagerTests(ServiceFixture f) : base(f)
        {
            foreach (string t in new[] { "AD_BASE.Account", "AD_BASE.AD3", "AD_BASE.TEs_EvtDate", "AD_BASE.TEs_Route", "AD_BASE.IdeaWebRev", "AGUsers.RevConfig" })
                f.Exec("DELETE FROM " + t + " WHERE cid=" + Cid);
            // The type 2 rows are the ones GetRevDef returns: amount at param 1 and orders at
            // param 2. The type 1 rows, price at 1 and city at 2, are the event's detail
            // parameters.
            f.Exec("INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,cal) VALUES "
                + "(91201,7,'order',2,'2','orders','int','1'),(91201,7,'order',2,'1','amount','float','p1'),"
                + "(91201,7,'order',1,'1','price','float',NULL),(91201,7,'order',1,'2','city','string',NULL)");
            f.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid) VALUES (91201,1,'rev-acc',1,1)");
            f.Exec("INSERT INTO AD_BASE.AD3 (cid,accid,src3,des1,des2,des3,matchtype,uid) VALUES (91201,1,'r91201k1','plan','unit','shoes',2,0)");
            // Event rk1 has eventid 7, device 0, rev1 50 and rev2 1. Event rk2 has eventid 8 and
            // device 1. Their updatetime values are an hour apart.
            f.Exec("INSERT INTO AD_BASE.TEs_EvtDate (cid,accid,src3,rkey,eventid,evtdatetime,indatetime,device,orev,rev1,rev2,evtp1,searchword,updatetime) VALUES "
                + "(91201,1,'r91201k1','rk1',7,'2026-03-02 10:00:00','2026-03-02 09:00:00',0,50,50,1,'50','red shoes','2026-03-03 01:00:00'),"
                + "(91201,1,'r91201k1','rk2',8,'2026-03-02 11:00:00','2026-03-02 09:30:00',1,5,0,0,NULL,NULL,'2026-03-03 02:00:00')");
            // Both route rows belong to conversion rk1: level 1 clicked idea i9 and level 2
            // clicked idea i8. Level 2 has the later updatetime.
            f.Exec("INSERT INTO AD_BASE.TEs_Route (cid,accid,rkey,level,eventid,device,src3,ideaid,indatetime,evtdatetime,orev,rev1,rev2,updatetime) VALUES "
                + "(91201,1,'rk1',1,7,0,'r91201k1','i9','2026-03-02 09:00:00','2026-03-02 10:00:00',50,50,1,'2026-03-03 04:00:00'),"
                + "(91201,1,'rk1',2,7,0,'r91201k1','i8','2026-03-01 08:00:00','2026-03-02 10:00:00',50,50,1,'2026-03-03 05:00:00')");
        }

        [Fact]
        public void GetRevDef_ListsTheRevenueItemsInIndexOrder()
        {
            RevManager m = new RevManager();

            // Ordered by param index, amount (1) comes before orders (2).
            Assert.Equal(new[] { "amount", "orders" }, m.GetRevDef(Cid).value.Select(r => r.name).ToArray());
            Assert.Equal("amount,orders", m.GetRevName(Cid).value);
            // The two detail parameters of event order fold into one definition: price fills slot
            // 1, and city's value type fills slot 2.
            NewRevDetailDef d = Assert.Single(m.GetRevDetailDef(Cid).value);
            Assert.Equal("order", d.ename);
            Assert.Equal("price", d.evtp1);
            Assert.Equal("string", d.valtype2);
        }

        [Fact]
        public void GetTrackingEvent_ListsTheEventsOfTheIdsAndDevice()
        {
            TrackEvtDataResListResponse r = new RevManager().GetTrackingEvent(Start, End, new[] { 7 }, Cid, 2);

            Assert.Equal(1000, r.status);
            TrackEvtDataRes e = Assert.Single(r.value);
            Assert.Equal("rk1", e.rkey);
            Assert.Equal("shoes", e.des3);
            Assert.Equal("rev-acc", e.accname);
            // rev holds rev1 and rev2 of the matched event row.
            Assert.Equal(new double[] { 50, 1 }, e.rev);
            // An empty id list does not empty the result: with device 1, exactly one event comes
            // back.
            Assert.Single(new RevManager().GetTrackingEvent(Start, End, new int[0], Cid, 1).value);
        }

        [Fact]
        public void GetTrackingEventRoute_GivesEachConversionsClicksByLevel()
        {
            ClickLevelDataResV1 route = Assert.Single(new RevManager().GetTrackingEventRouteV1(Start, End, new[] { 7 }, Cid, 2).value);

            Assert.Equal("rk1", route.rkey);
            // Clicks come out in level order, i9 of level 1 before i8 of level 2, and each is
            // joined to the keyword's des3.
            Assert.Equal(new[] { "i9", "i8" }, route.LevelClicklist.Select(c => c.ideaid).ToArray());
            Assert.Equal("shoes", route.LevelClicklist[0].des3);
            // The earlier GetTrackingEventRoute gives the same two levels.
            Assert.Equal(2, Assert.Single(new RevManager().GetTrackingEventRoute(Start, End, new[] { 7 }, Cid, 2).value).LevelClicklist.Count);
        }

        [Fact]
        public void GetRevRoute_SumsTheRevenueOfEachClickLevel()
        {
            // STAT_LEVEL.AD3 with TIME_LEVEL.SUM groups by keyword over the whole window.
            ReportOption o = new ReportOption { reportStatLevel = ReportOption.STAT_LEVEL.AD3, reportTimeLevel = ReportOption.TIME_LEVEL.SUM, startDate = Start, endDate = End.Date, device = 2 };

            RevLevelDataRes r = Assert.Single(new RevManager().GetRevRoute(o, Cid).value);

            Assert.Equal("r91201k1", r.src3);
            Assert.Equal(new[] { 1, 2 }, r.LevelRevList.Select(l => l.level).OrderBy(l => l).ToArray());
            // Level 1's route row carries orev 50.
            Assert.Equal(50, r.LevelRevList.Single(l => l.level == 1).orev);
        }

        [Fact]
        public void UpdateTimes_GiveTheEarliestEventAndTheLatestRouteUpdateOfTheDay()
        {
            RevManager m = new RevManager();
            Func<List<UpdateTimeInfo>> ask = () => new List<UpdateTimeInfo> { new UpdateTimeInfo { accid = 1, device = 2, rptDate = new DateTime(2026, 3, 2) } };

            // Of the two event updatetime values, the earlier one, at 01:00, is returned.
            Assert.Equal(new DateTime(2026, 3, 3, 1, 0, 0), m.GetRevMinUpdateTimeByDate(ask(), Cid).Single().updateTime);
            // Of the two route updates, the later one, at 05:00, is returned.
            Assert.Equal(new DateTime(2026, 3, 3, 5, 0, 0), m.GetRevRouteMaxUpdateTime(ask(), Cid).Single().updateTime);
            // No IdeaWebRev row exists for the customer, so the answer is DateTime.MinValue rather
            // than an empty list.
            Assert.Equal(DateTime.MinValue, m.GetIdeaWebRevMaxUpdateTimeByDate(ask(), Cid).Single().updateTime);
        }

        [Fact]
        public void GetRevDef_OfACustomerWithoutRevenueConfigIsEmpty()
        {
            // Customer 91299 has no RevConfig rows, so the call succeeds with an empty list.
            RevDefListResponse r = new RevManager().GetRevDef(91299);

            Assert.Equal(1000, r.status);
            Assert.Empty(r.value);
        }
    }
}
