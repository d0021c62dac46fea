// Stand-in for the maker's control library: a button whose face is painted in BaseColor.
using System.Drawing;
using System.Windows.Forms;

namespace WinCtls
{
    /// <summary>
    /// A flat button painted in its base colour.
    /// </summary>
    public class MyBaseButton : Button
    {
        private Color _baseColor = Color.Black;

        /// <summary>
        /// The colour of the button's face.
        /// </summary>
        public Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                _baseColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The colour of the border inside the face.
        /// </summary>
        public Color InnerBorderColor { get; set; }

        /// <summary>
        /// A caller's parameter carried by the button.
        /// </summary>
        public object Par { get; set; }

        /// <summary>
        /// The corner radius.
        /// </summary>
        public int Radius { get; set; }

        /// <summary>
        /// Whether the button is drawn with its effects.
        /// </summary>
        public bool ShowNice { get; set; }

        /// <summary>
        /// A second tag.
        /// </summary>
        public object TagEx { get; set; }

        /// <summary>
        /// The colour of the triangle mark.
        /// </summary>
        public Color TriColor { get; set; }

        /// <summary>
        /// The triangle mark's distance from the right edge.
        /// </summary>
        public float TriRight { get; set; }

        /// <summary>
        /// Paints the face in BaseColor, the inner border and the text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.Clear(BackColor);
            using (SolidBrush face = new SolidBrush(_baseColor))
            {
                e.Graphics.FillRectangle(face, r);
            }
            using (Pen border = new Pen(InnerBorderColor))
            {
                e.Graphics.DrawRectangle(border, r);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
