/*
 * Tests how QuataDex behaves in WebATS mode by driving a QuataDexRun harness with key presses,
 * menu clicks and queued dialog answers, then checking started processes, the command log, the
 * form's controls and the ini file. Each test follows the same order: queue the dialog answer
 * first, then trigger the action that opens the dialog. The static Url and WebAts values are
 * shared by all tests, so the command lines they build can be compared directly against what the
 * code launches.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuataDex.Tests
{
    public class WebATSTests
    {
        /// <summary>
        /// A file URI for the WebResource folder. The trailing slash matters because the tests add
        /// "index.htm", "webats" and "nothing/" straight onto it.
        /// </summary>
        private static readonly string Url = new Uri(Path.Combine(QuataDexRun.DataFolder, "WebResource") + "/").AbsoluteUri;
        /// <summary>
        /// The same encoded value is passed as the /webats: argument and used to find the QuataDex
        /// process that was started.
        /// </summary>
        private static readonly string WebAts = frmMain.MakeWebATS_TWTSHELL_Run_url(Url);

        [Fact]
        public void OpenInternet_StartsQuataDexInWebATSMode_WhichSavesTheResourceWhenAsked()
        {
            using (var run = new QuataDexRun(null))
            {
                run.AnswerNextDialog(DialogResult.OK, f =>
                {
                    ((frmOpenInternet)f).txtUrl.Text = Url + "index.htm";
                    ((frmOpenInternet)f).chkSave.Checked = true;
                });
                run.Press(Keys.Control | Keys.I);
                // The child process is expected to get the ini of the parent through /localini, so
                // both runs share one ini file.
                Assert.Contains("/webats:" + WebAts + " /_webatsSave+ /localini:" + run.Ini, QuataDexRun.StartedQuataDex(WebAts));
            }
            // This second run plays the child, started with the same arguments the parent
            // produced.
            using (var run = new QuataDexRun(null, "/webats:\"" + WebAts + "\"", "/_webatsSave+"))
            {
                Assert.EndsWith(Properties.Resources.WebAtsTOC_CaptionPostfix, run.Form.Text);
                Assert.Equal("Расчеты", run.Modules.TreeCtrl.Nodes[0].Text);
                Assert.Equal("WEBATS", run.Get<ToolStripItem>("tsKey").Text);
                Assert.False(run.Get<ToolStripItem>("mnuCopyRoot").Visible || run.Get<ToolStripItem>("tbModuleCopy").Visible);
                Assert.False(run.Get<ToolStripItem>("mnuRunModule").Visible || run.Get<ToolStripItem>("mnuFindKey").Visible);
                // The ini gets the resource entry because of /_webatsSave+.
                Assert.Contains("Ресурс WebATS=" + Url, File.ReadAllText(run.Ini));
            }
        }

        [Fact]
        public void RunConfigDocLoadAllAndReport_ReachTheHostAsWebATSCommandLines()
        {
            string reports = "[DB]\nFolder=" + QuataDexRun.Reports + "\n";
            using (var run = new QuataDexRun(reports, "/webats:\"" + WebAts + "\""))
            {
                File.Copy(Path.Combine(QuataDexRun.Reports, "pump-1.BRIDENIAReport"), Path.Combine(run.Folder, "net.BRIDENIAReport"));
                // The copied report is changed to refer to net.rdr in place of calc/pump.rdr, so
                // its command line names the module selected below.
                File.WriteAllText(Path.Combine(run.Folder, "net.BRIDENIAReport"),
                                  File.ReadAllText(Path.Combine(run.Folder, "net.BRIDENIAReport")).Replace("calc/pump.rdr", "net.rdr"));
                File.WriteAllText(run.Ini, "[DB]\nFolder=" + run.Folder + "\n");
                var tree = run.Modules.TreeCtrl;
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                run.Press(Keys.Enter);
                run.Press(Keys.F3);
                run.Press(Keys.Alt | Keys.F1);
                run.Click("mnuWebAts_LoadAll");
                // The report list dialog opened by Ctrl+F6 is answered by selecting its first
                // report.
                run.AnswerNextDialog(DialogResult.OK, f => ((VelriRen.Private.DB.DBForQuataDex.ReportsForm)f).List.Items[0].Selected = true);
                run.Press(Keys.Control | Keys.F6);
                string folder = Url + "webats";
                string tail = "/2026/5/0\\\" /_webatsFrom:\\\"" + WebAts + "\\\"";
                // Every quote in the log becomes \" so the expected strings below can be written
                // in one escaping form. Contains does not check the order of the commands.
                string log = run.Log.ToString().Replace("\"", "\\\"");
                foreach (var cmd in new[] { "run/" + folder + "/net.rdr/net.rdr/3", "cfg/" + folder + "/net.rdr/net.rdr/3",
                                            "doc/" + folder + "/net.rdr/net.rdr/3", "run/" + folder + "/~all/~all/0" })
                    Assert.Contains("RunModuleFreeCmdLine 1 " + run.Handle + " \\\"/webats:\\\"twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/" + cmd + tail, log);
                // The report launch uses module index 0 and, unlike the other commands, adds
                // /appdata with the report path.
                Assert.Contains("net.rdr/net.rdr/0" + tail + " /appdata:\\\"" + Path.Combine(run.Folder, "net.BRIDENIAReport") + "\\\" /localini:", log);
            }
        }

        [Fact]
        public void Info_Address_AndAddingTheResourceAfterYes()
        {
            using (var run = new QuataDexRun("", "/webats:\"" + WebAts + "\""))
            {
                Assert.True(run.Get<ToolStripItem>("lnkWebAts_Info").Visible);
                // The returned delegate is called after the click to read the text the dialog
                // showed.
                var info = run.AnswerNextDialog(DialogResult.OK);
                run.Click("mnuWebAts_Info");
                Assert.Contains("Ресурс WebATS для проверок.", info());

                string address = null;
                run.AnswerNextDialog(DialogResult.None, f =>
                {
                    address = f.Controls.OfType<TextBox>().Single().Text;
                    run.AnswerNextDialog(DialogResult.No);
                    ((frmInternetAddress)f).btnAdd.PerformClick();
                });
                run.Click("mnuWebATS_address");
                Assert.Equal(Url, address);
                Assert.DoesNotContain("Ресурс WebATS=", File.ReadAllText(run.Ini));

                // Answering Yes this time saves the resource, and the question shown contains the
                // URL.
                var asked = run.AnswerNextDialog(DialogResult.Yes);
                run.Click("mnuWebAts_SaveRes");
                Assert.Contains(Url, asked());
                Assert.Contains("Ресурс WebATS=" + Url, File.ReadAllText(run.Ini));
            }
        }

        [Fact]
        public void UrlInTheList_OpensInANewQuataDex_NoCatalogueEndsWithAMessage()
        {
            using (var run = new QuataDexRun("[InfoRes]\nВеб=" + Url + "\n"))
            {
                run.Get<CViewInfoRes>("viewInfoRes").List.Items[0].Selected = true;
                run.Press(Keys.Enter);
                QuataDexRun.StartedQuataDex(WebAts);
            }
            string message = null;
            // The answer is queued for a dialog raised from Main, which the test calls without a
            // harness. Only the form's caption is kept.
            QuataDexRun.AnswerNextDialog(DialogResult.OK, f => message = f.Text, null);
            // Main is non-public, so reflection is used to start it with a URL whose folder has no
            // catalogue. The test expects a message and no WebAtsTOC instance.
            var main = typeof(Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            main.Invoke(null, new object[] { new[] { "/webats:" + frmMain.MakeWebATS_TWTSHELL_Run_url(Url + "nothing/") } });
            Assert.NotNull(message);
            Assert.Null(VelriRen.Private.WebATS.WebAtsTOC.Instance);
        }
    }
}
