namespace VelriRen.Private.BRIDENIALicPack
{
    using System;
    using System.Windows.Forms;

    /// <summary>Installs a password pack into the host's protection.</summary>
    public static class BRIDENIALicInstallerFactory
    {
        internal static readonly OpenFileDialog PackDialog = new OpenFileDialog
        {
            Title = "Установить пакет паролей ПО ЭНЕРГО",
            Filter = "Пакеты паролей ПО ЭНЕРГО (*.BRIDENIALicPack)|*.BRIDENIALicPack|Все файлы (*.*)|*.*",
        };

        /// <summary>Picks a password pack file and hands it to the host's protection, which says
        /// whether it took it.</summary>
        public static void ShowDialog(IntPtr owner)
        {
            var window = Control.FromHandle(owner);
            if (PackDialog.ShowDialog(window) != DialogResult.OK)
                return;
            bool installed = BRIDENIAShellMinObject.GetLegacyUI().ExecuteLegacyUI(
                (int)BRIDENIAShellLib.LegacyUICommand.InstallLicPack, 0, owner.ToInt32(), PackDialog.FileName, string.Empty) > 0;
            if (installed)
                MessageBox.Show(window, "Пакет паролей установлен.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(window, "Защита не приняла пакет паролей:\n" + PackDialog.FileName, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
