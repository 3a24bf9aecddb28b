// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// Thin skinned versions of standard controls: the standard control does the work, the skin
// properties the designer sets are kept, and the few that change what is seen are drawn.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin
{
    /// <summary>A ToolTip that draws its own tips when OwnerDraw is on.</summary>
    public class SkinToolTip : ToolTip
    {
        public SkinToolTip(IContainer container) : base(container)
        {
            Draw += DrawTip;
        }

        private static void DrawTip(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }
    }
}

namespace CCWin.SkinControl
{
    public class SkinLabel : Label
    {
        public ArtTextStyle ArtTextStyle { get; set; }

        public Color BorderColor { get; set; }
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinCheckBox : CheckBox
    {
        public ControlState ControlState { get; set; }

        public bool LightEffect { get; set; }

        public Image NormlBack { get; set; }

        public Image MouseBack { get; set; }

        public Image DownBack { get; set; }

        public Image SelectedNormlBack { get; set; }

        public Image SelectedMouseBack { get; set; }

        public Image SelectedDownBack { get; set; }
    }

    /// <summary>A GroupBox drawn as a BorderColor frame on RectBackColor, its title on TitleRectBackColor.</summary>
    public class SkinGroupBox : GroupBox
    {
        public SkinGroupBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BorderColor = SystemColors.ControlDark;
            RectBackColor = Color.Transparent;
            TitleBorderColor = Color.Transparent;
            TitleRectBackColor = Color.Transparent;
        }

        public Color BorderColor { get; set; }

        public Color RectBackColor { get; set; }

        public Color TitleBorderColor { get; set; }

        public Color TitleRectBackColor { get; set; }

        public RoundStyle RoundStyle { get; set; }

        public RoundStyle TitleRoundStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Size title = TextRenderer.MeasureText(g, Text, Font);
            int top = title.Height / 2;
            Rectangle frame = new Rectangle(0, top, Width - 1, Height - top - 1);
            using (SolidBrush brush = new SolidBrush(RectBackColor))
            {
                g.FillRectangle(brush, frame);
            }
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawRectangle(pen, frame);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle titleRect = new Rectangle(8, 0, title.Width, title.Height);
                using (SolidBrush brush = new SolidBrush(TitleRectBackColor))
                {
                    g.FillRectangle(brush, titleRect);
                }
                using (Pen pen = new Pen(TitleBorderColor))
                {
                    g.DrawRectangle(pen, titleRect);
                }
                TextRenderer.DrawText(g, Text, Font, titleRect, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }

    /// <summary>A ComboBox that draws its own items (the designer sets DrawMode.OwnerDrawFixed).</summary>
    public class SkinComboBox : ComboBox
    {
        public Color BaseColor { get; set; }

        public string WaterText { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A TextBox that shows WaterText in WaterColor / WaterFont while it is empty.</summary>
    public class SkinAlphaWaterTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private string waterText = "";
        private Color waterColor = Color.DarkGray;
        private Font waterFont;

        public int BackAlpha { get; set; }

        public string WaterText
        {
            get { return waterText; }
            set { waterText = value ?? ""; Invalidate(); }
        }

        public Color WaterColor
        {
            get { return waterColor; }
            set { waterColor = value; Invalidate(); }
        }

        public Font WaterFont
        {
            get { return waterFont; }
            set { waterFont = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && waterText.Length > 0 && IsHandleCreated)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, waterText, waterFont ?? Font, ClientRectangle, waterColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }

    public class SkinContextMenuStrip : ContextMenuStrip
    {
        public Color Arrow { get; set; }

        public Color Back { get; set; }

        public Color Base { get; set; }

        public Color DropDownImageSeparator { get; set; }

        public Color Fore { get; set; }

        public Color HoverFore { get; set; }

        public Color ItemBorder { get; set; }

        public Color ItemHover { get; set; }

        public Color ItemPressed { get; set; }

        public Color ItemSplitter { get; set; }

        public Color TitleColor { get; set; }

        public int BackRadius { get; set; }

        public int ItemRadius { get; set; }

        public int TitleRadius { get; set; }

        public bool ItemAnamorphosis { get; set; }

        public bool ItemBorderShow { get; set; }

        public bool SkinAllColor { get; set; }

        public bool TitleAnamorphosis { get; set; }

        public RoundStyle ItemRadiusStyle { get; set; }

        public RoundStyle RadiusStyle { get; set; }

        public RoundStyle TitleRadiusStyle { get; set; }
    }

    public class SkinTabControl : TabControl
    {
        public enum ePageImagePosition
        {
            Left
        }

        public Animation Animation { get; set; }

        public AnimationType AnimatorType { get; set; }

        public Rectangle CloseRect { get; set; }

        public Image HeadBack { get; set; }

        public Point ImgTxtOffset { get; set; }

        public Image PageArrowDown { get; set; }

        public Image PageArrowHover { get; set; }

        public Image PageCloseHover { get; set; }

        public Image PageCloseNormal { get; set; }

        public Image PageDown { get; set; }

        public Image PageHover { get; set; }

        public Image PageNorml { get; set; }

        public ePageImagePosition PageImagePosition { get; set; }
    }
}
