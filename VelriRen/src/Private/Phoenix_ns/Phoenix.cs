namespace VelriRen.Private.Phoenix_ns
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>The animation the main frame shows on its root panel while the Phoenix engine starts.</summary>
    [ToolboxItem(false)]
    internal class Phoenix : UserControl
    {
        public Phoenix()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>The banner the Phoenix engine places on the main frame's root panel.</summary>
    [ToolboxItem(false)]
    internal class PhoenixBannerCtl : Label
    {
        public PhoenixBannerCtl()
        {
            AutoSize = true;
        }
    }
}
