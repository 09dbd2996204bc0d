/*
 * Tests drive a QuataDexRun through its admin and password-pack menus. Each modal dialog is
 * answered ahead of time, and the tests check the commands logged for the host and the files left
 * behind.
 */
using System.IO;
using System.Windows.Forms;
using VelriRen.Private.XMLS.quatadex;
using Xunit;

namespace QuataDex.Tests
{
    public class AdminTests
    {
        [Fact]
        public void AdminForm_RunHandsTheHostTheSetValues_AndKeepsThemForNextTime()
        {
            using (var run = new QuataDexRun(null))
            {
                string adminHandle = null;
                // Cancel is queued for the admin form, but the callback clicks its run button
                // first, and that click decides what is logged.
                run.AnswerNextDialog(DialogResult.Cancel, f =>
                {
                    var admin = (frmAdmin)f;
                    var args = (CommandLineArgumentsAdapter)admin.grid.SelectedObject;
                    args.module = "calc/pump.rdr";
                    args.demo = true;
                    args.RDRCaption = "Насос";
                    args.___runmode = 2;
                    // The admin form's handle, not the main window's, is expected in the logged
                    // command.
                    adminHandle = admin.Handle.ToInt32().ToString();
                    admin.btnRun.PerformClick();
                });
                run.Press(Keys.Shift | Keys.F2);
                // The arguments are expected in the order runmode, demo, RDRCaption, which is not
                // the order they were set in. The whole command line is quoted once more.
                Assert.Contains("LegacyUI: RunModuleFreeCmdLine 1 " + adminHandle + " \"\"calc/pump.rdr\" /___runmode:2 /demo+ /RDRCaption:\"Насос\"\"", run.Log.ToString());

                CommandLineArgumentsAdapter reopened = null;
                // Reopening through the menu must show the values set above, kept in
                // QuataDexAdmin.xml in the run's folder.
                run.AnswerNextDialog(DialogResult.Cancel, f => reopened = (CommandLineArgumentsAdapter)((frmAdmin)f).grid.SelectedObject);
                run.Click("mnuAdmin");
                Assert.Equal("calc/pump.rdr", reopened.module);
                Assert.True(reopened.demo);
                Assert.True(File.Exists(Path.Combine(run.Folder, "QuataDexAdmin.xml")));
            }
        }

        [Fact]
        public void ShiftF2_TypedIntoTheResourceList_OpensTheLaunchFormOnce()
        {
            using (var run = new QuataDexRun(null))
            {
                var list = run.Get<CViewInfoRes>("viewInfoRes").List;
                list.Items[0].Selected = true;
                list.Focus();
                // The second queued answer must go unused: Shift+F2 typed while the resource list
                // has focus opens the admin form only once.
                var first = run.AnswerNextDialog(DialogResult.Cancel);
                var second = run.AnswerNextDialog(DialogResult.Cancel);
                QuataDexRun.PressAsUser(0xffe1, 0xffbf); // Shift_L, F2
                Assert.StartsWith("Администратор", first());
                Assert.Null(second());
            }
        }

        [Fact]
        public void PasswordPack_IsHandedToTheProtection_RefusalShown_CancelDoesNothing()
        {
            using (var run = new QuataDexRun(null))
            {
                string pack = Path.Combine(run.Folder, "key.BRIDENIALicPack");
                File.WriteAllText(pack, "pack");
                run.AnswerNextDialog(DialogResult.Cancel);
                run.Click("mnuBRIDENIALicPack");
                // Cancelling the file dialog must not hand anything to the protection.
                Assert.DoesNotContain("InstallLicPack", run.Log.ToString());

                System.Func<string> refusal = null;
                run.AnswerNextDialog(DialogResult.OK, f =>
                {
                    // The refusal box is queued from inside the file dialog's callback, before the
                    // pack is picked, so its answer is ready when the pack is refused.
                    refusal = run.AnswerNextDialog(DialogResult.OK);
                    QuataDexRun.PickFile(f, pack);
                });
                run.Click("mnuBRIDENIALicPack");
                Assert.Contains("LegacyUI: InstallLicPack 0 " + run.Handle + " \"" + pack + "\"", run.Log.ToString());
                Assert.Contains("Защита не приняла пакет паролей", refusal());
                // After the refusal, the key status item shows its not-found text.
                Assert.Equal("не найден", run.Get<ToolStripItem>("tsKey").Text);
            }
        }
    }
}
