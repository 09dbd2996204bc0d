namespace VelriRen.Private.MainForm
{
    using System;
    using System.Windows.Forms;
    using VelriRen.Private.Phoenix_ns;

    /// <summary>
    /// The main frame's display panel; the Phoenix panels on it follow its size.
    /// </summary>
    internal class DisplayPanel : Panel
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ProcessOnSizeChangedNow();
        }

        public void ProcessOnSizeChangedNow()
        {
            foreach (Control control in Controls)
            {
                var phoenixPanel = control as PhoenixBase;
                if (phoenixPanel != null)
                    phoenixPanel.OnDisplayPanelResize();
            }
        }
    }
}
