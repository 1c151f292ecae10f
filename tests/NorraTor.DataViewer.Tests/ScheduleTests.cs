/*
 * Checks the plan schedule dialog by showing it, setting its state through a preset label or its
 * InitString, and pressing its OK button before reading Schedule back. In the expected strings,
 * day entries are joined by "##" and each entry's fields by "**". An empty string stands for a
 * plan that runs every hour, and it must survive a show-and-OK round trip unchanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The plan schedule dialog that the batch page opens (BatchOperateControl.linkLabel2_Click).</summary>
    public class ScheduleTests
    {
        /// <summary>
        /// Calls Control's protected OnClick, which raises the Click event. This lets the test
        /// click a control that has no PerformClick, such as the preset label.
        /// </summary>
        private static void Click(Control c) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        [Fact]
        public void WorkdayPreset_Ok_PausesTheWeekend()
        {
            using (FrmSchedule frm = new FrmSchedule())
            {
                // The form is shown and its message queue pumped before any click, so the handlers
                // run against a loaded form.
                frm.Show();
                Application.DoEvents();

                // The workday preset marks both weekend days as paused over the full hours 0 to
                // 24, which is the expected Schedule string below.
                Click(Field<Control>(frm, "lb_workday"));
                Field<Button>(frm, "simpleButton1").PerformClick();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("周六**0**24##周日**0**24", frm.Schedule);
            }
        }

        [Fact]
        public void GivenSchedule_ShownAndOk_ComesBackUnchanged()
        {
            using (FrmSchedule frm = new FrmSchedule())
            {
                // InitString has to be set before Show, because the test expects the shown grid to
                // be built from it, and OK must then hand back the same two entries.
                frm.InitString = "周一**0**8##周三**20**24";
                frm.Show();
                Application.DoEvents();

                Field<Button>(frm, "simpleButton1").PerformClick();

                Assert.Equal("周一**0**8##周三**20**24", frm.Schedule);
            }
        }

        [Fact]
        public void AllRunningSchedule_ShownAndOk_StaysAllRunning()
        {
            using (FrmSchedule frm = new FrmSchedule())
            {
                frm.InitString = "";   // what Schedule gives back for a plan that runs every hour
                frm.Show();
                Application.DoEvents();

                Field<Button>(frm, "simpleButton1").PerformClick();

                Assert.Equal("", frm.Schedule);
            }
        }
    }
}
