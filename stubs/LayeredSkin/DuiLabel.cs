// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// DuiLabel: a DuiBaseControl that draws its Text (wrapped, cut with an ellipsis when it does not fit).

using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LayeredSkin.DirectUI
{
    public class DuiLabel : DuiBaseControl
    {
        private string text = "";
        private Font font;
        private Color foreColor = Color.Black;
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;
        private int textPadding;

        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }

        public Font Font { get { return font ?? Control.DefaultFont; } set { Set(ref font, value); } }

        public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }

        public ContentAlignment TextAlign { get { return textAlign; } set { Set(ref textAlign, value); } }

        public TextRenderingHint TextRenderMode { get { return textRenderMode; } set { Set(ref textRenderMode, value); } }

        /// <summary>Space kept free on every side of the text.</summary>
        public int TextPadding { get { return textPadding; } set { Set(ref textPadding, value); } }

        internal override void PaintContent(Graphics g)
        {
            if (text.Length == 0)
            {
                return;
            }
            RectangleF r = new RectangleF(textPadding, textPadding, Width - 2 * textPadding, Height - 2 * textPadding);
            int align = (int)textAlign;
            int column = align >= 256 ? align >> 8 : align >= 16 ? align >> 4 : align;
            using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
            using (SolidBrush brush = new SolidBrush(foreColor))
            {
                format.LineAlignment = align < 16 ? StringAlignment.Near : align < 256 ? StringAlignment.Center : StringAlignment.Far;
                format.Alignment = column == 1 ? StringAlignment.Near : column == 2 ? StringAlignment.Center : StringAlignment.Far;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.TextRenderingHint = textRenderMode;
                g.DrawString(text, Font, brush, r, format);
            }
        }
    }
}
