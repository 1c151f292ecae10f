// Stand-in for DevExpress (DevExpress.Utils, DevExpress.Data, DevExpress.LookAndFeel), written from
// its callers in this repository: only the members they use. Appearance settings carry their font
// and colours to the Windows Forms control that owns them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Format of a displayed value: FormatString applied through string.Format or IFormattable.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        internal string GetDisplayText(object val)
        {
            if (val == null || val == DBNull.Value) return "";
            if (string.IsNullOrEmpty(FormatString) || FormatType == FormatType.None) return val.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, val);
            IFormattable f = val as IFormattable;
            return f != null ? f.ToString(FormatString, null) : val.ToString();
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Font, colours and text options of a part of a control; Changed tells the owner.</summary>
    public class AppearanceObject
    {
        private Font _font;
        private Color _foreColor = Color.Empty, _backColor = Color.Empty;

        internal event EventHandler Changed;

        public AppearanceObject() { }

        public Font Font { get { return _font; } set { _font = value; Options.UseFont = true; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get; set; }
        /// <summary>
        /// Setting BorderColor here leaves Options.UseBorderColor false, and ApplyTo never passes
        /// the colour to a control. In DevExpress, setting an appearance colour also turns on its
        /// Use flag, as the Font, ForeColor and BackColor setters above do.
        /// </summary>
        public Color BorderColor { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Puts the set font and colours on a control.</summary>
        internal void ApplyTo(Control c)
        {
            if (c == null) return;
            if (_font != null) c.Font = _font;
            if (!_foreColor.IsEmpty) c.ForeColor = _foreColor;
            if (!_backColor.IsEmpty) c.BackColor = _backColor;
        }

        internal static AppearanceObject For(Control c)
        {
            AppearanceObject a = new AppearanceObject();
            a.Changed += (s, e) => a.ApplyTo(c);
            return a;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        internal Keys Key { get; }
    }

    /// <summary>A list of images, as an ImageList, which it wraps.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly ImageList _list = new ImageList();

        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public ImageList.ImageCollection Images { get { return _list.Images; } }
        public ImageCollectionStreamer ImageStream
        {
            // In this stub the getter always gives null, unlike DevExpress, which returns the
            // collection's stored images. The setter keeps an incoming streamer only when it holds
            // an ImageListStreamer.
            get { return null; }
            set { if (value?.Streamer != null) _list.ImageStream = value.Streamer; }
        }

        internal ImageList List { get { return _list; } }
    }

    /// <summary>The stored images of an ImageCollection (resources hold an ImageListStreamer or nothing).</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        internal ImageCollectionStreamer(ImageListStreamer s) { Streamer = s; }
        internal ImageListStreamer Streamer { get; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        internal object Object { get; set; }
        internal string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point p) { SelectedControl = control; ControlMousePosition = p; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows tool tips that GetActiveObjectInfo hands out for a point of a control.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _tip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public int ReshowDelay { get { return _tip.ReshowDelay; } set { _tip.ReshowDelay = value; } }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Asks the handlers for the tip at a point and shows it.</summary>
        internal void ShowFor(Control c, Point p)
        {
            // In this stub the event is raised only when ShowFor is called, because the stub hooks
            // no mouse events. The DevExpress controller raises it by itself as the mouse moves
            // over the controls it serves. With no handler attached, the control's current tip is
            // left unchanged.
            if (GetActiveObjectInfo == null) return;
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(c, p);
            GetActiveObjectInfo(this, e);
            _tip.SetToolTip(c, e.Info?.Text);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.Data
{
    /// <summary>Rows and fields of a data source (DataTable, DataView, DataSet + member, IList).</summary>
    internal static class SourceHelper
    {
        public static System.Collections.IList GetList(object ds, string member)
        {
            if (ds == null) return null;
            System.Data.DataSet set = ds as System.Data.DataSet;
            if (set != null && !string.IsNullOrEmpty(member) && set.Tables.Contains(member)) return set.Tables[member].DefaultView;
            System.ComponentModel.IListSource src = ds as System.ComponentModel.IListSource;
            if (src != null) return src.GetList();
            return ds as System.Collections.IList;
        }

        public static System.ComponentModel.PropertyDescriptorCollection GetItemProperties(object ds, string member)
        {
            System.Collections.IList list = GetList(ds, member);
            if (list == null) return null;
            System.ComponentModel.ITypedList typed = list as System.ComponentModel.ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            foreach (Type i in list.GetType().GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
                    return System.ComponentModel.TypeDescriptor.GetProperties(i.GetGenericArguments()[0]);
            if (list.GetType().IsArray) return System.ComponentModel.TypeDescriptor.GetProperties(list.GetType().GetElementType());
            return list.Count > 0 && list[0] != null ? System.ComponentModel.TypeDescriptor.GetProperties(list[0]) : new System.ComponentModel.PropertyDescriptorCollection(null);
        }
    }
}
