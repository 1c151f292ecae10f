/*
 * Tests OptManager's groups: rows in OptSetting that carry a name and a uid, and that attach to
 * AD3 keywords through their uid column. The constructor clears customer 91005's settings and
 * keywords and seeds two keywords, k1 and k2, so each test sees the same data.
 */
using System;
using System.Linq;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // G behind the licence check: the OptManager calls that OptService makes.
    public class OptTests : TestBase
    {
        const int Cid = 91005;

        public OptTests(ServiceFixture f) : base(f)
        {
            f.Exec("DELETE FROM AD_BASE.OptSetting WHERE cid=91005; DELETE FROM AD_BASE.AD3 WHERE cid=91005");
            f.Exec("INSERT INTO AD_BASE.AD3 (cid,accid,src1,src2,src3,des3) VALUES (91005,2,'p1','u1','k1','shoes'),(91005,2,'p1','u1','k2','boots')");
        }

        [Fact]
        public void Groups_AreCreatedGivenKeywordsAndDeleted()
        {
            OptManager m = new OptManager();

            int uid = m.AddOpt("summer", Cid);

            // The first group of a customer with no settings gets uid 100.
            Assert.Equal(100, uid);
            Assert.Contains(m.GetAllOpt(Cid), g => g.uid == uid && g.paramvalue == "summer");
            // one of the two keywords exists: a partial result
            Assert.Equal(1002, m.AddOptSrc3(uid, new[] { "k1", "nope" }, Cid, "AD3").status);
            Assert.Equal(uid, Convert.ToInt32(F.Scalar("SELECT uid FROM AD_BASE.AD3 WHERE cid=91005 AND src3='k1'")));
            Assert.Equal(100, m.DelOpt(uid, Cid));
            // DelOpt detaches the group from its keywords by setting their uid back to 0, and
            // drops it from GetAllOpt.
            Assert.Equal(0, Convert.ToInt32(F.Scalar("SELECT uid FROM AD_BASE.AD3 WHERE cid=91005 AND src3='k1'")));
            Assert.DoesNotContain(m.GetAllOpt(Cid), g => g.uid == uid);
        }

        [Fact]
        public void AddOpt_ASecondGroupGetsTheNextUid_AndANameIsNotTakenTwice()
        {
            OptManager m = new OptManager();
            int first = m.AddOpt("a", Cid);

            Assert.Equal(first + 1, m.AddOpt("b", Cid));
            // A name already in use yields a negative result instead of a new uid.
            Assert.True(m.AddOpt("a", Cid) < 0);
        }

        [Fact]
        public void AddOpt_ASoftDeletedNameIsRestoredUnderItsOldUid()
        {
            // A group row with delflag 1, uid 104 and the same name the test adds again.
            F.Exec("INSERT INTO AD_BASE.OptSetting (cid,uid,lv,paramname,paramvalue,type,st,delflag) VALUES (91005,104,1,'uname','winter',0,0,1)");
            OptManager m = new OptManager();

            // The soft-deleted row is revived with uid 104, so no new group is created and given
            // 100.
            Assert.Equal(104, m.AddOpt("winter", Cid));
            Assert.Contains(m.GetAllOpt(Cid), g => g.uid == 104 && g.paramvalue == "winter");
        }
    }
}
