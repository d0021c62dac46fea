// Stand-in for the maker's control library: a plain label.
using System.Windows.Forms;

namespace WinCtls
{
    /// <summary>
    /// How a label draws its text.
    /// </summary>
    public enum TextStyle
    {
        /// <summary>Plain text.</summary>
        Normal
    }

    /// <summary>
    /// A label with a text style.
    /// </summary>
    public class MyLable : Label
    {
        /// <summary>
        /// How the text is drawn.
        /// </summary>
        public TextStyle TextStyle { get; set; }
    }
}
