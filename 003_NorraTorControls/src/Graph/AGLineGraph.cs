using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace NorraTor.Controls.Graph
{
    /// <summary>
    /// One line of an AGLineGraph: its label, points (X, Y) and look.
    /// </summary>
    public class LineInfo
    {
        public string LineLabel { get; set; }
        /// <summary>X values: dates (DateTime) or numbers.</summary>
        public object[] X { get; set; }
        public double[] Y { get; set; }
        /// <summary>
        /// These defaults apply to any LineInfo whose look the caller leaves unset.
        /// </summary>
        public SymbolType PointSymbolType { get; set; } = SymbolType.Circle;
        public Color LineColor { get; set; } = Color.Blue;
        public Color PointSymbolColor { get; set; } = Color.White;
    }

    /// <summary>
    /// A line chart (ZedGraph) of AllLineInfo: Draw plots the lines with the titles and shows
    /// the X range StartValue..EndValue, scrollable within MinValue..MaxValue.
    /// </summary>
    public class AGLineGraph : UserControl
    {
        public delegate void CompareDataSettedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised when the user asks to set the data to compare (IsCompareSetStyle only).
        /// </summary>
        public event CompareDataSettedEventHandler CompareDataSetted;

        /// <summary>
        /// zed is added before lblTip, so it sits on top of the z-order and is docked last. It
        /// fills whatever height the bottom-docked label leaves.
        /// </summary>
        private readonly ZedGraphControl zed = new ZedGraphControl();
        private readonly System.Windows.Forms.Label lblTip = new System.Windows.Forms.Label();

        public AGLineGraph()
        {
            zed.Dock = DockStyle.Fill;
            // Hovering over a point shows its values as a tooltip.
            zed.IsShowPointValues = true;
            lblTip.Dock = DockStyle.Bottom;
            lblTip.Height = 20;
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripItem compare = menu.Items.Add("设置对比数据");
            // The null check keeps a click with no subscriber from throwing.
            compare.Click += delegate { if (CompareDataSetted != null) CompareDataSetted(this, EventArgs.Empty); };
            // Visibility is re-read each time the menu opens, so IsCompareSetStyle may change at
            // any time after construction.
            menu.Opening += delegate { compare.Visible = IsCompareSetStyle; };
            zed.ContextMenuStrip = menu;
            Controls.Add(zed);
            Controls.Add(lblTip);
        }

        /// <summary>
        /// The list has no setter: callers add to or clear this list, and Draw reads it.
        /// </summary>
        public List<LineInfo> AllLineInfo { get; } = new List<LineInfo>();
        public bool LineVisible { get; set; }
        public bool IsCompareSetStyle { get; set; }
        /// <summary>
        /// When set, Draw shows both the pane border and the chart border.
        /// IsEnableDrawRealRectangle alone shows only the chart border.
        /// </summary>
        public bool IsEnableDrawFullRectangle { get; set; }
        public bool IsEnableDrawRealRectangle { get; set; }
        public string Title { get; set; } = string.Empty;
        public string XTitle { get; set; } = string.Empty;
        public string YTitle { get; set; } = string.Empty;
        public string Y2Title { get; set; } = string.Empty;
        /// <summary>
        /// Draw turns date X values into XDate numbers, so they read as dates only on an axis type
        /// that treats numbers as dates.
        /// </summary>
        public AxisType XAxisType { get; set; } = AxisType.Ordinal;
        /// <summary>Left end of the X range shown (a DateTime or a number; null: automatic).</summary>
        public object StartValue { get; set; }
        public object EndValue { get; set; }
        /// <summary>Ends of the X range the user can scroll to.</summary>
        public object MinValue { get; set; }
        public object MaxValue { get; set; }

        /// <summary>The tip shown below the chart.</summary>
        public string Label
        {
            get { return lblTip.Text; }
            set { lblTip.Text = value; }
        }

        /// <summary>
        /// Plots AllLineInfo.
        /// </summary>
        public void Draw()
        {
            GraphPane pane = zed.GraphPane;
            // Clearing first means repeated Draw calls replace the curves instead of stacking
            // duplicates.
            pane.CurveList.Clear();
            pane.Title.Text = Title;
            pane.XAxis.Title.Text = XTitle;
            pane.YAxis.Title.Text = YTitle;
            pane.Y2Axis.Title.Text = Y2Title;
            // The Y2 axis shows only when it has a title. Curves added below go on the primary Y
            // axis.
            pane.Y2Axis.IsVisible = !string.IsNullOrEmpty(Y2Title);
            pane.XAxis.Type = XAxisType;
            pane.Border.IsVisible = IsEnableDrawFullRectangle;
            pane.Chart.Border.IsVisible = IsEnableDrawFullRectangle || IsEnableDrawRealRectangle;
            foreach (LineInfo line in AllLineInfo)
            {
                PointPairList points = new PointPairList();
                // The point count is the shorter of the two arrays, and a null array counts as 0.
                // For example, 5 X values and 3 Y values give 3 points.
                int n = Math.Min(line.X == null ? 0 : line.X.Length, line.Y == null ? 0 : line.Y.Length);
                for (int i = 0; i < n; i++)
                {
                    // i is the fallback position in case X[i] cannot be read as a number or a
                    // date.
                    points.Add(ToDouble(line.X[i], i), line.Y[i]);
                }
                LineItem curve = pane.AddCurve(line.LineLabel, points, line.LineColor, line.PointSymbolType);
                curve.Symbol.Fill = new Fill(line.PointSymbolColor);
                // With LineVisible false, only the point symbols are drawn.
                curve.Line.IsVisible = LineVisible;
            }
            // With index 0, an unreadable StartValue or EndValue falls back to 1.
            if (StartValue != null) pane.XAxis.Scale.Min = ToDouble(StartValue, 0);
            else pane.XAxis.Scale.MinAuto = true;
            if (EndValue != null) pane.XAxis.Scale.Max = ToDouble(EndValue, 0);
            else pane.XAxis.Scale.MaxAuto = true;
            // Panning needs both bounds. When either is missing, panning is off and the scroll
            // limits are reset to 0.
            zed.IsEnableHPan = MinValue != null && MaxValue != null;
            zed.ScrollMinX = MinValue != null ? ToDouble(MinValue, 0) : 0;
            zed.ScrollMaxX = MaxValue != null ? ToDouble(MaxValue, 0) : 0;
            // AxisChange recomputes the scales from the new curves and limits, and Invalidate
            // repaints the control.
            zed.AxisChange();
            zed.Invalidate();
        }

        /// <summary>
        /// The checks run in a fixed order: a DateTime value, then numeric text, then date text,
        /// then index + 1. Numeric parsing comes first, so "2015" becomes 2015 rather than a date.
        /// "abc" at index 2 becomes 3. Parsing uses the current culture.
        /// </summary>
        private static double ToDouble(object value, int index)
        {
            if (value is DateTime) return new XDate((DateTime)value).XLDate;
            double d;
            if (value != null && double.TryParse(Convert.ToString(value), out d)) return d;
            DateTime t;
            if (value != null && DateTime.TryParse(Convert.ToString(value), out t)) return new XDate(t).XLDate;
            return index + 1;
        }
    }
}
