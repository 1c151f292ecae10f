// Stand-in for Crainiate.ERM4.Flowcharting / Crainiate.ERM4.Editing: the flowchart diagram and the shape palette.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crainiate.ERM4.Flowcharting
{
    public class Flowchart : Model
    {
    }
}

namespace Crainiate.ERM4.Flowcharting.Charting
{
    /// <summary>Placeholder of the charting namespace the page imports (it uses nothing from it).</summary>
    internal static class ChartingNamespace { }
}

namespace Crainiate.ERM4.Editing
{
    public class Tab
    {
        public string Name { get; set; }
        public Stencil Stencil { get; set; }
    }

    public class Tabs
    {
        private readonly List<Tab> tabs = new List<Tab>();
        public Tab CurrentTab { get; set; }
        public Tab this[int index] { get { return tabs[index]; } }
        public int Count { get { return tabs.Count; } }
        internal void Add(Tab tab) { tabs.Add(tab); if (CurrentTab == null) CurrentTab = tab; }
    }

    /// <summary>A column of stencil shapes the user drags onto a diagram.</summary>
    public class Palette : Model
    {
        public Palette()
        {
            Tabs = new Tabs();
            ItemSize = new Size(25, 18);
            Spacing = new Size(30, 30);
        }

        public Tabs Tabs { get; private set; }
        public Color BorderColor { get; set; }
        public bool DrawScroll { get; set; }
        public Color FillColor { get; set; }
        public Color GradientColor { get; set; }
        public Size ItemSize { get; set; }
        public new Size Spacing { get; set; }

        /// <summary>Shows the stencil's items (in key order) as one shape each, labelled with the item's name.</summary>
        public void AddStencil(Stencil stencil)
        {
            Tabs.Add(new Tab { Name = stencil.GetType().Name, Stencil = stencil });
            ArrayList keys = new ArrayList(stencil.Keys);
            keys.Sort();
            int y = Spacing.Height / 2;
            foreach (string key in keys)
            {
                StencilItem item = stencil[key];
                Shape shape = new Shape
                {
                    StencilItem = item,
                    Location = new PointF(Spacing.Width / 2, y),
                    Size = new SizeF(ItemSize.Width * 2, ItemSize.Height * 2),
                    AllowMove = false
                };
                shape.Label = new TextLabel(item.Key);
                Shapes.Add(key, shape);
                y += ItemSize.Height * 2 + Spacing.Height;
            }
        }
    }
}
