/*
 * Shows the About dialog; the constructor fills the version label from the application's product
 * version, and the button only closes the window.
 */
using System;
using System.Windows.Forms;

namespace RRMapEditor
{
    /// <summary>
    /// Окно "О программе"
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();

            lblVersion.Text = "Версия " + Application.ProductVersion;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
