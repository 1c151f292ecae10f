// Stand-in for Crainiate.ERM4 (elements, shapes, lines, labels, stencils): only the members 012's TrackPath calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

namespace Crainiate.ERM4
{
    public delegate void ElementsEventHandler(object sender, ElementsEventArgs e);

    public class ElementsEventArgs : EventArgs
    {
        public ElementsEventArgs(Element value) { Value = value; }
        public Element Value { get; private set; }
    }

    public enum InteractiveMode { Normal, Edit, Link }

    /// <summary>Text written on a shape or a link.</summary>
    public class Label
    {
        public string Text { get; set; }
        public PointF Offset { get; set; }
        public Color Color { get; set; } = Color.Black;
    }

    public class TextLabel : Label
    {
        public TextLabel() { Text = ""; }
        public TextLabel(string text) { Text = text; }
    }

    public class Image
    {
        public Image(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; private set; }
        public PointF Location { get; set; }
    }

    public abstract class Element
    {
        public string Key { get; internal set; }
        public object Tag { get; set; }
        public Label Label { get; set; }
        public string Tooltip { get; set; }
        public bool DrawShadow { get; set; } = true;
        public bool DrawSelected { get; set; } = true;
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1f;
        internal Diagram Container { get; set; }
        internal abstract void Paint(Graphics g, bool selected);
    }

