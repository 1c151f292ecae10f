/*
 * Tests RevConfig, whose getRevConfig loads a customer's revenue settings into an object that the
 * assertions query through its getters. Some tests write through RevConfig's own add methods, and
 * others insert AGUsers.RevConfig or AGUsers.Registry rows directly.
 */
using System.Collections.Generic;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using Xunit;

namespace FennoRix.Tests
{
    public class RevConfigTests
    {
        [Fact]
        public void EventAndRevenueItemAreStoredAndReadBack()
        {
            int cid = Db.NewCid();
            RevConfig rc = new RevConfig();
            rc.AddEvent(cid, new List<RevDef> { new RevDef { eid = 222222, evtName = "下单", type = 1, revIndex = 1, name = "金额" } });
            // The item uses eid 200 while the event was defined under eid 222222. The two share
            // only the event name, yet the reads by eid 200 below return the event's detail.
            rc.AddRevItem(cid, new RevItem { eid = 200, evtName = "下单", revItemName = "收入", cal = "valuesum(evt_p1)" });

            RevConfig loaded = RevConfig.getRevConfig(cid);

            Assert.Equal("下单", loaded.getEvtNameByEid(200));
            RevDetailDef detail = loaded.getRevDetailListByEid(200)[0];
            Assert.Equal("金额", detail.name);
            Assert.Matches("^_ats[a-z]{3}$", detail.pname);
            Assert.Equal("valuesum(evt_p1)", loaded.getRevByIndex(1).cal);
            RevItem item = loaded.getRevItemConfig(cid)[0];
            // parmName and parm come from the event detail: its name, and its revIndex 1 as text.
            Assert.Equal("金额", item.parmName);
            Assert.Equal("1", item.parm);
            Assert.Equal("下单", RevConfig.GetEventListByCid(cid)[200]);
        }

        [Fact]
        public void FlagsFromRowsAndNullForCustomerWithoutRows()
        {
            int cid = Db.NewCid();
            // A customer with no RevConfig rows gets null, not an empty config.
            Assert.Null(RevConfig.getRevConfig(cid));

            // Rows of type 3, 4 and 5 carry the total formula, the usingROI flag and an event name
            // for eid 105. They are read back by getOrev, getUsingROI and getFromByEid.
            Db.Exec("aguser", "INSERT INTO AGUsers.RevConfig (cid, eid, evtname, type, param, cal) VALUES (@cid, 0, '', 3, '', 'rev1+rev2'), (@cid, 0, '', 4, 'usingROI', ''), (@cid, 105, '注册', 5, '', '')",
                new MySqlParameter("@cid", cid));
            RevConfig rc = RevConfig.getRevConfig(cid);

            Assert.Equal("rev1+rev2", rc.getOrev());
            Assert.True(rc.getUsingROI());
            Assert.False(rc.getUsingCPA());
            Assert.False(rc.AccVaild);
            Assert.Equal("注册", rc.getFromByEid(105));
        }

        [Fact]
        public void DefaultRevenueEventsAddThenUpdate()
        {
            int cid = Db.NewCid();
            Assert.Equal("", RevConfig.GetDefaultRevParam(cid));
            // Add stores both ids as one string, and Update replaces it whole, leaving only 104.
            Assert.Equal(1, RevConfig.AddDefaultRevConfig(cid, "101,102"));
            Assert.Equal(1, RevConfig.UpdateDefaultRevConfig(cid, "104"));
            Assert.Equal("104", RevConfig.GetDefaultRevParam(cid));
        }

        [Fact]
        public void ConfigEntriesAndClickModeFromRegistry()
        {
            int cid = Db.NewCid();
            Db.Exec("aguser", "INSERT INTO AGUsers.Registry (cid, tag, parm, val) VALUES (@cid, 'AGT_Mode', '', '10'), (@cid, 'AG_CLICK_MODE', 'AGTRACKING', '2')",
                new MySqlParameter("@cid", cid));

            Settings s = RevConfig.getConfigEntries(cid);

            // Tag lookup ignores case, since the row was stored as AGT_Mode. A tag that was never
            // inserted reads as an empty string.
            Assert.Equal("10", s.GetVal("agt_mode"));
            Assert.True(s.TagExists("AG_CLICK_MODE"));
            Assert.Equal("", s.GetVal("usingAGTracking"));
            Assert.Equal("2", RevConfig.getCLICK_MODE(cid));
        }
    }
}
