// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// Controls that show progress or activity: SkinProgressBar, ProgressIndicator, SkinAnimatorImg.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// A ProgressBar drawn by itself: Back (or TrackBack) as the track, BarBack (or a ForeColor tint)
    /// as the bar, a Border line, and FormatString formatted with the percentage (0..100) as {0}.
    /// </summary>
    public class SkinProgressBar : ProgressBar
    {
        public SkinProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            TrackBack = Color.White;
            Border = Color.Silver;
            FormatString = "{0}%";
        }

        public Image Back { get; set; }

        public Image BarBack { get; set; }

        public bool BarGlass { get; set; }

        public int BarRadius { get; set; }

        public RoundStyle BarRadiusStyle { get; set; }

        public RoundStyle RadiusStyle { get; set; }

        public Color Border { get; set; }

        public Color TrackBack { get; set; }

        public string FormatString { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (Back != null)
            {
                g.DrawImage(Back, ClientRectangle);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(TrackBack))
                {
                    g.FillRectangle(brush, rect);
                }
            }
            int range = Maximum - Minimum;
            int percent = range > 0 ? (int)((Value - Minimum) * 100L / range) : 0;
            Rectangle bar = new Rectangle(1, 1, (Width - 2) * percent / 100, Height - 2);
            if (bar.Width > 0 && bar.Height > 0)
            {
                if (BarBack != null)
                {
                    g.DrawImage(BarBack, bar);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(110, ForeColor)))
                    {
                        g.FillRectangle(brush, bar);
                    }
                }
            }
            using (Pen pen = new Pen(Border))
            {
                g.DrawRectangle(pen, rect);
            }
            if (!string.IsNullOrEmpty(FormatString))
            {
                string text;
                try
                {
                    text = string.Format(FormatString, percent);
                }
                catch (FormatException)
                {
                    text = FormatString;
                }
                TextRenderer.DrawText(g, text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }

    /// <summary>
    /// A busy indicator: NumberOfCircles dots on a ring, NumberOfVisibleCircles of them shown with a
    /// fading tail, turning one step every AnimationSpeed milliseconds while visible (AutoStart).
    /// </summary>
    public class ProgressIndicator : Control
    {
        private readonly Timer timer = new Timer();
        private int position;
        private int numberOfCircles = 8;
        private int numberOfVisibleCircles = 8;
        private bool autoStart = true;

        public ProgressIndicator()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            CircleColor = Color.Silver;
            CircleSize = 1f;
            timer.Interval = 100;
            timer.Tick += TimerTick;
        }

        public int AnimationSpeed
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, value); }
        }

        public bool AutoStart
        {
            get { return autoStart; }
            set { autoStart = value; UpdateTimer(); }
        }

        public Color CircleColor { get; set; }

        /// <summary>Dot size as a fraction of the room between neighbouring dots.</summary>
        public float CircleSize { get; set; }

        public int NumberOfCircles
        {
            get { return numberOfCircles; }
            set { numberOfCircles = Math.Max(1, value); Invalidate(); }
        }

        public int NumberOfVisibleCircles
        {
            get { return numberOfVisibleCircles; }
            set { numberOfVisibleCircles = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>Shown in the middle as a whole percentage when above zero.</summary>
        public float Percentage { get; set; }

        private void UpdateTimer()
        {
            timer.Enabled = autoStart && Visible && IsHandleCreated;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            position = (position + 1) % numberOfCircles;
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateTimer();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateTimer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f;
            double step = 2 * Math.PI / numberOfCircles;
            float dot = Math.Max(1f, (float)(radius * Math.Sin(step / 2) * CircleSize));
            float ring = radius - dot - 1;
            PointF center = new PointF(Width / 2f, Height / 2f);
            int visible = Math.Min(numberOfVisibleCircles, numberOfCircles);
            for (int i = 0; i < visible; i++)
            {
                int index = (position - i + numberOfCircles) % numberOfCircles;
                double angle = index * step - Math.PI / 2;
                int alpha = 255 - i * 200 / visible;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, CircleColor)))
                {
                    g.FillEllipse(brush, center.X + (float)(ring * Math.Cos(angle)) - dot,
                        center.Y + (float)(ring * Math.Sin(angle)) - dot, dot * 2, dot * 2);
                }
            }
            string text = Percentage > 0 ? ((int)Percentage).ToString() + "%" : Text;
            if (!string.IsNullOrEmpty(text))
            {
                TextRenderer.DrawText(g, text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Shows one frame of Image, a strip of FrameNumber frames side by side, over its BackgroundImage.
    /// While AnimatorStart is true a timer moves to the next frame every StartTime milliseconds;
    /// when stopped it shows frame OneFrame (counted from 1).
    /// </summary>
    public class SkinAnimatorImg : Control
    {
        private readonly Timer timer = new Timer();
        private Image image;
        private int frameNumber = 1;
        private int oneFrame = 1;
        private int frame;

        public SkinAnimatorImg()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            timer.Interval = 100;
            timer.Tick += TimerTick;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public int FrameNumber
        {
            get { return frameNumber; }
            set { frameNumber = Math.Max(1, value); Invalidate(); }
        }

        public int OneFrame
        {
            get { return oneFrame; }
            set
            {
                oneFrame = value;
                if (!timer.Enabled)
                {
                    frame = Math.Max(0, value - 1);
                    Invalidate();
                }
            }
        }

        public int StartTime
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, value); }
        }

        public bool AnimatorStart
        {
            get { return timer.Enabled; }
            set
            {
                timer.Enabled = value;
                if (!value)
                {
                    frame = Math.Max(0, oneFrame - 1);
                }
                Invalidate();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            frame = (frame + 1) % frameNumber;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null)
            {
                return;
            }
            int width = image.Width / frameNumber;
            int height = image.Height;
            if (width <= 0)
            {
                return;
            }
            Rectangle source = new Rectangle((frame % frameNumber) * width, 0, width, height);
            int margin = Math.Max(0, (Height - height) / 2);
            Rectangle target = new Rectangle(margin, (Height - height) / 2, width, height);
            e.Graphics.DrawImage(image, target, source, GraphicsUnit.Pixel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
