/*
 * A TextBox that hides its caret again after every window message it handles, by calling the Win32
 * HideCaret function on its own handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Mivolin.Integ.UI.Controls
{
    public class HiddenCaretTextBox : TextBox
    {
        [DllImport("user32.dll")]
        public static extern bool HideCaret(IntPtr handle);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            HideCaret(this.Handle);
        }
    }
}
