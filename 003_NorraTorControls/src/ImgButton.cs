/*
 * A picture button whose look depends on three states: selected beats hovered, which beats normal.
 * The states apply to both the stretched background image and an optional left icon. Mouse enter
 * and leave set hover; ThisControlSelected sets selected. Both go through UpdateLook, which picks
 * BackgroundImage and ForeColor and asks for a repaint. OnPaint then draws the icon and the text
 * over the background. A click raises ControlSelected but does not change the selected state
 * itself, so the handler decides which button is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// The handler receives only the sender, with no event arguments.
    /// </summary>
    public delegate void ControlSelectedEventHandler(object sender);

    /// <summary>
    /// A picture button of the client's menus: a body image (normal, hovered, selected), an
    /// optional left icon and a text. A click raises ControlSelected; whoever handles it sets
    /// ThisControlSelected, which switches to the selected image and colour.
    /// </summary>
    public class ImgButton : UserControl
    {
        /// <summary>
        /// Each state image may be null. UpdateLook then falls back to the next state down, and
        /// finally to bodyImage.
        /// </summary>
        private Image bodyImage;
        private Image bodyImageMove;
        private Image bodyImageSelected;
        private Image leftImage;
        private Image leftImageMove;
        private Image leftImageSelected;
        /// <summary>
        /// While null, MainFont returns the control's own Font.
        /// </summary>
        private Font mainFont;
        private Color mainForeColor = Color.Black;
        private Color mainForeColorSelected = Color.Black;
        private string mainText = string.Empty;
        private ContentAlignment mainTextAlignment = ContentAlignment.MiddleCenter;
        /// <summary>
        /// This is the x offset where the left icon, or the text if there is no icon, starts.
        /// </summary>
        private int mainTextPaddingLeft;
        private bool selected;
        /// <summary>
        /// Set only by OnMouseEnter and OnMouseLeave.
        /// </summary>
        private bool hover;

        public event ControlSelectedEventHandler ControlSelected;

        public ImgButton()
        {
            // SupportsTransparentBackColor must be set before the next line, because WinForms
            // rejects a transparent BackColor on a control without it. Double buffering avoids
            // flicker when the look changes on hover.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            // The body images are shown as BackgroundImage and stretched to the control size.
            BackgroundImageLayout = ImageLayout.Stretch;
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Body image setters call UpdateLook because BackgroundImage is chosen there. Left image
        /// setters only Invalidate, because OnPaint chooses the icon on each paint.
        /// </summary>
        public Image BodyImage { get { return bodyImage; } set { bodyImage = value; UpdateLook(); } }
        public Image BodyImage_Move { get { return bodyImageMove; } set { bodyImageMove = value; UpdateLook(); } }
        public Image BodyImage_Selected { get { return bodyImageSelected; } set { bodyImageSelected = value; UpdateLook(); } }
        public Image LeftImage { get { return leftImage; } set { leftImage = value; Invalidate(); } }
        public Image LeftImage_Move { get { return leftImageMove; } set { leftImageMove = value; Invalidate(); } }
        public Image LeftImage_Selected { get { return leftImageSelected; } set { leftImageSelected = value; Invalidate(); } }

        public Size ControlSize
        {
            get { return Size; }
            set { Size = value; }
        }

        public Font MainFont { get { return mainFont ?? Font; } set { mainFont = value; Invalidate(); } }
        /// <summary>
        /// Colour setters call UpdateLook, since that is where ForeColor is chosen from the
        /// selected state.
        /// </summary>
        public Color MainForeColor { get { return mainForeColor; } set { mainForeColor = value; UpdateLook(); } }
        public Color MainForeColor_Selected { get { return mainForeColorSelected; } set { mainForeColorSelected = value; UpdateLook(); } }
        /// <summary>
        /// A null value is stored as empty, so OnPaint's Length check never meets null.
        /// </summary>
        public string MainText { get { return mainText; } set { mainText = value ?? string.Empty; Invalidate(); } }
        public ContentAlignment MainTextAlignment { get { return mainTextAlignment; } set { mainTextAlignment = value; Invalidate(); } }
        public int MainTextPaddingLeft { get { return mainTextPaddingLeft; } set { mainTextPaddingLeft = value; Invalidate(); } }

        /// <summary>
        /// Whether the button shows as selected.
        /// </summary>
        public bool ThisControlSelected
        {
            get { return selected; }
            // Setting this raises no event. It only switches the image and colour.
            set { selected = value; UpdateLook(); }
        }

        /// <summary>
        /// The body image shown now: selected, hovered or normal.
        /// </summary>
        private void UpdateLook()
        {
            // A selected button with no selected image falls through to the hover image while the
            // mouse is over it, and otherwise to the normal image.
            if (selected && bodyImageSelected != null)
                BackgroundImage = bodyImageSelected;
            else if (hover && bodyImageMove != null)
                BackgroundImage = bodyImageMove;
            else
                BackgroundImage = bodyImage;
            // OnPaint draws the text in ForeColor, so the colour chosen here is the one painted.
            ForeColor = selected ? mainForeColorSelected : mainForeColor;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            UpdateLook();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            UpdateLook();
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Base Click handlers run before ControlSelected. A disabled button raises no
            // ControlSelected.
            base.OnClick(e);
            if (Enabled && ControlSelected != null)
            {
                ControlSelected(this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = mainTextPaddingLeft;
            // The icon uses the same selected, hover, normal priority as the body image.
            Image left = selected && leftImageSelected != null ? leftImageSelected : (hover && leftImageMove != null ? leftImageMove : leftImage);
            if (left != null)
            {
                // The icon is centred vertically at its natural size. For example, with Height 40
                // and a 16-pixel icon, y is 12. With padding 5, the text then starts at x = 5 + 16
                // + 2 = 23.
                e.Graphics.DrawImage(left, x, (Height - left.Height) / 2, left.Width, left.Height);
                x += left.Width + 2;
            }
            if (mainText.Length > 0)
            {
                // The width is clamped at 0 for the case where padding and icon are wider than the
                // control.
                Rectangle r = new Rectangle(x, 0, Math.Max(0, Width - x), Height);
                TextRenderer.DrawText(e.Graphics, mainText, MainFont, r, ForeColor, ToTextFormat(mainTextAlignment));
            }
        }

        /// <summary>
        /// MiddleCenter and any value not listed use the default branch. Every case keeps the text
        /// on one line, with an ellipsis if it is cut.
        /// </summary>
        private static TextFormatFlags ToTextFormat(ContentAlignment a)
        {
            TextFormatFlags f = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            switch (a)
            {
                case ContentAlignment.TopLeft: return f | TextFormatFlags.Top | TextFormatFlags.Left;
                case ContentAlignment.TopCenter: return f | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight: return f | TextFormatFlags.Top | TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft: return f | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                case ContentAlignment.MiddleRight: return f | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case ContentAlignment.BottomLeft: return f | TextFormatFlags.Bottom | TextFormatFlags.Left;
                case ContentAlignment.BottomCenter: return f | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.BottomRight: return f | TextFormatFlags.Bottom | TextFormatFlags.Right;
                default: return f | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            }
        }
    }
}
