namespace VelriRen.Private.DB
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using VelriRen.Private.AppData;

    /// <summary>QuataDex's user database.</summary>
    public static class DBForQuataDex
    {
        public static void DisplayDBExplorer(IWin32Window owner, bool canOpenReports)
        {
        }

        public static void ShowReport(string reportFile)
        {
        }

        public static void DisplayDBSettings(IWin32Window owner)
        {
        }

        public static void LoadAppData(string title, Dictionary<string, string> modulesMap, string selectionInfo,
                                       IWin32Window owner, ITWTReportAppDataLoaderCallback callback)
        {
        }
    }
}
