using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The rank-monitoring page (工具 → 排名监测): its competitor-site rows.</summary>
    public class RankPagesTests
    {
        [Fact]
        public void RankPage_LaysOutTheSavedCompetitorsAndSavesAnAddedOne()
        {
            SEMSettings settings = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings;
            settings.CorpSite = "www.mine.example";
            settings.CompetitorSite = "www.a.example|www.b.example";
            // the competitor-site table that the client builds at sign-in, handed on as MainForm does
            NorraTor.Login.Function.InitData();

            using (FrmSEMRank frm = new FrmSEMRank())
            {
                frm.DtcompeSite = UserInfoHelper.GetInstance().Account.DTCompeSite;
                frm.Show();
                var page = Field<SEMTool.SEMRank>(frm, "semRank");
                Panel rows = Field<Panel>(page, "pnlCompeSites");
                string[] shown() => rows.Controls.OfType<DevExpress.XtraEditors.ComboBoxEdit>().OrderBy(c => c.Top).Select(c => c.Text).ToArray();

                Assert.Equal(new[] { "www.a.example", "www.b.example" }, shown());

                // the add button raises AddSiteEvent; the page relays it and a third row appears
                frm.DoAddCompeSiteEvent(2);
                var added = rows.Controls.OfType<DevExpress.XtraEditors.ComboBoxEdit>().OrderBy(c => c.Top).Last();
                added.Text = "www.c.example";
                frm.ResetCompeSites(false);

                Assert.Equal("www.a.example|www.b.example|www.c.example", settings.CompetitorSite);

                // deleting the second row closes the gap
                int tag = int.Parse(rows.Controls.OfType<DevExpress.XtraEditors.ComboBoxEdit>().OrderBy(c => c.Top).ElementAt(1).Tag.ToString());
                frm.DoDeleteCompeSiteEvent(tag);
                frm.ResetCompeSites(false);

                Assert.Equal("www.a.example|www.c.example", settings.CompetitorSite);
            }
        }
    }
}
