using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    /// <summary>
    /// The custom date range of the settings history (RecordTimeComboBoxEdit, "自定义"): a from and
    /// a to day, neither later than its max value. OK answers DialogResult.OK when the from day is
    /// not after the to day; otherwise the warning shows and the dialog stays open.
    /// </summary>
    public class FrmCustomDuration : Form
    {
        private readonly DateTimePicker fromDE = new DateTimePicker();
        private readonly DateTimePicker toDE = new DateTimePicker();
        private readonly Label lblWarn = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmCustomDuration()
        {
            Text = "自定义时间段";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 130);

            Label lblFrom = new Label { Text = "开始日期", Location = new Point(12, 15), AutoSize = true };
            Label lblTo = new Label { Text = "结束日期", Location = new Point(12, 45), AutoSize = true };
            fromDE.Format = DateTimePickerFormat.Short;
            fromDE.Location = new Point(80, 12);
            toDE.Format = DateTimePickerFormat.Short;
            toDE.Location = new Point(80, 42);
            lblWarn.Text = "开始日期不能晚于结束日期";
            lblWarn.ForeColor = Color.Red;
            lblWarn.Location = new Point(12, 72);
            lblWarn.AutoSize = true;
            btnOK.Text = "确定";
            btnOK.Location = new Point(120, 95);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(205, 95);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblFrom, lblTo, fromDE, toDE, lblWarn, btnOK, btnCancel });
        }

        /// <summary>Shows or hides the warning line.</summary>
        public bool WarnVisible
        {
            get { return lblWarn.Visible; }
            set { lblWarn.Visible = value; }
        }

        public DateTime FromDEMaxValue
        {
            get { return fromDE.MaxDate; }
            set { fromDE.MaxDate = value; }
        }

        public DateTime ToDEMaxValue
        {
            get { return toDE.MaxDate; }
            set { toDE.MaxDate = value; }
        }

        /// <summary>The chosen from day (midnight).</summary>
        public DateTime FromDate
        {
            get { return fromDE.Value.Date; }
            set { fromDE.Value = value; }
        }

        /// <summary>The chosen to day (midnight).</summary>
        public DateTime ToDate
        {
            get { return toDE.Value.Date; }
            set { toDE.Value = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (FromDate > ToDate)
            {
                WarnVisible = true;
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
