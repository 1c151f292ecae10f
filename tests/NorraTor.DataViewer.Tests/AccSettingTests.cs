/*
 * Checks the custom duration dialog's OK button. With the start date after the end date, the click
 * leaves the dialog open and shows the warning; once the end date is moved past the start, the
 * same click sets DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.DataViewer.DataViewer.AccSetting;
using Xunit;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The custom range of the account settings history (RecordTimeComboBoxEdit, "自定义").</summary>
    public class AccSettingTests
    {
        /// <summary>
        /// Reads the private btnOK field by reflection, because the form does not expose the
        /// button.
        /// </summary>
        private static Button Ok(Form f) =>
            (Button)f.GetType().GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        [Fact]
        public void CustomDuration_FromAfterTo_WarnsAndStaysOpen()
        {
            using (FrmCustomDuration frm = new FrmCustomDuration())
            {
                frm.WarnVisible = false;
                frm.FromDate = new DateTime(2024, 5, 3);
                frm.ToDate = new DateTime(2024, 5, 1);
                frm.Show();

                Ok(frm).PerformClick();

                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.True(frm.WarnVisible);

                frm.ToDate = new DateTime(2024, 5, 4);
                Ok(frm).PerformClick();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
        }
    }
}
