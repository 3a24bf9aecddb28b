// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// Borders: the four edges (width and colour each) that LayeredPanel, LayeredLabel,
// LayeredListBox and every DuiBaseControl draw inside their bounds.

using System;
using System.Drawing;

namespace LayeredSkin
{
    /// <summary>Four border edges; a side is drawn when its width is above 0 and its colour is not transparent.</summary>
    public class Borders
    {
        private readonly Action changed;
        private int topWidth;
        private int bottomWidth;
        private int leftWidth;
        private int rightWidth;
        private Color topColor;
        private Color bottomColor;
        private Color leftColor;
        private Color rightColor;

        internal Borders(Action changed)
        {
            this.changed = changed;
        }

        public int TopWidth { get { return topWidth; } set { topWidth = value; changed(); } }

        public int BottomWidth { get { return bottomWidth; } set { bottomWidth = value; changed(); } }

        public int LeftWidth { get { return leftWidth; } set { leftWidth = value; changed(); } }

        public int RightWidth { get { return rightWidth; } set { rightWidth = value; changed(); } }

        public Color TopColor { get { return topColor; } set { topColor = value; changed(); } }

        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; changed(); } }

        public Color LeftColor { get { return leftColor; } set { leftColor = value; changed(); } }

        public Color RightColor { get { return rightColor; } set { rightColor = value; changed(); } }

        internal void Draw(Graphics g, Rectangle r)
        {
            Fill(g, topColor, new Rectangle(r.X, r.Y, r.Width, topWidth));
            Fill(g, bottomColor, new Rectangle(r.X, r.Bottom - bottomWidth, r.Width, bottomWidth));
            Fill(g, leftColor, new Rectangle(r.X, r.Y, leftWidth, r.Height));
            Fill(g, rightColor, new Rectangle(r.Right - rightWidth, r.Y, rightWidth, r.Height));
        }

        private static void Fill(Graphics g, Color color, Rectangle r)
        {
            if (color.A == 0 || r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, r);
            }
        }
    }
}
