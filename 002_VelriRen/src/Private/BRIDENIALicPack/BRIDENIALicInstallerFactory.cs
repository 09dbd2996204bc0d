namespace VelriRen.Private.BRIDENIALicPack
{
    using System;

    /// <summary>Installs a password pack into the host's protection.</summary>
    public static class BRIDENIALicInstallerFactory
    {
        public static void ShowDialog(IntPtr owner)
        {
        }
    }
}
