using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GarraVia.Common;
using GarraVia.Entity;
using NorraTor.Controls;
using Xunit;

namespace GarraVia.Tests
{
    public class ExportTests : IClassFixture<PreviewServerFixture>
    {
        /// <summary>
        /// The page is saved by CrawlerTool; its screenshot, which HtmlToImgTool makes with a browser
        /// control that does not render under Mono, is given by the test at the path AnalysisTool reads.
        /// </summary>
        [Fact]
        public void BrandStealExportWritesOthersAdsAndAScreenshotSheet()
        {
            Settings.GetInstance().OurDomain = "flower.com";
            Settings.GetInstance().IsSave = false;
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", Se = SearchEngine.BAIDU, PageCount = 1, Date = DateTime.Now };
            PageRecord pr = CrawlerTool.GetPageRecord(kr, 1, Pages.Read("baidu_pc.html"), 0, true);
            kr.PageRecordInfoDic.Add(1, pr);
            string img = Settings.GetInstance().BasePath + "\\images\\" + kr.Date.ToString("yyyyMMdd") + "\\" + Path.GetFileNameWithoutExtension(pr.LocalFilePath) + ".jpg";
            Directory.CreateDirectory(img.Substring(0, img.LastIndexOf('\\')));
            // Saved through a managed stream, so MONO_IOMAP maps the backslashed path as it does for the code.
            using (Bitmap bmp = new Bitmap(4, 4))
            using (FileStream fs = File.Create(img))
            {
                bmp.Save(fs, ImageFormat.Jpeg);
            }

            AGCell cell = new AGCell();
            new AnalysisTool().setBrandStealMonitorResultToExcel(new Dictionary<SearchEngine, List<KeywordRecord>> { { SearchEngine.BAIDU, new List<KeywordRecord> { kr } } }, cell);

            var sheets = cell.Workbook.ActiveWorkbook.Worksheets;
            Assert.Equal("监测结果", sheets[1].Name);
            Assert.Equal(new object[] { "www.huadian.com", "www.dinghua.cn", "www.hunqing.com", null }, new[] { sheets[1].Cells[1, 3].Value, sheets[1].Cells[2, 3].Value, sheets[1].Cells[3, 3].Value, sheets[1].Cells[4, 3].Value });
            Assert.Equal(new object[] { "百度", "鲜花", "flower.com", "左", "3", "鲜花" }, new[] { sheets[1].Cells[3, 0].Value, sheets[1].Cells[3, 1].Value, sheets[1].Cells[3, 2].Value, sheets[1].Cells[3, 4].Value, sheets[1].Cells[3, 5].Value, sheets[1].Cells[3, 7].Value });
            Assert.Equal(3, sheets.Count);
            Assert.Equal("截图2", sheets[2].Name);
            Assert.Equal(3, sheets[1].Hyperlinks.Count);
            Assert.False(File.Exists(img));
            Assert.False(File.Exists(pr.LocalFilePath));
        }
    }
}
