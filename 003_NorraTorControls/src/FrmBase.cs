using System.Drawing;
using System.Windows.Forms;

namespace NorraTor
{
    /// <summary>
    /// Base of the client's dialogs: a fixed dialog centred on its owner whose title is FormText.
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Font = new Font("微软雅黑", 9F);
        }

        /// <summary>
        /// The title shown on the dialog.
        /// </summary>
        public string FormText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
