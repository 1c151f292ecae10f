/*
 * Exercises FeedCostOperator's add, existence check, read and delete for feed cost rows. Each test
 * keys its rows on a cid from NewCid and a src3 built from it. NewCost fixes every other field, so
 * a test can rebuild the same row with only the cost or the device changed.
 */
using System;
using FennoRix.Entity;
using FennoRix.Operation;
using Xunit;

namespace FennoRix.Tests
{
    public class FeedCostOperatorTests
    {
        private static FeedCost NewCost(int cid, string src3, float cost)
        {
            FeedCost c = new FeedCost();
            c.Cid = cid;
            c.Accid = 7;
            c.Src1 = "p";
            c.Src2 = "u";
            c.Src3 = src3;
            c.Des3 = "创意";
            c.Dateline = new DateTime(2026, 12, 1);
            c.Impression = 100;
            c.Click = 4;
            c.Cost = cost;
            c.Device = 1;
            return c;
        }

        [Fact]
        public void AddExistsGetAndDelete()
        {
            int cid = Db.NewCid();
            FeedCostOperator op = new FeedCostOperator();
            FeedCost cost = NewCost(cid, "c" + cid, 2.5f);

            Assert.Equal(OpResult.STATUS.SUCCESS, op.Add(cost).code);
            Assert.True(op.IsExist(cost));
            FeedCost read = op.GetFeedCost(cid, 7, "c" + cid, cost.Dateline);
            Assert.Equal(2.5f, read.Cost);
            Assert.Equal("创意", read.Des3);

            Assert.True(op.DeleteFeedCost(cost));
            Assert.False(op.IsExist(cost));
        }

        [Fact]
        public void AddUpdatesChangedFiguresAndRefusesRepeat()
        {
            int cid = Db.NewCid();
            FeedCostOperator op = new FeedCostOperator();
            op.Add(NewCost(cid, "c" + cid, 2.5f));

            // Adding identical figures again returns FAIL, while a changed cost is reported by
            // isChanged and is then accepted, and the read-back shows the new cost 3.25.
            Assert.Equal(OpResult.STATUS.FAIL, op.Add(NewCost(cid, "c" + cid, 2.5f)).code);
            Assert.True(op.isChanged(NewCost(cid, "c" + cid, 3.25f)));
            Assert.Equal(OpResult.STATUS.SUCCESS, op.Add(NewCost(cid, "c" + cid, 3.25f)).code);
            Assert.Equal(3.25f, op.GetFeedCost(cid, 7, "c" + cid, new DateTime(2026, 12, 1)).Cost);
        }

        [Fact]
        public void FailedAddLeavesOtherDevicesRows()
        {
            int cid = Db.NewCid();
            FeedCostOperator op = new FeedCostOperator();
            FeedCost pc = NewCost(cid, "c" + cid, 2.5f);
            op.Add(pc);
            FeedCost phone = NewCost(cid, "c" + cid, 1.5f);
            phone.Device = 2;
            // The 1100-character Des3 makes this add fail; the test then checks that the failing
            // add for device 2 left the device 1 row in place.
            phone.Des3 = new string('x', 1100);

            Assert.Equal(OpResult.STATUS.FAIL, op.Add(phone).code);
            Assert.True(op.IsExist(pc));
        }
    }
}
