// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// DuiButton: a DuiBaseControl that draws NormalImage, HoverImage or PressedImage, stretched to its
// size, by the mouse state its LayeredListBox tracks. Its caption is made of child controls.

using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.Controls;

namespace LayeredSkin.DirectUI
{
    public class DuiButton : DuiBaseControl
    {
        private Image normalImage;
        private Image hoverImage;
        private Image pressedImage;

        public Image NormalImage { get { return normalImage; } set { Set(ref normalImage, value); } }

        public Image HoverImage { get { return hoverImage; } set { Set(ref hoverImage, value); } }

        public Image PressedImage { get { return pressedImage; } set { Set(ref pressedImage, value); } }

        /// <summary>Stored only: the images are always stretched to the button's size.</summary>
        public bool AdaptImage { get; set; }

        internal override void PaintContent(Graphics g)
        {
            LayeredListBox host = Host;
            Image image = normalImage;
            if (host != null && host.IsPressed(this) && pressedImage != null)
            {
                image = pressedImage;
            }
            else if (host != null && host.IsHovered(this) && hoverImage != null)
            {
                image = hoverImage;
            }
            DrawImage(g, image, new Rectangle(Point.Empty, Size), ImageLayout.Stretch);
        }
    }
}
