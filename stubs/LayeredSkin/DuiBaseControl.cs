// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// DuiBaseControl: a lightweight (windowless) control drawn by a LayeredListBox. It holds nested
// Controls, draws its BackColor / BackgroundImage, its own content and its Borders, and receives
// the mouse events the list box routes to it. Setting a visual property repaints the list box.

using System;
using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.Controls;

namespace LayeredSkin.DirectUI
{
    public class DuiBaseControl
    {
        private Point location;
        private Size size;
        private bool visible = true;
        private Color backColor = Color.Transparent;
        private Image backgroundImage;
        private ImageLayout backgroundImageLayout = ImageLayout.None;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this);
            Borders = new Borders(Changed);
        }

        public event EventHandler<MouseEventArgs> MouseClick;

        public event EventHandler<MouseEventArgs> MouseDoubleClick;

        public event EventHandler MouseEnter;

        public event EventHandler MouseLeave;

        public DuiControlCollection Controls { get; }

        /// <summary>The control this one was added to; null for an item of a LayeredListBox.</summary>
        public DuiBaseControl Parent { get; internal set; }

        public Borders Borders { get; }

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The cursor shown over this control; null shows the parent's.</summary>
        public Cursor Cursor { get; set; }

        /// <summary>Position in the parent; for a list box item, set by the list box's layout.</summary>
        public Point Location { get { return location; } set { Set(ref location, value); } }

        public Size Size { get { return size; } set { Set(ref size, value); } }

        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }

        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }

        public bool Visible { get { return visible; } set { Set(ref visible, value); } }

        public Color BackColor { get { return backColor; } set { Set(ref backColor, value); } }

        public Image BackgroundImage { get { return backgroundImage; } set { Set(ref backgroundImage, value); } }

        public ImageLayout BackgroundImageLayout { get { return backgroundImageLayout; } set { Set(ref backgroundImageLayout, value); } }

        /// <summary>The list box this item was added to (set on items only; children find it through Parent).</summary>
        internal LayeredListBox ListBox { get; set; }

        internal LayeredListBox Host
        {
            get
            {
                DuiBaseControl root = this;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                return root.ListBox;
            }
        }

        /// <summary>Moves a list box item without asking for a new layout (the layout itself calls this).</summary>
        internal void Place(Point p)
        {
            location = p;
        }

        internal void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        internal void Changed()
        {
            LayeredListBox host = Host;
            if (host != null)
            {
                host.ContentChanged();
            }
        }

        /// <summary>Draws the background, the content and the borders; the list box then draws the children.</summary>
        internal void Paint(Graphics g)
        {
            Rectangle r = new Rectangle(Point.Empty, size);
            if (backColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    g.FillRectangle(brush, r);
                }
            }
            DrawImage(g, backgroundImage, r, backgroundImageLayout);
            PaintContent(g);
            Borders.Draw(g, r);
        }

        /// <summary>The text or image of a subclass, drawn in the control's own coordinates.</summary>
        internal virtual void PaintContent(Graphics g)
        {
        }

        internal bool HasClickHandler(bool doubleClick)
        {
            return (doubleClick ? MouseDoubleClick : MouseClick) != null;
        }

        internal void RaiseClick(bool doubleClick, MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> handler = doubleClick ? MouseDoubleClick : MouseClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseMouseEnter()
        {
            MouseEnter?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseMouseLeave()
        {
            MouseLeave?.Invoke(this, EventArgs.Empty);
        }

        internal static void DrawImage(Graphics g, Image image, Rectangle r, ImageLayout layout)
        {
            if (image == null || r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            switch (layout)
            {
                case ImageLayout.Stretch:
                    g.DrawImage(image, r);
                    break;
                case ImageLayout.Center:
                    g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                case ImageLayout.Zoom:
                    float scale = Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height);
                    float w = image.Width * scale;
                    float h = image.Height * scale;
                    g.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
                    break;
                default:
                    g.DrawImage(image, r.X, r.Y, image.Width, image.Height);
                    break;
            }
        }
    }
}
