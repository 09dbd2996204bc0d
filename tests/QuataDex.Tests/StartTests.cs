/*
 * Checks frmMain right after start and the commands of its resource list, menus and status bar.
 * Each test uses the default ini with its two resources. Results are read from control state and
 * from the logged host calls, each carrying the command name, a number and the form's handle.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace QuataDex.Tests
{
    public class StartTests
    {
        private static ListView List(QuataDexRun run)
        {
            return run.Get<CViewInfoRes>("viewInfoRes").List;
        }

        [Fact]
        public void Start_ShowsBarsReleaseKeyStateAndTheLocalIniResources()
        {
            using (var run = new QuataDexRun(null))
            {
                Assert.True(run.Get<MenuStrip>("mainMenu").Visible);
                Assert.True(run.Get<ToolStrip>("mainToolBar").Visible);
                Assert.True(run.Get<StatusStrip>("mainStatusBar").Visible);
                // ToString(2) keeps only the major and minor parts of the LegacyUI assembly
                // version.
                Assert.Equal(typeof(BRIDENIAShellLib.LegacyUI).Assembly.GetName().Version.ToString(2), run.Get<ToolStripItem>("tsRelease").Text);
                Assert.Equal("не найден", run.Get<ToolStripItem>("tsKey").Text);
                // Protection is initialized at start, before any command.
                Assert.Contains("LegacyUI: InitializeProtection", run.Log.ToString());
                var list = List(run);
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("Пример", list.Items[0].Text);
                Assert.Equal(QuataDexRun.Resource1, list.Items[0].SubItems[1].Text);
                Assert.True(run.Get<CViewInfoRes>("viewInfoRes").Visible);
            }
        }

        [Fact]
        public void ResourceList_SelectionSetsStatusAndOpen_F5RereadsIni()
        {
            using (var run = new QuataDexRun(null))
            {
                var next = run.Get<ToolStripItem>("tbNext");
                Assert.False(next.Enabled);
                // Selecting a row shows its path and enables tbNext; unselecting it clears both.
                List(run).Items[1].Selected = true;
                Assert.Equal(run.Folder, run.Get<ToolStripItem>("tsInfoRes").Text);
                Assert.True(next.Enabled);
                List(run).Items[1].Selected = false;
                Assert.False(next.Enabled);
                Assert.Equal(string.Empty, run.Get<ToolStripItem>("tsInfoRes").Text);

                // F5 reads the ini again, so an entry appended on disk appears as a third row.
                System.IO.File.AppendAllText(run.Ini, "Третий=/tmp/third\n");
                run.Press(Keys.F5);
                Assert.Equal(3, List(run).Items.Count);
            }
        }

        [Fact]
        public void HostCommands_ReachTheStandInWithTheWindowHandle()
        {
            using (var run = new QuataDexRun(null))
            {
                // With this variable set the password check passes, so every command below reaches
                // the host; Dispose clears it.
                Environment.SetEnvironmentVariable("LEGACYUI_PASSWORD", "accept");
                run.Click("tsRelease");
                run.Click("mnuVersionInfo");
                run.Press(Keys.F1);
                run.Click("mnuTS");
                run.Click("mnuLog");
                run.Press(Keys.Shift | Keys.F12);
                run.Click("tsKey");
                run.Click("mnuKeyPasswords");
                run.Click("mnuKeyUtils");
                // A removed row is back after tbInfoRes, and InfoRes is logged only after
                // CheckPassword.
                List(run).Items.RemoveAt(0);
                run.Click("tbInfoRes");
                string log = run.Log.ToString();
                foreach (var command in new[] { "About", "VersionInfo", "Doc", "TS", "Log", "KeySettings", "SetKeyPassFolderDlg", "KeyUtils", "CheckPassword", "InfoRes" })
                    Assert.Contains("LegacyUI: " + command + " 0 " + run.Handle + " ", log);
                Assert.Contains("LegacyUI: ReInitializeProtection", log);
                // GetProtectionKey has to appear after ReInitializeProtection in the log.
                Assert.True(log.IndexOf("GetProtectionKey", log.IndexOf("ReInitializeProtection")) > 0);
                Assert.True(log.IndexOf("LegacyUI: InfoRes") > log.IndexOf("LegacyUI: CheckPassword"));
                Assert.Equal(2, List(run).Items.Count);

                Assert.DoesNotContain("LegacyUI: Fun", log);
                // Fun is logged only after this exact click order. The second loop's order adds no
                // call, so splitting on "LegacyUI: Fun" gives exactly two parts.
                foreach (var item in new[] { "tsReleaseCap", "tsKeyCap", "tsReleaseCap", "tsKeyCap", "tsRelease", "tsKey" })
                    run.Click(item);
                Assert.Contains("LegacyUI: Fun 0 " + run.Handle, run.Log.ToString());
                foreach (var item in new[] { "tsReleaseCap", "tsRelease", "tsKeyCap", "tsKey" })
                    run.Click(item);
                Assert.Equal(2, run.Log.ToString().Split(new[] { "LegacyUI: Fun" }, StringSplitOptions.None).Length);
            }
        }

        [Fact]
        public void AdminMode_NeedsPassword_CtrlF2TogglesIt_LabelEndsItAfterYes()
        {
            using (var run = new QuataDexRun(null))
            {
                var label = run.Get<ToolStripItem>("tsAdmin");
                var item = run.Get<ToolStripItem>("mnuBeginAdmin");
                // Without the password, Ctrl+F2 leaves admin mode off. With it set, Ctrl+F2 turns
                // admin mode on, logs SetGlobalAdminMode 1 and swaps the menu caption, and a
                // further press turns it off.
                run.Press(Keys.Control | Keys.F2);
                Assert.False(label.Visible);
                Assert.Equal(Properties.Resources.mnuBeginAdmin_on, item.Text);

                Environment.SetEnvironmentVariable("LEGACYUI_PASSWORD", "accept");
                run.Press(Keys.Control | Keys.F2);
                Assert.True(label.Visible);
                Assert.Equal(Properties.Resources.mnuBeginAdmin_off, item.Text);
                Assert.Contains("LegacyUI: SetGlobalAdminMode 1", run.Log.ToString());
                run.Press(Keys.Control | Keys.F2);
                Assert.False(label.Visible);

                run.Press(Keys.Control | Keys.F2);
                // Clicking the admin label asks before ending admin mode: No keeps it on, Yes ends
                // it.
                run.AnswerNextDialog(DialogResult.No);
                run.Click("tsAdmin");
                Assert.True(label.Visible);
                var asked = run.AnswerNextDialog(DialogResult.Yes);
                run.Click("tsAdmin");
                Assert.Contains(Properties.Resources.AskEndAdminMode, asked());
                Assert.False(label.Visible);
            }
        }

        [Fact]
        public void Exit_FromMenuAndToolbar()
        {
            using (var run = new QuataDexRun(null))
            {
                run.Click("mnuExitToolStripMenuItem");
                // Either disposing or only hiding the form counts as exit.
                Assert.True(run.Form.IsDisposed || !run.Form.Visible);
            }
            using (var run = new QuataDexRun(null))
            {
                run.Click("tbExit");
                Assert.True(run.Form.IsDisposed || !run.Form.Visible);
            }
        }
    }
}
