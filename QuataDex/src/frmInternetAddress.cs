/*
 * A fixed, centred dialog shows a resource URL in a read-only box so it can be copied. The add
 * button sets AddResource and closes with OK, while the close button or Escape closes with Cancel.
 */
using System.Windows.Forms;

namespace QuataDex
{
    /// <summary>Shows the address of the WebATS resource; the user may ask to add it to the resource list.</summary>
    internal class frmInternetAddress : Form
    {
        internal readonly Button btnAdd = new Button { Text = "Добавить в список ресурсов...", Left = 12, Top = 64, Width = 220 };

        public frmInternetAddress(string url)
        {
            Text = "Адрес ресурса WebATS";
            ClientSize = new System.Drawing.Size(480, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var btnClose = new Button { Text = "Закрыть", Left = 393, Top = 64, DialogResult = DialogResult.Cancel };
            btnAdd.Click += (s, e) =>
            {
                AddResource = true;
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { new TextBox { Left = 12, Top = 24, Width = 456, ReadOnly = true, Text = url }, btnAdd, btnClose });
            CancelButton = btnClose;
        }

        /// <summary>
        /// Only the add button's handler sets this, so it stays false after any other way of
        /// closing; read it once ShowDialog has returned.
        /// </summary>
        public bool AddResource { get; private set; }
    }
}
