/*
 * P/Invoke declarations for kernel32 event handles, plus the settings-change message number.
 */
namespace VelriRen.Private
{
    using System.Runtime.InteropServices;

    internal static class Win32
    {
        internal static class Kernel32
        {
            /// <summary>
            /// CreateEventA is the ANSI entry point, so the name is marshalled as ANSI. A failed
            /// call returns 0, and SetLastError keeps its error for Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport("kernel32", EntryPoint = "CreateEventA",
                       CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
            internal static extern int CreateEvent(int lpSecurityAttributes, bool isManualReset,
                                                   bool initialState, string name);

            [DllImport("kernel32", EntryPoint = "CloseHandle",
                       CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
            internal static extern int CloseHandle(int hObject);
        }

        internal static class Messages
        {
            internal const int WM_SETTINGCHANGE = 0x001A;
        }
    }
}
