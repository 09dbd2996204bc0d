namespace BRIDENIAShell
{
    using System;
    using System.Windows.Forms;
    using VelriRen;
    using VelriRen.Private.Phoenix_ns;

    /// <summary>
    /// The start the shell calls: it takes the shell's TWTX and legacy UI, creates the main frame
    /// and forwards each of the shell's requests to the frame member only the shell can reach.
    /// </summary>
    public class BRIDENIAShelXEntryPoint
    {
        private readonly BRIDENIAMainForm m_MainForm;
        private Phoenix m_Phoenix;

        public BRIDENIAShelXEntryPoint(BRIDENIAShellLib.TWTX twtx, BRIDENIAShellLib.LegacyUI legacyUI)
        {
            BRIDENIAShellInstance.TWTX = twtx;
            BRIDENIAShellInstance.LegacyUI = legacyUI;
            BRIDENIAShellInstance.BRIDENIAShelXEntryPoint = this;
            m_MainForm = new BRIDENIAMainForm();
        }

        public BRIDENIAMainForm MainForm
        {
            get { return m_MainForm; }
        }

        /// <summary>Asks the shell about a user's close of the main frame; true keeps it open.</summary>
        public bool MainFormClose()
        {
            return BRIDENIAShellInstance.TWTX.QueryMainFormClose();
        }

        /// <summary>
        /// Creates the .NET page of the given type, adds and activates it and begins it; a type that
        /// cannot be created shows the error page instead.
        /// </summary>
        public bool BeginDotNetPage(string pageTypeName, BeginPageArgs args)
        {
            UserControl page;
            try
            {
                page = (UserControl)Activator.CreateInstance(Type.GetType(pageTypeName, true));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                m_MainForm.DisplayErrorCtrl();
                return false;
            }
            m_MainForm.AddPageControl(page);
            m_MainForm.ActivatePageControl(page);
            m_MainForm.BeginDotNetPage(args);
            return true;
        }

        public void EndDotNetPage(EndPageArgs args)
        {
            m_MainForm.EndDotNetPage(args);
        }

        public bool ReloadPage()
        {
            return m_MainForm.OnReloadPage();
        }

        public void DestroyPage()
        {
            m_MainForm.OnDestroyPage();
        }

        public bool SetFocus()
        {
            return m_MainForm.TryCallBRIDENIASetFocus();
        }

        /// <summary>The shell's key preview: a returned KeyCode of 0 means the key was handled.</summary>
        public void PreviewKeyMsg(ref short KeyCode, ref short Shift, bool KeyDown, bool MainFrameIsActive)
        {
            if (m_MainForm.BeforePreviewKeyMsg(ref KeyCode, ref Shift, KeyDown, MainFrameIsActive))
                return;
            m_MainForm.PreviewKeyMsg(ref KeyCode, ref Shift, KeyDown, MainFrameIsActive);
        }

        public void StartPhoenix()
        {
            m_Phoenix = new Phoenix();
            m_Phoenix.Controls.Add(m_MainForm.PanelDisplay); // the animation holds the display panel until DonePhoenix
            m_MainForm.InitPhoenix(m_Phoenix);
        }

        public void DonePhoenix()
        {
            if (m_Phoenix == null)
                return;
            m_MainForm.DonePhoenix(m_Phoenix);
            m_Phoenix.Dispose();
            m_Phoenix = null;
        }

        public void DisplayPhoenixBanner(string text, int x, int y)
        {
            m_MainForm.DispayPhoenixBanner(new PhoenixBannerCtl { Text = text }, x, y);
        }

        /// <summary>
        /// Creates a Phoenix panel on the main frame's display panel for the Phoenix engine and runs
        /// it; the engine raises its events on the returned object.
        /// </summary>
        public BRIDENIAShellLib.IPhoenix_Events CreatePhoenixPanel(bool licstate, string PhoenixIni, BRIDENIAShellLib.Phoenix_Support support)
        {
            var panel = new PhoenixBase { Dock = DockStyle.Fill };
            m_MainForm.PanelDisplay.Controls.Add(panel);
            panel.Run(licstate, PhoenixIni, support);
            return panel;
        }
    }
}
