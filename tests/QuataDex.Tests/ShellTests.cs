/*
 * Tests the shell's entry point and main form directly. The TWTX and LegacyUI objects carry flags
 * that the tests set to steer the shell's answers. TestPage records what the shell passes to a
 * page, and CountingSupport counts Done calls. Private handlers are invoked by name through
 * reflection, so renaming them breaks these tests. xUnit makes a new class instance per test, so
 * each test gets fresh flag objects, and Start builds an entry point on them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BRIDENIAShell;
using VelriRen;
using VelriRen.Private.MainForm;
using Xunit;

namespace QuataDex.Tests
{
    /// <summary>
    /// Records the last begin and end arguments and counts focus requests; reload always succeeds.
    /// </summary>
    public class TestPage : BRIDENIAPageControlBase
    {
        public BeginPageArgs Begun;
        public EndPageArgs Ended;
        public int FocusRequests;
        public override void BRIDENIABeginPage(BeginPageArgs args) { Begun = args; }
        public override void BRIDENIAEndPage(EndPageArgs args) { Ended = args; }
        public override bool BRIDENIAReloadPage() { return true; }
        public override void BRIDENIASetFocus() { FocusRequests++; }
    }

    public class CountingSupport : BRIDENIAShellLib.Phoenix_Support
    {
        public int DoneCalls;
        public override void Done() { DoneCalls++; }
    }

    public class ShellTests
    {
        private readonly BRIDENIAShellLib.TWTX m_Twtx = new BRIDENIAShellLib.TWTX();
        private readonly BRIDENIAShellLib.LegacyUI m_LegacyUI = new BRIDENIAShellLib.LegacyUI();

        private BRIDENIAShelXEntryPoint Start()
        {
            return new BRIDENIAShelXEntryPoint(m_Twtx, m_LegacyUI);
        }

        /// <summary>
        /// Begins the page by its assembly-qualified type name and returns the instance the form
        /// made active.
        /// </summary>
        private static TestPage BeginTestPage(BRIDENIAShelXEntryPoint entry)
        {
            Assert.True(entry.BeginDotNetPage(typeof(TestPage).AssemblyQualifiedName, new BeginPageArgs("p=1")));
            return (TestPage)entry.MainForm.ActivePageControl;
        }

        /// <summary>
        /// Runs the form's closing handler without closing the form and returns the args, so the
        /// test can read Cancel.
        /// </summary>
        private static FormClosingEventArgs Close(BRIDENIAMainForm form, CloseReason reason)
        {
            var e = new FormClosingEventArgs(reason, false);
            typeof(BRIDENIAMainForm).GetMethod("BRIDENIAMainForm_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, e });
            return e;
        }

        [Fact]
        public void BeginPage_CreatesAddsActivatesAndBegins_BadTypeShowsErrorPage()
        {
            var entry = Start();
            entry.MainForm.Show();
            var page = BeginTestPage(entry);
            Assert.Equal("p=1", page.Begun.PageParams);
            Assert.Same(entry.MainForm.panelControlsHost, page.Parent);
            Assert.Equal(DockStyle.Fill, page.Dock);
            Assert.True(entry.MainForm.panelControlsHost.Visible);

            // An unknown type makes BeginDotNetPage return false and show a BadBeginDotNetPage in
            // place of the earlier page, which is hidden.
            Assert.False(entry.BeginDotNetPage("No.Such.Page, NoSuchAssembly", new BeginPageArgs(null)));
            Assert.IsType<BadBeginDotNetPage>(entry.MainForm.ActivePageControl);
            Assert.False(page.Visible);
        }

        [Fact]
        public void PageEndsReloadsIsRemovedAndDisposedPageIsDropped()
        {
            var entry = Start();
            var page = BeginTestPage(entry);
            Assert.True(entry.SetFocus());
            Assert.Equal(1, page.FocusRequests);
            Assert.True(entry.ReloadPage());
            entry.EndDotNetPage(new EndPageArgs(true));
            Assert.True(page.Ended.EndShell);
            // With the page removed there is no active page, so reload and focus both report
            // false.
            entry.MainForm.RemovePageConrol(page);
            Assert.Null(entry.MainForm.ActivePageControl);
            Assert.False(entry.MainForm.panelControlsHost.Visible);
            Assert.False(entry.MainForm.panelControlsHost.Controls.Contains(page));
            Assert.False(entry.ReloadPage());
            Assert.False(entry.SetFocus());

            var second = BeginTestPage(entry);
            // Disposing the active page by itself also clears it from the form.
            second.Dispose();
            Assert.Null(entry.MainForm.ActivePageControl);
        }

        [Fact]
        public void KeyPreview_GlobalThenPage_HandledKeyComesBackAsZero()
        {
            var entry = Start();
            var page = BeginTestPage(entry);
            Keys global = Keys.None, seenByPage = Keys.None;
            KeyEventHandler onGlobal = (s, e) => global = e.KeyData;
            Keyboard.GlobalPreviewKeyDown += onGlobal;
            page.PreviewBRIDENIAMainFormKeyDown += (s, e) => { seenByPage = e.KeyData; e.Handled = e.KeyCode == Keys.F5; };
            try
            {
                // The asserts show that shift bits 1 and 2 come back as Shift and Control and bit
                // 4 as Alt. The global handler sees the key first, then the page.
                short key = (short)Keys.A, shift = 1 | 2;
                entry.PreviewKeyMsg(ref key, ref shift, true, true);
                Assert.Equal(Keys.A | Keys.Shift | Keys.Control, global);
                Assert.Equal(global, seenByPage);
                Assert.Equal((short)Keys.A, key);

                key = (short)Keys.F5; shift = 4;
                entry.PreviewKeyMsg(ref key, ref shift, true, true);
                Assert.Equal(Keys.F5 | Keys.Alt, seenByPage);
                // The page handled F5, so the key comes back as 0 through the ref argument.
                Assert.Equal(0, key);

                seenByPage = Keys.None;
                key = (short)Keys.B; shift = 0;
                // With the third argument false, the page's preview is not raised.
                entry.PreviewKeyMsg(ref key, ref shift, false, true);
                Assert.Equal(Keys.None, seenByPage);
            }
            finally
            {
                Keyboard.GlobalPreviewKeyDown -= onGlobal;
            }
        }

        [Fact]
        public void Closing_AsksShell_RefusesTaskManager_AsksQueryEndShell_InvisibleNeverVetoes()
        {
            var form = Start().MainForm;
            // With no flags set, a user close goes through. Once CancelMainFormClose is set, user
            // and task-manager closes are both vetoed, while a shutdown goes through until
            // EndShellRefused is set.
            Assert.False(Close(form, CloseReason.UserClosing).Cancel);
            m_Twtx.CancelMainFormClose = true;
            Assert.True(Close(form, CloseReason.UserClosing).Cancel);
            Assert.True(Close(form, CloseReason.TaskManagerClosing).Cancel);
            Assert.False(Close(form, CloseReason.WindowsShutDown).Cancel);
            m_LegacyUI.EndShellRefused = true;
            Assert.True(Close(form, CloseReason.WindowsShutDown).Cancel);

            // In invisible mode the form starts hidden. Its display root is undocked at left -2500
            // with a 2000x2000 display panel, and even a task-manager close is not vetoed.
            m_Twtx.InvisibleMainFrameMode = true;
            form = Start().MainForm;
            Assert.False(form.Visible);
            Assert.Equal(DockStyle.None, form.panelDisplayRoot.Dock);
            Assert.Equal(-2500, form.panelDisplayRoot.Left);
            Assert.Equal(new System.Drawing.Size(2000, 2000), form.panelDisplay.Size);
            Assert.False(Close(form, CloseReason.TaskManagerClosing).Cancel);
        }

        [Fact]
        public void Phoenix_PlacedOnRootAndRemoved_DisplayPanelRestored_BannerOnTop()
        {
            var entry = Start();
            var root = entry.MainForm.GetRootPanel;
            entry.MainForm.Show();
            // StartPhoenix puts one panel on the root and moves the display panel into it.
            // DonePhoenix restores the display panel as the root's only child, visible and at the
            // root's size.
            entry.StartPhoenix();
            Assert.Single(root.Controls);
            Assert.Same(root.Controls[0], entry.MainForm.PanelDisplay.Parent);
            entry.DonePhoenix();
            Assert.Single(root.Controls);
            Assert.Same(entry.MainForm.PanelDisplay, root.Controls[0]);
            Assert.Equal(root.Size, entry.MainForm.PanelDisplay.Size);
            Assert.True(entry.MainForm.PanelDisplay.Visible);

            // The banner becomes the root's first control, at the given location.
            entry.DisplayPhoenixBanner("banner", 12, 34);
            var banner = root.Controls[0];
            Assert.Equal("banner", banner.Text);
            Assert.Equal(new System.Drawing.Point(12, 34), banner.Location);
        }

        [Fact]
        public void PhoenixPanel_KeepsRunState_DoneRunsOnceWhenEngineReportsDone()
        {
            var entry = Start();
            var support = new CountingSupport();
            // The panel sits on the display panel and holds the given support. Ph_OnDone disposes
            // it, and a second Dispose does not call Done again.
            var panel = entry.CreatePhoenixPanel(true, "phoenix.ini", support);
            var control = (Control)panel;
            Assert.Same(entry.MainForm.PanelDisplay, control.Parent);
            Assert.Same(support, control.GetType().GetProperty("Support").GetValue(control));
            panel.Ph_OnDone();
            Assert.True(control.IsDisposed);
            control.Dispose();
            Assert.Equal(1, support.DoneCalls);
        }

        [Fact]
        public void SettingChangeRaisesSystemHooks_NamedEventLivesWithHandle()
        {
            var form = Start().MainForm;
            var eventField = typeof(BRIDENIAMainForm).GetField("m_hWndFlagEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            form.Show();
            // The private event handle is nonzero once the form is shown and zero after Dispose.
            Assert.NotEqual(0, eventField.GetValue(form));
            object raisedBy = null;
            EventHandler onChange = (s, e) => raisedBy = s;
            SystemHooks.SystemSettingsChange += onChange;
            try
            {
                // The message is passed straight to WndProc, and SystemSettingsChange must be
                // raised with the form as sender.
                var m = Message.Create(form.Handle, 0x001A, IntPtr.Zero, IntPtr.Zero);
                typeof(BRIDENIAMainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { m });
                Assert.Same(form, raisedBy);
            }
            finally
            {
                SystemHooks.SystemSettingsChange -= onChange;
            }
            form.Dispose();
            Assert.Equal(0, eventField.GetValue(form));
        }
    }
}
