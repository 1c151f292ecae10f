/*
 * Env points the program's two database paths at a temporary folder made once per process. It
 * installs the user's account list, clears the caches, reloads the accounts and rewrites one
 * account's plans, units and keywords, so every test class can call FillCache in its constructor
 * and start from the same data. Ui drives forms as a user would: reflection reaches private fields
 * and protected event raisers. WinForms timers find a modal window while the call that opened it
 * is still blocked, act on it and close it. Root finds the repository by walking up to
 * Directory.Build.props.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Entity;
using NorraTor.RENTETIX;

namespace AGStockDocking.Tests
{
    /// <summary>
    /// The local cache as the client leaves it beside the programs (agdata.db, here in a fresh
    /// temporary folder) and the signed-in user's account list: a Baidu account with plans, units
    /// and keywords in the cache, a Baidu account never downloaded and a Shenma account. The
    /// account service lists accounts only under a licence, which the user centre's stand-in
    /// never grants, so the list is set here as the service would give it.
    /// </summary>
    public static class Env
    {
        /// <summary>
        /// This media id goes on every row written here. The third account carries another id (15),
        /// and only accounts of this media appear in the tree.
        /// </summary>
        public const int Baidu = 1;
        public const string Acc = "bdacc", NotDownloaded = "bdnew", ShenmaAcc = "smacc";
        /// <summary>
        /// The folder is created once per process and shared by all tests, so the database files
        /// persist between FillCache calls.
        /// </summary>
        private static string dir;

        public static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the build output folder one parent at a time until a folder holds
                // Directory.Build.props. The trailing separator is trimmed first because
                // GetDirectoryName of a path ending in a separator returns that same folder, which
                // would loop forever.
                while (d != null && !File.Exists(Path.Combine(d, "Directory.Build.props")))
                    d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
                return d;
            }
        }

        public static string Dir
        {
            get
            {
                if (dir == null)
                {
                    // The "N" format gives 32 hex digits without dashes, so each test run gets its
                    // own folder name.
                    dir = Path.Combine(Path.GetTempPath(), "stock_tests_" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }

        public static void FillCache()
        {
            AccTreeData.CloseDB();
            // The paths are repointed only after the old connection is closed, and before anything
            // below opens the files.
            Const.DB_AGDATA = Path.Combine(Dir, "agdata.db");
            Const.DB_AGREPORTDATA = Path.Combine(Dir, "agreportdata.db");
            // This customer id matches the Cid of every entry in the list below.
            UserInfoHelper.GetInstance().Account.UserCID = 1001;
            UserInfoHelper.GetInstance().Account.UserName = "demo";
            // Three accounts under customer 1001: one that gets rows below, one of the same media
            // that never gets any, and one of another media.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Cid = 1001, Accid = 101, Accname = Acc, MediaId = Baidu, ChannelId = 80 },
                new TalneVan { Cid = 1001, Accid = 102, Accname = NotDownloaded, MediaId = Baidu, ChannelId = 80 },
                new TalneVan { Cid = 1001, Accid = 202, Accname = ShenmaAcc, MediaId = 15, ChannelId = 80 },
            };
            // The caches are cleared and the account data reset only after the user, list and
            // paths are set, and LoadAccounts then runs on them.
            AGAPICache.ClearAPIsCache();
            AccTreeData.ResetAccData();
            Program.LoadAccounts();

            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                // The folder survives between tests, so the account's old rows are deleted first
                // and each fill starts from the rows below only.
                cmd.DeleteAccnameAllRowsData(Baidu, Acc);
                // Plan 11 is active and plan 12 is paused (Pause "true"). The tree shows them with
                // state images 4 and 5.
                cmd.AddPlanToDB(new List<OperateInfo>
                {
                    new PlanInfo { MediaID = Baidu, AccName = Acc, ID = "11", Name = "plan A", Pause = "false", Budget = "100", Status = "有效" },
                    new PlanInfo { MediaID = Baidu, AccName = Acc, ID = "12", Name = "plan B", Pause = "true", Budget = "100", Status = "有效" },
                });
                // Each unit hangs on a plan through PID: unit 21 under plan 11, unit 22 under plan
                // 12.
                cmd.AddUnitToDB(new List<OperateInfo>
                {
                    new UnitInfo { MediaID = Baidu, AccName = Acc, PID = "11", ID = "21", Name = "unit A", Pause = "false", MaxPrice = "2.0", Status = "有效" },
                    new UnitInfo { MediaID = Baidu, AccName = Acc, PID = "12", ID = "22", Name = "unit B", Pause = "false", MaxPrice = "2.0", Status = "有效" },
                }, 0);
                // Keywords point at their plan (PID) and unit (UID). Plan 11 gets flowers and a
                // paused roses; plan 12 gets lilies.
                cmd.AddKeywordToDB(new List<OperateInfo>
                {
                    Keyword("11", "21", "31", "flowers", "false"),
                    Keyword("11", "21", "32", "roses", "true"),
                    Keyword("12", "22", "33", "lilies", "false"),
                }, 0);
                // The download is recorded for this account only. The other account of the same
                // media has none and is left out of the tree.
                cmd.UpdateDownLoadInfo(Baidu, Acc);
            }
            finally { cmd.CloseDB(); }
        }

        /// <summary>
        /// Builds a keyword of account Acc with a fixed match type, price, status and Temp; only
        /// the ids, text and pause vary.
        /// </summary>
        private static KeyWordInfo Keyword(string plan, string unit, string id, string name, string pause)
        {
            return new KeyWordInfo { MediaID = Baidu, AccName = Acc, PID = plan, UID = unit, ID = id, Name = name, MatchType = "1", Price = "1.50", Pause = pause, Status = "有效", Temp = "0" };
        }
    }

    /// <summary>What a user does on a form: clicks, and the modal windows that open meanwhile.</summary>
    public static class Ui
    {
        /// <summary>
        /// Reads a field of the runtime type by name, public or not. A private field declared only
        /// on a base class is not found. A wrong name gives a NullReferenceException, and a wrong T
        /// gives an InvalidCastException.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs open(), which shows a modal T, and meanwhile onShown on it; then closes it.</summary>
        public static void WhileShown<T>(Action open, Action<T> onShown) where T : Form
        {
            Exception error = null;
            bool seen = false;
            // A WinForms timer ticks on the UI thread. ShowDialog inside open() runs its own
            // message loop, so the ticks keep firing while open() is blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Polls every 100 ms for a visible modal form of type T; until one appears, the
                // tick does nothing.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // The timer is stopped first so that onShown runs only once, even if it pumps
                // messages.
                timer.Stop();
                seen = true;
                // The callback's exception is stored rather than thrown from the tick. The form is
                // closed in every case, so open() can return.
                try { onShown(form); }
                catch (Exception ex) { error = ex; }
                finally { form.Close(); }
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            // The error is rethrown only after open() has returned, wrapped with the form's type
            // name. A run in which no T ever appeared fails as well.
            if (error != null) throw new Exception("while " + typeof(T).Name + " was shown", error);
            if (!seen) throw new Exception(typeof(T).Name + " was not shown");
        }

        /// <summary>Runs open(), which shows a modal window of the named type, and closes it.</summary>
        public static void CloseWhenShown(string typeName, Action open)
        {
            bool seen = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Matches on the type name string alone, and the form need not be modal. A form
                // whose type the tests cannot reference can still be closed this way.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (form == null) return;
                timer.Stop();
                seen = true;
                form.Close();
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            if (!seen) throw new Exception(typeName + " was not shown");
        }

        /// <summary>Runs open(), which shows a save dialog proposing proposedName, and saves as path.</summary>
        public static void SaveAs(Action open, string proposedName, string path)
        {
            bool seen = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The save dialog is the visible modal form with a direct child button that reads
                // Save once the mnemonic ampersand is dropped ("&Save" becomes "Save").
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Save"));
                if (form == null) return;
                timer.Stop();
                seen = true;
                // First throws unless some combo box anywhere in the dialog shows proposedName, so
                // the proposed file name is checked too. That box then receives the full path.
                ComboBox name = All(form).OfType<ComboBox>().First(c => c.Text == proposedName);
                name.Text = path;
                // The Save click is what ends the dialog; the form is not closed here.
                All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            if (!seen) throw new Exception("no save dialog was shown");
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each child and then all of its descendants, before moving to the next
            // child.
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control g in All(k)) yield return g;
            }
        }

        /// <summary>A mouse click on a tree node's check box.</summary>
        public static void ClickCheckBox(DevExpress.XtraTreeList.TreeList tree, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // The node's non-public ViewNode is a WinForms TreeNode, so the tree's protected check
            // handlers can be called with it.
            TreeNode view = (TreeNode)typeof(DevExpress.XtraTreeList.Nodes.TreeListNode).GetProperty("ViewNode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(node);
            // Before-check is raised, then after-check, both marked ByMouse, as a real mouse click
            // reports them.
            Invoke(tree, "OnBeforeCheck", new TreeViewCancelEventArgs(view, false, TreeViewAction.ByMouse));
            Invoke(tree, "OnAfterCheck", new TreeViewEventArgs(view, TreeViewAction.ByMouse));
        }

        public static void ClickLink(LinkLabel link)
        {
            // Links[0] is the link the label holds. The protected OnLinkClicked raises LinkClicked
            // just as a click would.
            Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        private static void Invoke(object target, string method, object arg)
        {
            // Finds an instance method by name whose single parameter is exactly the runtime type
            // of arg. Non-public lookup includes protected methods inherited from base classes.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { arg.GetType() }, null).Invoke(target, new[] { arg });
        }
    }
}
