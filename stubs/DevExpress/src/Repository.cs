// Stand-in for DevExpress (DevExpress.XtraEditors.Repository: the settings objects behind editors
// and grid/tree cells), written from its callers in this repository: only the members they use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; an editor control owns one as its Properties.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string NullText { get; set; } = "";
        /// <summary>
        /// EditValueChangedDelay and EditValueChangedFiringMode are only stored here; DevExpress
        /// holds back EditValueChanged by the delay when the firing mode is Buffered.
        /// </summary>
        public int EditValueChangedDelay { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public event EventHandler Leave;

        internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }

        /// <summary>Text shown for a cell value.</summary>
        internal virtual string GetDisplayText(object value) { return DisplayFormat.GetDisplayText(value); }

        /// <summary>
        /// Both do nothing in this stub; in DevExpress they hold back the item's updates until
        /// EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MaskProperties
    {
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public string EditMask { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
    }

    /// <summary>Items of a combo box; when an editor shows them, changes reach its list.</summary>
    public class EditorItemCollection<T> : Collection<T>
    {
        internal Action<int, object> Inserted;
        internal Action<object> Removed;
        internal Action Cleared;

        public void AddRange(T[] items) { foreach (T i in items) Add(i); }
        public void AddRange(object[] items) { foreach (object i in items) Add((T)i); }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Inserted?.Invoke(index, item); }
        protected override void RemoveItem(int index) { T item = this[index]; base.RemoveItem(index); Removed?.Invoke(item); }
        protected override void ClearItems() { base.ClearItems(); Cleared?.Invoke(); }
        protected override void SetItem(int index, T item) { RemoveItem(index); InsertItem(index, item); }

        /// <summary>Shows the items in a combo box (appended there when the box sorts them).</summary>
        internal void BindTo(ComboBox box)
        {
            ComboBox.ObjectCollection list = box.Items;
            Inserted = (i, o) => { if (box.Sorted) list.Add(o); else list.Insert(i, o); };
            Removed = o => list.Remove(o);
            Cleared = () => list.Clear();
            list.Clear();
            foreach (T i in this) list.Add(i);
        }
    }

    public class ComboBoxItemCollection : EditorItemCollection<object> { }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class ImageComboBoxItemCollection : EditorItemCollection<ImageComboBoxItem>
    {
        public void Add(object value) { base.Add(value as ImageComboBoxItem ?? new ImageComboBoxItem(value)); }

        /// <summary>The item holding the value, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in this)
                if (Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString())) return i;
            return null;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        internal Action<bool> SortedChanged;
        private bool _sorted;
        public bool Sorted { get { return _sorted; } set { _sorted = value; SortedChanged?.Invoke(value); } }

        internal override string GetDisplayText(object value)
        {
            ImageComboBoxItem i = Items.GetItem(value);
            return i != null ? i.Description : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;
        internal Action<string> CaptionChanged;
        public string Caption { get { return _caption; } set { _caption = value; CaptionChanged?.Invoke(value); } }
        public bool AutoWidth { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public event EventHandler CheckedChanged;
        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;
        public event QueryValueByCheckStateEventHandler QueryValueByCheckState;

        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); }

        /// <summary>Check state for a value: handlers first, then ValueChecked/ValueUnchecked/ValueGrayed.</summary>
        internal CheckState CheckStateOf(object value)
        {
            if (QueryCheckStateByValue != null)
            {
                QueryCheckStateByValueEventArgs e = new QueryCheckStateByValueEventArgs(value);
                QueryCheckStateByValue(this, e);
                if (e.Handled && e.CheckState is CheckState) return (CheckState)e.CheckState;
                if (e.Handled && e.CheckState is bool) return (bool)e.CheckState ? CheckState.Checked : CheckState.Unchecked;
            }
            if (Same(value, ValueChecked)) return CheckState.Checked;
            if (Same(value, ValueGrayed)) return CheckState.Indeterminate;
            return CheckState.Unchecked;
        }

        /// <summary>Value for a check state: handlers first, then ValueChecked/ValueUnchecked/ValueGrayed.</summary>
        internal object ValueOf(CheckState state)
        {
            // Handlers are raised but anything they set is dropped, so the result comes only from
            // ValueChecked, ValueGrayed and ValueUnchecked; in DevExpress a handler that sets the
            // value and Handled decides it.
            QueryValueByCheckState?.Invoke(this, new QueryValueByCheckStateEventArgs(state));
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Indeterminate ? ValueGrayed : ValueUnchecked;
        }

        private static bool Same(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null;
            if (b == null) return false;
            return Equals(a, b) || a.ToString() == b.ToString();
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Returns this item itself, so time settings made through it land on the date edit; in
        /// DevExpress it is a separate settings object for the time part.
        /// </summary>
        public RepositoryItemDateEdit VistaTimeProperties { get { return this; } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public event EventHandler Click;
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public Image ErrorImage { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }
}
