using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    /// <summary>
    /// The excluded IPs of the selected account rows (FrmAccSettingControl, "IP排除"), one per
    /// line. The page presets them from the rows' cell ("|"-separated, null when the rows differ)
    /// and writes Ips back joined with "|".
    /// </summary>
    public class FrmExcludeIp : Form
    {
        private readonly TextBox txtIps = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmExcludeIp()
        {
            Text = "IP排除";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 250);

            Label lblTip = new Label { Text = "每行一个IP", Location = new Point(12, 10), AutoSize = true };
            txtIps.Multiline = true;
            txtIps.ScrollBars = ScrollBars.Vertical;
            txtIps.Location = new Point(12, 30);
            txtIps.Size = new Size(276, 175);
            btnOK.Text = "确定";
            btnOK.Location = new Point(120, 215);
            btnOK.Click += (s, e) => DialogResult = DialogResult.OK;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(205, 215);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblTip, txtIps, btnOK, btnCancel });
        }

        /// <summary>The rows' current IPs, "|"-separated; null or empty starts with none.</summary>
        public string SelectedExcludeIp
        {
            get { return string.Join("|", Ips); }
            set { txtIps.Lines = string.IsNullOrEmpty(value) ? new string[0] : value.Split('|'); }
        }

        /// <summary>The IPs entered: one per non-empty line, trimmed.</summary>
        public List<string> Ips
        {
            get
            {
                List<string> ips = new List<string>();
                foreach (string line in txtIps.Lines)
                {
                    if (line.Trim().Length > 0) ips.Add(line.Trim());
                }
                return ips;
            }
        }
    }
}
