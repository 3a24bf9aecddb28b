// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// DuiPictureBox: a DuiBaseControl that draws its Image by SizeMode.

using System.Drawing;
using System.Windows.Forms;

namespace LayeredSkin.DirectUI
{
    public class DuiPictureBox : DuiBaseControl
    {
        private Image image;
        private PictureBoxSizeMode sizeMode = PictureBoxSizeMode.Normal;

        public Image Image { get { return image; } set { Set(ref image, value); } }

        public PictureBoxSizeMode SizeMode { get { return sizeMode; } set { Set(ref sizeMode, value); } }

        /// <summary>Stored only: the stand-in draws the image's current frame.</summary>
        public bool MultiImageAnimation { get; set; }

        internal override void PaintContent(Graphics g)
        {
            ImageLayout layout = sizeMode == PictureBoxSizeMode.StretchImage ? ImageLayout.Stretch
                : sizeMode == PictureBoxSizeMode.CenterImage ? ImageLayout.Center
                : sizeMode == PictureBoxSizeMode.Zoom ? ImageLayout.Zoom
                : ImageLayout.None;
            DrawImage(g, image, new Rectangle(Point.Empty, Size), layout);
        }
    }
}
