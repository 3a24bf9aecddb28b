// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// CCSkinMain: a borderless Form that draws its own caption: the Back image, the title, the
// close / maximize / minimize boxes and the SysButtonItems, and raises SysBottomClick.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinClass
{
    /// <summary>An extra button drawn in a CCSkinMain caption, left of the control boxes.</summary>
    public class CmSysButton
    {
        private Rectangle bounds;

        public string Name { get; set; }

        public string ToolTip { get; set; }

        public Form OwnerForm { get; set; }

        public ControlBoxState BoxState { get; set; }

        public Image SysButtonNorml { get; set; }

        public Image SysButtonMouse { get; set; }

        public Image SysButtonDown { get; set; }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; }
        }

        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; }
        }
    }

    /// <summary>Arguments of CCSkinMain.SysBottomClick: the caption button that was clicked.</summary>
    public class SysButtonEventArgs : EventArgs
    {
        public SysButtonEventArgs(CmSysButton sysButton)
        {
            SysButton = sysButton;
        }

        public CmSysButton SysButton { get; private set; }
    }
}

namespace CCWin
{
    public class CCSkinMain : Form
    {
        private enum BoxKind
        {
            Close,
            Max,
            Mini,
            Sys
        }

        /// <summary>One button of the caption, placed by LayoutBoxes.</summary>
        private class CaptionBox
        {
            public BoxKind Kind;
            public CmSysButton SysButton;
            public Rectangle Bounds;
        }

        private readonly List<CmSysButton> sysButtonItems = new List<CmSysButton>();
        private readonly ToolTip toolTip = new ToolTip();
        private CaptionBox hoverBox;
        private CaptionBox downBox;
        private bool dragging;
        private Point dragStart;
        private Point dragLocation;
        private int captionHeight = 24;
        private Image back;

        public CCSkinMain()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            CaptionFont = SystemFonts.CaptionFont;
            TitleColor = Color.Black;
            CloseBoxSize = new Size(16, 16);
            MaxSize = new Size(16, 16);
            MiniSize = new Size(16, 16);
        }

        /// <summary>Raised when one of the SysButtonItems is clicked; e.SysButton is that item.</summary>
        public event EventHandler<SysButtonEventArgs> SysBottomClick;

        public List<CmSysButton> SysButtonItems
        {
            get { return sysButtonItems; }
        }

        /// <summary>The caption's background image, stretched over the caption.</summary>
        public Image Back
        {
            get { return back; }
            set { back = value; Invalidate(); }
        }

        public int CaptionHeight
        {
            get { return captionHeight; }
            set
            {
                captionHeight = value;
                PerformLayout();
                Invalidate();
            }
        }

        public Font CaptionFont { get; set; }

        public Color TitleColor { get; set; }

        public Point TitleOffset { get; set; }

        public TitleType EffectCaption { get; set; }

        public int EffectWidth { get; set; }

        public bool ShowDrawIcon { get; set; }

        public bool BackLayout { get; set; }

        public bool BackShade { get; set; }

        public bool DropBack { get; set; }

        public bool Shadow { get; set; }

        public int ShadowWidth { get; set; }

        public int Radius { get; set; }

        public RoundStyle RoundStyle { get; set; }

        /// <summary>Distance of the close box from the caption's top right corner.</summary>
        public Point ControlBoxOffset { get; set; }

        /// <summary>Gap between neighbouring caption buttons.</summary>
        public int ControlBoxSpace { get; set; }

        public Size CloseBoxSize { get; set; }

        public Image CloseNormlBack { get; set; }

        public Image CloseMouseBack { get; set; }

        public Image CloseDownBack { get; set; }

        public Size MaxSize { get; set; }

        public Image MaxNormlBack { get; set; }

        public Image MaxMouseBack { get; set; }

        public Image MaxDownBack { get; set; }

        public Image RestoreNormlBack { get; set; }

        public Image RestoreMouseBack { get; set; }

        public Image RestoreDownBack { get; set; }

        public Size MiniSize { get; set; }

        public Image MiniNormlBack { get; set; }

        public Image MiniMouseBack { get; set; }

        public Image MiniDownBack { get; set; }

