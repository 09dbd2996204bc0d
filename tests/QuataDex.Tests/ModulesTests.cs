/*
 * Drives the module tree of frmMain through QuataDexRun: it opens a resource from the resource
 * list, selects tree nodes by key, presses shortcuts and clicks toolbar items. It then checks the
 * form's state and the host-call lines captured in the run's log. Most tests start from
 * OpenResource1, which shows the tree of QuataDexRun.Resource1. Nested nodes are reached by keys
 * joined with '|', such as "g10|g11|mcalc/valve.rdr". A dialog that an action opens is answered
 * with AnswerNextDialog, called before that action because the modal dialog blocks until closed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuataDex.Tests
{
    public class ModulesTests
    {
        /// <summary>
        /// Searches the whole tree for the key, since searchAllChildren is true, and takes the
        /// first hit. Find returns an empty array for an unknown key, so the indexing throws and
        /// fails the test.
        /// </summary>
        private static void Select(QuataDexRun run, string key)
        {
            var tree = run.Modules.TreeCtrl;
            tree.SelectedNode = tree.Nodes.Find(key, true)[0];
        }

        /// <summary>
        /// With the default ini the first list row points at Resource1. Selecting it and pressing
        /// Enter opens its module tree. The caller owns the returned run and must dispose it.
        /// </summary>
        private static QuataDexRun OpenResource1()
        {
            var run = new QuataDexRun(null);
            run.Get<CViewInfoRes>("viewInfoRes").List.Items[0].Selected = true;
            run.Press(Keys.Enter);
            return run;
        }

        [Fact]
        public void OpenResource_ShowsNestedTree_IndexHtmAsksHtmlRun_OtherFolderStaysOnList()
        {
            using (var run = OpenResource1())
            {
                // Opening the resource first has the host scan it, and the logged line carries the
                // resource path in quotes.
                Assert.Contains("LegacyUI: ScanATSSet 0 0 \"" + QuataDexRun.Resource1 + "\"", run.Log.ToString());
                var tree = run.Modules.TreeCtrl;
                Assert.True(run.Modules.Visible);
                // The top level holds the group and the module outside it. Inside the group a
                // subgroup holds the valve module, three levels down.
                Assert.Equal(new[] { "Насосы", "Журнал работы" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text });
                Assert.Equal("Клапаны", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("Подбор клапана", tree.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.Equal("Журнал работы", run.Modules.ModulesMap["journal.rdr/0"]);
            }
            // The second resource is the run's own temp folder, which has no module tree. While
            // that folder holds index.htm, tbNext hands it to HtmlRun together with the resource
            // name. Once the file is deleted, tbNext keeps the list shown and the tree hidden.
            using (var run = new QuataDexRun(null))
            {
                File.WriteAllText(Path.Combine(run.Folder, "index.htm"), "<html/>");
                run.Get<CViewInfoRes>("viewInfoRes").List.Items[1].Selected = true;
                run.Click("tbNext");
                Assert.Contains("LegacyUI: HtmlRun 0 " + run.Handle + " \"" + run.Folder + "\" \"Пусто\"", run.Log.ToString());
                File.Delete(Path.Combine(run.Folder, "index.htm"));
                run.Click("tbNext");
                Assert.True(run.Get<CViewInfoRes>("viewInfoRes").Visible);
                Assert.False(run.Modules.Visible);
            }
            // A resource path given on the command line opens its tree at start, without the list
            // step.
            using (var run = new QuataDexRun(null, QuataDexRun.Resource1))
                Assert.True(run.Modules.Visible);
        }
    
        [Fact]
        public void Tree_SelectionDrivesStatusAndButtons_ShortcutsChangeTheTree()
        {
            using (var run = OpenResource1())
            {
                // Selecting a module puts its bracketed number and name in the status bar and
                // enables run, config and doc. The valve module enables doc but not config. A
                // group enables neither run nor doc.
                Select(run, "g10|mcalc/pump.rdr");
                Assert.Equal("[101] Расчет насоса", run.Get<ToolStripItem>("tsModule").Text);
                Assert.True(run.Get<ToolStripItem>("tbRun").Enabled);
                Assert.True(run.Get<ToolStripItem>("tbModuleConfig").Enabled && run.Get<ToolStripItem>("tbModuleDoc").Enabled);
                Select(run, "g10|g11|mcalc/valve.rdr");
                Assert.Equal("Подбор клапана", run.Get<ToolStripItem>("tsModule").Text);
                Assert.False(run.Get<ToolStripItem>("tbModuleConfig").Enabled);
                Assert.True(run.Get<ToolStripItem>("tbModuleDoc").Enabled);
                Select(run, "g10");
                Assert.False(run.Get<ToolStripItem>("tbRun").Enabled || run.Get<ToolStripItem>("tbModuleDoc").Enabled);

                var tree = run.Modules.TreeCtrl;
                run.Press(Keys.Control | Keys.Shift | Keys.G);
                Assert.Equal(3, tree.Nodes.Count);
                Assert.Empty(tree.Nodes[0].Nodes);
                run.Press(Keys.Control | Keys.Shift | Keys.G);
                run.Press(Keys.Control | Keys.Shift | Keys.N);
                run.Press(Keys.Control | Keys.Shift | Keys.I);
                Assert.Equal("[7] Журнал работы (journal.rdr)", tree.Nodes[1].Text);
            }
        }

        [Fact]
        public void Run_ConfigAndDoc_ReachTheHostWithTheModulePath_RunEndsQuataDex()
        {
            // The module path the host calls must carry: Resource1 joined with the module's
            // relative path.
            string pump = Path.Combine(QuataDexRun.Resource1, "calc/pump.rdr");
            using (var run = OpenResource1())
            {
                // The handle is read while the form is still shown, so the later checks don't read
                // Form.Handle after F3 has hidden the form.
                string handle = run.Handle;
                Select(run, "g10|mcalc/pump.rdr");
                // Alt+F1 asks for the module's doc and leaves the form visible, while F3 runs its
                // config and hides the form.
                run.Press(Keys.Alt | Keys.F1);
                Assert.Contains("LegacyUI: ShowModuleDoc 1 " + run.Handle + " \"" + pump + "\"", run.Log.ToString());
                Assert.True(run.Form.Visible);
                run.Press(Keys.F3);
                Assert.Contains("LegacyUI: RunModuleConfig 1 " + handle + " \"" + pump + "\"", run.Log.ToString());
                Assert.False(run.Form.Visible);
            }
            using (var run = OpenResource1())
            {
                string handle = run.Handle;
                Select(run, "mjournal.rdr");
                // Enter on a top-level module runs it through RunModule and hides the form.
                run.Press(Keys.Enter);
                Assert.Contains("LegacyUI: RunModule 0 " + handle + " \"" + Path.Combine(QuataDexRun.Resource1, "journal.rdr") + "\"", run.Log.ToString());
                Assert.False(run.Form.Visible);
            }
            using (var run = OpenResource1())
            {
                string handle = run.Handle;
                var dialog = run.Get<OpenFileDialog>("openBRIDENIAShellModuleDialog");
                // F2 opens a file dialog that starts in the resource folder. Picking pump's path
                // there runs that file through RunModule.
                run.AnswerNextDialog(DialogResult.OK, f => QuataDexRun.PickFile(f, pump));
                run.Press(Keys.F2);
                Assert.Equal(QuataDexRun.Resource1, dialog.InitialDirectory);
                Assert.Contains("LegacyUI: RunModule 0 " + handle + " \"" + pump + "\"", run.Log.ToString());
            }
        }

        [Fact]
        public void Back_ReturnsToList_MarkedModulesAskFirst()
        {
            using (var run = OpenResource1())
            {
                Select(run, "mjournal.rdr");
                // Ctrl+Shift+Insert marks the selected module for copy. With a mark set, leaving
                // the tree asks first: No keeps the tree, Yes returns to the list.
                run.Press(Keys.Control | Keys.Shift | Keys.Insert);
                var asked = run.AnswerNextDialog(DialogResult.No);
                run.Press(Keys.Escape);
                // Non-null only if a dialog actually appeared.
                Assert.NotNull(asked());
                Assert.True(run.Modules.Visible);
                run.AnswerNextDialog(DialogResult.Yes);
                run.Click("tbBack");
                Assert.False(run.Modules.Visible);
                Assert.True(run.Get<CViewInfoRes>("viewInfoRes").Visible);
            }
        }

        [Fact]
        public void Copy_MarkedModulesOrTheSelectedOne_IntoThePickedFolder()
        {
            using (var run = OpenResource1())
            {
                string target = Path.Combine(run.Folder, "copy");
                Directory.CreateDirectory(target);
                // Presets the folder picker so that the answered dialog copies into target.
                run.Modules.CopyFolderDialog.SelectedPath = target;
                Select(run, "g10");
                // A group selected with nothing marked leaves nothing to copy. Select all marks
                // every module and enables copy.
                Assert.False(run.Get<ToolStripItem>("tbModuleCopy").Enabled);
                run.Click("mnuSelectAllForCopy");
                Assert.True(run.Get<ToolStripItem>("tbModuleCopy").Enabled);
                Select(run, "mjournal.rdr");
                // Toggles the journal's mark off again, so only pump.rdr and valve.rdr are copied.
                // The names are sorted before comparing because GetFiles returns them in no fixed
                // order.
                run.Press(Keys.Control | Keys.Shift | Keys.Insert);
                run.AnswerNextDialog(DialogResult.OK);
                run.Click("tbModuleCopy");
                Assert.Equal(new[] { "pump.rdr", "valve.rdr" }, System.Array.ConvertAll(Directory.GetFiles(target), Path.GetFileName).OrderBy(f => f));

                // With every mark cleared, mnuModuleCopy copies the selected node, which is the
                // journal.
                run.Click("mnuDeselectAllForCopy");
                Assert.False(run.Modules.AnyModuleSelectedForCopy);
                run.AnswerNextDialog(DialogResult.OK);
                run.Click("mnuModuleCopy");
                Assert.True(File.Exists(Path.Combine(target, "journal.rdr")));
            }
        }

        [Fact]
        public void TreeScan_RunsTheScannerOnTheFolderAndReadsTheTreeAgain()
        {
            // A fresh folder gets a copy of Resource1's toc.xml and a shell script. The script
            // takes the folder as its first argument, waits a second, then renames the journal
            // entry in that toc.xml.
            string folder = Path.Combine(Path.GetTempPath(), "quatadex-scan-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(QuataDexRun.Resource1, "toc.xml"), Path.Combine(folder, "toc.xml"));
            string scanner = Path.Combine(folder, "scan.sh");
            File.WriteAllText(scanner, "#!/bin/sh\nsleep 1\nsed -i 's/Журнал работы/Новый журнал/' \"$1/toc.xml\"\n");
            // The script has to be executable for the app to start it.
            System.Diagnostics.Process.Start("chmod", "+x " + scanner).WaitForExit();
            // /treescan names the scanner. Press pumps only 50 ms, yet the script sleeps for a
            // second, so the rename being seen at once shows that Ctrl+F5 waits for the scan
            // before reading the tree.
            using (var run = new QuataDexRun(null, folder, "/treescan:\"" + scanner + "\""))
            {
                run.Press(Keys.Control | Keys.F5);
                Assert.Equal("Новый журнал", run.Modules.TreeCtrl.Nodes[1].Text);
            }
            Directory.Delete(folder, true);
        }
    }
}
