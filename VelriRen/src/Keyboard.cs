namespace VelriRen
{
    using System.Windows.Forms;

    /// <summary>
    /// Keys the shell passes to the .NET side, seen before any page or control gets them.
    /// </summary>
    public static class Keyboard
    {
        public static event KeyEventHandler GlobalPreviewKeyDown;
        public static event KeyEventHandler GlobalPreviewKeyUp;

        public static bool CanRaiseGlobalPreviewKey(bool keyDown)
        {
            return (keyDown ? GlobalPreviewKeyDown : GlobalPreviewKeyUp) != null;
        }

        public static void RaiseGlobalPreviewKey(bool keyDown, object sender, KeyEventArgs e)
        {
            var handler = keyDown ? GlobalPreviewKeyDown : GlobalPreviewKeyUp;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>A Win32 key code with the VB-style shift bits (1 Shift, 2 Ctrl, 4 Alt).</summary>
        public static KeyEventArgs KeyEventArgsFromWin32KeyCodeAndShift(short keyCode, short shift)
        {
            Keys keys = (Keys)keyCode;
            if ((shift & 1) != 0) keys |= Keys.Shift;
            if ((shift & 2) != 0) keys |= Keys.Control;
            if ((shift & 4) != 0) keys |= Keys.Alt;
            return new KeyEventArgs(keys);
        }
    }
}
