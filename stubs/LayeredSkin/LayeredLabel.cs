// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// LayeredLabel: a double-buffered Label that also draws its Borders.

using System.Drawing;
using System.Windows.Forms;

namespace LayeredSkin.Controls
{
    public class LayeredLabel : Label
    {
        public LayeredLabel()
        {
            DoubleBuffered = true;
            Borders = new Borders(Invalidate);
        }

        public Borders Borders { get; }

        /// <summary>Stored only: the stand-in paints straight to the control, not to a layered canvas.</summary>
        public Bitmap Canvas { get; set; }

        /// <summary>Stored only: the stand-in draws the text without a glow.</summary>
        public int HaloSize { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientRectangle);
        }
    }
}
