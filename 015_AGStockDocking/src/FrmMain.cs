using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.DataController;

namespace AGStockDocking
{
    /// <summary>
    /// The main window: the account tree (accounts of the local cache and their plans), and
    /// 执行 (run), which takes the checked accounts and plans to FrmOperateResult. Its rows are the
    /// keywords under the checked nodes as the local cache holds them (account, plan, unit,
    /// keyword, 初始状态 from the keyword's pause flag); the stock columns (库存状态, 调整为,
    /// 执行结果) stay empty, since no stock source is part of the program.
    /// </summary>
    public class FrmMain : Form
    {
        private AccountTree accountTree;
        private Button run;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.accountTree = new AccountTree();
            this.run = new Button();
            this.SuspendLayout();
            this.accountTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.accountTree.Location = new Point(0, 0);
            this.accountTree.Name = "accountTree";
            this.accountTree.Size = new Size(313, 425);
            this.run.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.run.Location = new Point(226, 432);
            this.run.Name = "run";
            this.run.Size = new Size(75, 23);
            this.run.Text = "执行";
            this.run.Click += new EventHandler(this.run_Click);
            this.ClientSize = new Size(313, 462);
            this.Controls.Add(this.run);
            this.Controls.Add(this.accountTree);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "库存对接";
            this.ResumeLayout(false);
        }

        private void run_Click(object sender, EventArgs e)
        {
            using (FrmOperateResult frm = new FrmOperateResult())
            {
                frm.OperateResult = readResult(accountTree.GetAllCheckedNode());
                frm.Init();
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// One row per cached keyword of each checked account, or of the checked plan only.
        /// </summary>
        private static List<OperateResultInfo> readResult(List<AccTreeNode> nodes)
        {
            int mediaId = (int)EnumIswse.wse;
            List<OperateResultInfo> result = new List<OperateResultInfo>();
            foreach (AccTreeNode node in nodes)
            {
                Dictionary<string, string> plans = names(AccTreeData.DBToPlanByAccount(mediaId, node.AccName), "src1", "des1");
                Dictionary<string, string> units = names(AccTreeData.DBToUnitByAccount(mediaId, node.AccName), "src2", "des2");
                DataTable keywords = AccTreeData.DBToKeywordByAccount(mediaId, node.AccName);
                if (keywords == null)
                {
                    continue;
                }

                foreach (DataRow row in keywords.Rows)
                {
                    string planId = Convert.ToString(row["src1"]);
                    if (node.NodeLevel == (int)EnumTreeListNode.计划层 && planId != node.PlanId)
                    {
                        continue;
                    }

                    string unitId = Convert.ToString(row["src2"]);
                    string pause = Convert.ToString(row["pause"]);
                    OperateResultInfo info = new OperateResultInfo();
                    info.Account = node.AccName;
                    info.Plan = plans.ContainsKey(planId) ? plans[planId] : planId;
                    info.Unit = units.ContainsKey(unitId) ? units[unitId] : unitId;
                    info.Keyword = Convert.ToString(row["des3"]);
                    info.InitialState = (pause == "1" || pause.ToLower() == "true") ? "暂停" : "启用";
                    result.Add(info);
                }
            }

            return result;
        }

        private static Dictionary<string, string> names(DataTable table, string idColumn, string nameColumn)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    map[Convert.ToString(row[idColumn])] = Convert.ToString(row[nameColumn]);
                }
            }

            return map;
        }
    }
}
