namespace VelriRen
{
    /// <summary>What the shell tells a .NET page when it begins.</summary>
    public class BeginPageArgs : System.EventArgs
    {
        public BeginPageArgs(string pageParams)
        {
            PageParams = pageParams ?? string.Empty;
        }

        /// <summary>The parameters the shell's page definition gives the page.</summary>
        public string PageParams { get; private set; }
    }

    /// <summary>What the shell tells a .NET page when it ends.</summary>
    public class EndPageArgs : System.EventArgs
    {
        public EndPageArgs(bool endShell)
        {
            EndShell = endShell;
        }

        /// <summary>True when the page ends because the shell ends.</summary>
        public bool EndShell { get; private set; }
    }
}
