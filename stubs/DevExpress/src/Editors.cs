// Stand-in for DevExpress (DevExpress.XtraEditors: editor controls, labels, buttons, panels,
// message box), written from its callers in this repository: only the members they use. Each
// control derives from the Windows Forms control doing the same work; its Properties hold the
// DevExpress settings and EditValue reads and writes the control's value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Windows Forms controls take the place of the DevExpress editors, each with a Properties
    /// object of settings and an EditValue mapped onto the control's own value; several of them
    /// copy their Properties.Appearance onto the control whenever it changes. Some settings are
    /// read only once, when the control is created: ButtonEdit's buttons, ComboBoxEdit's
    /// DisableTextEditor, DateEdit's format and CheckEdit's AutoWidth. Changing them afterwards has
    /// no effect in this stub, unlike DevExpress, which applies them at once.
    /// </summary>
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public XtraForm() { Appearance = AppearanceObject.For(this); }
        public AppearanceObject Appearance { get; }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
    }

    /// <summary>Text editor over a TextBox; EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        private string _lastText = "";
        private bool _reverting;
        private readonly RepositoryItemTextEdit _properties;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties)
        {
            _properties = properties;
            _properties.Appearance.Changed += (s, e) => _properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get { return _properties; } }
        /// <summary>
        /// MenuManager is only stored in this stub, so no menu manager's context menu is attached,
        /// unlike DevExpress, where it supplies the editor's menus.
        /// </summary>
        public object MenuManager { get; set; }

        public object EditValue
        {
            // EditValue always reads back as the text string in this stub, unlike DevExpress's
            // TextEdit, which returns the object last assigned (null included) until the user
            // edits it.
            get { return Text; }
            set { Text = value == null || value == DBNull.Value ? "" : value.ToString(); }
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            if (_reverting) return;
            if (EditValueChanging != null)
            {
                ChangingEventArgs ce = new ChangingEventArgs(Text);
                EditValueChanging(this, ce);
                if (ce.Cancel)
                {
                    _reverting = true;
                    Text = _lastText;
                    _reverting = false;
                    return;
                }
            }
            _lastText = Text;
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLeave(EventArgs e) { base.OnLeave(e); _properties.RaiseLeave(this); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>Text editor with buttons (Properties.Buttons) that raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _shown = new List<Button>();

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit p) : base(p) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick;

        // ButtonClick for a button of Properties.Buttons, as a click on it raises it.
        private void RaiseButtonClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (Button b in _shown) Controls.Remove(b);
            _shown.Clear();
            foreach (EditorButton eb in Properties.Buttons)
            {
                if (!eb.Visible) continue;
                EditorButton target = eb;
                Button b = new Button { Dock = DockStyle.Right, Width = eb.Width > 0 ? eb.Width : 18, Text = eb.Caption, Image = eb.Image, Enabled = eb.Enabled, Cursor = Cursors.Default, TabStop = false };
                b.Click += (s, e) => RaiseButtonClick(target);
                _shown.Add(b);
                Controls.Add(b);
            }
        }
    }

    public class HyperLinkEdit : LinkLabel
    {
        private object _editValue;

        public HyperLinkEdit() { Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this); }

        public RepositoryItemHyperLinkEdit Properties { get; } = new RepositoryItemHyperLinkEdit();
        public object EditValue { get { return _editValue ?? Text; } set { _editValue = value; Text = value?.ToString() ?? ""; } }
        public event OpenLinkEventHandler OpenLink;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // Nothing opens the link after the event in this stub, unlike DevExpress, which starts
            // the link target when no handler sets Handled.
            OpenLink?.Invoke(this, new OpenLinkEventArgs());
        }
    }

    /// <summary>Combo box of plain items (Properties.Items); EditValue is the text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties.Items.BindTo(this);
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public object EditValue
        {
            get { return SelectedItem ?? (object)Text; }
            set
            {
                int i = value == null ? -1 : Properties.Items.IndexOf(value);
                if (i < 0 && value != null) for (int k = 0; k < Properties.Items.Count; k++) if (Properties.Items[k]?.ToString() == value.ToString()) i = k;
                if (i >= 0) SelectedIndex = i; else { SelectedIndex = -1; Text = value?.ToString() ?? ""; }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) DropDownStyle = ComboBoxStyle.DropDownList;
        }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Properties.RaiseLeave(this); }
    }

    /// <summary>Combo box of ImageComboBoxItems; shows descriptions, EditValue is the chosen item's value.
    /// It derives from ComboBoxEdit as DevExpress's does (handlers cast their sender to ComboBoxEdit).</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Items.BindTo(this);
            Properties.SortedChanged = v => Sorted = v;
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public new RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();

        // A value set before its item is added (designer code sets EditValue before Items) is
        // chosen once the control is created, as DevExpress shows the item of the value.
        private object pendingValue;

        public new object EditValue
        {
            // the value stands until an item is chosen, as DevExpress keeps a value no item holds
            get { return (SelectedItem as ImageComboBoxItem)?.Value ?? pendingValue; }
            set
            {
                ImageComboBoxItem i = Properties.Items.GetItem(value);
                if (i == null) SelectedIndex = -1; else base.SelectedItem = i;
                pendingValue = i == null ? value : null;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            pendingValue = null;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pendingValue != null && SelectedIndex < 0 && Properties.Items.GetItem(pendingValue) != null) EditValue = pendingValue;
        }

        public object Value { get { return EditValue; } set { EditValue = value; } }

        /// <summary>An index outside the items is ignored, as DevExpress's editor ignores it.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { if (value >= -1 && value < Items.Count) base.SelectedIndex = value; }
        }

        public new ImageComboBoxItem SelectedItem
        {
            get { return base.SelectedItem as ImageComboBoxItem; }
            set { if (value == null) SelectedIndex = -1; else base.SelectedItem = value; }
        }
    }

    /// <summary>Check box; Properties.Caption is its text, EditValue follows ValueChecked/ValueUnchecked.</summary>
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit _properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            _properties.Appearance.Changed += (s, e) => _properties.Appearance.ApplyTo(this);
            _properties.CaptionChanged = c => Text = c;
        }

        public RepositoryItemCheckEdit Properties { get { return _properties; } }
        public object EditValue
        {
            get { return _properties.ValueOf(CheckState); }
            set { CheckState = value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : _properties.CheckStateOf(value); }
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_properties.AutoWidth) AutoSize = true;
        }
    }

    /// <summary>Date editor over a DateTimePicker; DateTime and EditValue are its value.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit() { Format = DateTimePickerFormat.Short; }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public DateTime DateTime { get { return Value; } set { Value = Clamp(value); } }
        public object EditValue
        {
            get { return Value; }
            // A null or DBNull EditValue leaves the shown date unchanged in this stub, unlike
            // DevExpress's DateEdit, which clears the editor to its null value.
            set { if (value is DateTime) Value = Clamp((DateTime)value); else if (value != null && value != DBNull.Value) Value = Clamp(Convert.ToDateTime(value)); }
        }
        public event EventHandler EditValueChanged;

        private DateTime Clamp(DateTime d)
        {
            if (d < MinDate) return MinDate;
            if (d > MaxDate) return MaxDate;
            return d;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            string f = Properties.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(f)) f = Properties.EditMask;
            // A one-letter standard format such as "D" is skipped here, so the date stays in the
            // short pattern, unlike DevExpress, which formats with it.
            if (!string.IsNullOrEmpty(f) && f.Length > 1) { Format = DateTimePickerFormat.Custom; CustomFormat = f; }
        }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Number editor over a NumericUpDown; Properties.MinValue/MaxValue bound it.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Maximum = decimal.MaxValue; Minimum = decimal.MinValue; }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public object EditValue
        {
            get { return Value; }
            set { ApplyBounds(); Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value ?? 0))); }
        }
        private void ApplyBounds()
        {
            if (Properties.MaxValue > Properties.MinValue) { Minimum = Properties.MinValue; Maximum = Properties.MaxValue; }
        }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyBounds(); }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _mode = LabelAutoSizeMode.Default;

        public LabelControl() { AutoSize = true; Appearance = AppearanceObject.For(this); }

        public AppearanceObject Appearance { get; }
        public LabelAutoSizeMode AutoSizeMode { get { return _mode; } set { _mode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; } }

        private ToolTip _tip;
        private string _toolTip;
        /// <summary>Text shown when the mouse rests on the label.</summary>
        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; if (_tip == null) _tip = new ToolTip(); _tip.SetToolTip(this, value); }
        }
        /// <summary>
        /// BorderStyle is only stored and never drawn in this stub, unlike DevExpress, where it
        /// sets the label's border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = AppearanceObject.For(this); }

        public AppearanceObject Appearance { get; }
        /// <summary>
        /// ButtonStyle is only stored in this stub, unlike DevExpress, where it changes how the
        /// button is painted.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get { return TabStop; } set { TabStop = value; } }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they hold back
        /// layout and updates until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public PanelControl() { Appearance = AppearanceObject.For(this); }

        public AppearanceObject Appearance { get; }
        /// <summary>
        /// BorderStyle and LookAndFeel are only stored in this stub, unlike DevExpress, where they
        /// decide how the panel is painted.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Progress bar; Position and EditValue are its value within Properties.Minimum/Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        public int Position
        {
            get { return Value; }
            set
            {
                Minimum = Properties.Minimum;
                Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }
        }
        public object EditValue { get { return Position; } set { Position = Convert.ToInt32(value ?? 0); } }

    }

    /// <summary>Radio buttons built from Properties.Items; EditValue is the chosen item's value.</summary>
    public class RadioGroup : Panel
    {
        private readonly List<RadioButton> _buttons = new List<RadioButton>();
        private int _selected = -1;

        public RadioGroup()
        {
            Properties.Items.Changed = Rebuild;
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public int SelectedIndex
        {
            get { return _selected; }
            set
            {
                if (value >= Properties.Items.Count) value = -1;
                if (_selected == value) return;
                _selected = value;
                for (int i = 0; i < _buttons.Count; i++) _buttons[i].Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return _selected >= 0 && _selected < Properties.Items.Count ? Properties.Items[_selected].Value : null; }
            set
            {
                int idx = -1;
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, value) || (value != null && Properties.Items[i].Value?.ToString() == value.ToString())) { idx = i; break; }
                SelectedIndex = idx;
            }
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;

        private void Rebuild()
        {
            foreach (RadioButton b in _buttons) Controls.Remove(b);
            _buttons.Clear();
            int n = Properties.Items.Count;
            for (int i = 0; i < n; i++)
            {
                int index = i;
                RadioButton b = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, Checked = i == _selected };
                b.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) SelectedIndex = index; };
                _buttons.Add(b);
                Controls.Add(b);
            }
            if (_selected >= n) _selected = -1;
            PlaceButtons();
        }

        // Items side by side in Properties.Columns columns (all in one row when it is 0).
        private void PlaceButtons()
        {
            int n = _buttons.Count;
            int cols = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, n);
            int w = Math.Max(40, (Width - 8) / cols);
            int rows = (n + cols - 1) / Math.Max(1, cols);
            int h = rows > 0 ? Math.Max(20, (Height - 8) / rows) : 20;
            for (int i = 0; i < n; i++) _buttons[i].Location = new Point(4 + (i % cols) * w, 4 + (i / cols) * h);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); PlaceButtons(); }
    }

    /// <summary>The items of a CheckedListBoxControl, kept in step with the list it shows.</summary>
    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly CheckedListBoxControl _owner;
        internal readonly List<CheckedListBoxItem> List = new List<CheckedListBoxItem>();

        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { _owner = owner; }

        public CheckedListBoxItem this[int index] { get { return List[index]; } }
        public int Count { get { return List.Count; } }

        internal int Add(object item)
        {
            CheckedListBoxItem i = item as CheckedListBoxItem ?? new CheckedListBoxItem(item);
            List.Add(i);
            i.Owner = _owner;
            _owner.BaseItems.Add(i, i.CheckState);
            return List.Count - 1;
        }
        public void Add(object value, string description, CheckState checkState, bool enabled) { Add(new CheckedListBoxItem(value, description, checkState) { Enabled = enabled }); }
        public void AddRange(CheckedListBoxItem[] items) { foreach (CheckedListBoxItem i in items) Add(i); }
        public void Clear() { foreach (CheckedListBoxItem i in List) i.Owner = null; List.Clear(); _owner.BaseItems.Clear(); }
        internal int IndexOf(CheckedListBoxItem item) { return List.IndexOf(item); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>Checked list over a CheckedListBox; ItemCheck is raised after an item's state changes.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(this);
            Appearance = AppearanceObject.For(this);
        }

        internal ObjectCollection BaseItems { get { return base.Items; } }
        public new CheckedListBoxItemCollection Items { get; }
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// BorderStyle and HorzScrollStep are only stored in this stub, unlike DevExpress, where
        /// they set the list's border and horizontal scroll step.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public int HorzScrollStep { get; set; }
        public new event Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>The checked items, in list order.</summary>
        public List<CheckedListBoxItem> CheckedItems
        {
            get { return Items.List.FindAll(i => i.CheckState == CheckState.Checked); }
        }

        public void CheckAll() { foreach (CheckedListBoxItem i in Items.List.ToArray()) i.CheckState = CheckState.Checked; }
        public void UnCheckAll() { foreach (CheckedListBoxItem i in Items.List.ToArray()) i.CheckState = CheckState.Unchecked; }

        internal void SetItemState(CheckedListBoxItem item, CheckState state)
        {
            int index = Items.IndexOf(item);
            if (index < 0) { item.SetStateOnly(state); return; }
            SetItemCheckState(index, state);
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (ice.Index < 0 || ice.Index >= Items.Count) return;
            CheckedListBoxItem item = Items[ice.Index];
            if (item.CheckState == ice.NewValue) return;
            item.SetStateOnly(ice.NewValue);
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public ListBoxControl() { Appearance = AppearanceObject.For(this); }
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// ShowToolTipForTrimmedText is only stored in this stub, unlike DevExpress, where it shows
        /// a tooltip with the full text of a cut-off item.
        /// </summary>
        public DefaultBoolean ShowToolTipForTrimmedText { get; set; }
    }
}
