/*
 * Draws the current advertiser's accounts as rectangles: one column per media, ordered by account
 * count. Each column has a header label and is split evenly into one row per account, sorted by
 * name. LayoutCells rebuilds Cells from the shared account info when the form loads and whenever
 * the canvas resizes. Painting and the hover tooltip only read Cells, so they show whatever the
 * last layout produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Entity;

namespace NorraTor.DataViewer.Treemap
{
    /// <summary>
    /// 账户全景图: the report tab's default page (MainForm.initAccTreemapPage). It draws the
    /// accounts of the selected advertiser (UserInfoHelper.Account.CurUserAccountInfo) as a
    /// treemap: one column per media, as wide as its share of the accounts, split into one cell
    /// per account; paused accounts are grey.
    /// </summary>
    public class FrmTreemap : Form
    {
        /// <summary>One drawn cell: the media group or the account, and where it stands.</summary>
        public class TreemapCell
        {
            public string Text { get; set; }
            public RectangleF Bounds { get; set; }
            public TalneVan Account { get; set; }
        }

        private readonly Panel canvas;
        private readonly ToolTip toolTip = new ToolTip();
        private static readonly Color[] MediaColors =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(155, 187, 89), Color.FromArgb(247, 150, 70),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(192, 80, 77)
        };

        public List<TreemapCell> Cells { get; } = new List<TreemapCell>();

        public FrmTreemap()
        {
            Text = "账户全景图";
            canvas = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            canvas.Paint += Canvas_Paint;
            canvas.Resize += (s, e) => { LayoutCells(canvas.ClientSize); canvas.Invalidate(); };
            canvas.MouseMove += Canvas_MouseMove;
            Controls.Add(canvas);
            Load += (s, e) => LayoutCells(canvas.ClientSize);
        }

        /// <summary>Lays the accounts out in the given area (media columns, account rows).</summary>
        public void LayoutCells(Size area)
        {
            // Cells is cleared first, so with no accounts or a zero-sized area nothing is drawn
            // and no tooltip matches.
            Cells.Clear();
            List<TalneVan> accounts = UserInfoHelper.GetInstance().Account.CurUserAccountInfo ?? new List<TalneVan>();
            if (accounts.Count == 0 || area.Width <= 0 || area.Height <= 0) return;
            const float header = 20f;
            float x = 0;
            // Accounts with a null media name are grouped under an empty key. Groups with equal
            // counts keep their first-seen order, because OrderByDescending is a stable sort.
            foreach (var media in accounts.GroupBy(a => a.MediaName ?? string.Empty).OrderByDescending(g => g.Count()))
            {
                // Example: with 10 accounts in an 800×420 area, a media with 4 accounts gets width
                // 800*4/10 = 320 and rows (420-20)/4 = 100 high. Columns are placed left to right,
                // so together they fill the whole width.
                float width = area.Width * media.Count() / (float)accounts.Count;
                Cells.Add(new TreemapCell { Text = media.Key + " (" + media.Count() + ")", Bounds = new RectangleF(x, 0, width, header) });
                float rowHeight = (area.Height - header) / media.Count();
                float y = header;
                foreach (TalneVan acc in media.OrderBy(a => a.Accname))
                {
                    Cells.Add(new TreemapCell { Text = acc.Accname, Bounds = new RectangleF(x, y, width, rowHeight), Account = acc });
                    y += rowHeight;
                }
                x += width;
            }
        }

        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            // Colours follow the order in which each MediaId is first met while painting, not the
            // grouping, so the six-colour palette cycles from the seventh media on. Header cells
            // have no Account and stay dark grey, and paused accounts are grey whatever their
            // media.
            var mediaIndex = new Dictionary<int, int>();
            using (var font = new Font(Font.FontFamily, 9f))
            using (var pen = new Pen(Color.White, 2f))
            {
                foreach (TreemapCell cell in Cells)
                {
                    Color color = Color.FromArgb(64, 64, 64);
                    if (cell.Account != null)
                    {
                        if (!mediaIndex.ContainsKey(cell.Account.MediaId)) mediaIndex[cell.Account.MediaId] = mediaIndex.Count;
                        color = cell.Account.IsPaused ? Color.Gray : MediaColors[mediaIndex[cell.Account.MediaId] % MediaColors.Length];
                    }
                    using (var brush = new SolidBrush(color))
                        e.Graphics.FillRectangle(brush, cell.Bounds);
                    // The white border separates neighbouring cells; the text is laid out inside
                    // each cell's rectangle.
                    e.Graphics.DrawRectangle(pen, cell.Bounds.X, cell.Bounds.Y, cell.Bounds.Width, cell.Bounds.Height);
                    e.Graphics.DrawString(cell.Text, font, Brushes.White, cell.Bounds);
                }
            }
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Only account cells give a tip, so header cells are skipped, and outside any account
            // cell the tip text is null. The tooltip is only set again when its text changes, not
            // on every mouse move.
            TreemapCell cell = Cells.FirstOrDefault(c => c.Account != null && c.Bounds.Contains(e.Location));
            string tip = cell == null ? null : cell.Account.Accname + "\n" + cell.Account.MediaName + " / " + cell.Account.ChannelName + (cell.Account.IsPaused ? "\n暂停" : "");
            if (toolTip.GetToolTip(canvas) != tip) toolTip.SetToolTip(canvas, tip);
        }
    }
}
