// Stand-in for DevExpress (DevExpress.XtraEditors.Controls: items, editor buttons, enums and event
// arguments of the editors), written from its callers in this repository: only the members they use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Down, Up, Left, Right, Close, OK, Delete, Plus, Minus, DropDown, Clear, Search }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ProgressViewStyle { Broken, Solid }

    /// <summary>A button of a ButtonEdit or combo box.</summary>
    public class EditorButton
    {
        /// <summary>
        /// This stub sets Kind to Ellipsis for a button made without arguments; DevExpress gives
        /// such a button the Glyph kind.
        /// </summary>
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            // The shortcut, appearance, superTip and enableImageTransparency arguments are dropped
            // here; DevExpress keeps each of them on the button.
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageLocation = imageLocation; Image = image; ToolTip = toolTip; Tag = tag;
        }

        internal ButtonPredefines Kind { get; set; }
        internal string Caption { get; set; } = "";
        internal int Width { get; set; } = -1;
        internal bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        internal bool IsLeft { get; set; }
        internal ImageLocation ImageLocation { get; set; }
        internal Image Image { get; set; }
        internal string ToolTip { get; set; }
        internal object Tag { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
    }

    /// <summary>An item of a list: a value shown as its description.</summary>
    public class ListBoxItem
    {
        internal ListBoxItem() { }
        internal ListBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return Value?.ToString() ?? ""; }
    }

    public class ComboBoxItem
    {
        internal ComboBoxItem() { }
        internal ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return Value?.ToString() ?? ""; }
    }

    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) : this(value?.ToString(), value, -1) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, null, imageIndex) { }
        public ImageComboBoxItem(string description, object value, int imageIndex)
        { Description = description; Value = value; ImageIndex = imageIndex; }

        internal string Description { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description ?? ""; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        internal object Value { get; set; }
        internal string Description { get; set; }
        public override string ToString() { return Description ?? ""; }
    }

    /// <summary>An item of a CheckedListBoxControl; setting CheckState checks it in its list.</summary>
    public class CheckedListBoxItem : ListBoxItem
    {
        private CheckState _state;
        internal CheckedListBoxControl Owner;

        public CheckedListBoxItem() { }
        internal CheckedListBoxItem(object value) : base(value) { }
        public CheckedListBoxItem(object value, string description) : base(value) { Description = description; }
        internal CheckedListBoxItem(object value, string description, CheckState state) : this(value, description) { _state = state; }

        public string Description { get; set; }
        internal bool Enabled { get; set; } = true;
        public CheckState CheckState
        {
            get { return _state; }
            set
            {
                if (Owner != null) Owner.SetItemState(this, value);
                else _state = value;
            }
        }
        internal void SetStateOnly(CheckState s) { _state = s; }
        public override string ToString() { return Description ?? Value?.ToString() ?? ""; }
    }

    // event arguments and handlers

    public class ChangingEventArgs : CancelEventArgs
    {
        internal ChangingEventArgs(object newValue) { NewValue = newValue; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        /// <summary>
        /// The arguments carry no members in this stub; DevExpress link arguments also expose the
        /// edit value and a Handled flag.
        /// </summary>
        internal OpenLinkEventArgs() { }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        internal ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        internal QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; }
        public object CheckState { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class QueryValueByCheckStateEventArgs : EventArgs
    {
        internal QueryValueByCheckStateEventArgs(CheckState state) { CheckState = state; }
        public CheckState CheckState { get; }
    }
    public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);

    /// <summary>Texts of the editors: the active localizer.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();
    }
}
