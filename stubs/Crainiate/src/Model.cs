// Stand-in for Crainiate.ERM4's diagram control (Model, Flowchart, Palette): a Windows Forms control
// that draws its shapes and links with GDI+ and lets the user select, move, link and drop shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crainiate.ERM4
{
    /// <summary>
    /// A Windows Forms control holds keyed shapes and lines, paints the lines beneath the shapes,
    /// and turns input into edits. A press selects the shape under the pointer, and Ctrl adds it to
    /// the selection; if no shape is there, it selects a line within 4 pixels. A left drag moves
    /// the selected movable elements. In Link mode, the release adds a Link from the pressed shape
    /// to the shape under the pointer, or to a free point when there is none. Delete removes the
    /// selection, and a Shape dropped by drag and drop is added as a copy centred on the drop
    /// point.
    /// </summary>
    public class Shapes : Elements
    {
        public new Shape this[string key] { get { return (Shape)base[key]; } }
    }

    public class Runtime
    {
        public bool Copy { get; set; } = true;
        public bool Paste { get; set; } = true;
        public bool Cut { get; set; } = true;
        public InteractiveMode InteractiveMode { get; set; } = InteractiveMode.Edit;
    }

    public class Diagram : UserControl
    {
        private readonly Shapes shapes = new Shapes();
        private readonly Elements lines = new Elements();
        private readonly List<Element> selected = new List<Element>();
        private Shape pressed;
        private Point pressPoint;
        private Point lastPoint;
        private readonly ToolTip tip = new ToolTip();
        private Element hovered;

        public Diagram()
        {
            shapes.Owner = this;
            lines.Owner = this;
            Runtime = new Runtime();
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public Shapes Shapes { get { return shapes; } }
        public Elements Lines { get { return lines; } }
        public Runtime Runtime { get; private set; }
        public Size DiagramSize { get; set; }
        public Element DragElement { get; set; }
        public Color GridColor { get; set; }
        public Size GridSize { get; set; }
        public SizeF PageLineSize { get; set; }
        public SizeF Spacing { get; set; }
        public Color WorkspaceColor { get; set; }
        public float Zoom { get; set; } = 100f;

        public event EventHandler ElementEnter;
        public event EventHandler ElementLeave;
        public event EventHandler ElementDoubleClick;
        public event MouseEventHandler ElementMouseDown;
        public event MouseEventHandler ElementMouseUp;

        /// <summary>Adds a shape of the stencil item at the location.</summary>
        public Shape AddShape(PointF location, SizeF size, StencilItem item)
        {
            Shape shape = new Shape { StencilItem = item, Location = location, Size = size };
            shape.Label = new TextLabel("");
            shapes.Add(shape);
            return shape;
        }

        /// <summary>The selected shapes, under their keys.</summary>
        public Elements SelectedShapes()
        {
            Elements result = new Elements();
            foreach (Element e in selected)
                if (e is Shape && shapes.Contains(e.Key))
                    result.AddExisting(e);
            return result;
        }

        internal void ElementRemoved(Element e)
        {
            selected.Remove(e);
            if (e is Shape)
            {
                // the lines docked to a removed shape go with it
                foreach (string key in lines.Keys)
                {
                    Line ln = (Line)lines[key];
                    if (ln.Start.Shape == e || ln.End.Shape == e)
                        lines.Remove(key);
                }
            }
        }

        internal bool IsSelected(Element e) { return selected.Contains(e); }

        internal void SetSelected(Element e, bool value)
        {
            if (value && !selected.Contains(e)) selected.Add(e);
            if (!value) selected.Remove(e);
            Invalidate();
        }

        protected Shape ShapeAt(Point p)
        {
            ArrayList keys = new ArrayList(shapes.Keys);
            for (int i = keys.Count - 1; i >= 0; i--)
            {
                Shape s = shapes[(string)keys[i]];
                if (s.Bounds.Contains(p)) return s;
            }
            return null;
        }

        private Line LineAt(Point p)
        {
            foreach (string key in lines.Keys)
            {
                Line ln = (Line)lines[key];
                if (ln.Distance(p) < 4) return ln;
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (string key in lines.Keys)
                lines[key].Paint(g, selected.Contains(lines[key]));
            foreach (string key in shapes.Keys)
                shapes[key].Paint(g, selected.Contains(shapes[key]));
            if (pressed != null && Runtime.InteractiveMode == InteractiveMode.Link)
                using (Pen pen = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawLine(pen, pressPoint, lastPoint);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Shape s = ShapeAt(e.Location);
            pressed = s;
            pressPoint = lastPoint = e.Location;
            if (s != null)
            {
                if (!selected.Contains(s))
                {
                    if ((ModifierKeys & Keys.Control) == 0) selected.Clear();
                    selected.Add(s);
                }
                ElementMouseDown?.Invoke(s, e);
            }
            else
            {
                selected.Clear();
                Line ln = LineAt(e.Location);
                if (ln != null) selected.Add(ln);
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressed != null && e.Button == MouseButtons.Left && Runtime.InteractiveMode != InteractiveMode.Link)
            {
                float dx = e.X - lastPoint.X, dy = e.Y - lastPoint.Y;
                foreach (Element el in selected)
                {
                    SolidElement se = el as SolidElement;
                    if (se != null && se.AllowMove)
                        se.Location = new PointF(se.Location.X + dx, se.Location.Y + dy);
                }
            }
            lastPoint = e.Location;
            Element over = (Element)ShapeAt(e.Location) ?? LineAt(e.Location);
            if (over != hovered)
            {
                if (hovered != null) ElementLeave?.Invoke(hovered, EventArgs.Empty);
                hovered = over;
                if (over != null) ElementEnter?.Invoke(over, EventArgs.Empty);
                tip.SetToolTip(this, over == null ? null : over.Tooltip);
                SolidElement se = over as SolidElement;
                Cursor = se != null && se.Cursor != null ? se.Cursor : Cursors.Default;
            }
            if (pressed != null) Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Shape down = pressed;
            pressed = null;
            if (down != null)
            {
                if (Runtime.InteractiveMode == InteractiveMode.Link)
                {
                    // a line drawn from the pressed shape to the shape under the mouse (or to a free point)
                    Shape target = ShapeAt(e.Location);
                    if (target != down)
                    {
                        Line ln = new Link(down, target);
                        if (target == null) ln.End = new Origin(new PointF(e.X, e.Y));
                        lines.Add(ln);
                    }
                }
                ElementMouseUp?.Invoke(down, e);
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Shape s = ShapeAt(PointToClient(MousePosition));
            if (s != null) ElementDoubleClick?.Invoke(s, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                foreach (Element el in selected.ToArray())
                {
                    if (el is Shape) shapes.Remove(el.Key);
                    else lines.Remove(el.Key);
                }
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Shape))) e.Effect = DragDropEffects.Copy;
            base.OnDragOver(e);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Shape))) e.Effect = DragDropEffects.Copy;
            base.OnDragEnter(e);
        }

        /// <summary>A shape dragged from a palette is added where it is dropped.</summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            Shape dragged = e.Data.GetData(typeof(Shape)) as Shape;
            if (dragged != null)
                DropShape(dragged, PointToClient(new Point(e.X, e.Y)));
            base.OnDragDrop(e);
        }

        /// <summary>Adds a copy of the shape centred on the point, as a drop does.</summary>
        public Shape DropShape(Shape shape, Point at)
        {
            Shape copy = new Shape(shape);
            copy.Location = new PointF(at.X - copy.Width / 2, at.Y - copy.Height / 2);
            shapes.Add(copy);
            return copy;
        }
    }

    /// <summary>The diagram the page's dialogs cast the model to.</summary>
    public class Model : Diagram
    {
    }
}
