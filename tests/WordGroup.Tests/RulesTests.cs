/*
 * Tests that rules typed into FormRules survive a save to xml and xlsx, a reload into the main
 * wizard, and drive keyword grouping, and that a failed Excel save reports the file. Each test
 * body runs on the shared UI thread through Ui.Sta. A Ui instance answers dialogs while the forms
 * sit in their modal loops: queued paths fill file dialogs in order, and OnForm drives FormRules
 * once it opens.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WordGroup.Tests
{
    // Method 3: rules built in FormRules, saved as xml and xlsx, applied, and loaded back.
    [Collection("wordgroup")]
    public class RulesTests
    {
        public RulesTests() { Env.Init(); }

        /// <summary>
        /// Reads the rule table behind the main form's rules grid, which the asserts compare after
        /// apply and after each load.
        /// </summary>
        private static DataTable Rules(FormMain f)
        {
            return (DataTable)Ui.Get<DevExpress.XtraGrid.GridControl>(f, "gridControlRules").DataSource;
        }

        [Fact]
        public void RulesBuiltInFormRules_GroupKeywords_AndLoadBackFromXmlAndXlsx()
        {
            string xml = Env.TempFile(".xml"), xlsx = Env.TempFile(".xlsx");
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    // Forms other than FormRules get null and are left alone. Each save click
                    // takes the next queued path, so xml must be queued before the first save and
                    // xlsx before the second.
                    ui.OnForm = form => !(form is FormRules) ? (System.Action)null : () =>
                    {
                        FormRules fr = (FormRules)form;
                        DataTable rules = (DataTable)fr.gridControlRules.DataSource;
                        rules.Rows.Add("玫瑰", "", "", "否", "鲜花", "玫瑰");
                        rules.Rows.Add("华为,小米", "手机", "", "是", "手机", "品牌手机");
                        ui.Files.Enqueue(xml);
                        Ui.Click(fr, "buttonSaveRules");
                        ui.Files.Enqueue(xlsx);
                        Ui.Click(fr, "buttonSaveRules");
                        Ui.Click(fr, "buttonApplyRules");
                    };
                    Ui.Get<RadioButton>(f, "radioButton3").Checked = true;
                    Ui.Next(f);
                    Assert.Equal("wizardPageRules", Ui.Page(f));
                    Ui.Click(f, "buttonAddRules");
                    // Two rows mean the applied rules reached the main form.
                    Assert.Equal(2, Rules(f).Rows.Count);
                    foreach (string file in new[] { xml, xlsx })
                    {
                        ui.Files.Enqueue(file);
                        Ui.Click(f, "buttonOpenRules");
                        // The main table has one more column than the six values added, shown here
                        // as a leading "2". Comparing as strings lets xml and xlsx loads match
                        // even if their cells come back as different types.
                        Assert.Equal(new object[] { "2", "华为,小米", "手机", "", "是", "手机", "品牌手机" }, Rules(f).Rows[1].ItemArray.Select(v => v.ToString()).ToArray());
                    }
                    Ui.Next(f);
                    Ui.Get<TextBox>(f, "textBoxWaiting").Text = "玫瑰花价格\r\n小米手机报价\r\n手机华为\r\n电脑";
                    Ui.Next(f);

                    // Any message box during the flow would fail the test here.
                    Assert.Empty(ui.Messages);
                    DataTable result = Ui.Get<DataTable>(f, "dtResult");
                    string[] Tags(string kw) => result.Rows.Cast<DataRow>().Where(r => (string)r["关键词"] == kw).Select(r => r["一级标签"] + "/" + r["二级标签"]).ToArray();
                    Assert.Equal(new[] { "鲜花/玫瑰" }, Tags("玫瑰花价格"));
                    Assert.Equal(new[] { "手机/品牌手机" }, Tags("小米手机报价"));
                    // ordered rule: 华为 must come before 手机
                    Assert.Equal(new[] { "空白标签组/空白标签组" }, Tags("手机华为"));
                    // A keyword no rule matches falls into 空白标签组 at both levels.
                    Assert.Equal(new[] { "空白标签组/空白标签组" }, Tags("电脑"));
                }
                Ui.CloseMain(f);
            });
        }

        [Fact]
        public void SavingRulesToAnUnwritableExcelFile_ShowsTheError()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("编号");
            dt.Rows.Add("1");
            string xlsx = System.IO.Path.Combine(Env.Dir, "missing", "rules.xlsx");
            Ui.Sta(() =>
            {
                using (FormRules fr = new FormRules())
                using (Ui ui = new Ui())
                {
                    // The private saver is reached by reflection. The path points into a folder
                    // named missing that the test does not create, so the failure must surface as
                    // one message naming the file.
                    typeof(FormRules).GetMethod("saveRulesToExcel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fr, new object[] { xlsx, dt });
                    Assert.Contains("rules.xlsx", Assert.Single(ui.Messages));
                }
            });
        }
    }
}
