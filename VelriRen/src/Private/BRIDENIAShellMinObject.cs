namespace VelriRen.Private
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using BRIDENIAShell;

    /// <summary>The least of the shell a .NET program of the product needs.</summary>
    public static class BRIDENIAShellMinObject
    {
        /// <summary>The host's TWTX; one for the process.</summary>
        public static BRIDENIAShellLib.TWTX GetTWTX()
        {
            if (BRIDENIAShellInstance.TWTX == null)
                BRIDENIAShellInstance.TWTX = new BRIDENIAShellLib.TWTX();
            return BRIDENIAShellInstance.TWTX;
        }

        /// <summary>The host's legacy UI; one for the process.</summary>
        public static BRIDENIAShellLib.LegacyUI GetLegacyUI()
        {
            if (BRIDENIAShellInstance.LegacyUI == null)
                BRIDENIAShellInstance.LegacyUI = new BRIDENIAShellLib.LegacyUI();
            return BRIDENIAShellInstance.LegacyUI;
        }

        /// <summary>Starts QuataDex.exe beside this assembly with the command line (and this
        /// process's predefined local INI).</summary>
        public static void RunQuataDex(string cmdLine)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(BRIDENIAShellMinObject).Assembly.Location), "QuataDex.exe");
            if (BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_IsPredef())
                cmdLine += " /localini:\"" + BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_Get() + "\"";
            // Under Mono a managed program is started through the runtime.
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start("mono", "\"" + exe + "\" " + cmdLine);
            else
                Process.Start(exe, cmdLine);
        }
    }
}
