// Stand-in for SpreadsheetGear's shapes (namespace SpreadsheetGear.Shapes), the members
// GarraVia's AnalysisTool calls: IWorksheet.Shapes.AddPicture puts a picture file on a sheet.
// The pictures are kept with the sheet in memory (file bytes, position and size).
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SpreadsheetGear.Shapes
{
    public interface IShape
    {
        string Name { get; }
        double Left { get; }
        double Top { get; }
        double Width { get; }
        double Height { get; }
        byte[] Picture { get; }
    }

    public interface IShapes : IEnumerable<IShape>
    {
        int Count { get; }
        IShape this[int index] { get; }
        IShape AddPicture(string filename, double left, double top, double width, double height);
    }

    internal class Shape : IShape
    {
        public string Name { get; internal set; }
        public double Left { get; internal set; }
        public double Top { get; internal set; }
        public double Width { get; internal set; }
        public double Height { get; internal set; }
        public byte[] Picture { get; internal set; }
    }

    internal class ShapeList : IShapes
    {
        private readonly List<IShape> shapes = new List<IShape>();

        public int Count { get { return shapes.Count; } }

        public IShape this[int index] { get { return shapes[index]; } }

        /// <summary>
        /// Reads the picture file (a missing or locked file throws, as the caller expects).
        /// </summary>
        public IShape AddPicture(string filename, double left, double top, double width, double height)
        {
            Shape shape = new Shape
            {
                Name = "Picture " + (shapes.Count + 1),
                Left = left,
                Top = top,
                Width = width,
                Height = height,
                Picture = File.ReadAllBytes(filename)
            };
            shapes.Add(shape);
            return shape;
        }

        public IEnumerator<IShape> GetEnumerator() { return shapes.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return shapes.GetEnumerator(); }
    }
}
