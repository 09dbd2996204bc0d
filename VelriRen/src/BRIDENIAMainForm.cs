/*
 * Hosts a main window whose client area is three nested panels, with the innermost showing one
 * page control at a time. Activating a page hides the previous one, sizes the new page to fill the
 * host panel and, if it derives from BRIDENIAPageControlBase, sends focus, reload, begin/end-page
 * and key-preview calls to it. The two active-page fields are always set and cleared together, and
 * a Disposed handler stays attached only while a page is active. Phoenix controls are laid over
 * the root panel and later removed, and a named kernel event lives exactly as long as the window
 * handle.
 */
namespace VelriRen
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using BRIDENIAShell;
    using VelriRen.Private;
    using VelriRen.Private.MainForm;

    /// <summary>
    /// BRIDENIAMainForm
    /// </summary>
    public sealed class BRIDENIAMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The page currently shown in panelControlsHost, or null when none is active.
        /// </summary>
        private System.Windows.Forms.UserControl m_ActiveControl;
        /// <summary>
        /// Same object as m_ActiveControl when it derives from BRIDENIAPageControlBase, else null;
        /// DeactivatePageControl clears both fields at once.
        /// </summary>
        private BRIDENIAPageControlBase m_ActiveControl_BRIDENIAPageControlBase;

        /// <summary>
        /// Handle of the named event created in OnHandleCreated; 0 means no event is open.
        /// </summary>
        private int m_hWndFlagEvent = 0;

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Panel panelDisplayRoot;
        internal DisplayPanel panelDisplay;
        internal System.Windows.Forms.Panel panelControlsHost;

        //
        // additional methods
        //

        private static string GetEvName(int hwnd)
        {
            // Appends the decimal text of the window handle to a fixed prefix, so handle 1234
            // gives the prefix followed by "1234".
            return ("TWTS.A7464319FB34.hwnd=" + Convert.ToString(hwnd, 10).ToUpper());
        }

        public BRIDENIAMainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // In invisible mode the root panel is undocked and moved off-screen: Left -2500 with
            // Width 2000 puts its right edge at -500, left of any screen origin.
            if (BRIDENIAShellInstance.TWTX.IsInvisibleMainFrameMode())
            {
                Visible = false;

                panelDisplayRoot.Dock = System.Windows.Forms.DockStyle.None;
                panelDisplayRoot.Left = -2500;
                panelDisplayRoot.Width = 2000;
                panelDisplayRoot.Height = 2000;
                panelDisplayRoot.Visible = false;

                panelDisplay.Dock = System.Windows.Forms.DockStyle.None;
                // Size panelDisplay to match the 2000 by 2000 root by hand, because it is no
                // longer docked and would otherwise keep its designer size.
                panelDisplay.Width = panelDisplayRoot.Width;
                panelDisplay.Height = panelDisplayRoot.Height;
                panelDisplay.Visible = false;
            }

            // Lets DisplayPanel process the size it has just been given, without waiting for a
            // later resize.
            ProcessOnSizeChangedNow();

            panelDisplayRoot.Text = panelDisplayRoot.Name;
            panelDisplay.Text = panelDisplay.Name;
            panelControlsHost.Text = panelControlsHost.Name;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);

            // The event is created unsignaled, and its name encodes this handle. If WinForms
            // recreates the handle, OnHandleDestroyed closes the old event and this creates a new
            // one under the new handle's name.
            m_hWndFlagEvent = Win32.Kernel32.CreateEvent(0, true, false, GetEvName(Handle.ToInt32()));
        }

        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (0 != m_hWndFlagEvent)
            {
                Win32.Kernel32.CloseHandle(m_hWndFlagEvent);
                // Resetting to 0 keeps a second destroy notification from closing the same handle
                // twice.
                m_hWndFlagEvent = 0;
            }
        }

        /// <summary>
        /// AddPageControl
        /// </summary>
        public void AddPageControl(System.Windows.Forms.UserControl PageControl)
        {
            panelControlsHost.Controls.Add(PageControl);
        }

        /// <summary>
        /// RemovePage
        /// </summary>
        public void RemovePageConrol(System.Windows.Forms.UserControl PageControl)
        {
            // Deactivate only when the removed page is active, so the active-page fields never
            // point to a control that has left the host.
            if (m_ActiveControl == PageControl) 
              DeactivatePageControl(m_ActiveControl);
            panelControlsHost.Controls.Remove(PageControl);
        }

        /// <summary>
        /// ActivatePage
        /// </summary>
        public void ActivatePageControl(System.Windows.Forms.UserControl PageControl)
        {
            // Runs even when the page is already active. Deactivation unsubscribes Disposed, so
            // each activation leaves exactly one subscription.
            if (m_ActiveControl != null)
                DeactivatePageControl(m_ActiveControl);
            if (!(panelControlsHost.Controls.Contains(PageControl)))
                AddPageControl(PageControl);
			// Reset size of panelDocs
			panelControlsHost.Dock = System.Windows.Forms.DockStyle.None;
			// Dock is cleared first because a docked control ignores explicit bounds; the host
			// gets the form's client size, then is docked again.
			panelControlsHost.SetBounds(ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width, ClientRectangle.Height);
			panelControlsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ActiveControl = PageControl;
            // If the page is disposed while active, the handler deactivates it so the fields never
            // hold a disposed control.
            m_ActiveControl.Disposed += new System.EventHandler(m_ActiveControl_Disposed);
            // Before activation, we will make sure control always fills the client area in panelDocs
			m_ActiveControl.Dock = System.Windows.Forms.DockStyle.None; 
			// Same undock, set bounds, redock step as for the host, so the page takes the host's
			// client size before it is shown.
			m_ActiveControl.SetBounds(panelControlsHost.ClientRectangle.Left, panelControlsHost.ClientRectangle.Top, panelControlsHost.ClientRectangle.Width, panelControlsHost.ClientRectangle.Height);
			m_ActiveControl.Dock = System.Windows.Forms.DockStyle.Fill;
			// Activate the new control
			m_ActiveControl.BringToFront();
            m_ActiveControl.Visible = true;
            panelControlsHost.BringToFront();
            panelControlsHost.Visible = true;

            try
            {
                // Exceptions from Select are swallowed, so a page that cannot take focus is still
                // activated.
                m_ActiveControl.Select();
            }
            catch
            {
            }

            // This is null when the page does not derive from BRIDENIAPageControlBase, and all
            // page-level forwarding is then skipped.
            m_ActiveControl_BRIDENIAPageControlBase = m_ActiveControl as BRIDENIAPageControlBase;
        }

        /// <summary>
        /// TryCallBRIDENIASetFocus
        /// </summary>
        internal bool TryCallBRIDENIASetFocus()
        {
            if (m_ActiveControl_BRIDENIAPageControlBase != null)
            {
                try
                {
                    // Any exception from the page's own focus handler is swallowed here.
                    m_ActiveControl_BRIDENIAPageControlBase.BRIDENIASetFocus();
                }
                catch { }
                // This returns true whenever a base-derived page is active, even if
                // BRIDENIASetFocus threw.
                return true;
            }

            // False means no base-derived page is active, so the caller gets no focus call.
            return false;
        }

        private void m_ActiveControl_Disposed(object sender, System.EventArgs e)
        {
            // Sender is not checked; the handler is only attached to the active page, so this
            // deactivates that page.
            if (m_ActiveControl != null)
                DeactivatePageControl(m_ActiveControl);
        }

        public void LockNextWM_NCACTIVATE()
        {
            // Forwards the window handle, cast to int, to the shell.
            BRIDENIAShellInstance.TWTX.LockNextWM_NCACTIVATE((int)Handle);
        }

        /// <summary>
        /// DeactivatePage
        /// </summary>
        public void DeactivatePageControl(System.Windows.Forms.UserControl PageControl)
        {
            // Passing any control other than the active one does nothing.
            if (m_ActiveControl != PageControl)
                return;
            panelControlsHost.Visible = false;
            m_ActiveControl.Visible = false;
            // A new delegate to the same method compares equal, so this removes the handler added
            // in ActivatePageControl.
            m_ActiveControl.Disposed -= new System.EventHandler(m_ActiveControl_Disposed);
            m_ActiveControl = null;
            m_ActiveControl_BRIDENIAPageControlBase = null;
        }

        /// <summary>
        /// ActiveControl
        /// </summary>
        public System.Windows.Forms.UserControl ActivePageControl
        {
            get { return m_ActiveControl; }
        }

        /// <summary>
        /// Ignores its arguments and always returns false.
        /// </summary>
        internal bool BeforePreviewKeyMsg(ref short KeyCode, ref short Shift, bool KeyDown, bool MainFrameIsActive)
        {
            return false;
        }

        internal void PreviewKeyMsg(ref short KeyCode, ref short Shift, bool KeyDown, bool MainFrameIsActive)
        {
            // Check "for what" would we need to construct a 'KeyEventArgs' instance (and are allowed to be raised)
            bool IsRequired_GlobalPreviewKey = Keyboard.CanRaiseGlobalPreviewKey(KeyDown);

            // PreviewBRIDENIAMainFormKey event also need a check for "is allowed to raise"
            bool IsRequired_PreviewBRIDENIAMainFormKey = BRIDENIAPageControlBase.CanRaisePreviewBRIDENIAMainFormKey(KeyDown, MainFrameIsActive, m_ActiveControl_BRIDENIAPageControlBase);

            // check that at least one of the above events fetch the required criteria
            if (IsRequired_GlobalPreviewKey || IsRequired_PreviewBRIDENIAMainFormKey)
            {
                // Create the 'KeyEventArgs' object that we need
                // because events inherit from (and uses) this event arg-type
                KeyEventArgs KeyData = Keyboard.KeyEventArgsFromWin32KeyCodeAndShift(KeyCode, Shift);

                // GlobalPreviewKey event
                if (IsRequired_GlobalPreviewKey)
                {
                    // Raise the event, e.g. call its handler
                    Keyboard.RaiseGlobalPreviewKey(KeyDown, this, KeyData);

                    // if not handled, check the page-level event as well
                    IsRequired_PreviewBRIDENIAMainFormKey = !KeyData.Handled && BRIDENIAPageControlBase.CanRaisePreviewBRIDENIAMainFormKey(KeyDown, MainFrameIsActive, m_ActiveControl_BRIDENIAPageControlBase);
                }

                if (IsRequired_PreviewBRIDENIAMainFormKey)
                {
                    // Runs only after any global handler has left the key unhandled.
                    m_ActiveControl_BRIDENIAPageControlBase.RaisePreviewBRIDENIAMainFormKey(KeyDown, this, KeyData);
                }

                // if key was handled, signal the caller not to (leek and) handle this to the control
                if (KeyData.Handled)
                {
                    // Zeroing the ref KeyCode is how the result reaches the caller; Shift is left
                    // unchanged.
                    KeyCode = 0;
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.Messages.WM_SETTINGCHANGE:
                    {
                        // Handle "SystemSettings"-Change Notification
                        { 
                            // Every message, including this one, still reaches base.WndProc below.
                            SystemHooks.RaiseSystemSettingsChange(this);
                            }
                        break;
                    }
            }

            base.WndProc(ref m);
        }

        internal void DisplayErrorCtrl()
        {
            // A new error page is made on each call and goes through the normal add and activate
            // path.
            BadBeginDotNetPage ErrorCtrl = new BadBeginDotNetPage();

            AddPageControl(ErrorCtrl);
            ActivatePageControl(ErrorCtrl);
        }

        public static bool IsInvisibleMainFrameMode
        {
            get
            {
                try
                {
                    // Unlike the direct calls in the constructor and FormClosing, this property
                    // returns false when the shell call throws.
                    return BRIDENIAShellInstance.TWTX.IsInvisibleMainFrameMode();
                }
                catch
                {
                    return false;
                }
            }
        }

        private void BRIDENIAMainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // In invisible mode e.Cancel is left alone, so every close request goes through.
            if (BRIDENIAShellInstance.TWTX.IsInvisibleMainFrameMode())
                return;

            switch (e.CloseReason)
            {
                case System.Windows.Forms.CloseReason.UserClosing:
                    {
                        try
                        {
                            // The shell's answer decides: true cancels the close; if the call
                            // throws, the close goes ahead.
                            if (BRIDENIAShellInstance.BRIDENIAShelXEntryPoint.MainFormClose())
                                e.Cancel = true;
                            break;
                        }
                        catch
                        {
                            break;
                        }
                    }
                case System.Windows.Forms.CloseReason.TaskManagerClosing:
                    {
                        // Closing from Task Manager is always refused.
                        e.Cancel = true;
                        return;
                    }

                case System.Windows.Forms.CloseReason.WindowsShutDown:
                    {
                        // On Windows shutdown the shell's answer sets Cancel directly.
                        e.Cancel = BRIDENIAShellInstance.LegacyUI.QueryEndShell();
                        break;
                    }
            }
        }

        internal void DispayPhoenixBanner(Private.Phoenix_ns.PhoenixBannerCtl banner, int x, int y)
        {
            // Banner and phoenix go into the root panel beside panelDisplay and are brought in
            // front of it.
            panelDisplayRoot.Controls.Add(banner);
            banner.Left = x;
            banner.Top = y;
            banner.Visible = true;
            banner.BringToFront();
        }

        internal void InitPhoenix(Private.Phoenix_ns.Phoenix phoenix)
        {
            panelDisplayRoot.Controls.Add(phoenix);
            phoenix.BringToFront();
        }

        internal void RestorePanelDisplay()
        {
            // This ensures that our DisplayPanel, has it's old (usually full) size ...
            if (panelDisplay.Parent != panelDisplayRoot)
            {
                // Hidden while it is re-parented and resized, so the intermediate layout is not
                // drawn.
                panelDisplay.Visible = false;

                // Put panelDisplay back to place
                panelDisplayRoot.Controls.Add(panelDisplay);
                panelDisplay.BringToFront();

							// Set the proper size
						System.Windows.Forms.DockStyle dockstyle = panelDisplay.Dock;
						// The saved Dock value is cleared so SetBounds takes effect, then restored
						// after DisplayPanel has processed the root's full size.
						panelDisplay.Dock = System.Windows.Forms.DockStyle.None;
						panelDisplay.SetBounds(0, 0, panelDisplayRoot.Width, panelDisplayRoot.Height);
						panelDisplay.ProcessOnSizeChangedNow();
						panelDisplay.Dock = dockstyle;

							// Finally make this visible again
								panelDisplay.Visible = true;
            }
        }

        public void ProcessOnSizeChangedNow()
        {
            if (panelDisplay != null)
                panelDisplay.ProcessOnSizeChangedNow();
        }

        internal void DonePhoenix(Private.Phoenix_ns.Phoenix phoenix)
        {
            // Both are hidden before the phoenix control is removed; RestorePanelDisplay shows
            // panelDisplay again only if it had to re-parent it.
            phoenix.Visible = false;
            panelDisplay.Visible = false;
            panelDisplayRoot.Controls.Remove(phoenix);
            RestorePanelDisplay();
        }

        internal DisplayPanel PanelDisplay
        {
            get { return panelDisplay; }
        }

        internal System.Windows.Forms.Panel GetRootPanel
        {
            get { return panelDisplayRoot;} 
        }

        internal void OnDestroyPage()
        {
        }

        internal bool OnReloadPage()
        {
            if (m_ActiveControl_BRIDENIAPageControlBase != null)
            {
                // With no base-derived page active, reload reports false.
                return m_ActiveControl_BRIDENIAPageControlBase.BRIDENIAReloadPage();
            }

            return false;
        }

        internal void BeginDotNetPage(BeginPageArgs args)
        {
            if (m_ActiveControl_BRIDENIAPageControlBase != null)
            {
                // With no base-derived page active, begin and end page notifications are dropped.
                m_ActiveControl_BRIDENIAPageControlBase.BRIDENIABeginPage(args);
            }
        }

        internal void EndDotNetPage(EndPageArgs args)
        {
            if (m_ActiveControl_BRIDENIAPageControlBase != null)
            {
                m_ActiveControl_BRIDENIAPageControlBase.BRIDENIAEndPage(args);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the nesting form, panelDisplayRoot, panelDisplay, panelControlsHost, all docked
        /// Fill at 615 by 498. The host starts hidden until a page is activated.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIDENIAMainForm));
            this.panelDisplayRoot = new System.Windows.Forms.Panel();
            this.panelDisplay = new DisplayPanel();
            this.panelControlsHost = new System.Windows.Forms.Panel();
            this.panelDisplayRoot.SuspendLayout();
            this.panelDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplayRoot
            // 
            this.panelDisplayRoot.Controls.Add(this.panelDisplay);
            this.panelDisplayRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplayRoot.Location = new System.Drawing.Point(0, 0);
            this.panelDisplayRoot.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelDisplayRoot.Name = "panelDisplayRoot";
            this.panelDisplayRoot.Size = new System.Drawing.Size(615, 498);
            this.panelDisplayRoot.TabIndex = 0;
            // 
            // panelDisplay
            // 
            this.panelDisplay.Controls.Add(this.panelControlsHost);
            this.panelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplay.Location = new System.Drawing.Point(0, 0);
            this.panelDisplay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelDisplay.Name = "panelDisplay";
            this.panelDisplay.Size = new System.Drawing.Size(615, 498);
            this.panelDisplay.TabIndex = 0;
            this.panelDisplay.Text = "DisplayPanel";
            // 
            // panelControlsHost
            // 
            this.panelControlsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlsHost.Location = new System.Drawing.Point(0, 0);
            this.panelControlsHost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelControlsHost.Name = "panelControlsHost";
            this.panelControlsHost.Size = new System.Drawing.Size(615, 498);
            this.panelControlsHost.TabIndex = 0;
            this.panelControlsHost.Visible = false;
            // 
            // BRIDENIAMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 498);
            this.Controls.Add(this.panelDisplayRoot);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "BRIDENIAMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BRIDENIAMainForm_FormClosing);
            this.panelDisplayRoot.ResumeLayout(false);
            this.panelDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
