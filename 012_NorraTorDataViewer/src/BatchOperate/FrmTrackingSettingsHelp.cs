using System.Drawing;
using System.Windows.Forms;
using NorraTor.Controls;

namespace NorraTor.DataViewer.BatchOperate
{
    /// <summary>
    /// The 详情 help of FrmKWManagerSet: which {变量名} a user's own tracking string may hold
    /// (the names FrmTrackingOprate replaces, see its getSettingColValue and URLSettings).
    /// </summary>
    public class FrmTrackingSettingsHelp : FrmBase
    {
        /// <summary>The variables, in the order they are listed.</summary>
        public static readonly string[] Variables =
        {
            "{账户}", "{计划}", "{单元}", "{关键词}", "{匹配方式}", "{出价}", "{原始URL-PC端}", "{原始URL-移动端}",
            "{关键词状态}", "{自定义1}", "{自定义2}", "{自定义3}", "{自定义4}", "{自定义5}", "{TID}"
        };

        public FrmTrackingSettingsHelp()
        {
            this.FormText = "自定义跟踪字符串说明";
            this.Text = "自定义跟踪字符串说明";
            this.Size = new Size(480, 380);
            this.StartPosition = FormStartPosition.CenterParent;
            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.ReadOnly = true;
            txt.Dock = DockStyle.Fill;
            txt.ScrollBars = ScrollBars.Vertical;
            txt.Text = "在自定义跟踪字符串中以 {变量名} 的形式嵌入变量，生成跟踪URL时替换为该行对应列的值（中文字符会强制转码），其余文字原样保留。\r\n\r\n可用变量：\r\n"
                + string.Join("\r\n", Variables)
                + "\r\n\r\n{TID} 替换为关键词的跟踪ID，移动端链接的TID后加“_m”。\r\n例：http://www.example.com/?kw={关键词}&plan={计划}&tid={TID}";
            this.Controls.Add(txt);
        }
    }
}
