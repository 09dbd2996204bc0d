/*
 * Reports are read from the database folder, which comes from the local INI or defaults to a DB
 * folder in application data. Each file is deserialized into a Report, and the list is sorted by
 * file name. ReportsForm lists reports for choosing, and ReportViewForm shows one file's raw text
 * under its caption and module. DisplayDBExplorer and LoadAppData both build on ReadReports.
 * LoadAppData keeps only reports whose module matches the selected modules and hands the choice to
 * a callback. DisplayDBSettings writes a new folder to the INI's [DB] section.
 */
namespace VelriRen.Private.DB
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using VelriRen.Private.AppData;
    using VelriRen.Private.XMLS.quatadex;

    /// <summary>
    /// QuataDex's user database: a folder of *.BRIDENIAReport files, kept in the local INI's [DB]
    /// section.
    /// </summary>
    public static class DBForQuataDex
    {
        /// <summary>
        /// Pairs a report's path with its parsed XML root; ReportsForm keeps one Report in each
        /// item's Tag.
        /// </summary>
        internal class Report
        {
            public string File;
            public BRIDENIAReportXml Root;
        }

        public static string DBFolder
        {
            // Read from the INI on every access, so a folder written by DisplayDBSettings takes
            // effect on the next read.
            get { return BRIDENIAShell_LocalIni.ReadValue("DB", "Folder", Path.Combine(BRIDENIAShell_LocalIni.AppDataFolder, "DB")); }
        }

        internal static Report ReadReport(string file)
        {
            // XmlSerializer reports malformed XML as InvalidOperationException, which ReadReports
            // catches.
            using (var stream = File.OpenRead(file))
                return new Report { File = file, Root = (BRIDENIAReportXml)new XmlSerializer(typeof(BRIDENIAReportXml)).Deserialize(stream) };
        }

        internal static List<Report> ReadReports()
        {
            var reports = new List<Report>();
            if (!Directory.Exists(DBFolder))
                return reports;
            foreach (string file in Directory.GetFiles(DBFolder, "*.BRIDENIAReport"))
            {
                try
                {
                    reports.Add(ReadReport(file));
                }
                catch (InvalidOperationException e)
                {
                    // A report that fails to parse is logged and skipped, so one bad file does not
                    // empty the list.
                    LogManager.LogException(e);
                }
            }
            // Sorted by full path ignoring case, so journal.BRIDENIAReport lists before
            // pump-1.BRIDENIAReport.
            reports.Sort((a, b) => string.Compare(a.File, b.File, StringComparison.OrdinalIgnoreCase));
            return reports;
        }

        /// <summary>A list of reports to choose from: caption, module, date.</summary>
        internal class ReportsForm : Form
        {
            internal readonly ListView List = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
            internal readonly Button BtnOpen = new Button { Text = "Открыть", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.OK };

            public ReportsForm(string title, IEnumerable<Report> reports)
            {
                Text = title;
                ClientSize = new System.Drawing.Size(640, 360);
                StartPosition = FormStartPosition.CenterParent;
                List.Columns.Add("Отчет", 260);
                List.Columns.Add("Модуль", 200);
                List.Columns.Add("Дата", 150);
                foreach (var report in reports)
                {
                    var item = List.Items.Add(report.Root.Caption);
                    item.SubItems.Add(report.Root.Module);
                    item.SubItems.Add(File.GetLastWriteTime(report.File).ToString("g"));
                    // The Tag carries the Report back, and Chosen reads it from the selected item.
                    item.Tag = report;
                }
                var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
                buttons.Controls.Add(BtnOpen);
                buttons.Controls.Add(new Button { Text = "Закрыть", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel });
                Controls.Add(List);
                Controls.Add(buttons);
                // A double click closes with OK even when BtnOpen is disabled; the explorer loop
                // then stops because canOpenReports is false.
                List.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
                AcceptButton = BtnOpen;
            }

            public Report Chosen
            {
                // Null when nothing is selected, which callers treat like a cancel.
                get { return List.SelectedItems.Count == 0 ? null : (Report)List.SelectedItems[0].Tag; }
            }
        }

        /// <summary>The report view: its caption, module and what it holds.</summary>
        internal class ReportViewForm : Form
        {
            public ReportViewForm(string file)
            {
                var report = ReadReport(file);
                Text = report.Root.Caption + " - " + report.Root.Module;
                ClientSize = new System.Drawing.Size(640, 480);
                StartPosition = FormStartPosition.CenterParent;
                // Shows the file's raw text. Line ends are normalised to CRLF, since a multiline
                // TextBox breaks lines only there; lone LF line ends in the file would otherwise
                // not break.
                Controls.Add(new TextBox
                {
                    Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both,
                    Text = File.ReadAllText(file).Replace("\r\n", "\n").Replace("\n", Environment.NewLine),
                });
            }
        }

        /// <summary>The reports of the database; with canOpenReports a chosen one opens in the report view.</summary>
        public static void DisplayDBExplorer(IWin32Window owner, bool canOpenReports)
        {
            using (var form = new ReportsForm("База данных пользователей: " + DBFolder, ReadReports()))
            {
                form.BtnOpen.Enabled = canOpenReports;
                // The same list is shown again after each report view closes. The loop ends on
                // Close, when nothing is selected, or at once when canOpenReports is false. A form
                // closed after ShowDialog is hidden, not disposed, so it can be shown again.
                while (form.ShowDialog(owner) == DialogResult.OK && canOpenReports && form.Chosen != null)
                    using (var view = new ReportViewForm(form.Chosen.File))
                        view.ShowDialog(form);
            }
        }

        /// <summary>Shows a report file in the report view until it is closed.</summary>
        public static void ShowReport(string reportFile)
        {
            // Application.Run blocks the calling thread in a message loop until the view closes.
            Application.Run(new ReportViewForm(reportFile));
        }

        /// <summary>The database folder, to see and change.</summary>
        public static void DisplayDBSettings(IWin32Window owner)
        {
            using (var form = new Form { Text = "База данных пользователей", ClientSize = new System.Drawing.Size(480, 90), StartPosition = FormStartPosition.CenterParent })
            {
                var folder = new TextBox { Left = 12, Top = 28, Width = 420, Text = DBFolder };
                var browse = new Button { Left = 438, Top = 27, Width = 30, Text = "..." };
                browse.Click += delegate
                {
                    using (var dialog = new FolderBrowserDialog { SelectedPath = folder.Text })
                        if (dialog.ShowDialog(form) == DialogResult.OK)
                            folder.Text = dialog.SelectedPath;
                };
                var ok = new Button { Left = 312, Top = 58, Text = "ОК", DialogResult = DialogResult.OK };
                var cancel = new Button { Left = 393, Top = 58, Text = "Отмена", DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { new Label { Left = 12, Top = 8, Width = 456, Text = "Папка базы данных пользователей:" }, folder, browse, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Written only on OK, and only when the trimmed text differs, case-sensitively,
                // from the current folder. An emptied box is written as an empty value, which
                // ReadValue then returns instead of the default.
                if (form.ShowDialog(owner) == DialogResult.OK && folder.Text.Trim() != DBFolder)
                    BRIDENIAShell_LocalIni.WriteValue("DB", "Folder", folder.Text.Trim());
            }
        }

        /// <summary>
        /// Offers the reports of the selected module (selectionInfo "&lt;module file&gt;/&lt;group&gt;"),
        /// or of any module in the map when selectionInfo is null; the chosen one goes to the
        /// callback with its module's selection info.
        /// </summary>
        public static void LoadAppData(string title, Dictionary<string, string> modulesMap, string selectionInfo,
                                       IWin32Window owner, ITWTReportAppDataLoaderCallback callback)
        {
            var twtx = BRIDENIAShellMinObject.GetTWTX();
            var modules = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Keys are ExtractPath of each selection info, compared ignoring case; a report's
            // Module is matched against these keys and maps back to its info. With selectionInfo
            // null, every key of modulesMap is offered.
            foreach (string info in selectionInfo == null ? modulesMap.Keys : (IEnumerable<string>)new[] { selectionInfo })
                modules[twtx.ExtractPath(info)] = info;
            var reports = ReadReports().FindAll(r => r.Root.Module != null && modules.ContainsKey(r.Root.Module));
            // With no matching report, no dialog appears and the callback is not called.
            if (reports.Count == 0)
                return;
            using (var form = new ReportsForm(title, reports))
            {
                if (form.ShowDialog(owner) != DialogResult.OK || form.Chosen == null)
                    return;
                // The callback gets the selection info of the chosen report's module and the
                // report's path.
                callback.LoadAppData(modules[form.Chosen.Root.Module], form.Chosen.File);
            }
        }
    }
}
