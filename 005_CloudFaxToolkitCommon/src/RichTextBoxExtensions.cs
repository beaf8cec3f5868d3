/*
 * Adds a RichTextBox.AppendText overload that writes text in a given color without changing the
 * color of later text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CloudFaxToolkit.Common
{
    public static class RichTextBoxExtensions
    {
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            // The caret moves to the end with nothing selected, so the color applies only to the
            // appended text. The color is reset afterwards so later text uses the box's ForeColor.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
