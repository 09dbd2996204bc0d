/*
 * Tests start QuataDexRun with an INI that names one resource and the sample reports folder. They
 * then check the database explorer, the folder settings, opening a report file, and loading a
 * report into a module. Each dialog is answered in advance, and answers for dialogs opened from
 * inside a dialog are queued from that dialog's callback.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelriRen.Private.DB;
using Xunit;

namespace QuataDex.Tests
{
    public class DBTests
    {
        private static QuataDexRun StartWithDB(params string[] args)
        {
            return new QuataDexRun("[InfoRes]\nПример=" + QuataDexRun.Resource1 + "\n[DB]\nFolder=" + QuataDexRun.Reports + "\n", args);
        }

        private static Action<Form> Choose(string caption)
        {
            // Selects the item whose caption matches exactly; First throws if none does.
            return f => ((DBForQuataDex.ReportsForm)f).List.Items.Cast<ListViewItem>().First(i => i.Text == caption).Selected = true;
        }

        private static string[] Listed(Form f)
        {
            // Each row becomes caption|module|whether the date column is filled, so the expected
            // values do not depend on file times.
            return ((DBForQuataDex.ReportsForm)f).List.Items.Cast<ListViewItem>()
                .Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + (i.SubItems[2].Text.Length > 0)).ToArray();
        }

        [Fact]
        public void Explorer_ListsReports_AndOpensOneInTheReportView()
        {
            using (var run = StartWithDB())
            {
                string[] listed = null;
                string view = null;
                run.AnswerNextDialog(DialogResult.OK, f =>
                {
                    listed = Listed(f);
                    Choose("Насос Н-1")(f);
                    // Queued while the list is open. OK answers the report view, and the Cancel
                    // queued from there answers the list shown again afterwards, which ends the
                    // explorer loop.
                    run.AnswerNextDialog(DialogResult.OK, v =>
                    {
                        // Controls[0] of the view is its text box, so the title and the raw report
                        // text are checked together.
                        view = v.Text + v.Controls[0].Text;
                        run.AnswerNextDialog(DialogResult.Cancel);
                    });
                });
                run.Press(Keys.Control | Keys.D);
                // The journal comes first, since ReadReports sorts by file name.
                Assert.Equal(new[] { "Журнал за декабрь|journal.rdr|True", "Насос Н-1|calc/pump.rdr|True" }, listed);
                Assert.Contains("Насос Н-1 - calc/pump.rdr", view);
                Assert.Contains("Flow=\"12.5\"", view);
            }
        }

        [Fact]
        public void Settings_AfterPassword_ChangeTheFolderKeptInTheIni()
        {
            using (var run = StartWithDB())
            {
                var refused = run.AnswerNextDialog(DialogResult.OK);
                run.Click("mnuDBSettings");
                // Without the password, the settings dialog does not appear.
                Assert.Null(refused());
                Environment.SetEnvironmentVariable("LEGACYUI_PASSWORD", "accept");
                // The new folder holds one report under another file name; the list shows its
                // caption from the XML.
                File.Copy(Path.Combine(QuataDexRun.Reports, "journal.BRIDENIAReport"), Path.Combine(run.Folder, "j.BRIDENIAReport"));
                string shown = null;
                run.AnswerNextDialog(DialogResult.OK, f =>
                {
                    var box = f.Controls.OfType<TextBox>().Single();
                    shown = box.Text;
                    box.Text = run.Folder;
                });
                run.Click("mnuDBSettings");
                // The box starts from the [DB] Folder value in the INI.
                Assert.Equal(QuataDexRun.Reports, shown);
                Assert.Contains("Folder=" + run.Folder, File.ReadAllText(run.Ini));
                string[] listed = null;
                run.AnswerNextDialog(DialogResult.Cancel, f => listed = Listed(f));
                run.Click("mnuDB");
                Assert.Equal(new[] { "Журнал за декабрь|journal.rdr|True" }, listed);
            }
        }

        [Fact]
        public void ReportFile_OpensInANewQuataDexWithTwtreport_WhichShowsIt()
        {
            string report = Path.Combine(QuataDexRun.Reports, "pump-1.BRIDENIAReport");
            using (var run = StartWithDB())
            {
                run.AnswerNextDialog(DialogResult.OK, f => QuataDexRun.PickFile(f, report));
                run.Click("mnuOpenBRIDENIAReportFile");
                // Opening a report file starts a new QuataDex with /twtreport: and the path,
                // instead of showing the report here.
                Assert.Contains("/twtreport:" + report, QuataDexRun.StartedQuataDex("/twtreport:"));
            }
            string title = null;
            // ShowReport blocks in Application.Run. A timer ticking on that loop finds the view,
            // records its title and closes it, which lets Run return.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.OfType<DBForQuataDex.ReportViewForm>())
                {
                    timer.Stop();
                    title = open.Text;
                    open.Close();
                    return;
                }
            };
            timer.Start();
            DBForQuataDex.ShowReport(report);
            Assert.Equal("Насос Н-1 - calc/pump.rdr", title);
        }

        [Fact]
        public void LoadAppData_ForSelectedOrAnyModule_RunsTheModuleWithTheReport()
        {
            using (var run = StartWithDB())
            {
                run.Get<CViewInfoRes>("viewInfoRes").List.Items[0].Selected = true;
                run.Press(Keys.Enter);
                var tree = run.Modules.TreeCtrl;
                // The valve module has no report in the folder, so Ctrl+F6 must show no list and
                // run nothing.
                tree.SelectedNode = tree.Nodes.Find("g10|g11|mcalc/valve.rdr", true)[0];
                var none = run.AnswerNextDialog(DialogResult.OK);
                run.Press(Keys.Control | Keys.F6);
                Assert.Null(none());
                Assert.DoesNotContain("RunModuleFreeCmdLine", run.Log.ToString());

                tree.SelectedNode = tree.Nodes.Find("g10|mcalc/pump.rdr", true)[0];
                string[] listed = null;
                string title = null;
                run.AnswerNextDialog(DialogResult.OK, f => { listed = Listed(f); title = f.Text; Choose("Насос Н-1")(f); });
                run.Press(Keys.Control | Keys.F6);
                // Only the pump report matches the selected module.
                Assert.Single(listed);
                Assert.Equal(run.Get<ToolStripItem>("mnuLoadAppData").Text, title);
                string pump = Path.Combine(QuataDexRun.Resource1, "calc/pump.rdr");
                Assert.Contains("LegacyUI: 2025 0 " + run.Handle + " \"" + pump + "\"", run.Log.ToString());
                // The module is run with /appdata: pointing at the chosen report and /localini:
                // pointing at the run's INI.
                Assert.Contains("LegacyUI: RunModuleFreeCmdLine 1 0 \"\"" + pump + "\" /appdata:\"" +
                                Path.Combine(QuataDexRun.Reports, "pump-1.BRIDENIAReport") + "\" /localini:\"" + run.Ini + "\"\"", run.Log.ToString());

                run.AnswerNextDialog(DialogResult.OK, f => { listed = Listed(f); Choose("Журнал за декабрь")(f); });
                run.Press(Keys.Shift | Keys.F6);
                // Shift+F6 offers reports for every module in the map, so both reports are listed.
                Assert.Equal(2, listed.Length);
                Assert.Contains("\"" + Path.Combine(QuataDexRun.Resource1, "journal.rdr") + "\" /appdata:", run.Log.ToString());
            }
        }
    }
}
