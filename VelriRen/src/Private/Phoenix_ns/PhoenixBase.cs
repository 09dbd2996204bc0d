/*
 * Base user control for hosted pages. Run stores the license state, ini path and support object
 * the host passes in, and the virtual Ph_ event handlers do nothing until a subclass overrides
 * them. Disposing releases the support object once, and Ph_OnDone disposes the control itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VelriRen.Private.Phoenix_ns
{
    // Hidden from the designer toolbox.
    [ToolboxItem(false)]
#pragma warning disable 108,114
    class PhoenixBase : UserControl, BRIDENIAShellLib.IPhoenix_Events
#pragma warning restore 108,114
    {
        protected bool m_licstate;
        protected string m_PhoenixIni;
        private BRIDENIAShellLib.Phoenix_Support m_support;

        public BRIDENIAShellLib.Phoenix_Support Support
        {
            get { return m_support; }
        }

        /// <summary>
        /// Support returns null until this has been called. Always returns 0.
        /// </summary>
        public virtual int Run(bool licstate, string PhoenixIni, BRIDENIAShellLib.Phoenix_Support support)
        {
            this.m_licstate = licstate;
            this.m_support = support; 
            this.m_PhoenixIni = PhoenixIni;
            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            
            if (disposing)
            {
                // The field is cleared after Done, so repeated disposal calls Done only once.
                if (m_support != null)
                {
                    m_support.Done();
                    m_support = null;
                }
            }
            base.Dispose(disposing);
        }
        public virtual void Ph_OnDone() { this.Dispose(); }

        public virtual void Ph_OnKillPageBeforeEndShell() { }
        public virtual void OnDisplayPanelResize() { }
        public virtual void Ph_OnPageLoaded() { }
        public virtual void Ph_OnNewPage(bool htmlPage, int flags) { }
        public virtual void Ph_PreviewKeyMsg(ref short KeyCode, short Shift, bool KeyDown, int hWndFocusedPhoenixControl) { }
        /// <summary>
        /// By default returns false and leaves value unchanged.
        /// </summary>
        public virtual bool Ph_PreviewBARParam(string paramName, ref string value) { return false; }
        public virtual bool Ph_PreviewPhoenixNavigation(string navigationStr) { return false; }
        public virtual void Ph_WBDocumentComplete(object WebBrowser) { }
    }
}
