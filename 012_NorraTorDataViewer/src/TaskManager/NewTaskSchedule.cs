/*
 * Edits a task's run schedule. The caller sets taskSchedule and isNewOrEdit, then calls
 * ControlsInit to load the controls. It calls CheckScheduleValidation before
 * SetScheduleFromControl writes the values back. The combo's index and Schedule_Type are cast into
 * each other directly. updateReccurringLabel runs on every type or "never" change to relabel the
 * interval box and enable only the fields that type uses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// The "执行时间" page of a task: how often it runs (once, daily every N days, weekly on
    /// days 1-7 with 1 = Sunday, monthly on days 1-31), from which date at which time, and until
    /// when (or never ending).
    /// </summary>
    public class NewTaskSchedule : UserControl
    {
        /// <summary>
        /// Its item order must follow the Schedule_Type values, since indexes and enum values are
        /// cast into each other.
        /// </summary>
        public DevExpress.XtraEditors.ComboBoxEdit scheduleTypeCb;
        private DateTimePicker startDatePicker;
        private DateTimePicker excuteTimePicker;
        private TextBox reccurringTb;
        private Label reccurringLb;
        private DateTimePicker endDatePicker;
        private CheckBox neverCb;
        private Label msgLb;

        /// <summary>The schedule shown by ControlsInit.</summary>
        public AGTaskSchedule taskSchedule = new AGTaskSchedule();
        /// <summary>True for a new task (its first run may not lie in the past).</summary>
        public bool isNewOrEdit = true;

        public NewTaskSchedule()
        {
            InitializeComponent();
            scheduleTypeCb.Properties.Items.AddRange(new object[] { "只执行一次", "每天", "每周", "每月" });
            scheduleTypeCb.SelectedIndex = 0;
        }

        /// <summary>Shows taskSchedule in the controls.</summary>
        public void ControlsInit()
        {
            // Re-enters on the UI thread, so the schedule may be loaded from a worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ControlsInit));
                return;
            }
            AGTaskSchedule s = taskSchedule ?? new AGTaskSchedule();
            scheduleTypeCb.SelectedIndex = (int)s.ScheduleType;
            // An unset (MinValue) start falls back to now, and an unset run time falls back to
            // that same moment.
            DateTime start = s.StartDate == DateTime.MinValue ? DateTime.Now : s.StartDate;
            startDatePicker.Value = start.Date;
            excuteTimePicker.Value = s.ExcuteTime == DateTime.MinValue ? start : s.ExcuteTime;
            reccurringTb.Text = s.ReccurringDate ?? string.Empty;
            neverCb.Checked = s.Never;
            // An unset end date, or one below the picker's MinDate (which setting Value would
            // reject), becomes the day after the start.
            endDatePicker.Value = s.EndDate == DateTime.MinValue || s.EndDate < startDatePicker.MinDate ? start.Date.AddDays(1) : s.EndDate;
            updateReccurringLabel();
        }

        /// <summary>False (and the reason shown) when the schedule in the controls can't run.</summary>
        public bool CheckScheduleValidation()
        {
            msgLb.Text = string.Empty;
            // The date part of the start picker plus the time of day of the time picker gives the
            // first run moment.
            DateTime first = startDatePicker.Value.Date + excuteTimePicker.Value.TimeOfDay;
            if (isNewOrEdit && first < DateTime.Now)
            {
                msgLb.Text = "开始运行时间不能早于当前时间！";
                return false;
            }
            int type = scheduleTypeCb.SelectedIndex;
            if (type > 0)
            {
                // Daily takes a single interval of 1-365, weekly takes days 1-7, and monthly takes
                // days 1-31; weekly "1,7" passes, while "0" or "8" fails.
                int min = 1, max = type == 1 ? 365 : (type == 2 ? 7 : 31);
                // ASCII and full-width commas both separate values, and empty pieces such as the
                // middle of "1,,3" are dropped.
                string[] parts = reccurringTb.Text.Trim().Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || (type == 1 && parts.Length > 1))
                {
                    msgLb.Text = "请正确填写重复周期！";
                    return false;
                }
                foreach (string p in parts)
                {
                    int v;
                    if (!int.TryParse(p.Trim(), out v) || v < min || v > max)
                    {
                        msgLb.Text = string.Format("重复周期须为{0}到{1}之间的整数！", min, max);
                        return false;
                    }
                }
                // A one-off schedule, or a checked "never", skips the end-date check.
                if (!neverCb.Checked && endDatePicker.Value.Date < startDatePicker.Value.Date)
                {
                    msgLb.Text = "结束日期不能早于开始日期！";
                    return false;
                }
            }
            return true;
        }

        /// <summary>Copies the controls into schedule.</summary>
        public void SetScheduleFromControl(AGTaskSchedule schedule)
        {
            // Math.Max turns an unselected combo (-1) into the first type.
            schedule.ScheduleType = (Schedule_Type)Math.Max(0, scheduleTypeCb.SelectedIndex);
            schedule.StartDate = startDatePicker.Value.Date + excuteTimePicker.Value.TimeOfDay;
            schedule.ExcuteTime = schedule.StartDate;
            // Normalises the list to ASCII commas without spaces, so "1， 3" is stored as "1,3".
            schedule.ReccurringDate = schedule.ScheduleType == Schedule_Type.Once ? string.Empty : reccurringTb.Text.Trim().Replace("，", ",").Replace(" ", "");
            schedule.Never = schedule.ScheduleType != Schedule_Type.Once && neverCb.Checked;
            // A recurring schedule ends at the last second of the chosen end day (23:59:59); a
            // one-off ends one day after its start moment.
            schedule.EndDate = schedule.ScheduleType == Schedule_Type.Once ? schedule.StartDate.AddDays(1) : endDatePicker.Value.Date.AddDays(1).AddSeconds(-1);
        }

        private void updateReccurringLabel()
        {
            int type = scheduleTypeCb.SelectedIndex;
            string[] texts = { string.Empty, "每隔几天：", "星期(1=周日)：", "每月几号：" };
            // -1 (nothing selected) clears the label instead of indexing outside texts.
            reccurringLb.Text = type < 0 ? string.Empty : texts[type];
            reccurringTb.Enabled = neverCb.Enabled = type > 0;
            // The end date stays disabled for one-off schedules and whenever "never" is checked.
            endDatePicker.Enabled = type > 0 && !neverCb.Checked;
        }

        private void InitializeComponent()
        {
            this.scheduleTypeCb = new DevExpress.XtraEditors.ComboBoxEdit();
            this.startDatePicker = new DateTimePicker();
            this.excuteTimePicker = new DateTimePicker();
            this.reccurringLb = new Label();
            this.reccurringTb = new TextBox();
            this.endDatePicker = new DateTimePicker();
            this.neverCb = new CheckBox();
            this.msgLb = new Label();
            Label typeLb = new Label { Text = "执行方式：", Location = new Point(8, 12), AutoSize = true };
            Label startLb = new Label { Text = "开始运行：", Location = new Point(8, 48), AutoSize = true };
            Label endLb = new Label { Text = "结束日期：", Location = new Point(8, 120), AutoSize = true };
            this.SuspendLayout();
            this.scheduleTypeCb.Name = "scheduleTypeCb";
            this.scheduleTypeCb.Location = new Point(90, 8);
            this.scheduleTypeCb.Size = new Size(150, 22);
            this.scheduleTypeCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.scheduleTypeCb.SelectedIndexChanged += (s, e) => updateReccurringLabel();
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Format = DateTimePickerFormat.Short;
            this.startDatePicker.Location = new Point(90, 44);
            this.startDatePicker.Size = new Size(120, 22);
            this.excuteTimePicker.Name = "excuteTimePicker";
            this.excuteTimePicker.Format = DateTimePickerFormat.Time;
            this.excuteTimePicker.ShowUpDown = true;
            this.excuteTimePicker.Location = new Point(220, 44);
            this.excuteTimePicker.Size = new Size(100, 22);
            this.reccurringLb.Location = new Point(8, 84);
            this.reccurringLb.AutoSize = true;
            this.reccurringTb.Name = "reccurringTb";
            this.reccurringTb.Location = new Point(120, 80);
            this.reccurringTb.Size = new Size(200, 22);
            this.endDatePicker.Name = "endDatePicker";
            this.endDatePicker.Format = DateTimePickerFormat.Short;
            this.endDatePicker.Location = new Point(90, 116);
            this.endDatePicker.Size = new Size(120, 22);
            this.neverCb.Name = "neverCb";
            this.neverCb.Text = "永不结束";
            this.neverCb.Location = new Point(220, 116);
            this.neverCb.CheckedChanged += (s, e) => updateReccurringLabel();
            this.msgLb.Name = "msgLb";
            this.msgLb.ForeColor = Color.Red;
            this.msgLb.Location = new Point(8, 156);
            this.msgLb.Size = new Size(400, 40);
            this.Controls.AddRange(new Control[] { typeLb, this.scheduleTypeCb, startLb, this.startDatePicker, this.excuteTimePicker,
                this.reccurringLb, this.reccurringTb, endLb, this.endDatePicker, this.neverCb, this.msgLb });
            this.Name = "NewTaskSchedule";
            this.Size = new Size(415, 253);
            this.ResumeLayout(false);
        }
    }
}
