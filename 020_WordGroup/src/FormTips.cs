/*
 * Builds a fixed-size dialog entirely in code, centred on its parent and kept out of the taskbar,
 * with a label showing a sample rules XML and a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WordGroup
{
    /// <summary>
    /// Shown when a rules XML file can't be read: tells the user the layout that ReadRulesFromXML expects.
    /// </summary>
    public class FormTips : Form
    {
        public FormTips()
        {
            Text = "提示";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 250);
            var label = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(336, 190),
                Text = "规则文件无法读取，XML规则文件的格式应如下：\r\n" +
                       "<Rules>\r\n  <Rule>\r\n    <ID>1</ID>\r\n    <GroupA>华为|mate</GroupA>\r\n    <GroupB>p7-l09</GroupB>\r\n" +
                       "    <GroupC></GroupC>\r\n    <Seq>1</Seq>\r\n    <Tag1>华为</Tag1>\r\n    <Tag2>mate</Tag2>\r\n  </Rule>\r\n</Rules>"
            };
            // A button's DialogResult closes the form when it was opened with ShowDialog, and
            // ShowDialog then returns OK; AcceptButton makes Enter press the button.
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(273, 215), Size = new Size(75, 25) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
