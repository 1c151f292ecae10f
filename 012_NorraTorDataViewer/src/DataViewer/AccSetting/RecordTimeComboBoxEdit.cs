/*
 * Holds a start and end time chosen from preset ranges or from a custom dialog. After each
 * accepted change it raises Tongzhi, so a listener can reload using StartDate and EndDate. Presets
 * start at midnight of the first day of the range. The custom range ends 24 hours after the chosen
 * end day, so that whole day is covered. Cancelling the dialog restores the last accepted choice
 * from preIndex and preText without notifying.
 */
#region using block.

using System;
using System.Windows.Forms;

#endregion

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    public partial class RecordTimeComboBoxEdit : UserControl
    {
        #region Constractor.

        public RecordTimeComboBoxEdit()
        {
            InitializeComponent();
            _endDate = DateTime.Now;
            // Matches preset 2, today and the two days before; at 14:35:20 on the 10th the start
            // is 00:00:00 on the 8th, keeping the sub-second part of now.
            _startDate = _endDate.AddDays(-2).AddHours(-_endDate.Hour).AddMinutes(-_endDate.Minute).AddSeconds(-_endDate.Second);
            cbe_time.SelectedIndex = 2;
        }

        #endregion

        #region Event block.

        public event Shijian Tongzhi;

        #endregion

        #region Member block.

        /// <summary>
        /// Last accepted index and text, put back when the custom dialog is cancelled; 2 matches
        /// the constructor's default.
        /// </summary>
        int preIndex = 2;
        DateTime _startDate = DateTime.MinValue, _endDate = DateTime.MinValue;
        public DateTime StartDate { get { return _startDate; } }
        public DateTime EndDate { get { return _endDate; } }
        string preText = "";
        #endregion

        #region Event block.
        static bool bNeedTongzhi = true ;
        private void cbe_time_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            switch (cbe_time.SelectedIndex)
            {
                case 0://今天
                    // Subtracting the hour, minute and second lands on today's midnight but keeps
                    // now's milliseconds.
                    _startDate = now.AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                    _endDate = now;
                    break;
                case 1://昨天
                    _startDate = now.AddDays(-1).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                    // Yesterday spans exactly 24 hours, from yesterday's midnight to today's.
                    _endDate = _startDate.AddHours(24);
                    break;
                case 2://最近3天
                    _startDate = now.AddDays(-2).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                    _endDate = now;
                    break;
                case 3://最近7天
                    // Going back six days plus today gives seven calendar days; likewise, 2 days
                    // back gives 3 and 29 back gives 30.
                    _startDate = now.AddDays(-6).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                    _endDate = now;
                    break;
                case 4://最近30
                    _startDate = now.AddDays(-29).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                    _endDate = now;
                    break;
                case 5://自定义
                    FrmCustomDuration custom = new FrmCustomDuration();
                    custom.WarnVisible = false;
                    DateTime tt = System.DateTime.Now;
                    custom.FromDEMaxValue = tt;
                    custom.ToDEMaxValue = tt;
                    custom.FromDate = tt;
                    custom.ToDate = tt;
                    if (custom.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _startDate = custom.FromDate;
                        // Adding a day lets records from anywhere on the chosen end date fall
                        // before the end.
                        _endDate = custom.ToDate.AddHours(24);
                        this.cbe_time.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", _startDate, _endDate);
                    }
                    else
                    {
                        // On cancel, the last accepted entry is put back and the method returns
                        // without raising Tongzhi from this call.
                        this.cbe_time.SelectedIndex = preIndex;
                        this.cbe_time.Text = preText;
                        bNeedTongzhi = false;
                        return;
                    }
                    break;
                default:
                    // No item selected (index -1): the range stays as it was and no notification
                    // is raised.
                    return;
            }

            // Recorded only after a range is accepted, so a later cancel returns to this choice.
            this.preText = this.cbe_time.Text;
            this.preIndex = this.cbe_time.SelectedIndex;

            if (this.Tongzhi != null) this.Tongzhi();
            bNeedTongzhi = true;
        }

        #endregion
    }
}
