/*
 * Opens the account settings control directly and reaches its private fields by name through
 * Page.Field. It checks which tab each medium choice selects: the first tab at start, the third
 * for index 1 and the second for index 2.
 */
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NorraTor.DataViewer.DataViewer;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The account settings page (管理 → 账户设置), created as MainForm creates it.</summary>
    public class AccSettingPageTests
    {
        [Fact]
        public void ChoosingTheMedium_ShowsItsQuickSettings()
        {
            // The using block disposes the control, so its form resources do not outlive the test.
            using (FrmAccSettingControl page = new FrmAccSettingControl())
            {
                XtraTabControl tabs = Field<XtraTabControl>(page, "xtraTabControl1");
                ImageComboBoxEdit medium = Field<ImageComboBoxEdit>(page, "cmbMedium");
                Assert.Same(Field<XtraTabPage>(page, "xtraTabPage1"), tabs.SelectedTabPage);

                medium.SelectedIndex = 1; // 搜狗
                Assert.Same(Field<XtraTabPage>(page, "xtraTabPage3"), tabs.SelectedTabPage);

                medium.SelectedIndex = 2; // 360: IP exclusion
                Assert.Same(Field<XtraTabPage>(page, "xtraTabPage2"), tabs.SelectedTabPage);
            }
        }
    }
}
