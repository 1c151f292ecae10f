/*
 * Exercises CheckAccountList only through its public DataSource, FilterAccount, Check and
 * CheckedItems members. The results are read by digging the TreeList out of the control's child
 * controls and reading each top-level node's visibility and Accname cell. Accounts come from a
 * helper that fills just the fields these tests touch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.Controls;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.Controls.Tests
{
    public class CheckAccountListTests
    {
        /// <summary>
        /// Builds a TalneVan whose ChannelName is "ch" followed by the channel id and whose Status
        /// is 1 when paused and 0 otherwise. For example, Acc(3, "c", 1, 51, paused: true) gets the
        /// channel name ch51 and Status 1.
        /// </summary>
        private static TalneVan Acc(int accid, string name, int media, int channel, bool paused = false)
        {
            return new TalneVan { Accid = accid, Accname = name, MediaId = media, ChannelId = channel, ChannelName = "ch" + channel, Status = paused ? 1 : 0 };
        }

        private static List<TreeListNode> Nodes(CheckAccountList list)
        {
            TreeList tree = FindTree(list);
            return tree.Nodes.Cast<TreeListNode>().ToList();
        }

        /// <summary>
        /// Depth-first search over nested child controls that returns the first TreeList met, or
        /// null when none sits anywhere under parent.
        /// </summary>
        private static TreeList FindTree(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TreeList) return (TreeList)c;
                TreeList t = FindTree(c);
                if (t != null) return t;
            }
            return null;
        }

        [Fact]
        public void Filter_ByTextAndMedia_AndCheckedItemsAreTheCheckedAccounts()
        {
            TalneVan flowers = Acc(1, "flowers", 1, 1), flowersSogou = Acc(2, "flowers-sg", 3, 47), cars = Acc(3, "cars", 1, 5);
            CheckAccountList list = new CheckAccountList();
            list.DataSource = new List<TalneVan> { flowers, flowersSogou, cars };

            list.FilterAccount("flowers", new List<int> { 1 });
            list.Check(flowers, true, true);
            list.Check(cars, true, true);

            // Only flowers matches both the text and media 1, since flowers-sg is media 3 and cars
            // lacks the text. Cars is hidden but still comes back checked, so CheckedItems is not
            // limited to visible nodes.
            Assert.Equal(new[] { true, false, false }, Nodes(list).Select(n => n.Visible).ToArray());
            Assert.Equal(new[] { flowers, cars }, list.CheckedItems.ToArray());
        }

        [Fact]
        public void DataSource_KeepsOnlyListedChannelsAndUnpausedAccounts()
        {
            CheckAccountList list = new CheckAccountList();
            list.DataSource = new List<TalneVan> { Acc(1, "a", 1, 1), Acc(2, "b", 1, 19), Acc(3, "c", 1, 51, paused: true), Acc(4, "d", 10, 51) };

            // Of the four accounts, b (channel 19) and c (paused) get no node. The Accname cell
            // shows the name followed by the channel name in brackets.
            Assert.Equal(new[] { "a[ch1]", "d[ch51]" }, Nodes(list).Select(n => n.GetValue("Accname").ToString()).ToArray());
        }
    }
}
