/*
 * Shows a modal message box built fresh on each call. Every public overload ends in ShowDialog,
 * passing the caption and result of up to two buttons, and returns the DialogResult that the
 * user's click or close produced. A null button text leaves that button out, so the overloads
 * choose between a single OK button, OK plus Cancel, or the continue/cancel pair. Nothing is kept
 * between calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor
{
    /// <summary>
    /// The client's message box: a modal dialog with the message and up to two buttons.
    /// </summary>
    public static class InfoBox
    {
        public static DialogResult Show(string msg)
        {
            return ShowDialog(msg, "提示", "确定", DialogResult.OK, null, DialogResult.None, false);
        }

        public static DialogResult Show(string msg, string title)
        {
            return ShowDialog(msg, title, "确定", DialogResult.OK, null, DialogResult.None, false);
        }

        /// <summary>
        /// OK and Cancel buttons with the given texts.
        /// </summary>
        public static DialogResult Show(string msg, string title, string okText, string cancelText)
        {
            return ShowDialog(msg, title, okText, DialogResult.OK, cancelText, DialogResult.Cancel, false);
        }

        /// <summary>
        /// OK and Cancel buttons with the given texts; topMost keeps the box above other windows.
        /// </summary>
        public static DialogResult Show(string msg, string title, string okText, string cancelText, bool topMost)
        {
            return ShowDialog(msg, title, okText, DialogResult.OK, cancelText, DialogResult.Cancel, topMost);
        }

        /// <summary>
        /// Shows the OK and/or the Cancel button.
        /// </summary>
        public static DialogResult Show(string msg, string title, bool showOK, bool showCancel)
        {
            // With both flags false the box has no buttons at all.
            return ShowDialog(msg, title, showOK ? "确定" : null, DialogResult.OK, showCancel ? "取消" : null, DialogResult.Cancel, false);
        }

        /// <summary>
        /// Asks whether to go on: 继续 gives Ignore, 取消 gives Cancel.
        /// </summary>
        public static DialogResult ShowAsGoOn(string msg)
        {
            // Callers must test for DialogResult.Ignore, not OK, to learn that the user chose to
            // go on.
            return ShowDialog(msg, "提示", "继续", DialogResult.Ignore, "取消", DialogResult.Cancel, false);
        }

        public static void ShowOKMessageBox(string msg)
        {
            Show(msg);
        }

        private static DialogResult ShowDialog(string msg, string title, string firstText, DialogResult firstResult, string secondText, DialogResult secondResult, bool topMost)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.TopMost = topMost;
                form.ClientSize = new Size(360, 150);

                Label label = new Label();
                label.Text = msg;
                label.Location = new Point(16, 16);
                label.Size = new Size(328, 80);
                form.Controls.Add(label);

                // Places buttons from right to left so the visible ones stay flush right. With
                // both texts the second button sits at x 264 and the first at 174; with only one,
                // that button takes 264.
                int x = 264;
                if (secondText != null)
                {
                    Button second = new Button { Text = secondText, DialogResult = secondResult, Location = new Point(x, 110), Size = new Size(80, 26) };
                    form.Controls.Add(second);
                    // The second button answers the Esc key and the first answers Enter. With
                    // neither text given, only the close box ends the dialog, which WinForms
                    // reports as Cancel.
                    form.CancelButton = second;
                    x -= 90;
                }
                if (firstText != null)
                {
                    Button first = new Button { Text = firstText, DialogResult = firstResult, Location = new Point(x, 110), Size = new Size(80, 26) };
                    form.Controls.Add(first);
                    form.AcceptButton = first;
                }
                // The using block disposes the form and its child controls once the modal loop
                // returns.
                return form.ShowDialog();
            }
        }
    }
}
