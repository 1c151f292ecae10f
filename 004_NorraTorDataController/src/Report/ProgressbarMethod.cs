using System;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Progress reporting of a long report job to the page's progress bar (AGProgressBar), when the
    /// page has given one.
    /// </summary>
    public class ProgressbarMethod
    {
        public NorraTor.Controls.ProgressBar AGProgressBar { get; set; }

        protected void AddProgressBarValue(int value)
        {
            if (AGProgressBar != null) AGProgressBar.AddProgressBarValue(value);
        }

        protected void SetProgressBarMsg(string msg)
        {
            if (AGProgressBar != null) AGProgressBar.SetProgressBarMsg(msg);
        }
    }

    /// <summary>State shared by the running report downloads.</summary>
    public static class BaseAGReportCommon
    {
        /// <summary>False once the user stops the downloads; the download loops check it between steps.</summary>
        public static bool ContinueDownloadFlag = true;
    }
}
