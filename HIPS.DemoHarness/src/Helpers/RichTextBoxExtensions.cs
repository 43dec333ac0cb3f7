using System;
using System.Drawing;
using System.Windows.Forms;

namespace HIPS.DemoHarness.Helpers
{
    /// <summary>
    /// Coloured lines in a rich text box.
    /// </summary>
    public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Appends the text in the colour as a line of its own: a line break follows unless the
        /// text already ends with one. The box's own colour applies again after it.
        /// </summary>
        /// <param name="box">The box written to.</param>
        /// <param name="text">The text to append.</param>
        /// <param name="colour">The colour of the text.</param>
        public static void AppendText(this RichTextBox box, string text, Color colour)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = colour;
            box.AppendText(text.EndsWith("\n") ? text : text + Environment.NewLine);
            box.SelectionColor = box.ForeColor;
        }
    }
}
