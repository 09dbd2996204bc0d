namespace VelriRen.Private.MainForm
{
    using System.Windows.Forms;

    /// <summary>The page shown when a .NET page could not begin.</summary>
    internal class BadBeginDotNetPage : UserControl
    {
        public BadBeginDotNetPage()
        {
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Не удалось открыть страницу.",
            });
        }
    }
}
