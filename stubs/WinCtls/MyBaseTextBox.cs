// Stand-in for the maker's control library: a plain text box.
using System.Drawing;
using System.Windows.Forms;

namespace WinCtls
{
    /// <summary>
    /// A text box with an input type and a watermark.
    /// </summary>
    public class MyBaseTextBox : TextBox
    {
        /// <summary>
        /// What the box accepts.
        /// </summary>
        public enum Inputtype
        {
            /// <summary>Any text.</summary>
            Normal
        }

        /// <summary>
        /// What the box accepts.
        /// </summary>
        public Inputtype InputTypeSet { get; set; }

        /// <summary>
        /// The hint shown while the box is empty.
        /// </summary>
        public string WaterText { get; set; }

        /// <summary>
        /// The colour of the hint.
        /// </summary>
        public Color WaterColor { get; set; }
    }
}
