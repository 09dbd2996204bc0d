using System;
using BRIDENIAShellLib;

namespace QuataDex
{
    /// <summary>
    /// The shell's legacy UI as QuataDex uses it: each member is one call of the host's
    /// ExecuteLegacyUI.
    /// </summary>
    internal class CLegacyUI
    {
        public enum EnumScanATSSetRes
        {
            Application_Exit,
            Cancel,
            HtmlRun,
            Show_InfoRes,
        }

        private readonly LegacyUI m_LegacyUI;

        public CLegacyUI(LegacyUI legacyUI)
        {
            m_LegacyUI = legacyUI;
        }

        public int ExecuteLegacyUI(int command, int param, int hwnd, string s1, string s2)
        {
            return m_LegacyUI.ExecuteLegacyUI(command, param, hwnd, s1, s2);
        }

        public int ExecuteLegacyUI(int command, int param, int hwnd, string s1, string s2, ref string s3)
        {
            return m_LegacyUI.ExecuteLegacyUI(command, param, hwnd, s1, s2, ref s3);
        }

        private int Execute(LegacyUICommand command, int param = 0, int hwnd = 0, string s1 = "", string s2 = "")
        {
            return m_LegacyUI.ExecuteLegacyUI((int)command, param, hwnd, s1, s2);
        }

        private string ExecuteForText(LegacyUICommand command)
        {
            string text = string.Empty;
            m_LegacyUI.ExecuteLegacyUI((int)command, 0, 0, string.Empty, string.Empty, ref text);
            return text ?? string.Empty;
        }

        /// <summary>Kept by the host, so every QuataDex of the shell shares it.</summary>
        public bool GlobalAdminMode
        {
            get { return Execute(LegacyUICommand.GetGlobalAdminMode) != 0; }
            set { Execute(LegacyUICommand.SetGlobalAdminMode, value ? 1 : 0); }
        }

        public string GetBRIDENIAShellRelease() { return ExecuteForText(LegacyUICommand.GetRelease); }
        public void InitRegPasFolder() { Execute(LegacyUICommand.InitRegPasFolder); }
        public void InitializeProtection() { Execute(LegacyUICommand.InitializeProtection); }
        public void ReInitializeProtection() { Execute(LegacyUICommand.ReInitializeProtection); }
        public string GetProtectionKey() { return ExecuteForText(LegacyUICommand.GetProtectionKey); }
        public int GetTWTSHELL_CD_Version(string path) { return Execute(LegacyUICommand.GetCDVersion, 0, 0, path); }

        public EnumScanATSSetRes ScanATSSet(string path)
        {
            return (EnumScanATSSetRes)Execute(LegacyUICommand.ScanATSSet, 0, 0, path);
        }

        public void HtmlRun(string path, string name, int hwnd) { Execute(LegacyUICommand.HtmlRun, 0, hwnd, path, name); }
        public void About(int hwnd) { Execute(LegacyUICommand.About, 0, hwnd); }
        public void VersionInfo(int hwnd) { Execute(LegacyUICommand.VersionInfo, 0, hwnd); }
        public void Log(int hwnd) { Execute(LegacyUICommand.Log, 0, hwnd); }
        public void TS(int hwnd) { Execute(LegacyUICommand.TS, 0, hwnd); }
        public void Doc(int hwnd) { Execute(LegacyUICommand.Doc, 0, hwnd); }
        public void KeySettings(int hwnd) { Execute(LegacyUICommand.KeySettings, 0, hwnd); }
        public void SetKeyPassFolderDlg(int hwnd) { Execute(LegacyUICommand.SetKeyPassFolderDlg, 0, hwnd); }
        public void KeyUtils(int hwnd) { Execute(LegacyUICommand.KeyUtils, 0, hwnd); }
        public void Fun(int hwnd) { Execute(LegacyUICommand.Fun, 0, hwnd); }
        public void InfoRes(int hwnd) { Execute(LegacyUICommand.InfoRes, 0, hwnd); }

        /// <summary>True when the host ran the module.</summary>
        public bool RunModule(string file, int hwnd) { return Execute(LegacyUICommand.RunModule, 0, hwnd, file) > 0; }

        public bool RunModuleConfig(string file, int hwnd, bool wait)
        {
            return Execute(LegacyUICommand.RunModuleConfig, wait ? 1 : 0, hwnd, file) > 0;
        }

        public void ShowModuleDoc(string file, int hwnd, bool wait)
        {
            Execute(LegacyUICommand.ShowModuleDoc, wait ? 1 : 0, hwnd, file);
        }

        public void RunModuleFreeCmdLine(string cmdLine, int hwnd, bool wait)
        {
            Execute(LegacyUICommand.RunModuleFreeCmdLine, wait ? 1 : 0, hwnd, cmdLine);
        }

        public bool CheckPassword(bool always, IntPtr hwnd)
        {
            return Execute(LegacyUICommand.CheckPassword, always ? 1 : 0, hwnd.ToInt32()) > 0;
        }

        public void ShellExecute(IntPtr hwnd, string verb, string file, string parameters, string dir, int show, string cls)
        {
            string rest = parameters + "\n" + dir + "\n" + cls;
            m_LegacyUI.ExecuteLegacyUI((int)LegacyUICommand.ShellExecute, show, hwnd.ToInt32(), verb, file, ref rest);
        }
    }
}
