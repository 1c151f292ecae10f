/*
 * A progress panel with a title, a message, a bar and a stop button, laid out at fixed positions.
 * Init sets up a run, and the Set and Add methods move the bar. Every value goes through Clamp, so
 * it stays within the bar's current minimum and maximum. The stop button only raises
 * ProgressStopped; stopping the work is up to the handler. SuperProgressBar adds a second bar,
 * with its own message, for the current step, and clamps it the same way inline. The class name
 * hides System.Windows.Forms.ProgressBar, which is why the bar fields name it in full.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    public delegate void ProgressStoppedEventHandler();

    /// <summary>
    /// The client's progress panel: a title, a message, a bar and a stop button that raises
    /// ProgressStopped.
    /// </summary>
    public class ProgressBar : UserControl
    {
        /// <summary>
        /// The fields are protected so SuperProgressBar can set the title through lblName.
        /// </summary>
        protected readonly Label lblName = new Label();
        protected readonly Label lblMsg = new Label();
        protected readonly System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar();
        protected readonly Button btnStop = new Button();

        public event ProgressStoppedEventHandler ProgressStopped;

        public ProgressBar()
        {
            lblName.AutoSize = true;
            lblName.Location = new Point(8, 6);
            lblMsg.AutoSize = true;
            lblMsg.Location = new Point(8, 28);
            bar.Location = new Point(8, 50);
            bar.Size = new Size(300, 18);
            // The bar stretches with the panel's width, while the stop button stays anchored to
            // the right edge.
            bar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            btnStop.Text = "停止";
            btnStop.Location = new Point(316, 46);
            btnStop.Size = new Size(60, 26);
            btnStop.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            // Clicking with no subscriber does nothing.
            btnStop.Click += delegate { if (ProgressStopped != null) ProgressStopped(); };
            Controls.Add(lblName);
            Controls.Add(lblMsg);
            Controls.Add(bar);
            Controls.Add(btnStop);
            Size = new Size(384, 80);
        }

        /// <summary>
        /// Whether the stop button shows.
        /// </summary>
        public bool PauseButtonVisible
        {
            get { return btnStop.Visible; }
            set { btnStop.Visible = value; }
        }

        /// <summary>
        /// Starts a run: title, message, and the bar's minimum, value and maximum.
        /// </summary>
        public void Init(string name, string msg, int minValue, int value, int maxValue)
        {
            lblName.Text = name;
            lblMsg.Text = msg;
            bar.Minimum = minValue;
            // The maximum is raised to at least the minimum, and the value is clamped only after
            // both bounds are set. For example, Init(name, msg, 10, 5, 3) gives minimum 10,
            // maximum 10 and value 10.
            bar.Maximum = Math.Max(minValue, maxValue);
            bar.Value = Clamp(value);
        }

        public void SetProgressBarValue(int value)
        {
            bar.Value = Clamp(value);
        }

        public void AddProgressBarValue(int value)
        {
            // The result is clamped, so overshooting stops at the maximum. For example, a value of
            // 95 plus 10 with maximum 100 gives 100.
            bar.Value = Clamp(bar.Value + value);
        }

        public void SetProgressBarMsg(string msg)
        {
            lblMsg.Text = msg;
        }

        /// <summary>
        /// Clamp reads the main bar's bounds at call time, so it is only correct for bar, not for
        /// singleBar.
        /// </summary>
        protected int Clamp(int value)
        {
            return Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }
    }

    /// <summary>
    /// A progress panel with a second bar for the step in hand.
    /// </summary>
    public class SuperProgressBar : ProgressBar
    {
        /// <summary>
        /// The step bar's minimum keeps its default of 0, and its maximum starts at 100.
        /// </summary>
        private readonly Label lblSingleMsg = new Label();
        private readonly System.Windows.Forms.ProgressBar singleBar = new System.Windows.Forms.ProgressBar();

        public SuperProgressBar()
        {
            lblSingleMsg.AutoSize = true;
            // The step label and bar sit below the main bar, and the panel is made taller to fit
            // them.
            lblSingleMsg.Location = new Point(8, 76);
            singleBar.Location = new Point(8, 98);
            singleBar.Size = new Size(300, 18);
            singleBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            singleBar.Maximum = 100;
            Controls.Add(lblSingleMsg);
            Controls.Add(singleBar);
            Size = new Size(384, 126);
        }

        public void SetProgressBarName(string name)
        {
            lblName.Text = name;
        }

        public void SetSingleProgressBarMaxValue(int maxValue)
        {
            // Each new maximum starts the step over from 0.
            singleBar.Maximum = Math.Max(singleBar.Minimum, maxValue);
            singleBar.Value = 0;
        }

        public void SetSingleProgressBarMsg(string msg)
        {
            lblSingleMsg.Text = msg;
        }

        public void SetSingleProgressBarValue(string msg, int value)
        {
            lblSingleMsg.Text = msg;
            // The value is clamped inline against singleBar's own bounds, because Clamp uses the
            // main bar.
            singleBar.Value = Math.Max(singleBar.Minimum, Math.Min(singleBar.Maximum, value));
        }

        public void AddSingleProgressBarValue(int value)
        {
            // For example, a value of 90 plus 20 with maximum 100 stops at 100.
            singleBar.Value = Math.Max(singleBar.Minimum, Math.Min(singleBar.Maximum, singleBar.Value + value));
        }
    }
}
