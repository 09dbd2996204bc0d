using System.Windows.Forms;

namespace QuataDex
{
    /// <summary>The administrator's launch form.</summary>
    internal class frmAdmin : Form
    {
        public frmAdmin()
        {
            Text = "Администратор ПО ЭНЕРГО";
        }
    }
}
