// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// LayeredListBox: a double-buffered control that lays its visible Items (DuiBaseControl) out one
// after another by Orientation, draws them with their nested Controls, scrolls with the mouse wheel
// and its scroll bar, and routes the mouse to the item or child under the cursor:
// - MouseEnter / MouseLeave go to every control on the path from the item down to the deepest
//   control under the cursor, each with itself as sender, as the path changes;
// - MouseClick / MouseDoubleClick go to the deepest control under the cursor that has a handler
//   for that event (a click on a button's caption label reaches the button; a double click on an
//   item's label reaches the item). The first click gives MouseClick with Clicks 1, a second click
//   within the system's double-click time gives MouseDoubleClick with Clicks 2.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.DirectUI;

namespace LayeredSkin.Controls
{
    public enum ListOrientation
    {
        Vertical,
        Horizontal
    }

    public class LayeredListBox : Control
    {
        private readonly List<DuiBaseControl> hoverPath = new List<DuiBaseControl>();
        private List<DuiBaseControl> pressPath = new List<DuiBaseControl>();
        private ListOrientation orientation = ListOrientation.Vertical;
        private volatile bool layoutDirty = true;
        private int extent;
        private int scroll;
        private bool thumbHover;
        private bool dragging;
        private int dragStart;
        private int dragScroll;
        private int pressClicks;
        private DuiBaseControl lastDownItem;
        private MouseButtons lastDownButton;
        private Point lastDownPoint;
        private int lastDownTime;

        public LayeredListBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            Items = new DuiControlCollection(this);
            Borders = new Borders(Invalidate);
            EnabledMouseWheel = true;
            RollSize = 20;
            ShowScrollBar = true;
            ScrollBarWidth = 8;
            ScrollBarColor = Color.FromArgb(200, 200, 200);
            ScrollBarHoverColor = Color.FromArgb(160, 160, 160);
            ScrollBarBackColor = Color.Transparent;
        }

        public DuiControlCollection Items { get; }

        public Borders Borders { get; }

        /// <summary>Stored only: the stand-in paints straight to the control, not to a layered canvas.</summary>
        public Bitmap Canvas { get; set; }

        /// <summary>Stored only: each item is laid out by its own Size.</summary>
        public Size ItemSize { get; set; }

        /// <summary>Stored only: items are laid out in one column (Vertical) or one row (Horizontal).</summary>
        public bool Ulmul { get; set; }

        /// <summary>Stored only: the wheel scrolls in steps of RollSize.</summary>
        public bool SmoothScroll { get; set; }

        /// <summary>Takes the keyboard focus when the mouse enters, so that the wheel reaches the list.</summary>
        public bool AutoFocus { get; set; }

        public bool EnabledMouseWheel { get; set; }

        /// <summary>Pixels scrolled by one wheel notch.</summary>
        public int RollSize { get; set; }

        public bool ShowScrollBar { get; set; }

        public int ScrollBarWidth { get; set; }

        public Color ScrollBarColor { get; set; }

        public Color ScrollBarHoverColor { get; set; }

        public Color ScrollBarBackColor { get; set; }

