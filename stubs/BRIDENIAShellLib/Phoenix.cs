// Stand-in for the native shell's Phoenix page engine interfaces (BRIDENIAShellLib type library).
namespace BRIDENIAShellLib
{
    /// <summary>The engine's support object handed to a Phoenix panel; Done tells the engine the
    /// panel is gone.</summary>
    public class Phoenix_Support
    {
        public virtual void Done()
        {
            System.Console.Error.WriteLine("Phoenix_Support: Done");
        }
    }

    /// <summary>The events the Phoenix engine raises on a panel.</summary>
    public interface IPhoenix_Events
    {
        void Ph_OnDone();
        void Ph_OnKillPageBeforeEndShell();
        void Ph_OnPageLoaded();
        void Ph_OnNewPage(bool htmlPage, int flags);
        void Ph_PreviewKeyMsg(ref short KeyCode, short Shift, bool KeyDown, int hWndFocusedPhoenixControl);
        bool Ph_PreviewBARParam(string paramName, ref string value);
        bool Ph_PreviewPhoenixNavigation(string navigationStr);
        void Ph_WBDocumentComplete(object WebBrowser);
    }
}
