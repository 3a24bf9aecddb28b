// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// SkinButton and SkinPanel: controls that draw one of three images by mouse state.

using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>Image drawing shared by the skinned controls.</summary>
    internal static class SkinDraw
    {
        /// <summary>The image for a state, falling back to the lighter states when one is missing.</summary>
        public static Image ForState(ControlState state, Image normal, Image hover, Image down)
        {
            if (state == ControlState.Pressed && down != null)
            {
                return down;
            }
            if (state != ControlState.Normal && hover != null)
            {
                return hover;
            }
            return normal;
        }

        /// <summary>Draws an image into a rectangle the way Control.BackgroundImageLayout places it.</summary>
        public static void Layout(Graphics g, Image image, Rectangle bounds, ImageLayout layout)
        {
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Size size = image.Size;
            switch (layout)
            {
                case ImageLayout.Stretch:
                    g.DrawImage(image, bounds);
                    break;
                case ImageLayout.Center:
                    g.DrawImage(image, new Rectangle(
                        bounds.X + (bounds.Width - size.Width) / 2,
                        bounds.Y + (bounds.Height - size.Height) / 2,
                        size.Width, size.Height));
                    break;
                case ImageLayout.Zoom:
                    float scale = Math.Min((float)bounds.Width / size.Width, (float)bounds.Height / size.Height);
                    int w = (int)(size.Width * scale);
                    int h = (int)(size.Height * scale);
                    g.DrawImage(image, new Rectangle(bounds.X + (bounds.Width - w) / 2, bounds.Y + (bounds.Height - h) / 2, w, h));
                    break;
                case ImageLayout.Tile:
                    using (TextureBrush brush = new TextureBrush(image))
                    {
                        brush.TranslateTransform(bounds.X, bounds.Y);
                        g.FillRectangle(brush, bounds);
                    }
                    break;
                default:
                    g.DrawImage(image, new Rectangle(bounds.Location, size));
                    break;
            }
        }

        /// <summary>
        /// Draws an image stretched over a rectangle. With a border (nine-slice), the corners keep their
        /// size, the edges stretch along one side and the middle stretches both ways.
        /// </summary>
        public static void Stretch(Graphics g, Image image, Rectangle bounds, int border)
        {
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            int b = Math.Min(border, Math.Min(Math.Min(image.Width, image.Height), Math.Min(bounds.Width, bounds.Height)) / 2);
            if (b <= 0)
            {
                g.DrawImage(image, bounds);
                return;
            }
            int[] srcX = { 0, b, image.Width - b, image.Width };
            int[] srcY = { 0, b, image.Height - b, image.Height };
            int[] dstX = { bounds.Left, bounds.Left + b, bounds.Right - b, bounds.Right };
            int[] dstY = { bounds.Top, bounds.Top + b, bounds.Bottom - b, bounds.Bottom };
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    Rectangle dst = Rectangle.FromLTRB(dstX[col], dstY[row], dstX[col + 1], dstY[row + 1]);
                    Rectangle src = Rectangle.FromLTRB(srcX[col], srcY[row], srcX[col + 1], srcY[row + 1]);
                    if (dst.Width > 0 && dst.Height > 0 && src.Width > 0 && src.Height > 0)
                    {
                        g.DrawImage(image, dst, src, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        public static TextFormatFlags TextFlags(ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            switch (align)
            {
                case ContentAlignment.TopLeft: return flags | TextFormatFlags.Top | TextFormatFlags.Left;
                case ContentAlignment.TopCenter: return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight: return flags | TextFormatFlags.Top | TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                case ContentAlignment.MiddleRight: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                case ContentAlignment.BottomLeft: return flags | TextFormatFlags.Bottom | TextFormatFlags.Left;
                case ContentAlignment.BottomCenter: return flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                case ContentAlignment.BottomRight: return flags | TextFormatFlags.Bottom | TextFormatFlags.Right;
                default: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            }
        }
    }

    /// <summary>
    /// A Button that, with DrawType Img, draws NormlBack, MouseBack or DownBack by mouse state
    /// (Palace: nine-slice with Radius as the border), then its BackgroundImage and its Text.
    /// </summary>
    public class SkinButton : Button
    {
        private ControlState controlState = ControlState.Normal;
        private Image normlBack;
        private Image mouseBack;
        private Image downBack;

        public SkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set
            {
                if (controlState != value)
                {
                    controlState = value;
                    Invalidate();
                }
            }
        }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; Invalidate(); }
        }

        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; Invalidate(); }
        }

        public Image DownBack
        {
            get { return downBack; }
            set { downBack = value; Invalidate(); }
        }

        public DrawStyle DrawType { get; set; }

        public bool FadeGlow { get; set; }

        public bool IsEnabledDraw { get; set; }

        public bool Palace { get; set; }

        public int Radius { get; set; }

        public RoundStyle RoundStyle { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            ControlState = ControlState.Hover;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ControlState = ControlState.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ControlState = ControlState.Pressed;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (DrawType != DrawStyle.Img)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            Image back = SkinDraw.ForState(controlState, normlBack, mouseBack, downBack);
            if (back != null)
            {
                SkinDraw.Stretch(g, back, ClientRectangle, Palace ? Radius : 0);
                // The state image covers the background image painted beneath it: draw that again on top.
                SkinDraw.Layout(g, BackgroundImage, ClientRectangle, BackgroundImageLayout);
            }
            if (Image != null)
            {
                g.DrawImage(Image, new Rectangle(
                    (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height));
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Color color = Enabled ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, color, SkinDraw.TextFlags(TextAlign));
            }
        }
    }

    /// <summary>A Panel that draws NormlBack, MouseBack or DownBack stretched behind its children.</summary>
    public class SkinPanel : Panel
    {
        private ControlState controlState = ControlState.Normal;
        private Image normlBack;
        private Image mouseBack;
        private Image downBack;

        public SkinPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set
            {
                if (controlState != value)
                {
                    controlState = value;
                    Invalidate();
                }
            }
        }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; Invalidate(); }
        }

        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; Invalidate(); }
        }

        public Image DownBack
        {
            get { return downBack; }
            set { downBack = value; Invalidate(); }
        }

        public int Radius { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            ControlState = ControlState.Hover;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ControlState = ControlState.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ControlState = ControlState.Pressed;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            base.OnMouseUp(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SkinDraw.Stretch(e.Graphics, SkinDraw.ForState(controlState, normlBack, mouseBack, downBack), ClientRectangle, Radius);
        }
    }
}
