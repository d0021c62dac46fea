// Stand-in for the maker's control library: a slider drawn as a track line and a tracker.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinCtls
{
    /// <summary>
    /// A slider that keeps the size it is given, moves only when dragged and leaves the mouse
    /// wheel to its owner.
    /// </summary>
    public class MyNewTrackBar : Control
    {
        private int _minimum = 0;
        private int _maximum = 10;
        private int _value = 0;
        private bool _dragging = false;

        /// <summary>
        /// Raised when the user moves the slider.
        /// </summary>
        public event EventHandler Scroll;

        /// <summary>
        /// Creates the slider.
        /// </summary>
        public MyNewTrackBar()
        {
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            Orientation = Orientation.Horizontal;
            TrackerSize = new Size(15, 16);
            TrackLineHeight = 5;
        }

        /// <summary>
        /// The lowest value; a higher Maximum or Value is pulled down to it.
        /// </summary>
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                if (_maximum < value) _maximum = value;
                if (_value < value) _value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The highest value; a lower Minimum or Value is pulled up to it.
        /// </summary>
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                if (_minimum > value) _minimum = value;
                if (_value > value) _value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The slider's position; a value outside Minimum..Maximum is refused.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                if (value < _minimum || value > _maximum)
                {
                    throw new ArgumentOutOfRangeException("Value", value, "Value must lie between Minimum and Maximum.");
                }
                _value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the slider runs across or up and down; up and down puts Maximum at the top.
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// Whether the channel is active; the tracker is then drawn from ActivityImage.
        /// </summary>
        public bool Activity { get; set; }

        /// <summary>
        /// The value a double-click restores when DoubleClickDefault is true.
        /// </summary>
        public int DefaultValue { get; set; }

        /// <summary>
        /// Whether a double-click restores DefaultValue.
        /// </summary>
        public bool DoubleClickDefault { get; set; }

        /// <summary>
        /// The tracker's image while the channel is active.
        /// </summary>
        public Image ActivityImage { get; set; }

        /// <summary>
        /// The tracker's image while the slider is disabled.
        /// </summary>
        public Image EnableImage { get; set; }

        /// <summary>
        /// The tracker's image under the mouse.
        /// </summary>
        public Image HoverImage { get; set; }

        /// <summary>
        /// The tracker's usual image.
        /// </summary>
        public Image NormalImage { get; set; }

        /// <summary>
        /// The tracker's image while pressed.
        /// </summary>
        public Image pressedImage { get; set; }

        /// <summary>
        /// Whether the tracker is drawn from its images.
        /// </summary>
        public bool TrackerImage { get; set; }

        /// <summary>
        /// The tracker's size.
        /// </summary>
        public Size TrackerSize { get; set; }

        /// <summary>
        /// The thickness of the track line.
        /// </summary>
        public int TrackLineHeight { get; set; }

        /// <summary>
        /// The colour of the track below the tracker.
        /// </summary>
        public Color TrackBarColor { get; set; }

        /// <summary>
        /// The colour of the track's border.
        /// </summary>
        public Color TrackBorder { get; set; }

        /// <summary>
        /// The tracker's colour.
        /// </summary>
        public Color TrackerColor { get; set; }

        /// <summary>
        /// The colour of the control's border.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// The colour of the track's inner border.
        /// </summary>
        public Color TrackInnerBorder { get; set; }

        /// <summary>
        /// The colour of the track line.
        /// </summary>
        public Color TrackLineColor { get; set; }

        /// <summary>
        /// The colour of the ticks.
        /// </summary>
        public Color TickColor { get; set; }

        /// <summary>
        /// The distance between large ticks.
        /// </summary>
        public int TickFrequency { get; set; }

        /// <summary>
        /// The distance between small ticks.
        /// </summary>
        public int SmallTickFrequency { get; set; }

        /// <summary>
        /// The length of a small tick.
        /// </summary>
        public int SmallTickWidth { get; set; }

        /// <summary>
        /// The divisor of the tick labels.
        /// </summary>
        public int TickMultiple { get; set; }

        /// <summary>
        /// The track's indent from the top and bottom.
        /// </summary>
        public int IndentHeight { get; set; }

        /// <summary>
        /// The track's indent from the sides.
        /// </summary>
        public int IndentWidth { get; set; }

        private bool Vertical
        {
            get { return Orientation == Orientation.Vertical; }
        }

        /// <summary>
        /// The length the tracker travels, in pixels.
        /// </summary>
        private int Travel
        {
            get { return Math.Max(1, (Vertical ? Height - TrackerSize.Height : Width - TrackerSize.Width) - 2 * IndentHeight); }
        }

        /// <summary>
        /// The tracker's offset along the track for the current value.
        /// </summary>
        private int Offset()
        {
            long range = Math.Max(1L, (long)_maximum - _minimum);
            long along = ((long)_value - _minimum) * Travel / range;
            return IndentHeight + (int)(Vertical ? Travel - along : along);
        }

        /// <summary>
        /// Moves the slider to the mouse and raises Scroll when the value changes.
        /// </summary>
        private void MoveTo(Point p)
        {
            int along = Math.Max(0, Math.Min(Travel, (Vertical ? p.Y - TrackerSize.Height / 2 : p.X - TrackerSize.Width / 2) - IndentHeight));
            if (Vertical) along = Travel - along;
            ScrollTo(_minimum + (int)(((long)_maximum - _minimum) * along / Travel));
        }

        /// <summary>
        /// Moves the slider as the user does: raises Scroll when the value changes.
        /// </summary>
        private void ScrollTo(int v)
        {
            if (v != _value)
            {
                Value = v;
                if (Scroll != null) Scroll(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts a drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _dragging = true;
                MoveTo(e.Location);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Follows a drag.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging) MoveTo(e.Location);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Ends a drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Restores DefaultValue when DoubleClickDefault is true.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (DoubleClickDefault) ScrollTo(DefaultValue);
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Draws the track line and the tracker, highlighted while Activity is true.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int offset = Offset();
            Rectangle line;
            Rectangle tracker;
            if (Vertical)
            {
                line = new Rectangle((Width - TrackLineHeight) / 2, TrackerSize.Height / 2, TrackLineHeight, Height - TrackerSize.Height);
                tracker = new Rectangle((Width - TrackerSize.Width) / 2, offset, TrackerSize.Width, TrackerSize.Height);
            }
            else
            {
                line = new Rectangle(TrackerSize.Width / 2, (Height - TrackLineHeight) / 2, Width - TrackerSize.Width, TrackLineHeight);
                tracker = new Rectangle(offset, (Height - TrackerSize.Height) / 2, TrackerSize.Width, TrackerSize.Height);
            }
            using (SolidBrush b = new SolidBrush(TrackBarColor))
            {
                g.FillRectangle(b, line);
            }
            using (Pen p = new Pen(TrackBorder))
            {
                g.DrawRectangle(p, line);
            }
            using (SolidBrush b = new SolidBrush(Activity ? TrackerColor : TrackInnerBorder))
            {
                g.FillRectangle(b, tracker);
            }
            Image image = Enabled ? (Activity ? ActivityImage : NormalImage) : EnableImage;
            if (TrackerImage && image != null) g.DrawImage(image, tracker);
        }
    }
}
