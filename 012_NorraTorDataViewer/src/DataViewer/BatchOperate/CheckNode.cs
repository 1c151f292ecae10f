/*
 * Holds one boolean checked flag, starting false, that callers read and set directly with no
 * validation or side effects.
 */
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    class CheckNode
    {
        private bool fg = false;
        public bool Checked
        {
            get
            {
                return fg;
            }
            set
            {
                fg = value;
            }
        }
        public CheckNode()
        {
            this.Checked = false;
        }
    }
}
