using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    /// <summary>
    /// The budget of the selected account rows (FrmAccSettingControl, "预算"): a budget type
    /// (无限制, 日预算 or 周预算) and an amount. The page presets both from the rows (an empty type
    /// and -1 when the rows differ) and writes them back to the rows on OK.
    /// </summary>
    public class FrmBudgetSetting : Form
    {
        private readonly ComboBox cmbBudgetType = new ComboBox();
        private readonly TextBox txtBudget = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmBudgetSetting()
        {
            Text = "预算设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(280, 110);

            Label lblType = new Label { Text = "预算类型", Location = new Point(12, 15), AutoSize = true };
            Label lblBudget = new Label { Text = "预算", Location = new Point(12, 45), AutoSize = true };
            cmbBudgetType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBudgetType.Items.AddRange(new object[] { "无限制", "日预算", "周预算" });
            cmbBudgetType.Location = new Point(80, 12);
            cmbBudgetType.SelectedIndexChanged += (s, e) => txtBudget.Enabled = BudgetType != "无限制";
            txtBudget.Location = new Point(80, 42);
            btnOK.Text = "确定";
            btnOK.Location = new Point(100, 75);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(185, 75);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblType, lblBudget, cmbBudgetType, txtBudget, btnOK, btnCancel });
        }

        /// <summary>无限制, 日预算, 周预算, or empty when none is chosen.</summary>
        public string BudgetType
        {
            get { return cmbBudgetType.SelectedItem == null ? string.Empty : cmbBudgetType.SelectedItem.ToString(); }
            set { cmbBudgetType.SelectedIndex = cmbBudgetType.Items.IndexOf(value ?? string.Empty); }
        }

        /// <summary>The amount; -1 when none is filled in. 无限制 has the amount 0.</summary>
        public double Budget
        {
            get
            {
                if (BudgetType == "无限制") return 0;
                double budget;
                return double.TryParse(txtBudget.Text.Trim(), out budget) ? budget : -1;
            }
            set { txtBudget.Text = value < 0 ? string.Empty : value.ToString(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (BudgetType == string.Empty)
            {
                MessageBox.Show("请选择预算类型！");
                return;
            }
            if (Budget < 0)
            {
                MessageBox.Show("请输入预算！");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
