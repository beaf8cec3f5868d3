/*
 * Carries all the arguments of a MessageBox call (text, caption, buttons, icon, default button and
 * options) as one object so they can be passed around together. The defaults describe a plain OK
 * box with no icon, shown with DefaultDesktopOnly.
 */
using System.Windows.Forms;

namespace CloudFaxToolkit.Common
{
    public class MessageBoxDesc
    {
        public string text = "";
        public string caption = "";
        public MessageBoxButtons buttons = MessageBoxButtons.OK;
        public MessageBoxIcon icon = MessageBoxIcon.None;
        public MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
        public MessageBoxOptions options = MessageBoxOptions.DefaultDesktopOnly;

        public MessageBoxDesc(string text="", string caption="", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, MessageBoxOptions options = MessageBoxOptions.DefaultDesktopOnly)
        {
            this.text = text;
            this.caption = caption;
            this.buttons = buttons;
            this.icon = icon;
            this.defaultButton = defaultButton;
            this.options = options;

        }
    }
}
