/*
 * Builds a read-only text summary of an earlier task's scope and shows it in a fixed dialog. OK
 * accepts that scope and Cancel declines it, each through its button's DialogResult. Both
 * constructors build the controls first, then write a header. They then hand the task's scope list
 * to appendScopes, which adds one line per scope entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// Shows the scope of an earlier task (its accounts, plans, units, keywords or creatives;
    /// for a rank task also its domains) so the user can confirm taking it over (OK).
    /// </summary>
    public class RecentTaskScopeFWB : Form
    {
        private TextBox scopeTb;
        private Button btnOK;
        private Button btnCancel;

        public RecentTaskScopeFWB(AGTask task)
        {
            InitializeComponent();
            StringBuilder sb = new StringBuilder();
            // A null task leaves the text box empty instead of failing.
            if (task != null)
            {
                sb.AppendLine("任务：" + task.TaskName);
                appendScopes(sb, task.TaskScope);
            }
            scopeTb.Text = sb.ToString();
        }

        public RecentTaskScopeFWB(GarraViaTask rankTask)
        {
            InitializeComponent();
            StringBuilder sb = new StringBuilder();
            if (rankTask != null)
            {
                sb.AppendLine("任务：" + rankTask.TaskName);
                sb.AppendLine("我方域名：" + rankTask.OurDomain);
                sb.AppendLine("竞争对手：" + rankTask.CompetitorDomains);
                sb.AppendLine("地域：" + rankTask.RegionName);
                appendScopes(sb, rankTask.TaskScope);
            }
            scopeTb.Text = sb.ToString();
        }

        private static void appendScopes(StringBuilder sb, List<AGTaskScope> scopes)
        {
            // A null scope list adds nothing after the header lines.
            if (scopes == null) return;
            foreach (AGTaskScope s in scopes)
            {
                List<string> parts = new List<string>();
                // Null or empty names are dropped. An entry with only AccName set prints just the
                // account, a full entry prints "acc | plan | unit | kw | title", and an entry with
                // no names prints a blank line.
                foreach (string p in new string[] { s.AccName, s.PlanName, s.UnitName, s.Keyword, s.IdeaTitle })
                    if (!string.IsNullOrEmpty(p)) parts.Add(p);
                sb.AppendLine(string.Join(" | ", parts.ToArray()));
            }
        }

        private void InitializeComponent()
        {
            this.scopeTb = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.scopeTb.Name = "scopeTb";
            this.scopeTb.Multiline = true;
            this.scopeTb.ReadOnly = true;
            this.scopeTb.ScrollBars = ScrollBars.Both;
            this.scopeTb.Location = new Point(8, 8);
            this.scopeTb.Size = new Size(420, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "使用该范围";
            this.btnOK.Location = new Point(240, 316);
            this.btnOK.Size = new Size(100, 24);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(348, 316);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(436, 348);
            this.Controls.Add(this.scopeTb);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "RecentTaskScopeFWB";
            this.Text = "历史任务执行范围";
            this.ResumeLayout(false);
        }
    }
}
