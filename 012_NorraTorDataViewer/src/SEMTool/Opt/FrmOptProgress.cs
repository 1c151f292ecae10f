/*
 * Shows a progress bar while a background thread either checks imported rows against the existing
 * groups or adds them to their groups, depending on mode. The worker starts when the form is first
 * shown and calls the service through BaseSEMOptimizing. It posts progress and the final
 * DialogResult back to the UI thread with BeginInvoke. Closing is refused while the worker is
 * alive and no result is set. Callers read ExistedLists, BatchDatas or Errmsg after ShowDialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    /// <summary>
    /// Runs a batch import of optimisation-group rows with a progress bar. Mode 1 checks which rows
    /// already sit in a group (ExistedLists, each with Uname set to that group); mode 2 adds the
    /// rows to their groups (BatchDatas, each row's Result "成功" or "失败"). Closes with OK when
    /// done, or Cancel with Errmsg when the service failed.
    /// </summary>
    public class FrmOptProgress : Form
    {
        private readonly Dictionary<string, List<AGDescription>> datas;
        /// <summary>
        /// Group name to id for groups the caller already knows. add() copies it and fills in only
        /// missing names from the service, so these entries win on a clash.
        /// </summary>
        private readonly Dictionary<string, int> groups;
        private readonly int optType;
        private readonly int mode;
        private readonly BaseSEMOptimizing baseSEMOptimizing = new BaseSEMOptimizing();
        private ProgressBar progress;
        private Label lblMsg;
        private Thread worker;

        public List<AGDescription> ExistedLists { get; private set; }
        public Dictionary<string, List<AGDescription>> BatchDatas { get; private set; }
        public string Errmsg { get; private set; }

        public FrmOptProgress(Dictionary<string, List<AGDescription>> datas, Dictionary<string, int> groups, int optType, int mode)
        {
            this.datas = datas;
            this.groups = groups;
            this.optType = optType;
            this.mode = mode;
            InitializeComponent();
            this.Text = mode == 1 ? "检查物料" : "添加物料";
            // Starting on Shown means the window handle exists, so the worker's BeginInvoke calls
            // have somewhere to post.
            this.Shown += (s, e) =>
            {
                worker = new Thread(run) { IsBackground = true };
                worker.Start();
            };
        }

        /// <summary>
        /// Two rows count as the same material when media, account, Des1, Des2 and Des3 agree.
        /// Seid, Des4 and Des5 are ignored, so creatives that differ only in their description
        /// lines match.
        /// </summary>
        private static string keyOf(AGDescription d)
        {
            return d.MediaId + "|" + d.AccName + "|" + d.Des1 + "|" + d.Des2 + "|" + d.Des3;
        }

        private void run()
        {
            DialogResult result = DialogResult.OK;
            try
            {
                if (mode == 1) check(); else add();
            }
            catch (ThreadAbortException)
            {
                // An aborted thread leaves without posting a result to the form.
                return;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("优化组批量操作失败！", ex);
                Errmsg = ex.Message;
                result = DialogResult.Cancel;
            }
            // DialogResult must be set on the UI thread, so it is posted; setting it closes the
            // dialog.
            this.BeginInvoke(new Action(() => this.DialogResult = result));
        }

        private void step(int value, string msg)
        {
            // Clamped to Maximum (100); the computed values are never negative, so Minimum needs
            // no check.
            this.BeginInvoke(new Action(() => { progress.Value = Math.Min(progress.Maximum, value); lblMsg.Text = msg; }));
        }

        /// <summary>Finds the imported rows that some group already holds.</summary>
        private void check()
        {
            // Keys from every imported group go into one set, so a held row matches whichever
            // group it was imported under.
            HashSet<string> imported = new HashSet<string>();
            foreach (List<AGDescription> rows in datas.Values)
                foreach (AGDescription d in rows) imported.Add(keyOf(d));
            List<AGDescription> existed = new List<AGDescription>();
            DataTable all = baseSEMOptimizing.GetAllOpt();
            int i = 0;
            foreach (DataRow g in all.Rows)
            {
                int uid = Convert.ToInt32(g["uid"]);
                string uname = g["uname"].ToString();
                List<AGDescription> held = optType == 1 ? baseSEMOptimizing.GetOptKwData(uid, uname) : baseSEMOptimizing.GetOptIdeaData(uid, uname);
                if (held != null)
                    foreach (AGDescription d in held)
                    {
                        if (!imported.Contains(keyOf(d))) continue;
                        // Uname is overwritten so the list shows the group that already holds the
                        // row, not the one it was imported for.
                        d.Uname = uname;
                        existed.Add(d);
                    }
                // Integer percentage: with 3 groups the bar reads 33, 66, then 100.
                step(100 * ++i / Math.Max(1, all.Rows.Count), "检查优化组：" + uname);
            }
            ExistedLists = existed;
        }

        /// <summary>Adds each group's rows to it (groups made just before are looked up anew).</summary>
        private void add()
        {
            Dictionary<string, int> uids = new Dictionary<string, int>(groups);
            foreach (DataRow g in baseSEMOptimizing.GetAllOpt().Rows)
            {
                string uname = g["uname"].ToString();
                // Service groups only fill in names the caller's dictionary lacks.
                if (!uids.ContainsKey(uname)) uids.Add(uname, Convert.ToInt32(g["uid"]));
            }
            int i = 0;
            foreach (string uname in datas.Keys)
            {
                List<AGDescription> rows = datas[uname];
                foreach (AGDescription d in rows) d.Uname = uname;
                if (!uids.ContainsKey(uname))
                {
                    // Rows of a group unknown to both sources fail without any service call.
                    foreach (AGDescription d in rows) d.Result = "失败：优化组不存在";
                }
                else
                {
                    int[] ret = optType == 1 ? baseSEMOptimizing.AddOptKw(uids[uname], rows) : baseSEMOptimizing.AddOptIdea(uids[uname], rows);
                    for (int k = 0; k < rows.Count; k++)
                        rows[k].Result = ret != null && k < ret.Length && ret[k] > 0 ? "成功" : "失败";
                }
                step(100 * ++i / Math.Max(1, datas.Count), "添加到优化组：" + uname);
            }
            BatchDatas = datas;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Blocks closing while work runs; once run() posts a result, DialogResult is no longer
            // None and the close goes through.
            if (worker != null && worker.IsAlive && this.DialogResult == DialogResult.None) e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.progress = new ProgressBar();
            this.lblMsg = new Label();
            this.SuspendLayout();
            this.progress.Location = new Point(12, 16);
            this.progress.Size = new Size(360, 20);
            this.progress.Maximum = 100;
            this.lblMsg.Location = new Point(12, 44);
            this.lblMsg.Size = new Size(360, 20);
            this.ClientSize = new Size(384, 76);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmOptProgress";
            this.ResumeLayout(false);
        }
    }
}
