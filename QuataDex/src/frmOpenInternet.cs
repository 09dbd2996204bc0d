/*
 * A fixed dialog asks for a resource address and a checkbox choice. OK or Enter closes it with OK,
 * and Cancel or Escape closes it with Cancel; the caller reads Url and Save afterwards.
 */
using System.Windows.Forms;

namespace QuataDex
{
    /// <summary>Asks for the URL of a WebATS resource to open, and whether to add it to the resource list.</summary>
    internal class frmOpenInternet : Form
    {
        internal readonly TextBox txtUrl = new TextBox { Left = 12, Top = 32, Width = 456 };
        internal readonly CheckBox chkSave = new CheckBox { Left = 12, Top = 62, Width = 456, Text = "Добавить этот ресурс в список ресурсов" };

        public frmOpenInternet()
        {
            Text = "Открыть ресурс WebATS";
            ClientSize = new System.Drawing.Size(480, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var btnOk = new Button { Text = "ОК", Left = 312, Top = 94, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Отмена", Left = 393, Top = 94, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Left = 12, Top = 10, Width = 456, Text = "Адрес ресурса WebATS (папка ресурса или страница .htm в ней):" },
                txtUrl, chkSave, btnOk, btnCancel,
            });
            // Enter accepts even while the caret is in the address box, since a single-line text
            // box does not take Enter itself.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string Url
        {
            // Trimmed, so an address pasted with spaces still reads as the bare address; an empty
            // box gives an empty string, not null.
            get { return txtUrl.Text.Trim(); }
        }

        public bool Save
        {
            get { return chkSave.Checked; }
        }
    }
}
