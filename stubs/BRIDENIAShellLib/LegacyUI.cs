// Stand-in for the native shell's legacy UI (BRIDENIAShellLib type library) and the hardware
// protection key behind it. Every call is written to standard error as
// "LegacyUI: <command> <arguments>" and answered plainly: no protection key is ever found, and
// the password check refuses unless the environment setting LEGACYUI_PASSWORD=accept is given.
using System;
using System.IO;

namespace BRIDENIAShellLib
{
    /// <summary>The legacy UI's commands; 2025, 2026, 2029 and 2031 are given by number.</summary>
    public enum LegacyUICommand
    {
        GetGlobalAdminMode = 1001,
        SetGlobalAdminMode,
        GetRelease,
        InitRegPasFolder,
        InitializeProtection,
        ReInitializeProtection,
        GetProtectionKey,
        GetCDVersion,
        ScanATSSet,
        HtmlRun,
        About,
        VersionInfo,
        Log,
        TS,
        Doc,
        KeySettings,
        SetKeyPassFolderDlg,
        KeyUtils,
        Fun,
        InfoRes,
        RunModule,
        RunModuleConfig,
        ShowModuleDoc,
        RunModuleFreeCmdLine,
        CheckPassword,
        ShellExecute,
        InstallLicPack,
    }

    public class LegacyUI
    {
        private int m_GlobalAdminMode;

        /// <summary>Stand-in setting: the answer to a Windows shutdown (true keeps the shell).</summary>
        public bool EndShellRefused { get; set; }

        public int ExecuteLegacyUI(int command, int param, int hwnd, string s1, string s2)
        {
            string s3 = null;
            return ExecuteLegacyUI(command, param, hwnd, s1, s2, ref s3);
        }

        public int ExecuteLegacyUI(int command, int param, int hwnd, string s1, string s2, ref string s3)
        {
            Console.Error.WriteLine("LegacyUI: {0} {1} {2} \"{3}\" \"{4}\"{5}", (LegacyUICommand)command,
                                    param, hwnd, s1, s2, s3 == null ? string.Empty : " \"" + s3 + "\"");
            switch ((LegacyUICommand)command)
            {
                case LegacyUICommand.GetGlobalAdminMode:
                    return m_GlobalAdminMode;
                case LegacyUICommand.SetGlobalAdminMode:
                    m_GlobalAdminMode = param;
                    return 1;
                case LegacyUICommand.GetRelease:
                    s3 = typeof(LegacyUI).Assembly.GetName().Version.ToString(2);
                    return 1;
                case LegacyUICommand.GetProtectionKey:
                    s3 = "не найден";
                    return 0;
                case LegacyUICommand.GetCDVersion:
                case LegacyUICommand.ReInitializeProtection:
                case LegacyUICommand.InstallLicPack:
                    return 0;
                case LegacyUICommand.ScanATSSet:
                    // Show_InfoRes, HtmlRun, Cancel of the caller's scan result
                    if (File.Exists(Path.Combine(s1, "toc.xml"))) return 3;
                    if (File.Exists(Path.Combine(s1, "index.htm"))) return 2;
                    return 1;
                case LegacyUICommand.CheckPassword:
                    return Environment.GetEnvironmentVariable("LEGACYUI_PASSWORD") == "accept" ? 1 : 0;
                case (LegacyUICommand)2025:
                    return File.Exists(s1) ? 1 : 0;
                case (LegacyUICommand)2029:
                    return -1;
                default:
                    return 1;
            }
        }

        public bool QueryEndShell()
        {
            Console.Error.WriteLine("LegacyUI: QueryEndShell");
            return EndShellRefused;
        }
    }
}
