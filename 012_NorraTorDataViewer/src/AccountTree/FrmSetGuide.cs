using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.DataViewer.AccountTree
{
    /// <summary>
    /// The setup guide that the account page (AccountTreeView.Init) opens instead of the tree when
    /// the user has no accounts yet: it says where accounts are added and closes on OK.
    /// </summary>
    public class FrmSetGuide : Form
    {
        public FrmSetGuide()
        {
            Text = "设置向导";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 130);

            Label lblGuide = new Label
            {
                Name = "lblGuide",
                Text = "您还没有可用的账户。\r\n请先在“设置”中添加搜索引擎账户，再在“账户”页点击“下载”获取账户结构。",
                Location = new Point(15, 15),
                Size = new Size(330, 60)
            };
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(270, 90), DialogResult = DialogResult.OK };
            AcceptButton = btnOK;
            Controls.AddRange(new Control[] { lblGuide, btnOK });
        }
    }
}
