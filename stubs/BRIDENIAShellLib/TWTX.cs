// Stand-in for the native shell's TWTX object (BRIDENIAShellLib type library): only the members
// the product calls, answering plainly so that the product's own code can run without the shell.
namespace BRIDENIAShellLib
{
    public class TWTX
    {
        /// <summary>Stand-in setting: whether the shell runs its main frame invisibly.</summary>
        public bool InvisibleMainFrameMode { get; set; }

        /// <summary>Stand-in setting: the shell's answer when the main frame is closed by the user
        /// (true keeps it open).</summary>
        public bool CancelMainFormClose { get; set; }

        /// <summary>The WebATS command line the shell was started with, if any.</summary>
        public string WebATS { get; set; } = string.Empty;

        public bool IsInvisibleMainFrameMode()
        {
            return InvisibleMainFrameMode;
        }

        public void LockNextWM_NCACTIVATE(int hwnd)
        {
            System.Console.Error.WriteLine("TWTX: LockNextWM_NCACTIVATE " + hwnd);
        }

        public bool QueryMainFormClose()
        {
            System.Console.Error.WriteLine("TWTX: QueryMainFormClose");
            return CancelMainFormClose;
        }

        public string ExtractPath(string path)
        {
            int i = LastSeparator(path);
            return i < 0 ? string.Empty : path.Substring(0, i);
        }

        public string ExtractFName(string path)
        {
            return path.Substring(LastSeparator(path) + 1);
        }

        private static int LastSeparator(string path)
        {
            return path.LastIndexOfAny(new[] { '/', '\\' });
        }
    }
}
