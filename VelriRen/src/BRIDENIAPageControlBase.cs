namespace VelriRen
{
    using System.Windows.Forms;

    /// <summary>
    /// The base of the .NET pages the shell shows in its main frame.
    /// </summary>
    public class BRIDENIAPageControlBase : UserControl
    {
        /// <summary>Keys of the main frame, before the focused control gets them.</summary>
        public event KeyEventHandler PreviewBRIDENIAMainFormKeyDown;
        public event KeyEventHandler PreviewBRIDENIAMainFormKeyUp;

        public virtual void BRIDENIABeginPage(BeginPageArgs args)
        {
        }

        public virtual void BRIDENIAEndPage(EndPageArgs args)
        {
        }

        /// <summary>Returns whether the page reloaded itself.</summary>
        public virtual bool BRIDENIAReloadPage()
        {
            return false;
        }

        public virtual void BRIDENIASetFocus()
        {
            Focus();
        }

        private KeyEventHandler PreviewHandler(bool keyDown)
        {
            return keyDown ? PreviewBRIDENIAMainFormKeyDown : PreviewBRIDENIAMainFormKeyUp;
        }

        public static bool CanRaisePreviewBRIDENIAMainFormKey(bool keyDown, bool mainFrameIsActive, BRIDENIAPageControlBase page)
        {
            return mainFrameIsActive && page != null && page.PreviewHandler(keyDown) != null;
        }

        public void RaisePreviewBRIDENIAMainFormKey(bool keyDown, object sender, KeyEventArgs e)
        {
            var handler = PreviewHandler(keyDown);
            if (handler != null)
                handler(sender, e);
        }
    }
}
