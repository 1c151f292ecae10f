/*
 * Drives FormMain's grouping wizard end to end through the Ui helpers. Each test picks a mode by
 * radio button, feeds keywords through textBoxWaiting or a file, and checks private fields such as
 * dtResult, dictSample and saveResult. Env.Init runs before each test, and every test makes its
 * own FormMain with Env.NewMain and passes it to Ui.CloseMain at the end. File paths are queued in
 * ui.Files before the click that needs them, and ui.Messages is checked to be empty or to hold the
 * expected texts.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WordGroup.Tests
{
    // The four ways of grouping, each driven through FormMain's wizard as Main creates it.
    [Collection("wordgroup")]
    public class GroupingTests
    {
        public GroupingTests() { Env.Init(); }

        private static DataRow Row(DataTable t, string keyword)
        {
            // Single throws if the keyword is missing or appears in more than one row, so each
            // lookup also checks that the keyword occurs exactly once.
            return t.Rows.Cast<DataRow>().Single(r => (string)r["关键词"] == keyword);
        }

        [Fact]
        public void ByAccountStructure_PutsKeywordsIntoTheUnitsTheyResemble_WithoutTheAccountsOwn()
        {
            // The program runs from its own folder, where it makes GroupModel; the test host runs elsewhere.
            Directory.CreateDirectory("GroupModel");
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    // The account-structure mode needs an account chosen in comboBoxAccName before
                    // the first Ui.Next.
                    Ui.Get<RadioButton>(f, "radioButton1").Checked = true;
                    Ui.Get<ComboBox>(f, "comboBoxAccName").SelectedItem = Env.Acc;
                    Ui.Next(f);
                    Assert.Empty(ui.Messages);
                    Assert.Equal("wizardPagePrepareWaiting", Ui.Page(f));
                    // The four lines hold three distinct keywords, yet the result below has two
                    // rows. The repeat is merged, and 华为手机报价 is left out of the result.
                    Ui.Get<TextBox>(f, "textBoxWaiting").Text = "玫瑰花价格\r\n华为手机价格\r\n华为手机报价\r\n玫瑰花价格";
                    Ui.Next(f);

                    Assert.Empty(ui.Messages);
                    Assert.Equal("wizardPageFinish", Ui.Page(f));
                    DataTable result = Ui.Get<DataTable>(f, "dtResult");
                    Assert.Equal(2, result.Rows.Count);
                    Assert.Equal("鲜花", Row(result, "玫瑰花价格")["计划"]);
                    Assert.Equal("玫瑰", Row(result, "玫瑰花价格")["单元"]);
                    Assert.Equal("华为手机", Row(result, "华为手机价格")["单元"]);
                    // the model trained from the account is kept for the next run
                    string model = @".\GroupModel\" + f.userName + "_" + f.customName + "_" + Env.Acc + "_model.md";
                    Assert.True(File.Exists(model));
                    File.Delete(model);
                }
                Ui.CloseMain(f);
            });
        }

        [Fact]
        public void ByImportedSample_GroupsAndExportsToXlsxAndCsv()
        {
            string sample = Env.TempFile(".csv");
            // Written in Encoding.Default. The four rows form two plans of one unit each.
            File.WriteAllText(sample, "计划,单元,关键词\r\n旅游,北京旅游,北京旅游攻略\r\n旅游,北京旅游,北京旅游景点\r\n机票,上海机票,上海特价机票\r\n机票,上海机票,上海机票预订\r\n", Encoding.Default);
            string xlsx = Env.TempFile(".xlsx"), csv = Env.TempFile(".csv");
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    Ui.Get<RadioButton>(f, "radioButton2").Checked = true;
                    // The sample path is queued before the click on buttonOpenSample that needs a
                    // file.
                    ui.Files.Enqueue(sample);
                    Ui.Click(f, "buttonOpenSample");
                    Ui.Next(f);
                    Ui.Get<TextBox>(f, "textBoxWaiting").Text = "北京旅游路线\r\n上海机票价格\r\n上海机票预订";
                    Ui.Next(f);

                    Assert.Empty(ui.Messages);
                    DataTable result = Ui.Get<DataTable>(f, "dtResult");
                    // Three keywords go in but two rows come out, because 上海机票预订 already appears
                    // in the sample.
                    Assert.Equal(2, result.Rows.Count);
                    Assert.Equal("北京旅游", Row(result, "北京旅游路线")["单元"]);
                    Assert.Equal("机票", Row(result, "上海机票价格")["计划"]);

                    // The same result is saved twice, first to .xlsx and then to .csv; saveResult
                    // reflects the last save.
                    ui.Files.Enqueue(xlsx);
                    Ui.Click(f, "buttonSaveResult");
                    ui.Files.Enqueue(csv);
                    Ui.Click(f, "buttonSaveResult");
                    Assert.True(Ui.Get<bool>(f, "saveResult"));
                }
                Ui.CloseMain(f);
            });

            // The files are read only after the form is closed. The xlsx is opened with
            // SpreadsheetGear, and its first sheet has the headers in row 0.
            SpreadsheetGear.IWorksheet sheet = SpreadsheetGear.Factory.GetWorkbook(xlsx).Worksheets[0];
            Assert.Equal("分组结果", sheet.Name);
            Assert.Equal("计划", sheet.Cells[0, 0].Text);
            // Rows 1 and 2 hold the two results. Column 2 is the keyword, and its row order is not
            // fixed.
            Assert.Contains("北京旅游路线", Enumerable.Range(1, 2).Select(r => sheet.Cells[r, 2].Text));
            // Despite the .csv name, the file is read as UTF-16 (Encoding.Unicode) and is
            // tab-separated, with a tab after the last header. The three lines are the header and
            // two results.
            string[] lines = File.ReadAllLines(csv, Encoding.Unicode);
            Assert.Equal("计划\t单元\t关键词\t信心指数\t", lines[0]);
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void ExportingToAFileThatCannotBeWritten_ShowsTheError()
        {
            string sample = Env.TempFile(".csv");
            File.WriteAllText(sample, "计划,单元,关键词\r\n旅游,北京旅游,北京旅游攻略\r\n", Encoding.Default);
            // Nothing creates the "missing" folder, so writing result.txt there cannot succeed.
            string txt = Path.Combine(Env.Dir, "missing", "result.txt");
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    Ui.Get<RadioButton>(f, "radioButton2").Checked = true;
                    ui.Files.Enqueue(sample);
                    Ui.Click(f, "buttonOpenSample");
                    Ui.Next(f);
                    Ui.Get<TextBox>(f, "textBoxWaiting").Text = "北京旅游路线";
                    Ui.Next(f);
                    Assert.Empty(ui.Messages);

                    ui.Files.Enqueue(txt);
                    Ui.Click(f, "buttonSaveResult");
                    // Exactly one message is expected, and it must name the file; saveResult stays
                    // false.
                    Assert.Contains("result.txt", Assert.Single(ui.Messages));
                    Assert.False(Ui.Get<bool>(f, "saveResult"));
                }
                Ui.CloseMain(f);
            });
        }

        [Fact]
        public void HeadersWithSpaces_AreFound_InSampleAndKeywordFiles()
        {
            string sample = Env.TempFile(".csv"), keywords = Env.TempFile(".csv");
            // Spaces surround the header names: in the sample after the commas, and in the keyword
            // file on both sides. Both files must still be read by their header names.
            File.WriteAllText(sample, "计划, 单元, 关键词\r\n旅游,北京旅游,北京旅游攻略\r\n", Encoding.Default);
            File.WriteAllText(keywords, " 关键词 \r\n北京旅游路线\r\n", Encoding.Default);
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    Ui.Get<RadioButton>(f, "radioButton2").Checked = true;
                    ui.Files.Enqueue(sample);
                    Ui.Click(f, "buttonOpenSample");
                    Assert.Empty(ui.Messages);
                    // The sample's one keyword being the only value in dictSample shows the spaced
                    // keyword column was found.
                    Assert.Equal(new[] { "北京旅游攻略" }, Ui.Get<Dictionary<string, List<string>>>(f, "dictSample").Values.Single());
                    Ui.Next(f);
                    ui.Files.Enqueue(keywords);
                    Ui.Click(f, "buttonOpenWaiting");

                    Assert.Empty(ui.Messages);
                    // The keyword file's rows go into textBoxWaiting one per line, ending in CRLF,
                    // without the header.
                    Assert.Equal("北京旅游路线\r\n", Ui.Get<TextBox>(f, "textBoxWaiting").Text);
                }
                Ui.CloseMain(f);
            });
        }

        [Fact]
        public void ByCluster_GivesEachKeywordALabel_ToKeywordsLoadedFromAFile()
        {
            string keywords = Env.TempFile(".csv");
            // Five keyword lines with one repeat give four rows. One pair has the same words
            // reordered; the other differs in one word.
            File.WriteAllText(keywords, "关键词\r\n北京旅游攻略\r\n攻略北京旅游\r\n华为手机报价\r\n华为手机价格\r\n华为手机价格\r\n", Encoding.Default);
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    Ui.Get<RadioButton>(f, "radioButton4").Checked = true;
                    Ui.Next(f);
                    ui.Files.Enqueue(keywords);
                    Ui.Click(f, "buttonOpenWaiting");
                    Ui.Next(f);

                    Assert.Empty(ui.Messages);
                    DataTable result = Ui.Get<DataTable>(f, "dtResult");
                    Assert.Equal(4, result.Rows.Count);
                    // Labels are compared only with each other, as their actual values are not
                    // fixed.
                    string Label(string kw) => (string)result.Rows.Cast<DataRow>().Single(r => (string)r["关键词"] == kw)["标签"];
                    Assert.Equal(Label("北京旅游攻略"), Label("攻略北京旅游"));
                    Assert.Equal(Label("华为手机报价"), Label("华为手机价格"));
                    Assert.NotEqual(Label("北京旅游攻略"), Label("华为手机报价"));
                }
                Ui.CloseMain(f);
            });
        }

        [Fact]
        public void AnEmptyKeywordList_IsRefused()
        {
            Ui.Sta(() =>
            {
                FormMain f = Env.NewMain();
                using (Ui ui = new Ui())
                {
                    Ui.Get<RadioButton>(f, "radioButton4").Checked = true;
                    Ui.Next(f);
                    Ui.Get<TextBox>(f, "textBoxWaiting").Text = "";
                    Ui.Next(f);

                    // An empty text box gives exactly this one message, and the wizard stays on
                    // the keyword page.
                    Assert.Equal(new[] { "待分组关键词为空！" }, ui.Messages);
                    Assert.Equal("wizardPagePrepareWaiting", Ui.Page(f));
                }
                Ui.CloseMain(f);
            });
        }
    }
}
