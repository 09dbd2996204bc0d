/*
 * Checks module search on Resource1's tree, opened from the command line. Ctrl+F shows the search
 * toolbar, and Find types a query and clicks the search button. Shown flattens the tree in
 * pre-order, so each filtered result compares as one list. A hit keeps its parent groups, and F5,
 * the clear button or hiding the toolbar bring back WholeTree. Dialogs are answered ahead of the
 * search that opens them.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuataDex.Tests
{
    public class SearchTests
    {
        private static string[] Shown(QuataDexRun run)
        {
            return Shown(run.Modules.TreeCtrl.Nodes).ToArray();
        }

        /// <summary>
        /// Pre-order at every depth: each node's text, then its children's, whether or not they are
        /// expanded.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Shown(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node.Text;
                foreach (var child in Shown(node.Nodes))
                    yield return child;
            }
        }

        private static void Find(QuataDexRun run, string text)
        {
            run.Get<ToolStripTextBox>("tbTxtFind").Text = text;
            // PerformButtonClick presses the button part of the split button, not its drop-down.
            run.Get<ToolStripSplitButton>("tbDoFind").PerformButtonClick();
            QuataDexRun.Pump();
        }

        /// <summary>
        /// Every node text of Resource1's tree, in pre-order.
        /// </summary>
        private static readonly string[] WholeTree = { "Насосы", "Клапаны", "Подбор клапана", "Расчет насоса", "Журнал работы" };

        [Fact]
        public void Words_FilterTheTreeToMatchingItems_F5ClearAndHidingBringItBack()
        {
            using (var run = new QuataDexRun(null, QuataDexRun.Resource1))
            {
                run.Press(Keys.Control | Keys.F);
                Assert.True(run.Get<ToolStrip>("topToolBarModFind").Visible);
                Find(run, "подбор клапана");
                Assert.Equal(new[] { "Насосы", "Клапаны", "Подбор клапана" }, Shown(run));
                Assert.True(run.Modules.TreeCtrl.Nodes[0].IsExpanded);
                Assert.True(run.Get<ToolStripItem>("tbClearFind").Enabled);
                run.Press(Keys.F5);
                Assert.Equal(WholeTree, Shown(run));
                Assert.False(run.Get<ToolStripItem>("tbClearFind").Enabled);

                Find(run, "журнал");
                Assert.Equal(new[] { "Журнал работы" }, Shown(run));
                run.Click("tbClearFind");
                Assert.Equal(WholeTree, Shown(run));
                Find(run, "журнал");
                run.Click("tbFind");
                Assert.False(run.Get<ToolStrip>("topToolBarModFind").Visible);
                Assert.Equal(WholeTree, Shown(run));
            }
        }

        [Fact]
        public void MField_FindsTextAnywhere_PrefixAndWildcardsWork()
        {
            using (var run = new QuataDexRun(null, QuataDexRun.Resource1))
            {
                run.Press(Keys.Control | Keys.F);
                // With the m: prefix, a fragment from inside a word matches both the group and the
                // pump module. A trailing * or ? acts as a wildcard.
                Find(run, "m:сос");
                Assert.Equal(new[] { "Насосы", "Расчет насоса" }, Shown(run));
                Find(run, "жур*");
                Assert.Equal(new[] { "Журнал работы" }, Shown(run));
                Find(run, "клапан?");
                Assert.Equal(new[] { "Насосы", "Клапаны", "Подбор клапана" }, Shown(run));
            }
        }

        [Fact]
        public void BlankBeeps_BadQueryShowsParserMessage_NoHitsSaysSoAndKeepsTree()
        {
            using (var run = new QuataDexRun(null, QuataDexRun.Resource1))
            {
                run.Press(Keys.Control | Keys.F);
                // Armed before a blank query to show that no dialog appears: after the extra pump,
                // noDialog() is still null.
                var noDialog = run.AnswerNextDialog(DialogResult.OK);
                Find(run, "   ");
                QuataDexRun.Pump(100);
                Assert.Null(noDialog());
                Assert.Equal(WholeTree, Shown(run));

                // Filters first, so that the next search can show that a query with no hits keeps
                // the last result.
                Find(run, "журнал");
                var asked = run.AnswerNextDialog(DialogResult.OK);
                Find(run, "нет такого");
                Assert.Contains(Properties.Resources.ModSearch_NotFound, asked());
                Assert.Equal(new[] { "Журнал работы" }, Shown(run));

                asked = run.AnswerNextDialog(DialogResult.OK);
                Find(run, "журнал AND");
                // Only the first line of the parser-error resource has to appear in the dialog.
                Assert.Contains(Properties.Resources.ModSearch_QuerryErr.Split('\n')[0], asked());
            }
        }

        [Fact]
        public void ChangingModeDropsIndex_AndSearchesAgainWithText()
        {
            using (var run = new QuataDexRun(null, QuataDexRun.Resource1))
            {
                run.Press(Keys.Control | Keys.F);
                Find(run, "клапаны");
                Assert.Equal(new[] { "Насосы", "Клапаны" }, Shown(run));
                var asked = run.AnswerNextDialog(DialogResult.OK);
                // Switching to module-only mode drops the index and searches again with the same
                // text. "клапаны" then finds only a group, so nothing is found, and the button
                // takes the module-only caption. Switching back finds the group again.
                run.Click("tbDoFindM");
                Assert.Contains(Properties.Resources.ModSearch_NotFound, asked());
                Assert.Equal(Properties.Resources.ModSearch_FindOnlyMod, run.Get<ToolStripItem>("tbDoFind").Text);
                run.Click("tbDoFindG");
                Assert.Equal(new[] { "Насосы", "Клапаны" }, Shown(run));
            }
        }
    }
}