    public class SolidElement : Element
    {
        public StencilItem StencilItem { get; set; }
        public PointF Location { get; set; }
        public SizeF Size { get; set; }
        public float Width { get { return Size.Width; } set { Size = new SizeF(value, Size.Height); } }
        public float Height { get { return Size.Height; } set { Size = new SizeF(Size.Width, value); } }
        public RectangleF Bounds { get { return new RectangleF(Location, Size); } }
        public bool AllowMove { get; set; } = true;
        public Image Image { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public bool AllowScale { get; set; } = true;
        public System.Windows.Forms.Cursor Cursor { get; set; }

        /// <summary>Whether the element is selected in its diagram.</summary>
        public bool Selected
        {
            get { return Container != null && Container.IsSelected(this); }
            set { if (Container != null) Container.SetSelected(this, value); }
        }

        /// <summary>Scales the size (and the location when told) by the factors, within Minimum/MaximumSize.</summary>
        public void Scale(float sx, float sy, float dx, float dy, bool moveLocation)
        {
            float w = Size.Width * sx, h = Size.Height * sy;
            if (MaximumSize.Width > 0) { w = Math.Min(w, MaximumSize.Width); h = Math.Min(h, MaximumSize.Height); }
            w = Math.Max(w, MinimumSize.Width); h = Math.Max(h, MinimumSize.Height);
            Size = new SizeF(w, h);
            if (moveLocation) Location = new PointF(Location.X * sx + dx, Location.Y * sy + dy);
        }

        internal override void Paint(Graphics g, bool selected)
        {
            RectangleF r = Bounds;
            using (Brush fill = new SolidBrush(BackColor))
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                string kind = StencilItem == null ? "Rectangle" : StencilItem.Kind;
                if (kind == "Circle")
                {
                    g.FillEllipse(fill, r); g.DrawEllipse(pen, r.X, r.Y, r.Width, r.Height);
                }
                else if (kind == "RoundedRectangle")
                {
                    using (System.Drawing.Drawing2D.GraphicsPath p = RoundRect(r, Math.Min(r.Width, r.Height) / 4))
                    { g.FillPath(fill, p); g.DrawPath(pen, p); }
                }
                else if (BorderColor != Color.Transparent)
                {
                    g.FillRectangle(fill, r); g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }
            float textLeft = r.X;
            if (Image != null && Image.Bitmap != null)
            {
                g.DrawImage(Image.Bitmap, r.X + Image.Location.X, r.Y + Image.Location.Y);
                textLeft += Image.Bitmap.Width;
            }
            if (Label != null && !string.IsNullOrEmpty(Label.Text))
            {
                using (Font f = new Font(FontFamily.GenericSansSerif, 8f))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (Brush b = new SolidBrush(Label.Color))
                    g.DrawString(Label.Text, f, b, new RectangleF(textLeft, r.Y, r.Right - textLeft, r.Height), sf);
            }
            if (selected && DrawSelected)
                using (Pen sel = new Pen(Color.Blue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawRectangle(sel, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
        }

        private static System.Drawing.Drawing2D.GraphicsPath RoundRect(RectangleF r, float rad)
        {
            var p = new System.Drawing.Drawing2D.GraphicsPath();
            float d = Math.Max(1f, rad * 2);
            p.AddArc(r.X, r.Y, d, d, 180, 90);
            p.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            p.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            p.CloseFigure();
            return p;
        }
    }

    public class Shape : SolidElement
    {
        public Shape() { Label = new TextLabel(""); Size = new SizeF(40, 40); }

        /// <summary>A copy of the shape (the palette hands copies to the diagram).</summary>
        public Shape(Shape prototype)
        {
            StencilItem = prototype.StencilItem;
            Location = prototype.Location;
            Size = prototype.Size;
            Tag = prototype.Tag;
            Tooltip = prototype.Tooltip;
            Label = new TextLabel(prototype.Label == null ? "" : prototype.Label.Text);
            Image = prototype.Image;
            BorderColor = prototype.BorderColor;
            BackColor = prototype.BackColor;
            AllowMove = prototype.AllowMove;
            MinimumSize = prototype.MinimumSize;
            MaximumSize = prototype.MaximumSize;
        }
    }

    /// <summary>An end of a line: the shape it is docked to, or a free point.</summary>
    public class Origin
    {
        public Origin(Shape shape) { Shape = shape; }
        public Origin(PointF location) { Location = location; }
        public Shape Shape { get; set; }
        public PointF Location { get; set; }

        internal PointF Point(PointF toward)
        {
            if (Shape == null) return Location;
            RectangleF r = Shape.Bounds;
            PointF c = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
            float dx = toward.X - c.X, dy = toward.Y - c.Y;
            if (dx == 0 && dy == 0) return c;
            // where the straight line from the centre leaves the shape's box
            float tx = dx == 0 ? float.MaxValue : (r.Width / 2) / Math.Abs(dx);
            float ty = dy == 0 ? float.MaxValue : (r.Height / 2) / Math.Abs(dy);
            float t = Math.Min(tx, ty);
            return new PointF(c.X + dx * t, c.Y + dy * t);
        }

        internal PointF Centre
        {
            get
            {
                if (Shape == null) return Location;
                return new PointF(Shape.Location.X + Shape.Width / 2, Shape.Location.Y + Shape.Height / 2);
            }
        }
    }

    public class Line : Element
    {
        public Line(Shape start, Shape end) { Start = new Origin(start); End = new Origin(end); Label = new TextLabel(""); }
        public Line(PointF start, PointF end) { Start = new Origin(start); End = new Origin(end); Label = new TextLabel(""); }
        public Origin Start { get; set; }
        public Origin End { get; set; }

        internal PointF StartPoint { get { return Start.Point(End.Centre); } }
        internal PointF EndPoint { get { return End.Point(Start.Centre); } }

        internal override void Paint(Graphics g, bool selected)
        {
            PointF a = StartPoint, b = EndPoint;
            using (Pen pen = new Pen(selected ? Color.Blue : BorderColor, BorderWidth))
            {
                pen.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 5);
                g.DrawLine(pen, a, b);
            }
            if (Label != null && !string.IsNullOrEmpty(Label.Text))
                using (Font f = new Font(FontFamily.GenericSansSerif, 8f))
                using (Brush br = new SolidBrush(Label.Color))
                    g.DrawString(Label.Text, f, br, (a.X + b.X) / 2 + Label.Offset.X, (a.Y + b.Y) / 2 + Label.Offset.Y);
        }

        /// <summary>Distance from p to the drawn segment.</summary>
        internal float Distance(PointF p)
        {
            PointF a = StartPoint, b = EndPoint;
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }

    public class Link : Line
    {
        public Link(Shape start, Shape end) : base(start, end) { }
    }

    /// <summary>Keyed, ordered collection of a model's shapes or lines, raising Insert/RemoveElement.</summary>
    public class Elements
    {
        private readonly OrderedDictionary items = new OrderedDictionary();
        internal Diagram Owner;

        public event ElementsEventHandler InsertElement;
        public event ElementsEventHandler RemoveElement;

        public ICollection Keys { get { return new ArrayList(items.Keys); } }
        public ICollection Values { get { return new ArrayList(items.Values); } }
        public int Count { get { return items.Count; } }
        public bool Contains(string key) { return items.Contains(key); }

        public Element this[string key] { get { return (Element)items[key]; } }

        public void Add(string key, Element element)
        {
            element.Key = key;
            element.Container = Owner;
            items.Add(key, element);
            InsertElement?.Invoke(this, new ElementsEventArgs(element));
            Owner?.Invalidate();
        }

        public string Add(Element element)
        {
            string key = "E" + Guid.NewGuid().ToString("N");
            Add(key, element);
            return key;
        }

        public void Remove(string key)
        {
            if (!items.Contains(key)) return;
            Element e = (Element)items[key];
            items.Remove(key);
            if (Owner != null) Owner.ElementRemoved(e);
            RemoveElement?.Invoke(this, new ElementsEventArgs(e));
            Owner?.Invalidate();
        }

        internal void AddExisting(Element element) { items.Add(element.Key, element); }

        public void Clear()
        {
            foreach (string key in Keys) Remove(key);
        }
    }

    public class StencilItem
    {
        public StencilItem(string key) { Key = key; Kind = key; }
        public string Key { get; internal set; }
        /// <summary>The drawn form: Circle, Diamond, Rectangle, RightTriangle or RoundedRectangle.</summary>
        public string Kind { get; private set; }
    }

    /// <summary>A named set of stencil items.</summary>
    public class Stencil
    {
        private readonly OrderedDictionary dictionary = new OrderedDictionary();
        protected IDictionary Dictionary { get { return dictionary; } }
        public ICollection Keys { get { return new ArrayList(dictionary.Keys); } }
        public StencilItem this[string key] { get { return (StencilItem)dictionary[key]; } }
    }

    public class BasicStencil : Stencil
    {
        public BasicStencil()
        {
            foreach (string k in new[] { "Circle", "Diamond", "Rectangle", "RightTriangle", "RoundedRectangle" })
                Dictionary.Add(k, new StencilItem(k));
        }
    }

    public class Component
    {
        private static readonly Component instance = new Component();
        private readonly Dictionary<Type, Stencil> stencils = new Dictionary<Type, Stencil>();
        public static Component Instance { get { return instance; } }

        public Stencil GetStencil(Type type)
        {
            lock (stencils)
            {
                Stencil s;
                if (!stencils.TryGetValue(type, out s))
                {
                    s = (Stencil)Activator.CreateInstance(type);
                    stencils.Add(type, s);
                }
                return s;
            }
        }
    }
}
