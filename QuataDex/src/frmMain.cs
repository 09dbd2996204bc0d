/*
 * Runs the main window: a resource list (viewInfoRes) and a module tree (viewModules) share one
 * panel, and SelectViewMode shows one of them along with its toolbars and menu items. Toolbar
 * clicks only store their button in cmdTimer.Tag, and cmdTimer_Tick later runs the matching Do*
 * method, which checks the button state again. Local actions go through
 * Program.BRIDENIAShellHost.m_LegacyUI. When a WebATS TOC instance exists, WebATS_TWTSHELL_Run
 * builds a twtshell-webats-url2 command line for the same actions instead. Module search builds a
 * Lucene index from viewModules once and turns hits into a tree filter. A status-bar click
 * sequence and the admin mode flag keep their own small state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Win32;
using System.IO;

using Lucene.Net.Search;
using Lucene.Net.QueryParsers;
using Lucene.Net.Analysis;
using QuataDex;
using VelriRen.Private.DB;
using VelriRen;

namespace QuataDex
{
    /// <summary>
    /// Implements the report loader callback explicitly. LoadAppData is reachable only through the
    /// interface, and the two load menu handlers pass this form as that callback.
    /// </summary>
    internal class frmMain : Form, VelriRen.Private.AppData.ITWTReportAppDataLoaderCallback
    {
        #region дополнительный код, необходимый для конструктора

        /// <summary>
        /// ANSI import of the kernel32 event API with the Win32 handle held as int. Passing 0 for
        /// the security attributes means a null pointer, which gives default security. The call
        /// returns 0 when the event cannot be created.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "CreateEventA",
                   CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int CreateEvent(int lpSecurityAttributes, bool isManualReset,
                                               bool initialState, string name);

        /// <summary>
        /// Its return value is ignored in frmMain_FormClosed. It is called only for a handle that
        /// CreateEvent returned as non-zero.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "CloseHandle",
                   CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int CloseHandle(int hObject);

        /// <summary>
        /// Name of the event created in Shown. The handle is written in decimal, so handle 132456
        /// ends the name with "hwnd=132456". ToUpper has no effect on decimal digits.
        /// </summary>
        private static string GetEvName(int hwnd)
        {
            return "TWTS.A7464319FB34.hwnd=" + Convert.ToString(hwnd, 10).ToUpper();
        }

        /// <summary>
        /// Stores the mode both locally and in the shared legacy UI. The menu item always shows the
        /// opposite action. The finally block restores AutoSize even if changing the label's
        /// visibility throws.
        /// </summary>
        void SetGlobalAdminMode(bool mode)
        {
            // The field is written first, so mnuBeginAdmin_Click and tsAdmin_Click, which branch
            // on it, see the new state even if a later line throws.
            m_GlobalAdminMode = mode;

            // AutoSize goes off while tsAdmin changes visibility and back on in the finally block,
            // so the status strip sizes itself again only after the label's state is final.
            mainStatusBar.AutoSize = false;
            try
            {
                tsAdmin.Visible = mode;
            }
            finally
            {
                mainStatusBar.AutoSize = true;
            }

            // When admin mode is on, the item offers to switch it off, and the other way round.
            if (mode)
                mnuBeginAdmin.Text = QuataDex.Properties.Resources.mnuBeginAdmin_off;
            else
                mnuBeginAdmin.Text = QuataDex.Properties.Resources.mnuBeginAdmin_on;

            // Writes the mode back to the shared legacy UI. The constructor reads it from there,
            // so a new frmMain starts in the same admin state.
            Program.BRIDENIAShellHost.m_LegacyUI.GlobalAdminMode = mode;
        }

        #endregion

        /// <summary>
        /// Resource passed at startup. Shown opens its modules directly and then clears
        /// m_ExtResInfo.
        /// </summary>
        public class CExtResInfo
        {
            /// <summary>
            /// Folder or file path of the startup resource. Shown passes it to
            /// GetTWTSHELL_CD_Version, ScanATSSet and HtmlRun, and SelectViewMode passes it to
            /// viewModules.Scan.
            /// </summary>
            public string m_Path = null;
            /// <summary>
            /// Display name that goes with m_Path. It is handed to HtmlRun and to viewModules.Scan
            /// together with the path.
            /// </summary>
            public string m_Name = null;
        }

        /// <summary>
        /// Null when no startup resource was given. Shown then opens the resource list and does not
        /// scan a path.
        /// </summary>
        private CExtResInfo m_ExtResInfo;

        /// <summary>
        /// Win32 handle of the named event from Shown. It stays 0 when creation failed or before
        /// Shown has run.
        /// </summary>
        int m_hWndFlagEvent;

        private readonly string m_lastsel = string.Empty;

        /// <summary>
        /// Prepares controls with all bars hidden and the view mode Unknown. frmMain_Shown later
        /// reveals the bars and picks the real view.
        /// </summary>
        public frmMain(CExtResInfo extResInfo)
        {
            // Must run first. Every following line uses controls that InitializeComponent creates.
            InitializeComponent();

            m_ExtResInfo = extResInfo;

            // The three top toolbars stay hidden here, and SelectViewMode shows only the one for
            // the current view.
            topToolBarRes.Visible = false;
            topToolBarMod.Visible = false;
            topToolBarModFind.Visible = false;

            // Overrides the designer ClientSize of 1353x714. The size stays above the designer
            // MinimumSize of 661x420.
            Width = 750;
            Height = 550;

            // Copies the shared admin mode so that tsAdmin and the mnuBeginAdmin caption match it
            // from the start.
            SetGlobalAdminMode(Program.BRIDENIAShellHost.m_LegacyUI.GlobalAdminMode);

            // dup
            tbTopBack.Image = tbBack.Image;
            // The top-toolbar buttons take their image and text from the bottom buttons, and their
            // Click events reach the same handlers, so both bars offer identical actions.
            tbTopBack.Text = tbBack.Text;
            tbTopRun.Image = tbRun.Image;
            tbTopRun.Text = tbRun.Text;
            tbTopNext.Image = tbNext.Image;
            tbTopNext.Text = tbNext.Text;

            // only enter/esc
            ActiveControl = btnCancel;

            // The bars stay hidden until Shown reveals them in one layout pass after the first
            // paint.
            mainMenu.Visible = false;
            mainToolBar.Visible = false;
            mainStatusBar.Visible = false;

            // Unknown hides both views until Shown picks a mode.
            SelectViewMode(ViewMode_t.Unknown);

            // Replaces the designer placeholder text of tsRelease with the release string from the
            // legacy UI.
            tsRelease.Text = Program.BRIDENIAShellHost.m_LegacyUI.GetBRIDENIAShellRelease();

            // Both buttons are pushed off-screen (73 px wide gives Left = -146). They exist only
            // as AcceptButton and CancelButton targets, so Enter and Esc reach btnOk_Click and
            // btnCancel_Click.
            btnOk.Left = -2 * btnOk.Width;
            btnCancel.Left = -2 * btnCancel.Width;

            // Fills the panel with the system Window color, so any area not covered by a view
            // matches the views' background.
            viewPanel.BackColor = Color.FromKnownColor(KnownColor.Window);
            // One renderer instance is shared by the three strips, so they draw alike.
            topToolBarMod.Renderer = new BRIDENIAToolStripRenderer();
            topToolBarRes.Renderer = topToolBarMod.Renderer;
            mainToolBar.Renderer = topToolBarMod.Renderer;

            // Sets the search button caption from viewModules.IndexMode. The designer starts it at
            // ModuleOrGroup, so the first caption is the module-or-group text.
            UpdateTbDoFindText();

            // WebATS mode hides local-only actions (copy, run by path, key search) and shows the
            // WebATS menu items. The info link and its menu item appear only when the resource can
            // show info.
            if (IsWebAtsTOC)
            {
                // The WebATS postfix is appended to the designer caption once, at construction.
                Text += " " + QuataDex.Properties.Resources.WebAtsTOC_CaptionPostfix;
                mnuCopyRoot.Enabled = false;
                mnuCopyRoot.Visible = false;
                mnuFindKey.Visible = false;
                tbModuleCopy.Visible = false;
                mnuRunModule.Visible = false;
                mnuRunModule.Enabled = false;
                // The info menu item and the info link follow CanShowInfo for both visibility and
                // enabled state.
                mnuWebAts_Info.Visible = VelriRen.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
                mnuWebAts_Info.Enabled = VelriRen.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
                lnkWebAts_Info.Visible = VelriRen.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
                lnkWebAts_Info.Enabled = VelriRen.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
                mnuWebAts_LoadAll.Visible = true;
                mnuWebAts_LoadAll.Enabled = true;
                mnuWebAts_SaveRes.Visible = true;
                mnuWebAts_SaveRes.Enabled = true;
                mnuWebATS_address.Visible = true;
                mnuWebATS_address.Enabled = true;
            }
            else
            {
                // Outside WebATS every WebATS-specific item is hidden and disabled.
                // mnuWebAts_OpenInternet is set in neither branch, so it stays available in both
                // modes.
                mnuWebAts_Info.Visible = false;
                mnuWebAts_Info.Enabled = false;
                lnkWebAts_Info.Visible = false;
                lnkWebAts_Info.Enabled = false;
                mnuWebAts_LoadAll.Visible = false;
                mnuWebAts_LoadAll.Enabled = false;
                mnuWebAts_SaveRes.Visible = false;
                mnuWebAts_SaveRes.Enabled = false;
                mnuWebATS_address.Visible = false;
                mnuWebATS_address.Enabled = false;
            }
        }

        /// <summary>
        /// WebATS mode is on whenever a WebAtsTOC instance exists. Run, copy, key and document
        /// actions branch on this.
        /// </summary>
        bool IsWebAtsTOC
        {
            get
            {
                // This is re-evaluated on every read. The mode therefore follows whatever
                // WebAtsTOC.Instance holds at the moment of the call.
                return VelriRen.Private.WebATS.WebAtsTOC.Instance != null;
            }
        }

        /// <summary>
        /// Runs once, after the form is first displayed. It finishes the window, initialises
        /// protection and chooses the first view, possibly ending the application.
        /// </summary>
        void frmMain_Shown(object sender, EventArgs e)
        {
            // Until these are assigned, Enter and Esc do not reach btnOk_Click and
            // btnCancel_Click.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Creates a manual-reset, initially non-signalled named event whose name carries this
            // window's handle. Another process that knows the handle can open it by name while it
            // exists. CreateEvent returns 0 on failure, which FormClosed checks before closing the
            // handle.
            m_hWndFlagEvent = CreateEvent(0, true, false, GetEvName(Handle.ToInt32()));

            // Paints the form before the bars appear and before the protection initialisation
            // below runs.
            Update();

            // The three bars are shown inside one suspended layout. ResumeLayout(true) then
            // performs a single pass that places menu, toolbar and status bar together.
            SuspendLayout();
            mainMenu.Visible = true;
            // Docking lays out the back-most control first. SendToBack therefore keeps the menu at
            // the very top, above the toolbars.
            mainMenu.SendToBack();
                mainToolBar.Visible = true;
                mainStatusBar.Visible = true;
            // Passing true makes the pending layout run now, so the bars are placed before the
            // slower protection calls below.
            ResumeLayout(true);

            // The password folder is prepared before protection is initialised. UpdateKey reads
            // the key only after both steps.
            Program.BRIDENIAShellHost.m_LegacyUI.InitRegPasFolder();
            Program.BRIDENIAShellHost.m_LegacyUI.InitializeProtection();

            // Fills tsKey from the protection just initialised. In WebATS mode it shows fixed
            // text.
            UpdateKey();

            // With a WebATS TOC the module tree opens directly, and the startup resource path is
            // not used.
            if (IsWebAtsTOC)
            {
                SelectViewMode(ViewMode_t.Modules);
                // When the command-line save flag is set, the resource is saved at once under the
                // URL that Get_TWTSHELL_Run_url builds.
                if (Program.BRIDENIAShellHost.m_CommandLineArguments._webatsSave)
                {
                    viewModules.SaveWebATSInfoRes(Get_TWTSHELL_Run_url());
                }
                return;
            }

            // No startup resource: the user starts from the resource list.
            if (m_ExtResInfo == null)
            {
                SelectViewMode(ViewMode_t.InfoRes);
                return;
            }

            // A positive CD version sends the user to the resource list instead of scanning the
            // passed path. ScanATSSet decides every other case.
            if (Program.BRIDENIAShellHost.m_LegacyUI.GetTWTSHELL_CD_Version(m_ExtResInfo.m_Path) > 0)
            {
                SelectViewMode(ViewMode_t.InfoRes);
            }
            else
            switch (Program.BRIDENIAShellHost.m_LegacyUI.ScanATSSet(m_ExtResInfo.m_Path))
            {
                case CLegacyUI.EnumScanATSSetRes.Application_Exit:
                    // Application.Exit ends the message loop, but the rest of this method still
                    // runs first, including the reset of m_ExtResInfo.
                    Application.Exit();
                    break;
                case CLegacyUI.EnumScanATSSetRes.Cancel:
                    SelectViewMode(ViewMode_t.InfoRes);
                    break;
                case CLegacyUI.EnumScanATSSetRes.HtmlRun:
                    // The HTML resource is handed to the legacy UI with the form's handle, and the
                    // application then exits.
                    Program.BRIDENIAShellHost.m_LegacyUI.HtmlRun(m_ExtResInfo.m_Path, m_ExtResInfo.m_Name, Handle.ToInt32());
                    Application.Exit();
                    break;
                case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
                    // The resource list is scanned first so that it is filled when the user later
                    // goes Back. The tree is then scanned from m_ExtResInfo, not from the list
                    // selection.
                    viewInfoRes.Scan();
                    SelectViewMode(ViewMode_t.Modules, m_ExtResInfo);
                    break;
            }
            // The startup resource is used only once. Later SelectViewMode calls without it scan
            // the resource selected in viewInfoRes.
            m_ExtResInfo = null;
        }

        /// <summary>
        /// Unknown is the state before Shown and hides both views. InfoRes shows the resource list,
        /// and Modules shows the module tree.
        /// </summary>
        private enum ViewMode_t
        {
            Unknown,
            InfoRes,
            Modules,
        }

        /// <summary>
        /// btnOk_Click, btnCancel_Click, mnuRefresh_Click and the list-setting handlers branch on
        /// this value. SelectViewMode is the only place that changes it.
        /// </summary>
        private frmMain.ViewMode_t m_ViewMode = ViewMode_t.Unknown;

        /// <summary>
        /// Every call first hides or disables all mode-specific views, bars and menu items. It also
        /// closes the search index, clears the filter and unmarks modules for copy. It then enables
        /// only what the new mode needs, and Unknown leaves everything hidden. Exceptions are
        /// logged and swallowed, and the finally block always resumes the suspended layouts.
        /// </summary>
        private void SelectViewMode(ViewMode_t mode, CExtResInfo extResInfo)
        {
            // The form and the three strips are suspended so that the many visibility changes
            // below cost one layout pass, done in the finally block.
            SuspendLayout();
            mainStatusBar.SuspendLayout();
            mainMenu.SuspendLayout();
            mainToolBar.SuspendLayout();

            try
            {
                UpdateModFindUI();
                CloseModIndexAndCancelFilter();
                // The mode is stored before the switch below, which reads m_ViewMode and not the
                // parameter.
                m_ViewMode = mode;
                // Focus moves to the hidden cancel button before the views are hidden. Each branch
                // then gives focus back to the view it shows.
                btnCancel.Focus();
                viewInfoRes.Visible = false;
                viewModules.Visible = false;
                tsInfoRes.Visible = false;
                tsModule.Visible = false;
                tbBack.Visible = false;
                tbSepBack.Visible = false;
                tbRun.Visible = false;
                tbModuleCopy.Enabled = false;
                mnuModuleCopy.Enabled = false;
                tbModuleConfig.Enabled = false;
                tbModuleConfig.Visible = false;
                mnuModuleConfig.Enabled = false;
                tbModuleDoc.Enabled = false;
                tbModuleDoc.Visible = false;
                mnuModuleDoc.Enabled = false;
                tbNext.Visible = false;
                mnuModListSettings.Enabled = false;
                mnuFindModule.Enabled = false;
                topToolBarRes.Visible = false;
                topToolBarMod.Visible = false;
                topToolBarModFind.Visible = false;
                tbFind.Checked = false;
                tbTreeScan.Enabled = false;
                tbTreeScan.Visible = false;
                mnuCopyRoot.Enabled = false;
                // Leaving or entering any view clears every copy mark. A later Modules view
                // therefore starts with nothing marked.
                viewModules.SelectAllForCopy(false);
                switch (m_ViewMode)
                {
                    case ViewMode_t.InfoRes:
                        topToolBarRes.Visible = true;
                        // Refresh repaints the newly shown toolbar at once, before the scan below,
                        // which may take a while.
                        topToolBarRes.Refresh();
                        // The resource list is read again every time this view is entered, so
                        // changes made elsewhere appear.
                        viewInfoRes.Scan();
                        viewInfoRes.BringToFront();
                        viewInfoRes.Visible = true;
                        tsInfoRes.Visible = true;
                        tbNext.Visible = true;

                        // Neither load-from-report item works in the resource list. In Modules
                        // view mnuLoadAppDataForAll is enabled below, and mnuLoadAppData follows
                        // tbRun in viewModules_SetStatusText.
                        mnuLoadAppDataForAll.Enabled = false;
                        mnuLoadAppData.Enabled = false;

                        viewInfoRes.Focus();
                        break;
                    case ViewMode_t.Modules:
                        topToolBarMod.Visible = true;
                        // The search bar keeps its on/off state across view switches through
                        // m_ModFindOn.
                        topToolBarModFind.Visible = m_ModFindOn;
                        tbFind.Checked = m_ModFindOn;
                        topToolBarMod.Refresh();

                        if (IsWebAtsTOC)
                        {
                            // In WebATS mode there is no resource list to go back to, so both Back
                            // buttons and the key search are removed.
                            tbTopBack.Enabled = false;
                            tbTopBack.Visible = false;
                            mnuFindKey.Enabled = false;
                            tbBack.Visible = false;
                            tbSepBack.Visible = false;
                            // WebATS scans take empty name and path, and viewModules decides the
                            // source itself.
                            viewModules.Scan(string.Empty, string.Empty, false);
                        }
                        else
                        {
                            if (extResInfo != null)
                            {
                                // The startup resource is scanned by its own name and path. This
                                // happens only on the call from Shown.
                                viewModules.Scan(extResInfo.m_Name, extResInfo.m_Path, false);
                            }
                            else
                            {
                                // Normal case: the tree is built from whatever resource is
                                // selected in viewInfoRes.
                                viewModules.Scan(viewInfoRes);
                            }
                            tbBack.Visible = true;
                            tbSepBack.Visible = true;
                        }
                        viewModules.Visible = true;
                        viewModules.BringToFront();
                        tsModule.Visible = true;
                        tbRun.Visible = true;
                        viewModules.Focus();

                        mnuModListSettings.Enabled = true;
                        mnuFindModule.Enabled = true;

                        // The treescan button appears only when a treescan command line argument
                        // was given.
                        if (Program.BRIDENIAShellHost.m_CommandLineArguments.__treescan.Length > 0)
                        {
                            tbTreeScan.Enabled = true;
                            tbTreeScan.Visible = true;
                        }

                        mnuCopyRoot.Enabled = true;

                        mnuLoadAppDataForAll.Enabled = true;
                        break;
                }
            }
            catch (Exception e)
            {
                // An exception stops the setup part-way. m_ViewMode already holds the new mode,
                // and the controls keep whatever state the switch reached.
                LogManager.LogException(e);
            }
            finally
            {
                mainStatusBar.ResumeLayout(true);
                mainMenu.ResumeLayout(true);
                mainToolBar.ResumeLayout(true);
                ResumeLayout(true);
                // Repaints any invalidated part of the resource list immediately, after all
                // layouts have resumed.
                viewInfoRes.Update();
            }
        }

        /// <summary>
        /// Overload for every call that has no startup resource. The Modules branch then scans from
        /// the viewInfoRes selection.
        /// </summary>
        private void SelectViewMode(ViewMode_t mode)
        {
            SelectViewMode(mode, null);
        }

        private void mnuAdmin_Click(object sender, EventArgs e)
        {
            // Opens the admin dialog modally, the same action as Shift+F2.
            RunAdmin();
        }

        private void ShowAbout()
        {
            // Legacy UI dialogs receive the form's window handle as int, which makes this form
            // their owner.
            Program.BRIDENIAShellHost.m_LegacyUI.About(Handle.ToInt32());
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        private void ShowVersionInfo()
        {
            Program.BRIDENIAShellHost.m_LegacyUI.VersionInfo(Handle.ToInt32());
        }

        private void mnuVersionInfo_Click(object sender, EventArgs e)
        {
            ShowVersionInfo();
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            Program.BRIDENIAShellHost.m_LegacyUI.Log(Handle.ToInt32());
        }

        private void mnuTS_Click(object sender, EventArgs e)
        {
            Program.BRIDENIAShellHost.m_LegacyUI.TS(Handle.ToInt32());
        }

        private void mnuDoc_Click(object sender, EventArgs e)
        {
            Program.BRIDENIAShellHost.m_LegacyUI.Doc(Handle.ToInt32());
        }

        /// <summary>
        /// The event handle is closed only if CreateEvent returned a non-zero handle.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_hWndFlagEvent != 0)
              CloseHandle(m_hWndFlagEvent);

            // Also releases the Lucene searcher, so the index is not left open after the window
            // closes.
            CloseModIndexAndCancelFilter();
        }

        private void mnuExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which closes the event handle and the search index.
            Close();
        }

        /// <summary>
        /// In WebATS mode, the key label shows fixed text instead of querying the protection key.
        /// </summary>
        private void UpdateKey()
        {
            if (IsWebAtsTOC)
            {
                tsKey.Text = "WEBATS";
                return;
            }
            // Shows the key that the legacy protection reports, after InitializeProtection or
            // ReInitializeProtection.
            tsKey.Text = Program.BRIDENIAShellHost.m_LegacyUI.GetProtectionKey();
        }

        private void DoFindKey()
        {
            // Protection is initialised again and the label updated, so a newly attached key shows
            // at once.
            Program.BRIDENIAShellHost.m_LegacyUI.ReInitializeProtection();
            UpdateKey();
        }

        private void mnuFindKey_Click(object sender, EventArgs e)
        {
            DoFindKey();
        }

        /// <summary>
        /// In WebATS mode, key settings are replaced by an information message.
        /// </summary>
        private void ShowKeySettings()
        {
            if (IsWebAtsTOC)
            {
                MessageBox.Show(this, 
                    QuataDex.Properties.Resources.WebAtsTOC_KeySetings, 
                    string.Empty, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);
                return;
            }
            // The settings dialog is modal. The key label is read again after it closes, because
            // the settings may change which key is found.
            Program.BRIDENIAShellHost.m_LegacyUI.KeySettings(Handle.ToInt32());
            UpdateKey();
        }

        private void mnuKeyParams_Click(object sender, EventArgs e)
        {
            ShowKeySettings();
        }

        private void mnuKeyPasswords_Click(object sender, EventArgs e)
        {
            Program.BRIDENIAShellHost.m_LegacyUI.SetKeyPassFolderDlg(Handle.ToInt32());
        }

        private void mnuKeyUtils_Click(object sender, EventArgs e)
        {
            Program.BRIDENIAShellHost.m_LegacyUI.KeyUtils(Handle.ToInt32());
        }

        /// <summary>
        /// Forwards keys previewed by the hosted views, so the shortcuts above also work while
        /// those views hold focus.
        /// </summary>
        private void Ax_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Wraps the previewed key data as a KeyEventArgs, so one handler serves both the
            // form's own KeyDown and the hosted views.
            frmMain_KeyDown(sender, new KeyEventArgs(e.KeyData));
        }

        /// <summary>
        /// KeyPreview is on, so these combinations work whichever control has focus. Shift+F2 opens
        /// admin, and Ctrl+F5 runs treescan only while its button is enabled. Plain F2 and F5 are
        /// left to the menu shortcuts.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (!e.Shift) break; // Shift+F2 - admin
                    e.Handled = true;
                    RunAdmin();
                    break;
                case Keys.F5:
                    if (!tbTreeScan.Enabled || !e.Control) break; // Ctrl+F5 - treescan
                    e.Handled = true;
                    // Treescan goes through the same queued path as a toolbar click, so DoTreeScan
                    // checks the button again when it runs.
                    tbTreeScan_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// State of a click sequence on the status bar: release caption (1), key caption (2),
        /// release value (3), then key value, which runs Fun. Each step must come within 1 second
        /// of the previous one, because FunTimer (1000 ms) resets the state to 0. A click out of
        /// order also resets it.
        /// </summary>
        int m_FunState = 0;

        /// <summary>
        /// Fires one second after the last sequence step. It clears the state and stops itself, so
        /// it fires once per step.
        /// </summary>
        private void FunTimer_Tick(object sender, EventArgs e)
        {
            if (FunTimer.Enabled)
            {
                FunTimer.Enabled = false;
                m_FunState = 0;
            }
        }

        /// <summary>
        /// Stopping the timer first restarts the 1-second window on every step. State 0 leaves the
        /// timer off.
        /// </summary>
        private void SetFunState(int state)
        {
            FunTimer.Enabled = false;
            m_FunState = state;
            if (m_FunState != 0)
                FunTimer.Enabled = true;
        }

        /// <summary>
        /// First step of the sequence; clicking here always starts the sequence again from the
        /// beginning.
        /// </summary>
        private void tsReleaseCap_Click(object sender, EventArgs e)
        {
            SetFunState(1);
        }

        private void tsKeyCap_Click(object sender, EventArgs e)
        {
            // Advances from step 1 to 2. From any other state the sequence drops back to 0.
            SetFunState((m_FunState == 1) ? 2 : 0);
        }

        /// <summary>
        /// Outside the sequence, the click resets the state and queues ShowAbout through cmdTimer.
        /// </summary>
        private void tsRelease_Click(object sender, EventArgs e)
        {
            // Step 3 is reached only right after the key caption was clicked in step 2.
            if (m_FunState == 2)
            {
                SetFunState(3);
                return;
            }
            SetFunState(0);
            // A normal click on the release value queues ShowAbout, which cmdTimer_Tick runs after
            // this handler returns.
            cmdTimer.Tag = tsRelease;
            cmdTimer.Enabled = true;
        }

        private void tsKey_Click(object sender, EventArgs e)
        {
            if (m_FunState == 3)
            {
                // The state is reset before Fun runs, so clicking again during or after Fun starts
                // from 0. The full order is release caption, key caption, release value, key
                // value.
                SetFunState(0);
                Program.BRIDENIAShellHost.m_LegacyUI.Fun(Handle.ToInt32());
                return;
            }
            SetFunState(0);
            // A normal click on the key value queues the key settings dialog.
            cmdTimer.Tag = tsKey;
            cmdTimer.Enabled = true;
        }

        /// <summary>
        /// Runs the action that a toolbar click queued in Tag. The timer is stopped and Tag is
        /// cleared before dispatching. A modal dialog opened by the action pumps messages, and this
        /// keeps such a dialog from triggering the same action a second time. Only one action can
        /// be pending: a second click before the tick replaces the Tag.
        /// </summary>
        private void cmdTimer_Tick(object sender, EventArgs e)
        {
            // Guards against a tick that was already posted after the timer was switched off.
            if (!cmdTimer.Enabled)
                return;

            cmdTimer.Enabled = false;

            object o = cmdTimer.Tag;
            if (o == null)
                return;

            cmdTimer.Tag = null;

            // Tag is compared by reference with the bottom-bar and top-bar items. tbTopRun,
            // tbTopBack and tbTopNext queue their bottom twins, and mnuModuleDoc queues
            // tbModuleDoc, so one branch serves each action.
            if (ReferenceEquals(o, tsKey))
                ShowKeySettings();
            else if (ReferenceEquals(o, tsRelease))
                ShowAbout();
            else if (ReferenceEquals(o, tbRun))
                DoRun();
            else if (ReferenceEquals(o, tbNext))
                DoNext();
            else if (ReferenceEquals(o, tbBack))
                DoBack();
            else if (ReferenceEquals(o, tbModuleConfig))
                DoModuleConfig();
            else if (ReferenceEquals(o, tbModuleDoc))
                ShowModuleDoc();
            else if (ReferenceEquals(o, tbInfoRes))
                ShowInfoResDialog();
            else if (ReferenceEquals(o, tbModuleCopy))
                DoModuleCopy();
            else if (ReferenceEquals(o, tbTreeScan))
                DoTreeScan();
        }

        private void tbExit_Click(object sender, EventArgs e)
        {
            // Ends the application directly, without the Close call used by the menu's Exit.
            Application.Exit();
        }

        /// <summary>
        /// The file dialog starts in the current resource folder when that path is not empty. A
        /// successful run exits the application.
        /// </summary>
        private void mnuRunModule_Click(object sender, EventArgs e)
        {
            // GetCurrentInfoRes fills the struct through ref with the selected resource's name and
            // path.
            CViewInfoRes.InfoRes_t info = new CViewInfoRes.InfoRes_t();
            viewInfoRes.GetCurrentInfoRes(ref info);
            if (info.path != string.Empty)
                openBRIDENIAShellModuleDialog.InitialDirectory = info.path;

            if (openBRIDENIAShellModuleDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // The chosen file is run by the legacy UI. A true result ends the application, and
            // false keeps the window open.
            if (Program.BRIDENIAShellHost.m_LegacyUI.RunModule(openBRIDENIAShellModuleDialog.FileName, Handle.ToInt32()))
                Application.Exit();
        }

        /// <summary>
        /// Also bound to tbClearFind. In Modules view it drops the search index and filter before
        /// rescanning. In Unknown mode it does nothing.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            // In Unknown mode neither branch matches, so the call does nothing.
            switch (m_ViewMode)
            {
                case ViewMode_t.InfoRes:
                    viewInfoRes.Scan();
                    break;
                case ViewMode_t.Modules:
                    // The old index and filter are dropped before the rescan, so the next search
                    // builds an index from the fresh tree.
                    CloseModIndexAndCancelFilter();
                    viewModules.Scan(viewInfoRes);
                    break;
            }
        }

        private void viewInfoRes_OkEnabledChanged(bool enabled)
        {
            // Keeps the top Next button in step with the bottom one. The resource view raises this
            // when its selection becomes usable or unusable.
            tbNext.Enabled = enabled;
            tbTopNext.Enabled = tbNext.Enabled;
        }

        private void viewInfoRes_SetStatusText(string text)
        {
            // Status text from the resource view goes to tsInfoRes, which is visible only in
            // InfoRes mode.
            tsInfoRes.Text = text;
        }

        private void DoNext()
        {
            // The guard re-checks the button state when the deferred action actually runs, because
            // that state may have changed since the click. btnOk and a double-click call this
            // method directly.
            if (!tbNext.Enabled || !tbNext.Visible) return;

            CViewInfoRes.InfoRes_t info = new CViewInfoRes.InfoRes_t();
            viewInfoRes.GetCurrentInfoRes(ref info);

            // Web and file URLs open as WebATS resources in a new process instead of being
            // scanned. The prefix check ignores case and requires info.path to be non-null.
            if(info.path.StartsWith("http:", StringComparison.InvariantCultureIgnoreCase) ||
               info.path.StartsWith("https:", StringComparison.InvariantCultureIgnoreCase) ||
               info.path.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase))
            {
                WebATS_OpenInternet(info.path, false);
                return;
            }

            // Unlike frmMain_Shown, HtmlRun here does not exit the application, and Cancel stays
            // in the resource list.
            switch (Program.BRIDENIAShellHost.m_LegacyUI.ScanATSSet(info.path))
            {
                case CLegacyUI.EnumScanATSSetRes.Application_Exit:
                    Application.Exit();
                    break;
                case CLegacyUI.EnumScanATSSetRes.Cancel:
                    break;
                case CLegacyUI.EnumScanATSSetRes.HtmlRun:
                    Program.BRIDENIAShellHost.m_LegacyUI.HtmlRun(info.path, info.name, Handle.ToInt32());
                    break;
                case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
                    // Opens the tree for the selected resource through the overload without a
                    // startup resource.
                    SelectViewMode(ViewMode_t.Modules);
                    break;
            }
        }

        private void tbNext_Click(object sender, EventArgs e)
        {
            // Clicks only queue the action. cmdTimer has a 1 ms interval and runs it from the
            // message loop after this click handler has returned.
            cmdTimer.Enabled = true;
            // The order of these two lines does not matter, since the tick cannot run before this
            // handler returns.
            cmdTimer.Tag = tbNext;
        }

        private void DoBack()
        {
            // Back exists only in Modules view outside WebATS, where SelectViewMode made it
            // visible.
            if (!tbBack.Enabled || !tbBack.Visible) return;
            // The modules view may refuse to be left. Only when it agrees is it told that the view
            // is being cancelled.
            if (!viewModules.CanCancelModulesView(this)) return;
            viewModules.OnCancelModulesView();
            SelectViewMode(ViewMode_t.InfoRes);
        }

        private void tbBack_Click(object sender, EventArgs e)
        {
            cmdTimer.Enabled = true;
            // Queues DoBack, so its guards run after this click has been fully processed.
            cmdTimer.Tag = tbBack;
        }

        /// <summary>
        /// In infoBits, value 1 enables module configuration and value 2 enables documentation. For
        /// example, 3 enables both and 2 enables only documentation. Both also need enableNext, and
        /// a disabled button is hidden as well. A positive ModuleId is formatted into the status
        /// text.
        /// </summary>
        void viewModules_SetStatusText(string text, bool enableNext, int infoBits, int ModuleId)
        {
            // Only a positive id is shown. The id is format argument 0 and the original text
            // argument 1; with id 0 or less the text stays as given.
            if (ModuleId>0)
                text = string.Format(QuataDex.Properties.Resources.ModuleIdFormat, ModuleId, text);
            tsModule.Text = text;
            tbRun.Enabled = enableNext;
            // Loading report data for the selected module follows exactly the same condition as
            // Run.
            mnuLoadAppData.Enabled = tbRun.Enabled; // DB
            tbTopRun.Enabled = tbRun.Enabled;
            
            // Called after tbRun.Enabled is updated, because UpdateCopyUI reads it.
            UpdateCopyUI();

            tbModuleDoc.Enabled = (enableNext) && ((infoBits & 2) != 0);
            tbModuleDoc.Visible = tbModuleDoc.Enabled;
            mnuModuleDoc.Enabled = tbModuleDoc.Enabled;

            tbModuleConfig.Enabled = (enableNext) && ((infoBits & 1) != 0);
            tbModuleConfig.Visible = tbModuleConfig.Enabled;
            mnuModuleConfig.Enabled = tbModuleConfig.Enabled;
        }

        /// <summary>
        /// Copy is offered when the selected module can be run or when any module is marked for
        /// copy. In WebATS mode every copy action stays disabled.
        /// </summary>
        void UpdateCopyUI()
        {
            if (IsWebAtsTOC)
            {
                tbModuleCopy.Enabled = false;
                mnuModuleCopy.Enabled = false;
                mnuCopySelectModule.Enabled = false;
                mnuSelectAllForCopy.Enabled = false;
                mnuDeselectAllForCopy.Enabled = false;
            }
            else
            {
                // Example: no module runnable but two marked for copy gives Copy enabled; runnable
                // and none marked also enables it.
                tbModuleCopy.Enabled = tbRun.Enabled || viewModules.AnyModuleSelectedForCopy;
                mnuModuleCopy.Enabled = tbRun.Enabled || viewModules.AnyModuleSelectedForCopy;
                // Marking a single module needs a runnable selection, regardless of existing
                // marks.
                mnuCopySelectModule.Enabled = tbRun.Enabled;
            }
        }

        /// <summary>
        /// Maps to the command words run, cfg and doc that form the first URL segment.
        /// </summary>
        enum WebATS_TWTSHELL_Run_cmd
        {
            Run,
            Cfg,
            Doc,
        };

        /// <summary>
        /// Builds a "twtshell-webats-url2" command for the current WebATS resource and runs it.
        /// Without a manifest, both manifest and group come from the last tree selection, replacing
        /// any group passed in. An empty group becomes "0". Outside WebATS mode this does nothing.
        /// </summary>
        void WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd cmd, 
                                 string manifest = null, 
                                 string group = null, 
                                 string appdata = null)
        {
            if (!IsWebAtsTOC) return;

            // Stays as the command word only for a value outside the three enum members.
            string cmdType = "--unknown--";
            switch (cmd)
            {
                case WebATS_TWTSHELL_Run_cmd.Run:
                    cmdType = "run";
                    break;
                case WebATS_TWTSHELL_Run_cmd.Cfg:
                    cmdType = "cfg";
                    break;
                case WebATS_TWTSHELL_Run_cmd.Doc:
                    cmdType = "doc";
                    break;
            }
            if (string.IsNullOrEmpty(manifest))
            {
                manifest = VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(viewModules.LastSelectionInfo);
                group = VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractFName(viewModules.LastSelectionInfo);
            }
            if (string.IsNullOrEmpty(group))
            {
                group = "0";
            }
            // Lowercasing happens after the defaulting above, so a manifest taken from the
            // selection is lowercased too.
            manifest = manifest.ToLower();
            // Example: Run with manifest "Mod.RDR", no group, release 3 and revision 7 gives
            // run/<TOC folder>/mod.rdr/mod.rdr/0/3/7/0 after the fixed prefix.
            string urlFmt = "twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}";
            // Fills the eight segments in order: command, folder of the TOC URL, manifest twice,
            // group, release, revision, and 0.
            string url = string.Format(urlFmt,
                cmdType,
                VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(VelriRen.Private.WebATS.WebAtsTOC.Instance.Url),
                manifest,
                manifest,
                group,
                VelriRen.Private.WebATS.WebAtsTOC.Instance.Release.ToString(),
                VelriRen.Private.WebATS.WebAtsTOC.Instance.Revision.ToString(),
                0);
            // Double quotes in the URL become %22, so they cannot end the quoted /webats argument
            // early.
            string cmdLine = string.Format("/webats:\"{0}\"", url.Replace("\"", "%22"));
            // When the TWTX object reports a WebATS source, it is passed on as a quoted
            // /_webatsFrom argument.
            if (!string.IsNullOrEmpty(VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().WebATS))
            {
                cmdLine += string.Format(" /_webatsFrom:\"{0}\"", VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().WebATS);
            }
            // The report file, if given, is passed as a quoted /appdata argument. Only LoadAppData
            // supplies it.
            if (!string.IsNullOrEmpty(appdata))
            {
                cmdLine += string.Format(" /appdata:\"{0}\"", appdata);
            }
            // A predefined local ini file is forwarded as /localini, the same way as in
            // LoadAppData.
            if (VelriRen.Private.BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_IsPredef())
                cmdLine += " /localini:\"" + VelriRen.Private.BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_Get() + "\"";
            // The command line is handed to the legacy UI with this form's handle. Nothing here
            // exits the application afterwards.
            Program.BRIDENIAShellHost.m_LegacyUI.RunModuleFreeCmdLine(cmdLine, Handle.ToInt32(), true);
        }

        private void DoRun()
        {
            // The guard runs when the queued action executes, so a Run button disabled in the
            // meantime blocks it.
            if (!tbRun.Enabled || !tbRun.Visible) return;

            if (IsWebAtsTOC)
            {
                WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run);
                return;
            }

            // A true result from RunModule exits the application.
            if (Program.BRIDENIAShellHost.m_LegacyUI.RunModule(viewModules.ModuleToRun, Handle.ToInt32()))
                Application.Exit();
        }

        private void DoModuleConfig()
        {
            // Visibility is not checked because viewModules_SetStatusText always sets the config
            // button's Visible equal to Enabled.
            if (!tbModuleConfig.Enabled) return;

            if (IsWebAtsTOC)
            {
                WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Cfg);
                return;
            }

            // Configuration runs through the legacy UI for the module the tree reports. A true
            // result ends the application.
            if (Program.BRIDENIAShellHost.m_LegacyUI.RunModuleConfig(viewModules.ModuleToRun, Handle.ToInt32(), true))
                Application.Exit();
        }

        private void DoModuleCopy()
        {
            // The copy itself, including any dialog, is done by viewModules for the marked or
            // selected modules.
            if (!tbModuleCopy.Enabled || !tbModuleCopy.Visible) return;
            viewModules.DoModuleCopy();
        }

        private void ShowModuleDoc()
        {
            if (!tbModuleDoc.Enabled || !tbModuleDoc.Visible) return;

            if (IsWebAtsTOC)
            {
                WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Doc);
                return;
            }

            // Documentation opens without ending the application, unlike Run and Config.
            Program.BRIDENIAShellHost.m_LegacyUI.ShowModuleDoc(viewModules.ModuleToRun, Handle.ToInt32(), true);
        }

        private void DoTreeScan()
        {
            // Both the button and the treescan command-line value must be present. The value is
            // then passed to the external scanner.
            if (!tbTreeScan.Enabled || Program.BRIDENIAShellHost.m_CommandLineArguments.__treescan.Length == 0) return;
            viewModules.RunExternalTreeScanner(Program.BRIDENIAShellHost.m_CommandLineArguments.__treescan);
        }

        private void tbRun_Click(object sender, EventArgs e)
        {
            // Also reached from tbTopRun, whose Click is bound to this handler.
            cmdTimer.Tag = tbRun;
            cmdTimer.Enabled = true;
        }

        /// <summary>
        /// Mirror of the shared admin mode that only SetGlobalAdminMode writes. The menu and
        /// status-label handlers read it.
        /// </summary>
        bool m_GlobalAdminMode = false;

        private void RunAdmin()
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it.
            using (var frmAdmin = new frmAdmin())
            {
                frmAdmin.StartPosition = FormStartPosition.CenterParent;
                frmAdmin.ShowDialog(this);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Keeps the form's DialogResult at None, so the hidden Enter and Esc buttons never
            // close the form.
            DialogResult = DialogResult.None;
            switch (m_ViewMode)
            {
                case ViewMode_t.InfoRes:
                    // In the resource list Enter opens the selected resource, the same as Next.
                    DoNext();
                    break;
                case ViewMode_t.Modules:
                    // Enter in the search box runs the search instead of the module.
                    if (tbTxtFind.Selected)
                    {
                        tbDoFind_ButtonClick(sender, e);
                        break;
                    }
                    DoRun();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Keeps the form open when Esc triggers this hidden button.
            DialogResult = DialogResult.None;
            switch (m_ViewMode)
            {
                case ViewMode_t.Modules:
                    // Esc in the search box only returns focus to the tree. Esc in the resource
                    // list does nothing.
                    if (tbTxtFind.Selected)
                    {
                        viewModules.Focus();
                        break;
                    }
                    // Esc in the tree goes back to the resource list, through the same checks as
                    // the Back button.
                    DoBack();
                    break;
            }
        }

        void viewInfoRes_DblClick()
        {
            // A double-click in the resource list runs Next directly, not through cmdTimer.
            DoNext();
        }

        void viewModules_DblClick()
        {
            // A double-click on a module runs it directly, with DoRun's guards.
            DoRun();
        }

        /// <summary>
        /// Applies only in Modules view, and a change drops the search index and filter.
        /// </summary>
        private void mnuModListGroups_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is applied only while the tree is shown. The search index is dropped
            // because grouping changes the tree it was built from.
            if (m_ViewMode != ViewMode_t.Modules) return;
            CloseModIndexAndCancelFilter();
            viewModules.ShowGroups = mnuModListGroups.Checked;
        }

        /// <summary>
        /// Rescans the tree so the new display setting takes effect.
        /// </summary>
        private void mnuModListShowModNames_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ViewMode != ViewMode_t.Modules) return;
            // The new flag is stored before Scan, so the rescan shows names according to it.
            viewModules.ShowModNames = mnuModListShowModNames.Checked;
            viewModules.Scan(viewInfoRes);
        }

        private void mnuModListShowModIds_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ViewMode != ViewMode_t.Modules) return;
            viewModules.ShowModIds = mnuModListShowModIds.Checked;
            viewModules.Scan(viewInfoRes);
        }

        /// <summary>
        /// Both views fill the panel from its origin, and SelectViewMode keeps only one of them
        /// visible.
        /// </summary>
        private void viewPanel_Resize(object sender, EventArgs e)
        {
            viewInfoRes.Left = 0;
            viewInfoRes.Top = 0;

            viewInfoRes.Size = viewPanel.Size;

            viewModules.Left = 0;
            viewModules.Top = 0;

            viewModules.Size = viewPanel.Size;
        }

        private void tbModuleDoc_Click(object sender, EventArgs e)
        {
            cmdTimer.Tag = tbModuleDoc;
            cmdTimer.Enabled = true;
        }

        private void tbModuleConfig_Click(object sender, EventArgs e)
        {
            cmdTimer.Tag = tbModuleConfig;
            cmdTimer.Enabled = true;
        }

        /// <summary>
        /// Entering admin mode needs the password; leaving it does not.
        /// </summary>
        private void mnuBeginAdmin_Click(object sender, EventArgs e)
        {
            if (!m_GlobalAdminMode)
            {
                // Entry is refused when the password check fails, and the mode then stays off.
                if (!Program.BRIDENIAShellHost.m_LegacyUI.CheckPassword(false, Handle))
                {
                    return;
                }
                SetGlobalAdminMode(true);
                return;
            }
            SetGlobalAdminMode(false);
        }

        /// <summary>
        /// Clicking the admin label ends admin mode, but only after confirmation.
        /// </summary>
        private void tsAdmin_Click(object sender, EventArgs e)
        {
            // The label is visible only in admin mode, but the check keeps a stray click from
            // asking anything.
            if (!m_GlobalAdminMode)
                return;
            if (MessageBox.Show(this, QuataDex.Properties.Resources.AskEndAdminMode,
                                string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            SetGlobalAdminMode(false);
        }

        private void tbTreeScan_Click(object sender, EventArgs e)
        {
            cmdTimer.Tag = tbTreeScan;
            cmdTimer.Enabled = true;
        }

        private void mnuModuleConfig_Click(object sender, EventArgs e)
        {
            DoModuleConfig();
        }

        /// <summary>
        /// Protected by the password. The resource list is rescanned afterwards so that any changes
        /// appear.
        /// </summary>
        private void ShowInfoResDialog()
        {
            // Without the password the dialog does not open and the list is not rescanned.
            if (!Program.BRIDENIAShellHost.m_LegacyUI.CheckPassword(false, Handle))
                return;
            Program.BRIDENIAShellHost.m_LegacyUI.InfoRes(Handle.ToInt32());
            viewInfoRes.Scan();
        }

        private void tbInfoRes_Click(object sender, EventArgs e)
        {
            cmdTimer.Tag = tbInfoRes;
            cmdTimer.Enabled = true;
        }

        private void tbModuleCopy_Click(object sender, EventArgs e)
        {
            cmdTimer.Tag = tbModuleCopy;
            cmdTimer.Enabled = true;
        }

        private void mnuModuleCopy_Click(object sender, EventArgs e)
        {
            DoModuleCopy();
        }

        private void mnuBRIDENIALicPack_Click(object sender, EventArgs e)
        {
            // Opens the license package installer owned by this form.
            VelriRen.Private.BRIDENIALicPack.BRIDENIALicInstallerFactory.ShowDialog(Handle);
        }

        /// <summary>
        /// Whether the search bar is shown. It survives view switches and is reapplied when the
        /// Modules view opens.
        /// </summary>
        bool m_ModFindOn = false;

        private void tbFind_Click(object sender, EventArgs e)
        {
            m_ModFindOn = !m_ModFindOn;

            topToolBarModFind.Visible = m_ModFindOn;

            // Puts the search bar just in front of topToolBarMod in z-order, so it docks directly
            // below that toolbar.
            Controls.SetChildIndex(topToolBarModFind, Controls.GetChildIndex(topToolBarMod)-1);

            if (m_ModFindOn)
            {
                tbFind.Checked = true;
                // Turning search on moves the cursor straight into the search box.
                tbTxtFind.Focus();
            }   
            else
            {
                tbFind.Checked = false;
                // Read before CloseModIndexAndCancelFilter clears the filter. The tree is
                // rescanned only if a filter was actually shown.
                bool filteringWasOn = viewModules.TreeCtrl.FILTER_On;
                CloseModIndexAndCancelFilter();
                if(filteringWasOn)
                {
                    viewModules.Scan(viewInfoRes);
                }
            }
        }

        /// <summary>
        /// Ctrl+F focuses the box when the search bar is shown; otherwise it turns the bar on.
        /// </summary>
        private void mnuFindModule_Click(object sender, EventArgs e)
        {
            // Ctrl+F never hides the bar. Only tbFind toggles it off.
            if (topToolBarModFind.Visible)
            {
                tbTxtFind.Focus();
            }
            else
            {
                tbFind_Click(sender, e);
            }
        }

        /// <summary>
        /// Query parser that joins terms with AND by default, so "pump valve" needs both words. Any
        /// query on field "m" is rewritten to a wildcard "m*&lt;text&gt;*". For example, "pump"
        /// becomes "m*pump*", the prefix "pu*" becomes "m*pu*", and "p?mp" becomes "m*p?mp*".
        /// </summary>
        private class QueryParserWithDefaultAndOperator : QueryParser
        {
            /// <summary>
            /// The field given here ("c" in tbDoFind_ButtonClick) applies to unprefixed terms. The
            /// "m" field is handled by the overrides below.
            /// </summary>
            public QueryParserWithDefaultAndOperator(string field, Analyzer analyzer)
                : base(field, analyzer)
            {
                // AND applies between terms with no explicit operator. Explicit OR in the text
                // still works through the base parser.
                SetDefaultOperator(QueryParser.AND_OPERATOR);
            }

            /// <summary>
            /// Builds a wildcard term that starts with the letter m, then anything, then the text,
            /// then anything. An indexed term "mpumpvalve" matches "m*pump*", but "pumpvalve" does
            /// not.
            /// </summary>
            private Query GetMFieldQuery(string queryText)
            {
                queryText = string.Format("{0}*{1}*", "m", queryText);
                return base.GetWildcardQuery("m", queryText);
            }

            /// <summary>
            /// For "m:pu*" the base parser calls this with "pu", so the result is "m*pu*". Other
            /// fields keep the normal prefix query.
            /// </summary>
            public override Query GetPrefixQuery(string field, string termStr)
            {
                if (field == "m")
                    return GetMFieldQuery(termStr);
                return base.GetPrefixQuery(field, termStr);
            }

            /// <summary>
            /// For "m:p?mp" the pattern becomes "m*p?mp*". A ? keeps its one-character meaning
            /// inside the new pattern.
            /// </summary>
            public override Query GetWildcardQuery(string field, string termStr)
            {
                if (field == "m")
                    return GetMFieldQuery(termStr);
                return base.GetWildcardQuery(field, termStr);
            }

            /// <summary>
            /// A plain term on field "m" becomes the same substring wildcard, so "m:pump" also
            /// matches names that contain pump.
            /// </summary>
            public override Query GetFieldQuery(string field, string queryText)
            {
                if (field == "m")
                    return GetMFieldQuery(queryText);
                return base.GetFieldQuery(field, queryText);
            }
        }

        /// <summary>
        /// Null means no index exists. tbDoFind_ButtonClick builds it on first use, and
        /// CloseModIndex releases it.
        /// </summary>
        IndexSearcher m_ModIndexSearcher = null;

        /// <summary>
        /// Can be called repeatedly, since a null searcher is skipped.
        /// </summary>
        private void CloseModIndex()
        {
            if (m_ModIndexSearcher != null)
            {
                // The field is nulled after Close, so the next search builds a new index.
                m_ModIndexSearcher.Close();
                m_ModIndexSearcher = null;
            }
        }

        /// <summary>
        /// The index is closed and the filter cleared first, so the clear button is then updated
        /// from the empty filter.
        /// </summary>
        private void CloseModIndexAndCancelFilter()
        {
            CloseModIndex();
            // The filter is cleared but the tree is not rescanned here. Callers that need the full
            // tree call Scan themselves.
            viewModules.TreeCtrl.FILTER_Clear();
            UpdateModFindUI();
        }

        private void UpdateModFindUI()
        {
            // The clear button depends only on an active filter, not on the text in the box.
            tbClearFind.Enabled = viewModules.TreeCtrl.FILTER_On;
        }

        /// <summary>
        /// Runs the module search. Empty or blank text only beeps. The Lucene index is built once
        /// and reused until CloseModIndex. Before it is built, any active filter is cleared and the
        /// tree is rescanned, so the index covers every module. The parser receives the untrimmed
        /// text.
        /// </summary>
        private void tbDoFind_ButtonClick(object sender, EventArgs e)
        {
            // Trimming is used only for the empty check. Text of only spaces counts as empty.
            string modName = tbTxtFind.Text.Trim();

            if (modName.Length == 0)
            {
                Console.Beep();
                return;
            }

            if (m_ModIndexSearcher == null)
            {
                // The index must be built from an unfiltered tree. A filtered tree is cleared and
                // rescanned first.
                if (viewModules.TreeCtrl.FILTER_On)
                {
                    viewModules.TreeCtrl.FILTER_Clear();
                    viewModules.Scan(viewInfoRes);
                }

                // build index
                m_ModIndexSearcher = viewModules.BuildIndex();
                // BuildIndex returned null, so no search runs. The clear button is updated to
                // match the cleared filter.
                if (m_ModIndexSearcher == null)
                {
                    UpdateModFindUI();
                    return;
                }
            }

            try
            {
                Query query;
                try
                {
                    // Field "c" is the default for terms written without a field prefix.
                    var queryParser = new QueryParserWithDefaultAndOperator("c", CViewModules.m_Analyzer);
                    query = queryParser.Parse(tbTxtFind.Text);
                }
                catch (Exception e1)
                {
                    // A syntax error in the query shows the parser's message and returns focus to
                    // the box. Filter and index stay as they were.
                    MessageBox.Show(this, 
                            string.Format(QuataDex.Properties.Resources.ModSearch_QuerryErr, e1.Message),
                            string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbTxtFind.Focus();
                    return;
                }

                // When there are no hits, the current filter and tree are left untouched.
                Hits hits = m_ModIndexSearcher.Search(query);
                if (hits.Length() == 0)
                {
                    MessageBox.Show(this, QuataDex.Properties.Resources.ModSearch_NotFound,
                            string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbTxtFind.Focus();
                    return;
                }

                // Clearing first means the filter holds only the current hits, not those of
                // earlier searches.
                viewModules.TreeCtrl.FILTER_Clear();
                // Asks the tree to expand all items on the next build, so every filtered match is
                // visible.
                viewModules.TreeCtrl.ExpandAllItemsBeforeBuild = true;

                // The "f" field of each hit is added as a filter key. The tree is rebuilt below
                // with every item expanded.
                for (int i = 0; i < hits.Length(); i++)
                {
                    // Loads each hit's stored document. Its "f" field is the full key that
                    // FILTER_Add expects.
                    var doc = hits.Doc(i);
                    var itemFullKey = doc.Get("f");
                    viewModules.TreeCtrl.FILTER_Add(itemFullKey);
                }
            }
            catch (Exception e2)
            {
                // Other errors are only logged, and the tree is still rescanned and the clear
                // button enabled.
                LogManager.LogException(e2);
            }

            // The rescan applies the new filter. It also runs after a logged exception.
            viewModules.Scan(viewInfoRes);
            // Set directly rather than through UpdateModFindUI, so after a logged error the button
            // is on even if no filter was added.
            tbClearFind.Enabled = true;
            viewModules.Focus();
        }

        private void tbFindHelp_Click(object sender, EventArgs e)
        {
            // Opens the local search help page through the legacy UI's ShellExecute wrapper, owned
            // by this form.
            Program.BRIDENIAShellHost.m_LegacyUI.ShellExecute(Handle, "open",
                "twtch://local/twtshell/SYSTEM/QUATADEX/ModFind/index.htm",
                string.Empty, string.Empty, 1, string.Empty);
        }

        private void tbTxtFind_TextChanged(object sender, EventArgs e)
        {
            // Typing does not search. It only refreshes the clear button.
            UpdateModFindUI();
        }

        /// <summary>
        /// Gives the search box the width the other items leave, minus 15 px, capped at 500.
        /// Example: a 900 px strip with no padding, other items taking 400 px, and box margins 5 +
        /// 1 gives 900 - 400 - 6 - 15 = 479.
        /// </summary>
        private void UpdateTbTxtFindSize()
        {
            topToolBarModFind.SuspendLayout();
            try
            {
                int itemsSumWidth = 0;
                foreach (var item in topToolBarModFind.Items)
                {
                    var si = item as ToolStripItem;
                    if (si == null) continue;
                    // The box is left out, because its own width is what is being computed.
                    if (ReferenceEquals(si, tbTxtFind)) continue;
                    itemsSumWidth += si.Width + si.Margin.Left + si.Margin.Right;
                }
                var newW = topToolBarModFind.Width -
                           topToolBarModFind.Padding.Left - topToolBarModFind.Padding.Right -
                           itemsSumWidth -
                           tbTxtFind.Margin.Left - tbTxtFind.Margin.Right -
                           15 /*not bad*/;
                // Wide strips would make the box very long, so the width stops at 500 px.
                if (newW > 500) // "sane guys"
                {
                    newW = 500;
                }
                tbTxtFind.Width = newW;
            }
            finally
            {
                // Layout is resumed without being performed, then performed once explicitly.
                topToolBarModFind.ResumeLayout(false);// false!
                // ResumeLayout(false) skips the automatic pass, and the explicit PerformLayout
                // does exactly one.
                topToolBarModFind.PerformLayout();
            }
        }

        private void topToolBarModFind_Resize(object sender, EventArgs e)
        {
            // Each strip resize recomputes the box width, so the box follows the window width.
            UpdateTbTxtFindSize();
        }

        private void UpdateTbDoFindText()
        {
            // The default branch covers ModuleOrGroup and any other mode with the combined
            // caption.
            switch (viewModules.IndexMode)
            {
                case CViewModules.IndexMode_t.OnlyGroup:
                    tbDoFind.Text = QuataDex.Properties.Resources.ModSearch_FindOnlyGroup;
                    break;
                case CViewModules.IndexMode_t.OnlyModule:
                    tbDoFind.Text = QuataDex.Properties.Resources.ModSearch_FindOnlyMod;
                    break;
                default:
                    tbDoFind.Text = QuataDex.Properties.Resources.ModSearch_FindModOrGroup;
                    break;
            }
        }

        /// <summary>
        /// The index is built for a single IndexMode, so changing the mode discards it and the next
        /// search rebuilds it. A filter already shown stays in place.
        /// </summary>
        private void SetTbDoFindMode(CViewModules.IndexMode_t newMode)
        {
            // Choosing the mode already active keeps the index, so no rebuild happens.
            if (viewModules.IndexMode != newMode)
            {
                viewModules.IndexMode = newMode;
                UpdateTbDoFindText();
                // The new caption changes tbDoFind's width, so the box width is recomputed.
                UpdateTbTxtFindSize();
                CloseModIndex();
            }
        }

        /// <summary>
        /// Lets a mode switch with an empty box change only the mode, without the beep an empty
        /// search would give.
        /// </summary>
        private void Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(object sender, EventArgs e)
        {
            // A mode change is followed by a search only when the box holds text.
            if (tbTxtFind.Text.Trim().Length > 0)
            {
                tbDoFind_ButtonClick(sender, e);
            }
        }

        private void tbDoFindMG_Click(object sender, EventArgs e)
        {
            // Switches to searching module and group names, then searches again if there is text.
            SetTbDoFindMode(CViewModules.IndexMode_t.ModuleOrGroup);
            Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
        }

        private void tbDoFindM_Click(object sender, EventArgs e)
        {
            SetTbDoFindMode(CViewModules.IndexMode_t.OnlyModule);
            Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
        }

        private void tbDoFindG_Click(object sender, EventArgs e)
        {
            SetTbDoFindMode(CViewModules.IndexMode_t.OnlyGroup);
            Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
        }

        /// <summary>
        /// Both the parent copy menu and the item must be enabled. SelectViewMode enables the
        /// parent only in Modules view.
        /// </summary>
        private void mnuCopySelectModule_Click(object sender, EventArgs e)
        {
            // Checking the parent blocks the shortcut Ctrl+Shift+Insert outside Modules view,
            // where mnuCopyRoot is disabled.
            if (mnuCopyRoot.Enabled && mnuCopySelectModule.Enabled)
            {
                viewModules.SelectForCopy();
            }
        }

        private void mnuSelectAllForCopy_Click(object sender, EventArgs e)
        {
            if (mnuCopyRoot.Enabled && mnuSelectAllForCopy.Enabled)
            {
                // Marks every module in the tree. UpdateCopyUI then runs through the viewModules
                // event.
                viewModules.SelectAllForCopy(true);
            }
        }

        private void mnuDeselectAllForCopy_Click(object sender, EventArgs e)
        {
            if (mnuCopyRoot.Enabled && mnuDeselectAllForCopy.Enabled)
            {
                viewModules.SelectAllForCopy(false);
            }
        }

        private void viewModules_UpdateCopyUI(object sender, EventArgs e)
        {
            // viewModules raises this when its copy marks change, so the copy buttons follow them.
            UpdateCopyUI();
        }

        /// <summary>
        /// Database settings need the password, while the explorer in mnuDB_Click does not.
        /// </summary>
        private void mnuDBSettings_Click(object sender, EventArgs e)
        {
            if (!Program.BRIDENIAShellHost.m_LegacyUI.CheckPassword(false, Handle))
                return;
            // The settings dialog opens only after the password check succeeds.
            DBForQuataDex.DisplayDBSettings(this);
        }

        private void mnuDB_Click(object sender, EventArgs e)
        {
            // Opens the database explorer owned by this form, without a password check.
            DBForQuataDex.DisplayDBExplorer(this, true);
        }

        private void mnuOpenBRIDENIAReportFile_Click(object sender, EventArgs e)
        {
            if (openBRIDENIAReport.ShowDialog(this) != DialogResult.OK) return;
            // The chosen report path goes into a quoted /twtreport argument for RunQuataDex.
            var cmdLine = string.Format("/twtreport:\"{0}\"", openBRIDENIAReport.FileName);
            VelriRen.Private.BRIDENIAShellMinObject.RunQuataDex(cmdLine);
        }

        private void mnuWebAts_OpenInternet_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use. Only OK with a URL opens the resource.
            using (var dlg = new frmOpenInternet())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    WebATS_OpenInternet(dlg.Url, dlg.Save);
                }
            }
        }

        /// <summary>
        /// Turns a path or URL into a TWTSHELL_Run command URL. Example: "a\b" becomes "a/b/" and
        /// yields the fixed prefix with TWTSHELL_Run/a/b/unknown/0/0/0/0.
        /// </summary>
        public static string MakeWebATS_TWTSHELL_Run_url(string url)
        {
            // Backslashes become forward slashes first, so the suffix check and ExtractPath see
            // one separator style.
            url = url.Replace('\\', '/');
            if (url.EndsWith(".htm", StringComparison.InvariantCultureIgnoreCase) ||
                url.EndsWith(".html", StringComparison.InvariantCultureIgnoreCase))
            {
                url = VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(url);
            }
            // The trailing slash keeps "unknown" as its own path segment after the resource part.
            if (!url.EndsWith("/"))
            {
                url += "/";
            }
            return "twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/TWTSHELL_Run/" + url + "unknown/0/0/0/0";
        }

        private void WebATS_OpenInternet(string url, bool save)
        {
            // Quotes are escaped before the URL is wrapped in quotes. The resource opens in a new
            // process through RunQuataDex, and save adds /_webatsSave+.
            var cmdLine = "/webats:\"" + MakeWebATS_TWTSHELL_Run_url(url.Replace("\"", "%22")) + "\"";
            if (save) cmdLine += " /_webatsSave+";
            VelriRen.Private.BRIDENIAShellMinObject.RunQuataDex(cmdLine);
        }

        /// <summary>
        /// Callback from the report loader that runs the selected module with the report as
        /// /appdata. In WebATS mode, the module path is sent as the manifest with group "0".
        /// </summary>
        void VelriRen.Private.AppData.ITWTReportAppDataLoaderCallback.LoadAppData(string selectionInfo, string reportFile)
        {
            // генерим команду запуска вида
            //   BRIDENIAShell.exe "<модуль>.rdr" /appdata="<отчет>.BRIDENIAReport"

            string fileName = VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(selectionInfo);

            // In WebATS mode the module path becomes the manifest with group "0", and the report
            // file is passed on as appdata.
            if (IsWebAtsTOC)
            {
                WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run, fileName, "0", reportFile);
                return;
            }

            CViewInfoRes.InfoRes_t info = new CViewInfoRes.InfoRes_t();
            viewInfoRes.GetCurrentInfoRes(ref info);
            // Local module paths are resolved relative to the folder of the current information
            // resource.
            fileName = Path.Combine(info.path, fileName);

            // A result of 0 or less ends the load without starting anything.
            if (Program.BRIDENIAShellHost.m_LegacyUI.ExecuteLegacyUI(2025, 0, Handle.ToInt32(), fileName, string.Empty) <= 0)
                return;

            // присобачиваем ${moduleId}
            Program.BRIDENIAShellHost.m_LegacyUI.ExecuteLegacyUI(2026, 0, 0, string.Empty, string.Empty, ref fileName);
            // Module id reported by the legacy UI after the preceding calls. A negative value
            // means no /moduleId argument.
            int moduleId = Program.BRIDENIAShellHost.m_LegacyUI.ExecuteLegacyUI(2029, 0, 0, string.Empty, string.Empty);

            // используем общую ф-цию
            Program.BRIDENIAShellHost.m_LegacyUI.ExecuteLegacyUI(2031, 0, 0, string.Empty, string.Empty);

            // Command line: the quoted module path, then the quoted report path as /appdata.
            var cmdLine = 
                "\"" + fileName + "\""+
                " /appdata:\"" + reportFile + "\"";
            // /moduleId is added only when the id is non-negative.
            if (moduleId >= 0) cmdLine += " /moduleId:" + moduleId;
            if (VelriRen.Private.BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_IsPredef())
                cmdLine += " /localini:\"" + VelriRen.Private.BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_Get() + "\"";
            // Runs with handle 0, not the form's handle, unlike the WebATS path.
            Program.BRIDENIAShellHost.m_LegacyUI.RunModuleFreeCmdLine(cmdLine, 0, true);
        }

        /// <summary>
        /// Passes no selection, unlike mnuLoadAppData. This form is both the owner and the callback
        /// that receives LoadAppData.
        /// </summary>
        private void mnuLoadAppDataForAll_Click(object sender, EventArgs e)
        {
           // With a null selection the loader is not tied to one module. It reports back through
           // LoadAppData with the module that was chosen.
           DBForQuataDex.LoadAppData(mnuLoadAppDataForAll.Text,
                                           viewModules.ModulesMap,
                                           null,
                                           this,
                                           this);
        }

        private void mnuLoadAppData_Click(object sender, EventArgs e)
        {
            // Passes the tree's last selection, so the report data targets the selected module.
            DBForQuataDex.LoadAppData(mnuLoadAppData.Text,
                                            viewModules.ModulesMap,
                                            viewModules.LastSelectionInfo,
                                            this,
                                            this);
        }

        private void mnuWebAts_LoadAll_Click(object sender, EventArgs e)
        {
            // "~all" is non-empty, so the selection is not used; the group becomes "0" and "~all"
            // stays unchanged after lowercasing.
            WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run, "~all");
            return;
        }

        /// <summary>
        /// Returns empty outside WebATS mode. Otherwise it returns the TOC URL passed twice through
        /// ExtractPath, always ending with "/".
        /// </summary>
        string Get_TWTSHELL_Run_url()
        {
            // Callers outside WebATS get an empty string.
            if (!IsWebAtsTOC) return string.Empty;

            string url = VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(
                         VelriRen.Private.BRIDENIAShellMinObject.GetTWTX().ExtractPath(
                          VelriRen.Private.WebATS.WebAtsTOC.Instance.Url));
            // Guarantees a trailing slash for the save and address dialogs.
            if (!url.EndsWith("/")) url += "/";
            return url;
        }

        private void mnuWebAts_SaveRes_Click(object sender, EventArgs e)
        {
            var url = Get_TWTSHELL_Run_url();
            if (MessageBox.Show(this,
                    string.Format(QuataDex.Properties.Resources.WebAtsTOC_SaveRes,
                                  url,
                                  VelriRen.Private.WebATS.WebAtsTOC.Instance.Name),
                    string.Empty,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The resource is saved only after the user answers Yes.
            viewModules.SaveWebATSInfoRes(url);
        }

        private void lnkWebAts_Info_Click(object sender, EventArgs e)
        {
            // The info link and menu item are visible only in WebATS mode, but the check guards
            // against a null instance.
            if (IsWebAtsTOC)
            {
                VelriRen.Private.WebATS.WebAtsTOC.Instance.ShowInfo(this);
            }
        }

        /// <summary>
        /// The dialog is disposed before the optional save, which asks for its own confirmation.
        /// </summary>
        private void mnuWebATS_address_Click(object sender, EventArgs e)
        {
            // The address dialog exists only for a WebATS TOC.
            if (!IsWebAtsTOC) return;

            bool addResource = false;

            using (var frm = new frmInternetAddress(Get_TWTSHELL_Run_url()))
            {
                frm.ShowDialog(this);
                // AddResource is read inside the using block, before the dialog is disposed.
                addResource = frm.AddResource;
            }

            if (addResource)
            {
                mnuWebAts_SaveRes_Click(sender, e);
            }
        }

#region формы изменены вручную
#region visual
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two timers created with it, cmdTimer and FunTimer, so they stop
            // and are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModListSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModListShowModIds = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModListGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModListShowModNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindModule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRunModule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWebAts_OpenInternet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWebATS_address = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWebAts_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWebAts_SaveRes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWebAts_LoadAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.базаДанныхПользователейToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenBRIDENIAReportFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLoadAppDataForAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadAppData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDBSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.AdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBeginAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuModuleConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyRoot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectModule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAllForCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeselectAllForCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuModuleCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.ProtectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindKey = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKeyParams = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKeyPasswords = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBRIDENIALicPack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKeyUtils = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModuleDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusBar = new System.Windows.Forms.StatusStrip();
            this.tsModule = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsInfoRes = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsReleaseCap = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsRelease = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsKeyCap = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsKey = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsAdmin = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmdTimer = new System.Windows.Forms.Timer(this.components);
            this.openBRIDENIAShellModuleDialog = new System.Windows.Forms.OpenFileDialog();
            this.FunTimer = new System.Windows.Forms.Timer(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.viewInfoRes = new CViewInfoRes();
            this.viewModules = new CViewModules();
            this.topToolBarMod = new System.Windows.Forms.ToolStrip();
            this.tbTopBack = new System.Windows.Forms.ToolStripButton();
            this.tbTopRun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbTreeScan = new System.Windows.Forms.ToolStripButton();
            this.tbFind = new System.Windows.Forms.ToolStripButton();
            this.tbModuleCopy = new System.Windows.Forms.ToolStripButton();
            this.tbModuleDoc = new System.Windows.Forms.ToolStripButton();
            this.tbModuleConfig = new System.Windows.Forms.ToolStripButton();
            this.lnkWebAts_Info = new System.Windows.Forms.ToolStripLabel();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.tbRun = new System.Windows.Forms.ToolStripButton();
            this.tbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbNext = new System.Windows.Forms.ToolStripButton();
            this.tbSepBack = new System.Windows.Forms.ToolStripSeparator();
            this.tbBack = new System.Windows.Forms.ToolStripButton();
            this.topToolBarRes = new System.Windows.Forms.ToolStrip();
            this.tbTopNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbInfoRes = new System.Windows.Forms.ToolStripButton();
            this.topToolBarModFind = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tbTxtFind = new System.Windows.Forms.ToolStripTextBox();
            this.tbDoFind = new System.Windows.Forms.ToolStripSplitButton();
            this.tbDoFindMG = new System.Windows.Forms.ToolStripMenuItem();
            this.tbDoFindM = new System.Windows.Forms.ToolStripMenuItem();
            this.tbDoFindG = new System.Windows.Forms.ToolStripMenuItem();
            this.tbClearFind = new System.Windows.Forms.ToolStripButton();
            this.tbFindHelp = new System.Windows.Forms.ToolStripLabel();
            this.openBRIDENIAReport = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu.SuspendLayout();
            this.mainStatusBar.SuspendLayout();
            this.viewPanel.SuspendLayout();
            this.topToolBarMod.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.topToolBarRes.SuspendLayout();
            this.topToolBarModFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.базаДанныхПользователейToolStripMenuItem,
            this.AdminToolStripMenuItem,
            this.ProtectionToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.mainMenu.Size = new System.Drawing.Size(1353, 25);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefresh,
            this.mnuModListSettings,
            this.mnuFindModule,
            this.mnuRunModule,
            this.toolStripMenuItem9,
            this.mnuWebAts_OpenInternet,
            this.mnuWebATS_address,
            this.mnuWebAts_Info,
            this.mnuWebAts_SaveRes,
            this.mnuWebAts_LoadAll,
            this.toolStripMenuItem3,
            this.mnuExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(57, 21);
            this.FileToolStripMenuItem.Text = "Файл";
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeyDisplayString = "F5";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(517, 26);
            this.mnuRefresh.Text = "Обновить список";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuModListSettings
            // 
            this.mnuModListSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuModListShowModIds,
            this.mnuModListGroups,
            this.mnuModListShowModNames});
            this.mnuModListSettings.Name = "mnuModListSettings";
            this.mnuModListSettings.Size = new System.Drawing.Size(517, 26);
            this.mnuModListSettings.Text = "Настройки списка модулей";
            // 
            // mnuModListShowModIds
            // 
            this.mnuModListShowModIds.CheckOnClick = true;
            this.mnuModListShowModIds.Name = "mnuModListShowModIds";
            this.mnuModListShowModIds.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.I)));
            this.mnuModListShowModIds.Size = new System.Drawing.Size(349, 26);
            this.mnuModListShowModIds.Text = "Показывать Id модулей";
            this.mnuModListShowModIds.CheckedChanged += new System.EventHandler(this.mnuModListShowModIds_CheckedChanged);
            // 
            // mnuModListGroups
            // 
            this.mnuModListGroups.Checked = true;
            this.mnuModListGroups.CheckOnClick = true;
            this.mnuModListGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuModListGroups.Name = "mnuModListGroups";
            this.mnuModListGroups.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.G)));
            this.mnuModListGroups.Size = new System.Drawing.Size(349, 26);
            this.mnuModListGroups.Text = "Разбивать на подгруппы";
            this.mnuModListGroups.CheckedChanged += new System.EventHandler(this.mnuModListGroups_CheckedChanged);
            // 
            // mnuModListShowModNames
            // 
            this.mnuModListShowModNames.CheckOnClick = true;
            this.mnuModListShowModNames.Name = "mnuModListShowModNames";
            this.mnuModListShowModNames.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.N)));
            this.mnuModListShowModNames.Size = new System.Drawing.Size(349, 26);
            this.mnuModListShowModNames.Text = "Показывать имена модулей";
            this.mnuModListShowModNames.CheckedChanged += new System.EventHandler(this.mnuModListShowModNames_CheckedChanged);
            // 
            // mnuFindModule
            // 
            this.mnuFindModule.Image = global::QuataDex.Properties.Resources.search_small;
            this.mnuFindModule.Name = "mnuFindModule";
            this.mnuFindModule.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuFindModule.Size = new System.Drawing.Size(517, 26);
            this.mnuFindModule.Text = "Поиск модуля";
            this.mnuFindModule.Click += new System.EventHandler(this.mnuFindModule_Click);
            // 
            // mnuRunModule
            // 
            this.mnuRunModule.Image = ((System.Drawing.Image)(resources.GetObject("mnuRunModule.Image")));
            this.mnuRunModule.Name = "mnuRunModule";
            this.mnuRunModule.ShortcutKeyDisplayString = "F2";
            this.mnuRunModule.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuRunModule.Size = new System.Drawing.Size(517, 26);
            this.mnuRunModule.Text = "Запустить модуль, указав путь к файлу...";
            this.mnuRunModule.Click += new System.EventHandler(this.mnuRunModule_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(514, 6);
            // 
            // mnuWebAts_OpenInternet
            // 
            this.mnuWebAts_OpenInternet.Name = "mnuWebAts_OpenInternet";
            this.mnuWebAts_OpenInternet.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.mnuWebAts_OpenInternet.Size = new System.Drawing.Size(517, 26);
            this.mnuWebAts_OpenInternet.Text = "Открыть ресурс WebATS в Internet/Intranet...";
            this.mnuWebAts_OpenInternet.Click += new System.EventHandler(this.mnuWebAts_OpenInternet_Click);
            // 
            // mnuWebATS_address
            // 
            this.mnuWebATS_address.Name = "mnuWebATS_address";
            this.mnuWebATS_address.Size = new System.Drawing.Size(517, 26);
            this.mnuWebATS_address.Text = "Адрес этого ресурса WebATS...";
            this.mnuWebATS_address.Click += new System.EventHandler(this.mnuWebATS_address_Click);
            // 
            // mnuWebAts_Info
            // 
            this.mnuWebAts_Info.Name = "mnuWebAts_Info";
            this.mnuWebAts_Info.Size = new System.Drawing.Size(517, 26);
            this.mnuWebAts_Info.Text = "Информация о ресурсе WebATS...";
            this.mnuWebAts_Info.Click += new System.EventHandler(this.lnkWebAts_Info_Click);
            // 
            // mnuWebAts_SaveRes
            // 
            this.mnuWebAts_SaveRes.Name = "mnuWebAts_SaveRes";
            this.mnuWebAts_SaveRes.Size = new System.Drawing.Size(517, 26);
            this.mnuWebAts_SaveRes.Text = "Добавить этот ресурс WebATS в список ресурсов ПО ЭНЕРГО...";
            this.mnuWebAts_SaveRes.Click += new System.EventHandler(this.mnuWebAts_SaveRes_Click);
            // 
            // mnuWebAts_LoadAll
            // 
            this.mnuWebAts_LoadAll.Name = "mnuWebAts_LoadAll";
            this.mnuWebAts_LoadAll.Size = new System.Drawing.Size(517, 26);
            this.mnuWebAts_LoadAll.Text = "Загрузить все модули этого ресурса WebATS из Internet/Intranet...";
            this.mnuWebAts_LoadAll.Click += new System.EventHandler(this.mnuWebAts_LoadAll_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(514, 6);
            // 
            // mnuExitToolStripMenuItem
            // 
            this.mnuExitToolStripMenuItem.Name = "mnuExitToolStripMenuItem";
            this.mnuExitToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F4";
            this.mnuExitToolStripMenuItem.Size = new System.Drawing.Size(517, 26);
            this.mnuExitToolStripMenuItem.Text = "Выход";
            this.mnuExitToolStripMenuItem.Click += new System.EventHandler(this.mnuExitToolStripMenuItem_Click);
            // 
            // базаДанныхПользователейToolStripMenuItem
            // 
            this.базаДанныхПользователейToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDB,
            this.mnuOpenBRIDENIAReportFile,
            this.toolStripMenuItem8,
            this.mnuLoadAppDataForAll,
            this.mnuLoadAppData,
            this.toolStripMenuItem7,
            this.mnuDBSettings});
            this.базаДанныхПользователейToolStripMenuItem.Name = "базаДанныхПользователейToolStripMenuItem";
            this.базаДанныхПользователейToolStripMenuItem.Size = new System.Drawing.Size(208, 21);
            this.базаДанныхПользователейToolStripMenuItem.Text = "База данных пользователей";
            // 
            // mnuDB
            // 
            this.mnuDB.Image = ((System.Drawing.Image)(resources.GetObject("mnuDB.Image")));
            this.mnuDB.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuDB.Name = "mnuDB";
            this.mnuDB.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnuDB.Size = new System.Drawing.Size(675, 26);
            this.mnuDB.Text = "База данных пользователей и отчеты...";
            this.mnuDB.Click += new System.EventHandler(this.mnuDB_Click);
            // 
            // mnuOpenBRIDENIAReportFile
            // 
            this.mnuOpenBRIDENIAReportFile.Name = "mnuOpenBRIDENIAReportFile";
            this.mnuOpenBRIDENIAReportFile.Size = new System.Drawing.Size(675, 26);
            this.mnuOpenBRIDENIAReportFile.Text = "Просмотреть файл отчета...";
            this.mnuOpenBRIDENIAReportFile.Click += new System.EventHandler(this.mnuOpenBRIDENIAReportFile_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(672, 6);
            // 
            // mnuLoadAppDataForAll
            // 
            this.mnuLoadAppDataForAll.Name = "mnuLoadAppDataForAll";
            this.mnuLoadAppDataForAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6)));
            this.mnuLoadAppDataForAll.Size = new System.Drawing.Size(675, 26);
            this.mnuLoadAppDataForAll.Text = "Для любого модуля из этого ресурса - загрузить дополнительные данные из отчета…";
            this.mnuLoadAppDataForAll.Click += new System.EventHandler(this.mnuLoadAppDataForAll_Click);
            // 
            // mnuLoadAppData
            // 
            this.mnuLoadAppData.Name = "mnuLoadAppData";
            this.mnuLoadAppData.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F6)));
            this.mnuLoadAppData.Size = new System.Drawing.Size(675, 26);
            this.mnuLoadAppData.Text = "Для выбранного модуля - загрузить дополнительные данные из отчета…";
            this.mnuLoadAppData.Click += new System.EventHandler(this.mnuLoadAppData_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(672, 6);
            // 
            // mnuDBSettings
            // 
            this.mnuDBSettings.Name = "mnuDBSettings";
            this.mnuDBSettings.Size = new System.Drawing.Size(675, 26);
            this.mnuDBSettings.Text = "Настройка и обслуживание базы данных пользователей...";
            this.mnuDBSettings.Click += new System.EventHandler(this.mnuDBSettings_Click);
            // 
            // AdminToolStripMenuItem
            // 
            this.AdminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdmin,
            this.mnuBeginAdmin,
            this.toolStripMenuItem6,
            this.mnuModuleConfig,
            this.mnuCopyRoot,
            this.toolStripSeparator3,
            this.mnuLog});
            this.AdminToolStripMenuItem.Name = "AdminToolStripMenuItem";
            this.AdminToolStripMenuItem.Size = new System.Drawing.Size(123, 21);
            this.AdminToolStripMenuItem.Text = "Администратор";
            // 
            // mnuAdmin
            // 
            this.mnuAdmin.Image = ((System.Drawing.Image)(resources.GetObject("mnuAdmin.Image")));
            this.mnuAdmin.Name = "mnuAdmin";
            this.mnuAdmin.ShortcutKeyDisplayString = "Shift+F2";
            this.mnuAdmin.Size = new System.Drawing.Size(342, 26);
            this.mnuAdmin.Text = "Администратор ПО ЭНЕРГО...";
            this.mnuAdmin.Click += new System.EventHandler(this.mnuAdmin_Click);
            // 
            // mnuBeginAdmin
            // 
            this.mnuBeginAdmin.Name = "mnuBeginAdmin";
            this.mnuBeginAdmin.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2)));
            this.mnuBeginAdmin.Size = new System.Drawing.Size(342, 26);
            this.mnuBeginAdmin.Text = "__mnuBeginAdmin__";
            this.mnuBeginAdmin.Click += new System.EventHandler(this.mnuBeginAdmin_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(339, 6);
            // 
            // mnuModuleConfig
            // 
            this.mnuModuleConfig.Image = global::QuataDex.Properties.Resources.gear_2;
            this.mnuModuleConfig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuModuleConfig.Name = "mnuModuleConfig";
            this.mnuModuleConfig.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuModuleConfig.Size = new System.Drawing.Size(342, 26);
            this.mnuModuleConfig.Text = "Настройка модуля...";
            this.mnuModuleConfig.Click += new System.EventHandler(this.mnuModuleConfig_Click);
            // 
            // mnuCopyRoot
            // 
            this.mnuCopyRoot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopySelectModule,
            this.mnuSelectAllForCopy,
            this.mnuDeselectAllForCopy,
            this.toolStripMenuItem5,
            this.mnuModuleCopy});
            this.mnuCopyRoot.Name = "mnuCopyRoot";
            this.mnuCopyRoot.Size = new System.Drawing.Size(342, 26);
            this.mnuCopyRoot.Text = "Копирование модулей";
            // 
            // mnuCopySelectModule
            // 
            this.mnuCopySelectModule.Name = "mnuCopySelectModule";
            this.mnuCopySelectModule.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Insert)));
            this.mnuCopySelectModule.Size = new System.Drawing.Size(498, 26);
            this.mnuCopySelectModule.Text = "Пометить модуль к копированию / снять пометку";
            this.mnuCopySelectModule.Click += new System.EventHandler(this.mnuCopySelectModule_Click);
            // 
            // mnuSelectAllForCopy
            // 
            this.mnuSelectAllForCopy.Name = "mnuSelectAllForCopy";
            this.mnuSelectAllForCopy.Size = new System.Drawing.Size(498, 26);
            this.mnuSelectAllForCopy.Text = "Пометить все модули к копированию";
            this.mnuSelectAllForCopy.Click += new System.EventHandler(this.mnuSelectAllForCopy_Click);
            // 
            // mnuDeselectAllForCopy
            // 
            this.mnuDeselectAllForCopy.Name = "mnuDeselectAllForCopy";
            this.mnuDeselectAllForCopy.Size = new System.Drawing.Size(498, 26);
            this.mnuDeselectAllForCopy.Text = "Снять все пометки";
            this.mnuDeselectAllForCopy.Click += new System.EventHandler(this.mnuDeselectAllForCopy_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(495, 6);
            // 
            // mnuModuleCopy
            // 
            this.mnuModuleCopy.Image = global::QuataDex.Properties.Resources.MoveToFolderHS;
            this.mnuModuleCopy.Name = "mnuModuleCopy";
            this.mnuModuleCopy.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnuModuleCopy.Size = new System.Drawing.Size(498, 26);
            this.mnuModuleCopy.Text = "Копировать модули...";
            this.mnuModuleCopy.Click += new System.EventHandler(this.mnuModuleCopy_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(339, 6);
            // 
            // mnuLog
            // 
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new System.Drawing.Size(342, 26);
            this.mnuLog.Text = "Журнал...";
            this.mnuLog.Click += new System.EventHandler(this.mnuLog_Click);
            // 
            // ProtectionToolStripMenuItem
            // 
            this.ProtectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFindKey,
            this.mnuKeyParams,
            this.toolStripMenuItem1,
            this.mnuKeyPasswords,
            this.mnuBRIDENIALicPack,
            this.toolStripMenuItem4,
            this.mnuKeyUtils});
            this.ProtectionToolStripMenuItem.Name = "ProtectionToolStripMenuItem";
            this.ProtectionToolStripMenuItem.Size = new System.Drawing.Size(153, 21);
            this.ProtectionToolStripMenuItem.Text = "Аппаратная защита";
            // 
            // mnuFindKey
            // 
            this.mnuFindKey.Name = "mnuFindKey";
            this.mnuFindKey.ShortcutKeyDisplayString = "Shift+F12";
            this.mnuFindKey.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F12)));
            this.mnuFindKey.Size = new System.Drawing.Size(357, 26);
            this.mnuFindKey.Text = "Найти электронный ключ...";
            this.mnuFindKey.Click += new System.EventHandler(this.mnuFindKey_Click);
            // 
            // mnuKeyParams
            // 
            this.mnuKeyParams.Image = ((System.Drawing.Image)(resources.GetObject("mnuKeyParams.Image")));
            this.mnuKeyParams.Name = "mnuKeyParams";
            this.mnuKeyParams.Size = new System.Drawing.Size(357, 26);
            this.mnuKeyParams.Text = "Параметры поиска ключа...";
            this.mnuKeyParams.Click += new System.EventHandler(this.mnuKeyParams_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(354, 6);
            // 
            // mnuKeyPasswords
            // 
            this.mnuKeyPasswords.Name = "mnuKeyPasswords";
            this.mnuKeyPasswords.Size = new System.Drawing.Size(357, 26);
            this.mnuKeyPasswords.Text = "Папка паролей...";
            this.mnuKeyPasswords.Click += new System.EventHandler(this.mnuKeyPasswords_Click);
            // 
            // mnuBRIDENIALicPack
            // 
            this.mnuBRIDENIALicPack.Name = "mnuBRIDENIALicPack";
            this.mnuBRIDENIALicPack.Size = new System.Drawing.Size(357, 26);
            this.mnuBRIDENIALicPack.Text = "Установить пакет паролей ПО ЭНЕРГО...";
            this.mnuBRIDENIALicPack.Click += new System.EventHandler(this.mnuBRIDENIALicPack_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(354, 6);
            // 
            // mnuKeyUtils
            // 
            this.mnuKeyUtils.Name = "mnuKeyUtils";
            this.mnuKeyUtils.Size = new System.Drawing.Size(357, 26);
            this.mnuKeyUtils.Text = "Утилиты и документация...";
            this.mnuKeyUtils.Click += new System.EventHandler(this.mnuKeyUtils_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDoc,
            this.mnuModuleDoc,
            this.mnuTS,
            this.toolStripSeparator2,
            this.mnuVersionInfo});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(75, 21);
            this.HelpToolStripMenuItem.Text = "Справка";
            // 
            // mnuDoc
            // 
            this.mnuDoc.Name = "mnuDoc";
            this.mnuDoc.ShortcutKeyDisplayString = "F1";
            this.mnuDoc.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuDoc.Size = new System.Drawing.Size(300, 26);
            this.mnuDoc.Text = "Документация ПО ЭНЕРГО...";
            this.mnuDoc.Click += new System.EventHandler(this.mnuDoc_Click);
            // 
            // mnuModuleDoc
            // 
            this.mnuModuleDoc.Image = ((System.Drawing.Image)(resources.GetObject("mnuModuleDoc.Image")));
            this.mnuModuleDoc.Name = "mnuModuleDoc";
            this.mnuModuleDoc.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F1)));
            this.mnuModuleDoc.Size = new System.Drawing.Size(300, 26);
            this.mnuModuleDoc.Text = "Докумнтация модуля...";
            this.mnuModuleDoc.Click += new System.EventHandler(this.tbModuleDoc_Click);
            // 
            // mnuTS
            // 
            this.mnuTS.Image = ((System.Drawing.Image)(resources.GetObject("mnuTS.Image")));
            this.mnuTS.Name = "mnuTS";
            this.mnuTS.Size = new System.Drawing.Size(300, 26);
            this.mnuTS.Text = "Техническая поддержка...";
            this.mnuTS.Click += new System.EventHandler(this.mnuTS_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(297, 6);
            // 
            // mnuVersionInfo
            // 
            this.mnuVersionInfo.Name = "mnuVersionInfo";
            this.mnuVersionInfo.Size = new System.Drawing.Size(300, 26);
            this.mnuVersionInfo.Text = "Версии компонентов...";
            this.mnuVersionInfo.Click += new System.EventHandler(this.mnuVersionInfo_Click);
            // 
            // mainStatusBar
            // 
            this.mainStatusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsModule,
            this.tsInfoRes,
            this.tsReleaseCap,
            this.tsRelease,
            this.tsKeyCap,
            this.tsKey,
            this.tsAdmin});
            this.mainStatusBar.Location = new System.Drawing.Point(0, 685);
            this.mainStatusBar.Name = "mainStatusBar";
            this.mainStatusBar.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.mainStatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.mainStatusBar.ShowItemToolTips = true;
            this.mainStatusBar.Size = new System.Drawing.Size(1353, 29);
            this.mainStatusBar.TabIndex = 2;
            this.mainStatusBar.Text = "statusStrip1";
            // 
            // tsModule
            // 
            this.tsModule.AutoSize = false;
            this.tsModule.AutoToolTip = true;
            this.tsModule.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsModule.Name = "tsModule";
            this.tsModule.Size = new System.Drawing.Size(619, 24);
            this.tsModule.Spring = true;
            this.tsModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsInfoRes
            // 
            this.tsInfoRes.AutoSize = false;
            this.tsInfoRes.AutoToolTip = true;
            this.tsInfoRes.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsInfoRes.Name = "tsInfoRes";
            this.tsInfoRes.Size = new System.Drawing.Size(619, 24);
            this.tsInfoRes.Spring = true;
            this.tsInfoRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsReleaseCap
            // 
            this.tsReleaseCap.Name = "tsReleaseCap";
            this.tsReleaseCap.Size = new System.Drawing.Size(94, 24);
            this.tsReleaseCap.Text = "Реализация:";
            this.tsReleaseCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsReleaseCap.Click += new System.EventHandler(this.tsReleaseCap_Click);
            // 
            // tsRelease
            // 
            this.tsRelease.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsRelease.IsLink = true;
            this.tsRelease.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.tsRelease.Name = "tsRelease";
            this.tsRelease.Size = new System.Drawing.Size(56, 24);
            this.tsRelease.Text = "nnnn.n";
            this.tsRelease.Click += new System.EventHandler(this.tsRelease_Click);
            // 
            // tsKeyCap
            // 
            this.tsKeyCap.Name = "tsKeyCap";
            this.tsKeyCap.Size = new System.Drawing.Size(145, 20);
            this.tsKeyCap.Text = "Электронный ключ:";
            this.tsKeyCap.Click += new System.EventHandler(this.tsKeyCap_Click);
            // 
            // tsKey
            // 
            this.tsKey.IsLink = true;
            this.tsKey.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.tsKey.Name = "tsKey";
            this.tsKey.Size = new System.Drawing.Size(30, 20);
            this.tsKey.Text = "???";
            this.tsKey.Click += new System.EventHandler(this.tsKey_Click);
            // 
            // tsAdmin
            // 
            this.tsAdmin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsAdmin.Image = ((System.Drawing.Image)(resources.GetObject("tsAdmin.Image")));
            this.tsAdmin.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.tsAdmin.IsLink = true;
            this.tsAdmin.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.tsAdmin.Margin = new System.Windows.Forms.Padding(0, 0, 0, -1);
            this.tsAdmin.Name = "tsAdmin";
            this.tsAdmin.Size = new System.Drawing.Size(143, 24);
            this.tsAdmin.Text = "Администратор";
            this.tsAdmin.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsAdmin.Visible = false;
            this.tsAdmin.Click += new System.EventHandler(this.tsAdmin_Click);
            // 
            // cmdTimer
            // 
            this.cmdTimer.Interval = 1;
            this.cmdTimer.Tick += new System.EventHandler(this.cmdTimer_Tick);
            // 
            // openBRIDENIAShellModuleDialog
            // 
            this.openBRIDENIAShellModuleDialog.DefaultExt = "RDR";
            this.openBRIDENIAShellModuleDialog.Filter = "Модули ПО ЭНЕРГО (*.RDR; *.ATS)|*.RDR;*.ATS|Все файлы|*.*";
            this.openBRIDENIAShellModuleDialog.Title = "Запустить модуль ПО ЭНЕРГО";
            // 
            // FunTimer
            // 
            this.FunTimer.Interval = 1000;
            this.FunTimer.Tick += new System.EventHandler(this.FunTimer_Tick);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(1069, 15);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(73, 64);
            this.btnOk.TabIndex = 7;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(988, 15);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 64);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // viewPanel
            // 
            this.viewPanel.Controls.Add(this.btnCancel);
            this.viewPanel.Controls.Add(this.btnOk);
            this.viewPanel.Controls.Add(this.viewInfoRes);
            this.viewPanel.Controls.Add(this.viewModules);
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewPanel.Location = new System.Drawing.Point(0, 106);
            this.viewPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(1353, 509);
            this.viewPanel.TabIndex = 9;
            this.viewPanel.Resize += new System.EventHandler(this.viewPanel_Resize);
            // 
            // viewInfoRes
            // 
            this.viewInfoRes.Location = new System.Drawing.Point(253, 240);
            this.viewInfoRes.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.viewInfoRes.Name = "viewInfoRes";
            this.viewInfoRes.Size = new System.Drawing.Size(325, 164);
            this.viewInfoRes.TabIndex = 6;
            this.viewInfoRes.Visible = false;
            this.viewInfoRes.SetStatusText += new CViewInfoRes.SetStatusTextD(this.viewInfoRes_SetStatusText);
            this.viewInfoRes.OkEnabledChanged += new CViewInfoRes.OkEnabledChangedD(this.viewInfoRes_OkEnabledChanged);
            this.viewInfoRes.DblClick += new CViewInfoRes.DblClickD(this.viewInfoRes_DblClick);
            this.viewInfoRes.AxPreviewKeyDown += new PreviewKeyDownEventHandler(this.Ax_PreviewKeyDown);
            // 
            // viewModules
            // 
            this.viewModules.IndexMode = CViewModules.IndexMode_t.ModuleOrGroup;
            this.viewModules.Location = new System.Drawing.Point(132, 32);
            this.viewModules.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.viewModules.Name = "viewModules";
            this.viewModules.ShowGroups = true;
            this.viewModules.ShowModIds = false;
            this.viewModules.ShowModNames = false;
            this.viewModules.Size = new System.Drawing.Size(347, 158);
            this.viewModules.TabIndex = 5;
            this.viewModules.Visible = false;
            this.viewModules.AxPreviewKeyDown += new PreviewKeyDownEventHandler(this.Ax_PreviewKeyDown);
            this.viewModules.SetStatusText += new CViewModules.SetStatusTextD(this.viewModules_SetStatusText);
            this.viewModules.DblClick += new CViewModules.DblClickD(this.viewModules_DblClick);
            this.viewModules.UpdateCopyUI += new EventHandler(this.viewModules_UpdateCopyUI);
            // 
            // topToolBarMod
            // 
            this.topToolBarMod.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.topToolBarMod.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.topToolBarMod.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbTopBack,
            this.tbTopRun,
            this.toolStripSeparator1,
            this.tbTreeScan,
            this.tbFind,
            this.tbModuleCopy,
            this.tbModuleDoc,
            this.tbModuleConfig,
            this.lnkWebAts_Info});
            this.topToolBarMod.Location = new System.Drawing.Point(0, 25);
            this.topToolBarMod.Name = "topToolBarMod";
            this.topToolBarMod.Size = new System.Drawing.Size(1353, 27);
            this.topToolBarMod.TabIndex = 11;
            this.topToolBarMod.Text = "toolStrip1";
            // 
            // tbTopBack
            // 
            this.tbTopBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbTopBack.Image = ((System.Drawing.Image)(resources.GetObject("tbTopBack.Image")));
            this.tbTopBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTopBack.Name = "tbTopBack";
            this.tbTopBack.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbTopBack.Size = new System.Drawing.Size(34, 24);
            this.tbTopBack.Click += new System.EventHandler(this.tbBack_Click);
            // 
            // tbTopRun
            // 
            this.tbTopRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbTopRun.Image = ((System.Drawing.Image)(resources.GetObject("tbTopRun.Image")));
            this.tbTopRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTopRun.Name = "tbTopRun";
            this.tbTopRun.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbTopRun.Size = new System.Drawing.Size(34, 24);
            this.tbTopRun.Click += new System.EventHandler(this.tbRun_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // tbTreeScan
            // 
            this.tbTreeScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbTreeScan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbTreeScan.Image = ((System.Drawing.Image)(resources.GetObject("tbTreeScan.Image")));
            this.tbTreeScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTreeScan.Name = "tbTreeScan";
            this.tbTreeScan.Size = new System.Drawing.Size(143, 24);
            this.tbTreeScan.Text = "Treescan [Ctrl+F5]";
            this.tbTreeScan.Click += new System.EventHandler(this.tbTreeScan_Click);
            // 
            // tbFind
            // 
            this.tbFind.AutoToolTip = false;
            this.tbFind.Image = global::QuataDex.Properties.Resources.search_small;
            this.tbFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbFind.Name = "tbFind";
            this.tbFind.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbFind.Size = new System.Drawing.Size(82, 24);
            this.tbFind.Text = "Поиск";
            this.tbFind.Click += new System.EventHandler(this.tbFind_Click);
            // 
            // tbModuleCopy
            // 
            this.tbModuleCopy.AutoToolTip = false;
            this.tbModuleCopy.Image = global::QuataDex.Properties.Resources.MoveToFolderHS;
            this.tbModuleCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbModuleCopy.Name = "tbModuleCopy";
            this.tbModuleCopy.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbModuleCopy.Size = new System.Drawing.Size(188, 24);
            this.tbModuleCopy.Text = "Копировать модули...";
            this.tbModuleCopy.Click += new System.EventHandler(this.tbModuleCopy_Click);
            // 
            // tbModuleDoc
            // 
            this.tbModuleDoc.AutoToolTip = false;
            this.tbModuleDoc.Image = ((System.Drawing.Image)(resources.GetObject("tbModuleDoc.Image")));
            this.tbModuleDoc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbModuleDoc.Name = "tbModuleDoc";
            this.tbModuleDoc.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbModuleDoc.Size = new System.Drawing.Size(195, 24);
            this.tbModuleDoc.Text = "Документация модуля";
            this.tbModuleDoc.ToolTipText = "Документация модуля [Alt+F1]";
            this.tbModuleDoc.Click += new System.EventHandler(this.tbModuleDoc_Click);
            // 
            // tbModuleConfig
            // 
            this.tbModuleConfig.AutoToolTip = false;
            this.tbModuleConfig.Image = global::QuataDex.Properties.Resources.gear_2;
            this.tbModuleConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbModuleConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbModuleConfig.Name = "tbModuleConfig";
            this.tbModuleConfig.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbModuleConfig.Size = new System.Drawing.Size(168, 24);
            this.tbModuleConfig.Text = "Настройка модуля";
            this.tbModuleConfig.ToolTipText = "Настройка модуля [F3]";
            this.tbModuleConfig.Click += new System.EventHandler(this.tbModuleConfig_Click);
            // 
            // lnkWebAts_Info
            // 
            this.lnkWebAts_Info.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lnkWebAts_Info.IsLink = true;
            this.lnkWebAts_Info.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
            this.lnkWebAts_Info.Name = "lnkWebAts_Info";
            this.lnkWebAts_Info.Size = new System.Drawing.Size(183, 24);
            this.lnkWebAts_Info.Text = "Информация о ресурсе...";
            this.lnkWebAts_Info.Click += new System.EventHandler(this.lnkWebAts_Info_Click);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbRun,
            this.tbExit,
            this.toolStripSeparator4,
            this.tbNext,
            this.tbSepBack,
            this.tbBack});
            this.mainToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolBar.Location = new System.Drawing.Point(0, 615);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Padding = new System.Windows.Forms.Padding(9, 9, 9, 9);
            this.mainToolBar.ShowItemToolTips = false;
            this.mainToolBar.Size = new System.Drawing.Size(1353, 70);
            this.mainToolBar.TabIndex = 12;
            this.mainToolBar.TabStop = true;
            // 
            // tbRun
            // 
            this.tbRun.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbRun.Image = ((System.Drawing.Image)(resources.GetObject("tbRun.Image")));
            this.tbRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbRun.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tbRun.Name = "tbRun";
            this.tbRun.Padding = new System.Windows.Forms.Padding(10, 12, 0, 12);
            this.tbRun.Size = new System.Drawing.Size(222, 52);
            this.tbRun.Text = "Запустить модуль";
            this.tbRun.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tbRun.Click += new System.EventHandler(this.tbRun_Click);
            // 
            // tbExit
            // 
            this.tbExit.AutoToolTip = false;
            this.tbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tbExit.Name = "tbExit";
            this.tbExit.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
            this.tbExit.Size = new System.Drawing.Size(92, 52);
            this.tbExit.Text = "Выход";
            this.tbExit.Click += new System.EventHandler(this.tbExit_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 52);
            // 
            // tbNext
            // 
            this.tbNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNext.Image = ((System.Drawing.Image)(resources.GetObject("tbNext.Image")));
            this.tbNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbNext.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tbNext.Name = "tbNext";
            this.tbNext.Padding = new System.Windows.Forms.Padding(10, 12, 0, 12);
            this.tbNext.Size = new System.Drawing.Size(200, 52);
            this.tbNext.Text = "Открыть ресурс";
            this.tbNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tbNext.Click += new System.EventHandler(this.tbNext_Click);
            // 
            // tbSepBack
            // 
            this.tbSepBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbSepBack.Name = "tbSepBack";
            this.tbSepBack.Size = new System.Drawing.Size(6, 52);
            // 
            // tbBack
            // 
            this.tbBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbBack.Image = ((System.Drawing.Image)(resources.GetObject("tbBack.Image")));
            this.tbBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbBack.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tbBack.Name = "tbBack";
            this.tbBack.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
            this.tbBack.Size = new System.Drawing.Size(166, 52);
            this.tbBack.Text = "Другой ресурс";
            this.tbBack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tbBack.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tbBack.Click += new System.EventHandler(this.tbBack_Click);
            // 
            // topToolBarRes
            // 
            this.topToolBarRes.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.topToolBarRes.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.topToolBarRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbTopNext,
            this.toolStripSeparator5,
            this.tbInfoRes});
            this.topToolBarRes.Location = new System.Drawing.Point(0, 79);
            this.topToolBarRes.Name = "topToolBarRes";
            this.topToolBarRes.Size = new System.Drawing.Size(1353, 27);
            this.topToolBarRes.TabIndex = 13;
            this.topToolBarRes.Text = "toolStrip1";
            // 
            // tbTopNext
            // 
            this.tbTopNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbTopNext.Image = ((System.Drawing.Image)(resources.GetObject("tbTopNext.Image")));
            this.tbTopNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTopNext.Name = "tbTopNext";
            this.tbTopNext.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbTopNext.Size = new System.Drawing.Size(34, 24);
            this.tbTopNext.Click += new System.EventHandler(this.tbNext_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
            // 
            // tbInfoRes
            // 
            this.tbInfoRes.AutoToolTip = false;
            this.tbInfoRes.Image = ((System.Drawing.Image)(resources.GetObject("tbInfoRes.Image")));
            this.tbInfoRes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbInfoRes.Name = "tbInfoRes";
            this.tbInfoRes.Size = new System.Drawing.Size(226, 24);
            this.tbInfoRes.Text = "Информационные ресурсы";
            this.tbInfoRes.Click += new System.EventHandler(this.tbInfoRes_Click);
            // 
            // topToolBarModFind
            // 
            this.topToolBarModFind.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.topToolBarModFind.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.topToolBarModFind.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tbTxtFind,
            this.tbDoFind,
            this.tbClearFind,
            this.tbFindHelp});
            this.topToolBarModFind.Location = new System.Drawing.Point(0, 52);
            this.topToolBarModFind.Name = "topToolBarModFind";
            this.topToolBarModFind.Size = new System.Drawing.Size(1353, 27);
            this.topToolBarModFind.TabIndex = 14;
            this.topToolBarModFind.TabStop = true;
            this.topToolBarModFind.Text = "toolStrip1";
            this.topToolBarModFind.Resize += new System.EventHandler(this.topToolBarModFind_Resize);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripLabel1.Size = new System.Drawing.Size(55, 24);
            this.toolStripLabel1.Text = "Найти:";
            // 
            // tbTxtFind
            // 
            this.tbTxtFind.AutoSize = false;
            this.tbTxtFind.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.tbTxtFind.Name = "tbTxtFind";
            this.tbTxtFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbTxtFind.Size = new System.Drawing.Size(332, 27);
            this.tbTxtFind.TextChanged += new System.EventHandler(this.tbTxtFind_TextChanged);
            // 
            // tbDoFind
            // 
            this.tbDoFind.AutoToolTip = false;
            this.tbDoFind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbDoFindMG,
            this.tbDoFindM,
            this.tbDoFindG});
            this.tbDoFind.Image = ((System.Drawing.Image)(resources.GetObject("tbDoFind.Image")));
            this.tbDoFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDoFind.Name = "tbDoFind";
            this.tbDoFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbDoFind.Size = new System.Drawing.Size(134, 24);
            this.tbDoFind.Text = " Искать (???)";
            this.tbDoFind.ButtonClick += new System.EventHandler(this.tbDoFind_ButtonClick);
            // 
            // tbDoFindMG
            // 
            this.tbDoFindMG.Name = "tbDoFindMG";
            this.tbDoFindMG.Size = new System.Drawing.Size(411, 26);
            this.tbDoFindMG.Text = "Искать название модуля или название группы";
            this.tbDoFindMG.Click += new System.EventHandler(this.tbDoFindMG_Click);
            // 
            // tbDoFindM
            // 
            this.tbDoFindM.Name = "tbDoFindM";
            this.tbDoFindM.Size = new System.Drawing.Size(411, 26);
            this.tbDoFindM.Text = "Искать только название модуля";
            this.tbDoFindM.Click += new System.EventHandler(this.tbDoFindM_Click);
            // 
            // tbDoFindG
            // 
            this.tbDoFindG.Name = "tbDoFindG";
            this.tbDoFindG.Size = new System.Drawing.Size(411, 26);
            this.tbDoFindG.Text = "Искать только название группы";
            this.tbDoFindG.Click += new System.EventHandler(this.tbDoFindG_Click);
            // 
            // tbClearFind
            // 
            this.tbClearFind.AutoToolTip = false;
            this.tbClearFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbClearFind.Image = ((System.Drawing.Image)(resources.GetObject("tbClearFind.Image")));
            this.tbClearFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbClearFind.Name = "tbClearFind";
            this.tbClearFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbClearFind.Size = new System.Drawing.Size(24, 24);
            this.tbClearFind.ToolTipText = "Отменить фильтр поиска [F5]";
            this.tbClearFind.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // tbFindHelp
            // 
            this.tbFindHelp.IsLink = true;
            this.tbFindHelp.Name = "tbFindHelp";
            this.tbFindHelp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbFindHelp.Size = new System.Drawing.Size(133, 24);
            this.tbFindHelp.Text = "Как это работает?";
            this.tbFindHelp.Click += new System.EventHandler(this.tbFindHelp_Click);
            // 
            // openBRIDENIAReport
            // 
            this.openBRIDENIAReport.DefaultExt = "BRIDENIAReport";
            this.openBRIDENIAReport.Filter = "Отчеты ПО ЭНЕРГО (*.BRIDENIAReport)|*.BRIDENIAReport|Все файлы (*.*)|*.*";
            this.openBRIDENIAReport.Title = "Открыть файл отчета BRIDENIAReport";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1353, 714);
            this.Controls.Add(this.viewPanel);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.topToolBarRes);
            this.Controls.Add(this.topToolBarModFind);
            this.Controls.Add(this.topToolBarMod);
            this.Controls.Add(this.mainStatusBar);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(661, 420);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ПО ЭНЕРГО";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainStatusBar.ResumeLayout(false);
            this.mainStatusBar.PerformLayout();
            this.viewPanel.ResumeLayout(false);
            this.topToolBarMod.ResumeLayout(false);
            this.topToolBarMod.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.topToolBarRes.ResumeLayout(false);
            this.topToolBarRes.PerformLayout();
            this.topToolBarModFind.ResumeLayout(false);
            this.topToolBarModFind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Интерфейс Windows Form/MDI

        /// <summary>
        /// Hidden until Shown. There it is sent to the back, so that docking puts it above the
        /// toolbars.
        /// </summary>
        private System.Windows.Forms.MenuStrip mainMenu;

        private System.Windows.Forms.ToolStripMenuItem AdminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAdmin;
        private System.Windows.Forms.ToolStripMenuItem ProtectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFindKey;
        private System.Windows.Forms.ToolStripMenuItem mnuKeyParams;
        private System.Windows.Forms.ToolStripMenuItem mnuKeyPasswords;
        private System.Windows.Forms.ToolStripMenuItem mnuKeyUtils;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuTS;
        private System.Windows.Forms.StatusStrip mainStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel tsReleaseCap;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuRunModule;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripStatusLabel tsRelease;
        private System.Windows.Forms.ToolStripStatusLabel tsKeyCap;
        /// <summary>
        /// Shows the protection key, or "WEBATS" in WebATS mode. A click queues key settings or
        /// ends the status-bar sequence.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsKey;
        private System.Windows.Forms.ToolStripStatusLabel tsInfoRes;
        /// <summary>
        /// 1 ms timer that runs the toolbar action stored in its Tag after the click handler has
        /// returned.
        /// </summary>
        private System.Windows.Forms.Timer cmdTimer;
        /// <summary>
        /// Lets the user pick a module file with the RDR or ATS extension for mnuRunModule_Click.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openBRIDENIAShellModuleDialog;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        /// <summary>
        /// 1000 ms timer. The status-bar click sequence must advance before it fires.
        /// </summary>
        private System.Windows.Forms.Timer FunTimer;
        /// <summary>
        /// Module tree view. Its events feed the status text, double-click run, key forwarding and
        /// copy UI updates.
        /// </summary>
        private CViewModules viewModules;
        private CViewInfoRes viewInfoRes;
        private System.Windows.Forms.ToolStripStatusLabel tsModule;
        /// <summary>
        /// Moved off-screen in the constructor. It serves only as AcceptButton, so Enter reaches
        /// btnOk_Click.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Off-screen cancel target that routes Esc to btnCancel_Click. It also takes focus while
        /// views switch.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Hosts both views and the hidden buttons. Its Resize handler stretches the views to fill
        /// it.
        /// </summary>
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.ToolStripMenuItem mnuVersionInfo;
        /// <summary>
        /// Bound to tbModuleDoc_Click, so Alt+F1 queues ShowModuleDoc through cmdTimer.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuModuleDoc;
        private System.Windows.Forms.ToolStrip topToolBarMod;
        public System.Windows.Forms.ToolStrip mainToolBar;
        public System.Windows.Forms.ToolStripButton tbRun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.ToolStripButton tbNext;
        private System.Windows.Forms.ToolStripSeparator tbSepBack;
        public System.Windows.Forms.ToolStripButton tbBack;
        private System.Windows.Forms.ToolStripButton tbExit;
        public System.Windows.Forms.ToolStripButton tbModuleDoc;
        public System.Windows.Forms.ToolStripButton tbModuleConfig;
        private System.Windows.Forms.ToolStripButton tbTopBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Visible only in admin mode. Clicking it offers to end admin mode.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsAdmin;
        private System.Windows.Forms.ToolStripMenuItem mnuBeginAdmin;
        private System.Windows.Forms.ToolStripButton tbTreeScan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuModuleConfig;
        private System.Windows.Forms.ToolStrip topToolBarRes;
        private System.Windows.Forms.ToolStripButton tbTopNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbTopRun;
        private System.Windows.Forms.ToolStripButton tbInfoRes;
        public System.Windows.Forms.ToolStripButton tbModuleCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuModListSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuModListGroups;
        private System.Windows.Forms.ToolStripMenuItem mnuModListShowModNames;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuBRIDENIALicPack;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuModListShowModIds;
        public System.Windows.Forms.ToolStripButton tbFind;
        private System.Windows.Forms.ToolStrip topToolBarModFind;
        /// <summary>
        /// Search text box. Enter in it searches instead of running a module, and Esc returns focus
        /// to the tree.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox tbTxtFind;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem mnuFindModule;
        private System.Windows.Forms.ToolStripSplitButton tbDoFind;
        /// <summary>
        /// Bound to mnuRefresh_Click, so clearing the filter is the same as a refresh of the
        /// Modules view.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tbClearFind;
        private System.Windows.Forms.ToolStripLabel tbFindHelp;
        private System.Windows.Forms.ToolStripMenuItem tbDoFindMG;
        private System.Windows.Forms.ToolStripMenuItem tbDoFindM;
        private System.Windows.Forms.ToolStripMenuItem tbDoFindG;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyRoot;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectModule;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAllForCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuDeselectAllForCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuModuleCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem базаДанныхПользователейToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuDBSettings;
        private ToolStripMenuItem mnuOpenBRIDENIAReportFile;
        /// <summary>
        /// Picks the report file passed to RunQuataDex as /twtreport.
        /// </summary>
        private OpenFileDialog openBRIDENIAReport;
        private ToolStripMenuItem mnuWebAts_OpenInternet;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem mnuLoadAppDataForAll;
        private ToolStripMenuItem mnuLoadAppData;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem mnuWebAts_LoadAll;
        private ToolStripMenuItem mnuWebAts_SaveRes;
        private ToolStripLabel lnkWebAts_Info;
        /// <summary>
        /// Shares lnkWebAts_Info_Click with the toolbar link.
        /// </summary>
        private ToolStripMenuItem mnuWebAts_Info;
        private ToolStripMenuItem mnuWebATS_address;
        #endregion
        #endregion
        #endregion
    }
}
