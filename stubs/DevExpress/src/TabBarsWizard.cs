// Stand-in for DevExpress (DevExpress.XtraTab, DevExpress.XtraBars, DevExpress.XtraWizard and
// DevExpress.XtraWaitForm), written from its callers in this repository: only the members they use.
// XtraTabControl is a TabControl, PopupMenu a ContextMenuStrip, WizardControl a panel of pages
// with Back/Next/Cancel/Finish buttons, ProgressPanel a panel of two labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders }

    public class TabPageChangedEventArgs : EventArgs
    {
        internal TabPageChangedEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// Unlike DevExpress's, these arguments carry no Cancel, so a SelectedPageChanging handler
    /// cannot stop the change in this stub.
    /// </summary>
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        internal TabPageChangingEventArgs(XtraTabPage page) : base(page) { }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>A page; PageVisible false takes it out of the tab strip but keeps it in TabPages.</summary>
    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;
        internal XtraTabControl Owner;

        public DefaultBoolean ShowCloseButton { get; set; }

        public bool PageVisible
        {
            get { return _pageVisible; }
            set { if (_pageVisible == value) return; _pageVisible = value; Owner?.ShowPage(this, value); }
        }
    }

    public class XtraTabPageCollection
    {
        private readonly XtraTabControl _owner;
        internal readonly List<XtraTabPage> List = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }

        public XtraTabPage this[int index] { get { return List[index]; } }
        public int Count { get { return List.Count; } }

        public void Add(XtraTabPage page) { Insert(List.Count, page); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        internal void Insert(int index, XtraTabPage page)
        {
            if (List.Contains(page)) return;
            List.Insert(Math.Min(index, List.Count), page);
            page.Owner = _owner;
            if (page.PageVisible) _owner.ShowPage(page, true);
        }
        internal void Remove(XtraTabPage page)
        {
            if (!List.Remove(page)) return;
            _owner.BasePages.Remove(page);
            page.Owner = null;
        }
        public void RemoveAt(int index) { Remove(List[index]); }
        internal int IndexOf(XtraTabPage page) { return List.IndexOf(page); }
        internal void Adopt(XtraTabPage page) { if (!List.Contains(page)) { List.Add(page); page.Owner = _owner; } }
    }

    /// <summary>Tabs over a TabControl; SelectedPageChanging may cancel a change, SelectedPageChanged follows it.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _current;
        private DefaultBoolean _showHeader = DefaultBoolean.Default;
        private bool _changing;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            Appearance = AppearanceObject.For(this);
        }

        internal TabPageCollection BasePages { get { return base.TabPages; } }
        public new XtraTabPageCollection TabPages { get; }
        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        /// <summary>
        /// ClosePageButtonShowMode here, like ShowCloseButton on a page, is only stored: this stub
        /// draws no close buttons, unlike DevExpress.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DefaultBoolean ShowTabHeader
        {
            get { return _showHeader; }
            set
            {
                _showHeader = value;
                // Only False changes anything: the tabs turn into flat buttons one pixel high, and
                // setting True or Default afterwards leaves them so, whereas DevExpress shows the
                // headers again.
                if (value == DefaultBoolean.False) { base.Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
            }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage ?? _current; }
            set
            {
                if (value == null || value == SelectedTabPage && value == _current) return;
                if (!value.PageVisible) return;
                RaiseChanging(value);
                _changing = true;
                try { base.SelectedTab = value; } finally { _changing = false; }
                RaiseChanged(value);
            }
        }

        public new int SelectedIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        private void RaiseChanging(XtraTabPage page)
        {
            if (page != _current) SelectedPageChanging?.Invoke(this, new TabPageChangingEventArgs(page));
        }

        private void RaiseChanged(XtraTabPage page)
        {
            if (page == _current) return;
            _current = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
        }

        internal void ShowPage(XtraTabPage page, bool show)
        {
            if (!show) { base.TabPages.Remove(page); return; }
            if (base.TabPages.Contains(page)) return;
            int pos = 0;
            foreach (XtraTabPage p in TabPages.List) { if (p == page) break; if (base.TabPages.Contains(p)) pos++; }
            base.TabPages.Insert(Math.Min(pos, base.TabPages.Count), page);
            if (_current == null && base.TabPages.Count == 1) _current = page;
            if (_current == page && base.SelectedTab != page)
            {
                _changing = true;
                try { base.SelectedTab = page; } finally { _changing = false; }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage p = e.Control as XtraTabPage;
            if (p != null) TabPages.Adopt(p);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (!_changing && e.TabPage is XtraTabPage) RaiseChanging((XtraTabPage)e.TabPage);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_changing && base.SelectedTab is XtraTabPage) RaiseChanged((XtraTabPage)base.SelectedTab);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>
    /// DevExpress's arguments give the clicked Item and Link; these carry nothing, so a handler can
    /// tell the item only by the sender, which PerformClick sets to the item.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs() { }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Id { get; set; }
        public event ItemClickEventHandler ItemClick;

        // ItemClick, as a click on the item's menu entry raises it.
        internal void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs()); }
    }

    public class BarButtonItem : BarItem { }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
    }

    public class BarDockControl : Control
    {
    }

    public class BarDockControls : Collection<BarDockControl> { }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        public Control Form { get; set; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        internal BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (LinkPersistInfo l in links) Add(l); }
    }

    /// <summary>A pop-up menu of bar items, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        /// <summary>
        /// Manager is not used here, though DevExpress needs it to show the menu; each call builds
        /// a new ContextMenuStrip from the items' captions, so only Caption and ItemClick of a bar
        /// item take effect.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (LinkPersistInfo l in LinksPersistInfo)
            {
                BarItem item = l.Item;
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Caption);
                mi.Click += (s, e) => item.PerformClick();
                menu.Items.Add(mi);
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraWizard
{
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        internal WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class BaseWizardPage : Panel
    {
        public bool AllowBack { get; set; } = true;
        public bool AllowNext { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public string DescriptionText { get; set; }
    }

    public class WizardPage : BaseWizardPage { }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        // The designer adds the pages to Controls first (in z-order); AddRange then sets the page order.
        public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage p in pages) { Remove(p); Add(p); } }
    }

    public class WizardAppearanceCollection
    {
        public AppearanceObject Page { get; } = new AppearanceObject();
        public AppearanceObject PageTitle { get; } = new AppearanceObject();
    }

    /// <summary>Pages shown one at a time, with Back/Next/Cancel/Finish buttons that raise the click events.</summary>
    public class WizardControl : Panel, ISupportInitialize
    {
        private BaseWizardPage _selected;
        // Back, Next and Cancel in the bottom right corner, in front of the wizard's own controls, which
        // may use the rest of the bottom row; the pages end where the buttons' row begins.
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(0, 3, 8, 0) };
        private readonly Button _prev = new Button { Text = "< Back", Width = 80 };
        private readonly Button _next = new Button { Text = "Next >", Width = 80 };
        private readonly Button _cancel = new Button { Text = "Cancel", Width = 80 };

        public WizardControl()
        {
            _buttons.Controls.AddRange(new Control[] { _cancel, _next, _prev });
            Controls.Add(_buttons);
            _prev.Click += (s, e) => PerformPrev();
            _next.Click += (s, e) => PerformNext();
            _cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
        }

        public WizardPageCollection Pages { get; } = new WizardPageCollection();
        public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public string NextText { get { return _next.Text; } set { _next.Text = value; } }
        public string PreviousText { get { return _prev.Text; } set { _prev.Text = value; } }
        public string CancelText { get { return _cancel.Text; } set { _cancel.Text = value; } }
        public string FinishText { get; set; } = "Finish";

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public BaseWizardPage SelectedPage
        {
            get { return _selected ?? Pages.FirstOrDefault(); }
            set
            {
                _selected = value;
                foreach (BaseWizardPage p in Pages) p.Visible = p == value;
                if (value != null) value.BringToFront();
                UpdateButtons();
            }
        }

        private bool IsLast { get { return Pages.Count > 0 && Pages.IndexOf(SelectedPage) == Pages.Count - 1; } }

        private void UpdateButtons()
        {
            BaseWizardPage p = SelectedPage;
            if (p == null) return;
            _prev.Enabled = p.AllowBack && Pages.IndexOf(p) > 0;
            _next.Enabled = IsLast || p.AllowNext;
            _next.Text = IsLast ? FinishText : NextText;
            _cancel.Enabled = p.AllowCancel;
        }

        // Next, or Finish on the last page.
        private void PerformNext()
        {
            if (IsLast) { FinishClick?.Invoke(this, new CancelEventArgs()); return; }
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(SelectedPage);
            NextClick?.Invoke(this, e);
            // Moves on from the page now selected (the handler may have moved it); the last page stays.
            int i = Pages.IndexOf(SelectedPage);
            if (!e.Handled && i < Pages.Count - 1) SelectedPage = Pages[i + 1];
        }

        private void PerformPrev()
        {
            int i = Pages.IndexOf(SelectedPage);
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(SelectedPage);
            PrevClick?.Invoke(this, e);
            if (!e.Handled && i > 0) SelectedPage = Pages[i - 1];
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BaseWizardPage p = e.Control as BaseWizardPage;
            if (p == null) return;
            if (!Pages.Contains(p)) Pages.Add(p);
            p.Visible = p == SelectedPage;
            if (p.Visible) p.BringToFront();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = _buttons.PreferredSize.Width;
            _buttons.SetBounds(ClientSize.Width - width, ClientSize.Height - _buttons.Height, width, _buttons.Height);
            foreach (BaseWizardPage p in Pages) p.SetBounds(0, 0, ClientSize.Width, _buttons.Top);
        }

        public void BeginInit() { }
        public void EndInit() { SelectedPage = SelectedPage; }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A "please wait" panel: caption over description.</summary>
    public class ProgressPanel : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly Label _description = new Label { Dock = DockStyle.Fill, AutoSize = false };

        public ProgressPanel()
        {
            Controls.Add(_description);
            Controls.Add(_caption);
            Appearance = AppearanceObject.For(this);
            AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(_caption);
            AppearanceDescription.Changed += (s, e) => AppearanceDescription.ApplyTo(_description);
        }

        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle { get; set; }
        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
    }
}
