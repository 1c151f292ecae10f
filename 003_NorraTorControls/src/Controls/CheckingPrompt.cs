/*
 * Fixed notice panel with a title bar, a progress image and a waiting message.
 */
using System.Windows.Forms;

namespace NorraTor.Controls.Controls
{
    public partial class CheckingPrompt : UserControl
    {
        public CheckingPrompt()
        {
            InitializeComponent();
        }
    }
}
