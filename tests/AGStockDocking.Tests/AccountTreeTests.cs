/*
 * Each test builds a fresh FrmMain and reaches its AccountTree and the inner TreeList through
 * private fields. It drives checks as simulated clicks, then compares the tree's nodes and
 * GetAllCheckedNode with the rows Env.FillCache wrote.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.DataController;
using Xunit;

namespace AGStockDocking.Tests
{
    // The main window's account tree: the signed-in user's accounts of the local cache with their
    // plans, tri-state checks, 全部选择 / 全部取消, and the checked nodes it hands on.
    [Collection("stock")]
    public class AccountTreeTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from a refilled cache and
        /// account list.
        /// </summary>
        public AccountTreeTests() { Env.FillCache(); }

        [Fact]
        public void ShowsTheCachedAccountsWithTheirPlans()
        {
            using (FrmMain main = new FrmMain())
            {
                TreeList tree = Ui.Field<TreeList>(Ui.Field<AccountTree>(main, "accountTree"), "accTree");

                // The account never downloaded and the other media's account are left out.
                TreeListNode account = Assert.Single(tree.Nodes);
                // Column 0 holds the name, so the account row shows the account name.
                Assert.Equal(Env.Acc, account.GetDisplayText(0));
                Assert.Equal(CheckState.Checked, account.CheckState);
                Assert.Equal(new[] { "plan A", "plan B" }, account.Nodes.Select(n => n.GetDisplayText(0)).ToArray());
                // Tags carry the plan ids as strings, the same IDs that FillCache gave plan A and
                // plan B.
                Assert.Equal(new object[] { "11", "12" }, account.Nodes.Select(n => n.Tag).ToArray());
                Assert.True(account.Nodes.All(n => n.Checked));
                // active plan: state image 4, paused plan: 5
                Assert.Equal(new[] { 4, 5 }, account.Nodes.Select(n => n.StateImageIndex).ToArray());
            }
        }

        [Fact]
        public void ChecksAreTriState_AndTheCheckedNodesFollow()
        {
            using (FrmMain main = new FrmMain())
            {
                AccountTree accountTree = Ui.Field<AccountTree>(main, "accountTree");
                TreeList tree = Ui.Field<TreeList>(accountTree, "accTree");
                TreeListNode account = tree.Nodes[0];

                // Both plans start checked, so unchecking plan B leaves only plan A. The account
                // turns indeterminate, and only that plan is handed on, at plan level.
                Ui.ClickCheckBox(tree, account.Nodes[1]);
                Assert.Equal(CheckState.Indeterminate, account.CheckState);
                AccTreeNode plan = Assert.Single(accountTree.GetAllCheckedNode());
                Assert.Equal((int)EnumTreeListNode.计划层, plan.NodeLevel);
                Assert.Equal(new[] { Env.Acc, "plan A", "11" }, new[] { plan.AccName, plan.PlanName, plan.PlanId });

                // With plan A unchecked too, no child is checked. The account goes unchecked and
                // nothing is handed on.
                Ui.ClickCheckBox(tree, account.Nodes[0]);
                Assert.Equal(CheckState.Unchecked, account.CheckState);
                Assert.Empty(accountTree.GetAllCheckedNode());

                // Checking the account checks both plans. A fully checked account is then handed
                // on as one account-level node rather than as its plans.
                Ui.ClickCheckBox(tree, account);
                Assert.True(account.Nodes.All(n => n.Checked));
                AccTreeNode whole = Assert.Single(accountTree.GetAllCheckedNode());
                Assert.Equal((int)EnumTreeListNode.账户层, whole.NodeLevel);
                Assert.Equal(Env.Acc, whole.AccName);
            }
        }

        [Fact]
        public void SelectAllAndNone_CoverEveryAccountAndPlan()
        {
            using (FrmMain main = new FrmMain())
            {
                AccountTree accountTree = Ui.Field<AccountTree>(main, "accountTree");
                TreeList tree = Ui.Field<TreeList>(accountTree, "accTree");

                // Cancel comes first because the accounts start checked; select follows to show
                // that both links reach the plans as well.
                Ui.ClickLink(Ui.Field<LinkLabel>(accountTree, "cancelAll"));
                Assert.False(tree.Nodes[0].Checked || tree.Nodes[0].Nodes.Any(n => n.Checked));
                Assert.Empty(accountTree.GetAllCheckedNode());

                Ui.ClickLink(Ui.Field<LinkLabel>(accountTree, "selectAll"));
                Assert.True(tree.Nodes[0].Checked && tree.Nodes[0].Nodes.All(n => n.Checked));
                // Only one node, because the tree's single account is fully checked and is
                // reported at account level.
                Assert.Single(accountTree.GetAllCheckedNode());
            }
        }
    }
}
