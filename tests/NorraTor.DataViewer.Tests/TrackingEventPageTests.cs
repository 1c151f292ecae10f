/*
 * Drives the conversion-details page inside FrmTrackingEventControl as a user would. Open sets the
 * event columns and shows the form. The tests then set the two date editors, click the fetch
 * button through reflection, and read the result from the info box and the page's private fields.
 * AnswerInfoBox has to be armed before the click, because its WinForms timer is what closes the
 * modal box the page shows. One test seeds Kudu rows and checks the date and event filter; the
 * other checks that an inverted range is refused before any worker thread exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.DataViewer.TrackingEvent;
using NorraTor.Entity;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The conversion details (报表 → 转化明细) opened as MainForm opens them, the events from Kudu.</summary>
    public class TrackingEventPageTests : IClassFixture<KuduRestFixture>
    {
        // Closes the next InfoBox and gives back its message.
        static Func<string> AnswerInfoBox()
        {
            // The WinForms timer ticks on the UI thread, so it keeps running inside the modal loop
            // of the box. Each tick looks for an open modal form titled 提示, takes the text of its
            // first label and closes the form with OK.
            string text = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示" && f.Modal);
                if (box == null) return;
                text = box.Controls.OfType<Label>().First().Text;
                box.DialogResult = DialogResult.OK;
                timer.Stop();
            };
            timer.Start();
            // Returns a reader rather than the text, because the text only appears once the timer
            // has found the box. Until then the reader gives null.
            return () => text;
        }

        /// <summary>
        /// Invokes the protected OnClick found on the control's runtime type, which raises its
        /// Click handlers without depending on the concrete button class.
        /// </summary>
        static void Click(object button) =>
            button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });

        static TrankingEventControl Open(FrmTrackingEventControl frm)
        {
            // The page takes its event columns from the user info singleton. Event 3 is the event
            // that the February rows below carry.
            UserInfoHelper.GetInstance().Custom.EidCols = new List<AGNewRevDetailDef> { new AGNewRevDetailDef { Eid = 3, Ename = "下单" } };
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Text = "转化明细";
            frm.Show();
            return Field<TrankingEventControl>(frm, "trankingEventControl");
        }

        [Fact]
        public void ConversionDetails_OfTheEventAndDays()
        {
            // Clears cid 7 from the three tables, then seeds four events. r1 and r2 are event 3 in
            // February, r3 is event 4 in February and r4 is event 3 in March, so February with
            // event 3 should yield exactly r1 and r2.
            KuduRestFixture.Sql(
                "DELETE FROM AD_BASE.TEs_EvtDate WHERE cid=7; DELETE FROM AD_BASE.TEs_Route WHERE cid=7; DELETE FROM AD_BASE.Account WHERE cid=7;" +
                "INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (7,101,'bdacc',1,80,0);" +
                "INSERT INTO AD_BASE.TEs_EvtDate (cid,accid,src3,evtdatetime,device,orev,eventid,rkey,searchword,evtp1) VALUES " +
                "(7,101,'31','2026-02-03',0,0,3,'r1','买鲜花','A100'),(7,101,'31','2026-02-04',0,0,3,'r2','鲜花','A101'),(7,101,'31','2026-02-04',0,0,4,'r3','别的','x'),(7,101,'31','2026-03-04',0,0,3,'r4','晚了','x');" +
                "INSERT INTO AD_BASE.TEs_Route (cid,accid,rkey,level,eventid,src3,searchword,indatetime,evtdatetime) VALUES (7,101,'r1',1,3,'31','买鲜花','2026-02-03 09:00:00','2026-02-03 10:00:00');");
            UserAccount account = UserInfoHelper.GetInstance().Account;
            // Gives the page one account that matches the seeded cid and accid, and switches it to
            // Kudu. The finally block turns IsKudu off again because the singleton is shared with
            // other tests.
            account.CurUserAccountInfo = new List<TalneVan> { new TalneVan { Cid = 7, Accid = 101, Accname = "bdacc", MediaId = 1, ChannelId = 80, ChannelTypeId = 1 } };
            account.IsKudu = true;
            account.AuthHeader.Token = "test-token";
            account.UserCID = 7;
            try
            {
                using (var frm = new FrmTrackingEventControl())
                {
                    TrankingEventControl page = Open(frm);
                    // 1 to 28 February takes in r1, r2 and r3 but leaves out r4, which falls on 4
                    // March.
                    Field<DateEdit>(page, "timeBegin_TrackingEvt").DateTime = new DateTime(2026, 2, 1);
                    Field<DateEdit>(page, "timeEnd_TrackingEvt").DateTime = new DateTime(2026, 2, 28);

                    Func<string> message = AnswerInfoBox();
                    Click(Field<object>(page, "btngetData"));
                    WaitFor(() => message() != null);

                    // Both the reported count and the table's rKey values confirm the filtering.
                    // The keys are sorted first because the row order is not fixed.
                    Assert.Equal("共获取数据2条", message());
                    DataTable dt = Field<DataTable>(page, "allDatadt");
                    Assert.Equal(new[] { "r1", "r2" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["rKey"]).OrderBy(s => s).ToArray());
                }
            }
            finally { account.IsKudu = false; }
        }

        [Fact]
        public void ConversionDetails_RefuseAStartAfterTheEnd()
        {
            using (var frm = new FrmTrackingEventControl())
            {
                TrankingEventControl page = Open(frm);
                Field<DateEdit>(page, "timeBegin_TrackingEvt").DateTime = new DateTime(2026, 2, 10);
                // The start is set nine days after the end, which the page must refuse.
                Field<DateEdit>(page, "timeEnd_TrackingEvt").DateTime = new DateTime(2026, 2, 1);

                Func<string> message = AnswerInfoBox();
                Click(Field<object>(page, "btngetData"));
                WaitFor(() => message() != null);

                Assert.Equal("开始时间不能大于截止时间！", message());
                // A null worker thread shows that the range check runs before any fetch is
                // started.
                Assert.Null(Field<Thread>(page, "workthread"));
            }
        }
    }
}