        public ListOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; ContentChanged(); }
        }

        /// <summary>How many pixels the list is scrolled (0 shows the first item).</summary>
        public int ListTop
        {
            get { return scroll; }
            set { ScrollTo(value); }
        }

        /// <summary>The scroll position as a fraction: 0 at the start of the list, 1 at its end.</summary>
        public double Value
        {
            get
            {
                EnsureLayout();
                return MaxScroll > 0 ? (double)scroll / MaxScroll : 0;
            }
            set
            {
                EnsureLayout();
                ScrollTo((int)Math.Round(value * MaxScroll));
            }
        }

        private bool Vertical => orientation == ListOrientation.Vertical;

        private int ViewLength => Vertical ? ClientSize.Height : ClientSize.Width;

        private int MaxScroll => Math.Max(0, extent - ViewLength);

        private bool ScrollBarShown => ShowScrollBar && ScrollBarWidth > 0 && MaxScroll > 0;

        private Rectangle TrackRect => Vertical
            ? new Rectangle(ClientSize.Width - ScrollBarWidth, 0, ScrollBarWidth, ClientSize.Height)
            : new Rectangle(0, ClientSize.Height - ScrollBarWidth, ClientSize.Width, ScrollBarWidth);

        private int ThumbLength => extent <= 0 ? ViewLength
            : Math.Min(ViewLength, Math.Max(20, (int)((long)ViewLength * ViewLength / extent)));

        private Rectangle ThumbRect
        {
            get
            {
                Rectangle track = TrackRect;
                int position = MaxScroll > 0 ? (int)((long)(ViewLength - ThumbLength) * scroll / MaxScroll) : 0;
                return Vertical
                    ? new Rectangle(track.X, position, track.Width, ThumbLength)
                    : new Rectangle(position, track.Y, ThumbLength, track.Height);
            }
        }

        /// <summary>Lays the items out again (after Visible or Size changes) and repaints.</summary>
        public void RefreshList()
        {
            ContentChanged();
        }

        internal bool IsHovered(DuiBaseControl control)
        {
            return hoverPath.Contains(control);
        }

        internal bool IsPressed(DuiBaseControl control)
        {
            return pressPath.Contains(control) && hoverPath.Contains(control);
        }

        /// <summary>Called when an item or any nested control changes; safe from any thread.</summary>
        internal void ContentChanged()
        {
            layoutDirty = true;
            if (!IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new MethodInvoker(Invalidate));
                }
                catch (InvalidOperationException)
                {
                    // The list box is being destroyed: nothing left to repaint.
                }
            }
            else
            {
                Invalidate();
            }
        }

        private void EnsureLayout()
        {
            if (!layoutDirty)
            {
                return;
            }
            layoutDirty = false;
            int position = 0;
            foreach (DuiBaseControl item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                item.Place(Vertical ? new Point(0, position) : new Point(position, 0));
                position += Vertical ? item.Height : item.Width;
            }
            extent = position;
            scroll = Math.Max(0, Math.Min(scroll, MaxScroll));
        }

        private void ScrollTo(int value)
        {
            EnsureLayout();
            int clamped = Math.Max(0, Math.Min(value, MaxScroll));
            if (clamped != scroll)
            {
                scroll = clamped;
                Invalidate();
            }
        }

        private Point ContentToClient(Point p)
        {
            return Vertical ? new Point(p.X, p.Y - scroll) : new Point(p.X - scroll, p.Y);
        }

        /// <summary>The list's item, then its child, ... down to the deepest visible control under the point.</summary>
        private List<DuiBaseControl> HitPath(Point client)
        {
            List<DuiBaseControl> path = new List<DuiBaseControl>();
            EnsureLayout();
            if (!ClientRectangle.Contains(client) || (ScrollBarShown && TrackRect.Contains(client)))
            {
                return path;
            }
            Point p = Vertical ? new Point(client.X, client.Y + scroll) : new Point(client.X + scroll, client.Y);
            DuiControlCollection level = Items;
            while (true)
            {
                DuiBaseControl hit = null;
                for (int i = level.Count - 1; i >= 0 && hit == null; i--)
                {
                    DuiBaseControl control = level[i];
                    if (control.Visible && new Rectangle(control.Location, control.Size).Contains(p))
                    {
                        hit = control;
                    }
                }
                if (hit == null)
                {
                    return path;
                }
                path.Add(hit);
                p.Offset(-hit.Location.X, -hit.Location.Y);
                level = hit.Controls;
            }
        }

        private void SetHoverPath(List<DuiBaseControl> path)
        {
            List<DuiBaseControl> old = new List<DuiBaseControl>(hoverPath);
            hoverPath.Clear();
            hoverPath.AddRange(path);
            bool changed = false;
            for (int i = old.Count - 1; i >= 0; i--)
            {
                if (!path.Contains(old[i]))
                {
                    changed = true;
                    if (old[i].Host == this)
                    {
                        old[i].RaiseMouseLeave();
                    }
                }
            }
            foreach (DuiBaseControl control in path)
            {
                if (!old.Contains(control) && control.Host == this)
                {
                    changed = true;
                    control.RaiseMouseEnter();
                }
            }
            Cursor cursor = null;
            for (int i = path.Count - 1; i >= 0 && cursor == null; i--)
            {
                cursor = path[i].Cursor;
            }
            cursor = cursor ?? Cursors.Default;
            if (Cursor != cursor)
            {
                Cursor = cursor;
            }
            if (changed)
            {
                Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ContentChanged();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (AutoFocus && !Focused)
            {
                Focus();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            thumbHover = false;
            SetHoverPath(new List<DuiBaseControl>());
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            EnsureLayout();
            if (dragging)
            {
                int travel = ViewLength - ThumbLength;
                if (travel > 0)
                {
                    int moved = (Vertical ? e.Y : e.X) - dragStart;
                    ScrollTo(dragScroll + (int)((long)moved * MaxScroll / travel));
                }
                return;
            }
            bool overThumb = ScrollBarShown && ThumbRect.Contains(e.Location);
            if (overThumb != thumbHover)
            {
                thumbHover = overThumb;
                Invalidate();
            }
            SetHoverPath(HitPath(e.Location));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            EnsureLayout();
            if (AutoFocus && !Focused)
            {
                Focus();
            }
            if (ScrollBarShown && TrackRect.Contains(e.Location))
            {
                Rectangle thumb = ThumbRect;
                if (thumb.Contains(e.Location))
                {
                    dragging = true;
                    dragStart = Vertical ? e.Y : e.X;
                    dragScroll = scroll;
                }
                else
                {
                    bool before = Vertical ? e.Y < thumb.Y : e.X < thumb.X;
                    ScrollTo(scroll + (before ? -ViewLength : ViewLength));
                }
                return;
            }
            pressPath = HitPath(e.Location);
            DuiBaseControl item = pressPath.Count > 0 ? pressPath[0] : null;
            Size near = SystemInformation.DoubleClickSize;
            bool second = item != null && item == lastDownItem && pressClicks == 1 && e.Button == lastDownButton
                && unchecked(Environment.TickCount - lastDownTime) <= SystemInformation.DoubleClickTime
                && Math.Abs(e.X - lastDownPoint.X) <= near.Width && Math.Abs(e.Y - lastDownPoint.Y) <= near.Height;
            pressClicks = second ? 2 : 1;
            lastDownItem = item;
            lastDownButton = e.Button;
            lastDownPoint = e.Location;
            lastDownTime = Environment.TickCount;
            if (item != null)
            {
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging)
            {
                dragging = false;
                Invalidate();
                return;
            }
            List<DuiBaseControl> pressed = pressPath;
            pressPath = new List<DuiBaseControl>();
            if (pressed.Count == 0)
            {
                return;
            }
            Invalidate();
            bool doubleClick = pressClicks == 2;
            List<DuiBaseControl> under = HitPath(e.Location);
            for (int i = pressed.Count - 1; i >= 0; i--)
            {
                DuiBaseControl control = pressed[i];
                if (under.Contains(control) && control.HasClickHandler(doubleClick))
                {
                    Point origin = Point.Empty;
                    for (DuiBaseControl c = control; c != null; c = c.Parent)
                    {
                        origin.Offset(c.Location);
                    }
                    origin = ContentToClient(origin);
                    control.RaiseClick(doubleClick, new MouseEventArgs(e.Button, pressClicks, e.X - origin.X, e.Y - origin.Y, 0));
                    break;
                }
            }
            // The handler may have changed or replaced the items under the cursor.
            if (!IsDisposed)
            {
                SetHoverPath(HitPath(e.Location));
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!EnabledMouseWheel)
            {
                return;
            }
            ScrollTo(scroll - e.Delta * RollSize / 120);
            SetHoverPath(HitPath(PointToClient(MousePosition)));
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsureLayout();
            Graphics g = e.Graphics;
            foreach (DuiBaseControl item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                Rectangle bounds = new Rectangle(ContentToClient(item.Location), item.Size);
                if (bounds.IntersectsWith(e.ClipRectangle))
                {
                    PaintControl(g, item, bounds.Location);
                }
            }
            if (ScrollBarShown)
            {
                if (ScrollBarBackColor.A > 0)
                {
                    using (SolidBrush back = new SolidBrush(ScrollBarBackColor))
                    {
                        g.FillRectangle(back, TrackRect);
                    }
                }
                using (SolidBrush thumb = new SolidBrush(thumbHover || dragging ? ScrollBarHoverColor : ScrollBarColor))
                {
                    g.FillRectangle(thumb, ThumbRect);
                }
            }
            Borders.Draw(g, ClientRectangle);
        }

        /// <summary>Draws a control at a point of the current coordinates, then its children, clipped to its bounds.</summary>
        private static void PaintControl(Graphics g, DuiBaseControl control, Point at)
        {
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(at.X, at.Y);
            g.IntersectClip(new Rectangle(Point.Empty, control.Size));
            control.Paint(g);
            foreach (DuiBaseControl child in control.Controls)
            {
                if (child.Visible)
                {
                    PaintControl(g, child, child.Location);
                }
            }
            g.Restore(state);
        }
    }
}
