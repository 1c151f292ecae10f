using System.Windows.Forms;

namespace NorraTor.DataViewer.DataViewer.SEMTool
{
    /// <summary>
    /// 百度网盟追踪工具: the window that FrmMoreTools.StartRefreshToolWin shows as a dialog. Nothing in
    /// the repository tells more of it than its title, and no button of the page is wired to open it.
    /// </summary>
    public class RefreshURLTool : Form
    {
        public RefreshURLTool()
        {
            this.Text = "百度网盟追踪工具";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
