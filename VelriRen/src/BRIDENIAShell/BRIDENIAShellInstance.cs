namespace BRIDENIAShell
{
    /// <summary>
    /// The host objects of this process: the shell's TWTX and legacy UI, and the entry point the
    /// shell started the .NET side with.
    /// </summary>
    public static class BRIDENIAShellInstance
    {
        public static BRIDENIAShellLib.TWTX TWTX { get; internal set; }

        public static BRIDENIAShellLib.LegacyUI LegacyUI { get; internal set; }

        public static BRIDENIAShelXEntryPoint BRIDENIAShelXEntryPoint { get; internal set; }
    }
}