        /// <summary>Docked children go below the caption, inside a one-pixel border.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Size client = ClientSize;
                Padding padding = Padding;
                int left = 1 + Math.Max(0, padding.Left);
                int top = captionHeight + 1 + Math.Max(0, padding.Top);
                int right = 1 + Math.Max(0, padding.Right);
                int bottom = 1 + Math.Max(0, padding.Bottom);
                return new Rectangle(left, top, Math.Max(0, client.Width - left - right), Math.Max(0, client.Height - top - bottom));
            }
        }

        /// <summary>
        /// Places the caption buttons from the right: the close box ControlBoxOffset from the corner,
        /// then maximize and minimize (when the form allows them), then the SysButtonItems.
        /// </summary>
        private List<CaptionBox> LayoutBoxes()
        {
            List<CaptionBox> boxes = new List<CaptionBox>();
            if (!ControlBox)
            {
                return boxes;
            }
            int right = ClientSize.Width - ControlBoxOffset.X;
            int top = ControlBoxOffset.Y;
            AddBox(boxes, BoxKind.Close, null, CloseBoxSize, ref right, top);
            if (MaximizeBox)
            {
                AddBox(boxes, BoxKind.Max, null, MaxSize, ref right, top);
            }
            if (MinimizeBox)
            {
                AddBox(boxes, BoxKind.Mini, null, MiniSize, ref right, top);
            }
            foreach (CmSysButton item in sysButtonItems)
            {
                CaptionBox box = AddBox(boxes, BoxKind.Sys, item, item.Size, ref right, top);
                item.Bounds = box.Bounds;
            }
            return boxes;
        }

        private CaptionBox AddBox(List<CaptionBox> boxes, BoxKind kind, CmSysButton item, Size size, ref int right, int top)
        {
            CaptionBox box = new CaptionBox();
            box.Kind = kind;
            box.SysButton = item;
            box.Bounds = new Rectangle(right - size.Width, top, size.Width, size.Height);
            right = box.Bounds.Left - ControlBoxSpace;
            boxes.Add(box);
            return box;
        }

        private CaptionBox HitTest(Point point)
        {
            foreach (CaptionBox box in LayoutBoxes())
            {
                if (box.Bounds.Contains(point))
                {
                    return box;
                }
            }
            return null;
        }

        private static bool SameBox(CaptionBox a, CaptionBox b)
        {
            return a != null && b != null && a.Kind == b.Kind && a.SysButton == b.SysButton;
        }

        private Image BoxImage(CaptionBox box)
        {
            ControlBoxState state = ControlBoxState.Normal;
            if (SameBox(box, downBox))
            {
                state = ControlBoxState.Pressed;
            }
            else if (SameBox(box, hoverBox))
            {
                state = ControlBoxState.Hover;
            }
            if (box.SysButton != null)
            {
                box.SysButton.BoxState = state;
            }
            switch (box.Kind)
            {
                case BoxKind.Close:
                    return PickImage(state, CloseNormlBack, CloseMouseBack, CloseDownBack);
                case BoxKind.Max:
                    return WindowState == FormWindowState.Maximized
                        ? PickImage(state, RestoreNormlBack, RestoreMouseBack, RestoreDownBack)
                        : PickImage(state, MaxNormlBack, MaxMouseBack, MaxDownBack);
                case BoxKind.Mini:
                    return PickImage(state, MiniNormlBack, MiniMouseBack, MiniDownBack);
                default:
                    return PickImage(state, box.SysButton.SysButtonNorml, box.SysButton.SysButtonMouse, box.SysButton.SysButtonDown);
            }
        }

        private static Image PickImage(ControlBoxState state, Image normal, Image hover, Image down)
        {
            if (state == ControlBoxState.Pressed && down != null)
            {
                return down;
            }
            if (state != ControlBoxState.Normal && hover != null)
            {
                return hover;
            }
            return normal;
        }

        private void InvalidateCaption()
        {
            Invalidate(new Rectangle(0, 0, ClientSize.Width, captionHeight));
        }

        // Under Mono's X11 driver a Hide()/Show() of the form from inside its own Load handler waits for a
        // map notice that never comes; the form is being shown anyway, so those calls are let through as no-ops.
        private bool loading;

        protected override void OnLoad(EventArgs e)
        {
            loading = true;
            try
            {
                base.OnLoad(e);
            }
            finally
            {
                loading = false;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            if (!loading)
            {
                base.SetVisibleCore(value);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (back != null)
            {
                e.Graphics.DrawImage(back, new Rectangle(0, 0, ClientSize.Width, captionHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int x = 6 + TitleOffset.X;
            if (ShowDrawIcon && Icon != null)
            {
                g.DrawIcon(Icon, new Rectangle(x, (captionHeight - 16) / 2, 16, 16));
                x += 20;
            }
            if (EffectCaption != TitleType.None && !string.IsNullOrEmpty(Text))
            {
                Rectangle titleRect = new Rectangle(x, TitleOffset.Y, Math.Max(0, ClientSize.Width - x), captionHeight);
                TextRenderer.DrawText(g, Text, CaptionFont ?? Font, titleRect, TitleColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            foreach (CaptionBox box in LayoutBoxes())
            {
                Image image = BoxImage(box);
                if (image != null)
                {
                    g.DrawImage(image, box.Bounds);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                Point now = PointToScreen(e.Location);
                Location = new Point(dragLocation.X + now.X - dragStart.X, dragLocation.Y + now.Y - dragStart.Y);
            }
            else
            {
                CaptionBox box = HitTest(e.Location);
                if (!SameBox(box, hoverBox))
                {
                    hoverBox = box;
                    toolTip.Hide(this);
                    if (box != null && box.SysButton != null && !string.IsNullOrEmpty(box.SysButton.ToolTip))
                    {
                        toolTip.Show(box.SysButton.ToolTip, this, box.Bounds.Left, box.Bounds.Bottom + 2, 3000);
                    }
                    InvalidateCaption();
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (hoverBox != null)
            {
                hoverBox = null;
                toolTip.Hide(this);
                InvalidateCaption();
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                downBox = HitTest(e.Location);
                if (downBox != null)
                {
                    InvalidateCaption();
                }
                else if (e.Y < captionHeight && WindowState == FormWindowState.Normal)
                {
                    dragging = true;
                    dragStart = PointToScreen(e.Location);
                    dragLocation = Location;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            CaptionBox pressed = downBox;
            downBox = null;
            dragging = false;
            if (pressed != null)
            {
                InvalidateCaption();
                if (e.Button == MouseButtons.Left && SameBox(pressed, HitTest(e.Location)))
                {
                    ClickBox(pressed);
                }
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Y < captionHeight && MaximizeBox && HitTest(e.Location) == null)
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
            base.OnMouseDoubleClick(e);
        }

        private void ClickBox(CaptionBox box)
        {
            switch (box.Kind)
            {
                case BoxKind.Close:
                    Close();
                    break;
                case BoxKind.Max:
                    WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                    break;
                case BoxKind.Mini:
                    WindowState = FormWindowState.Minimized;
                    break;
                default:
                    OnSysBottomClick(new SysButtonEventArgs(box.SysButton));
                    break;
            }
        }

        private void OnSysBottomClick(SysButtonEventArgs e)
        {
            EventHandler<SysButtonEventArgs> handler = SysBottomClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
