/*
 * Lets the user view and change the updater's stored settings. The constructor copies each value
 * from Settings.Default into its control. OK writes every control back, saves the settings and
 * closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and does not touch
 * Settings.Default.
 */
using System;
using System.Windows.Forms;
using Telnorix.Properties;

namespace Telnorix.Forms
{
    /// <summary>
    /// Настройки программы обновления
    /// </summary>
    public partial class PropForm : Form
    {
        public PropForm()
        {
            InitializeComponent();
            chkRunAsAdmin.Checked = Settings.Default.RunAsAdmin;
            chkAutostartUpdate.Checked = Settings.Default.AutostartUpdate;
            chkStartGame.Checked = Settings.Default.StartGame;
            chkAutoClose.Checked = Settings.Default.AutoClose;
            chkWarnDLSize.Checked = Settings.Default.WarnDLSize;
            // Неизвестный тип показывается как "Без прокси", как его и понимает Download
            cmbProxyType.SelectedIndex = (Settings.Default.ProxyType >= 0 && Settings.Default.ProxyType < cmbProxyType.Items.Count) ? Settings.Default.ProxyType : 0;
            txtProxyAdress.Text = Settings.Default.ProxyAdress;
            // A NumericUpDown throws ArgumentOutOfRangeException when given a value outside
            // Minimum..Maximum, so the stored port is clamped into the control's range first; with
            // a maximum of 65535, a stored 70000 would show as 65535.
            numProxyPort.Value = Math.Max(numProxyPort.Minimum, Math.Min(numProxyPort.Maximum, Settings.Default.ProxyPort));
            txtProxyUser.Text = Settings.Default.ProxyUser;
            txtProxyPass.Text = Settings.Default.ProxyPass;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Settings.Default.RunAsAdmin = chkRunAsAdmin.Checked;
            Settings.Default.AutostartUpdate = chkAutostartUpdate.Checked;
            Settings.Default.StartGame = chkStartGame.Checked;
            Settings.Default.AutoClose = chkAutoClose.Checked;
            Settings.Default.WarnDLSize = chkWarnDLSize.Checked;
            Settings.Default.ProxyType = cmbProxyType.SelectedIndex;
            // Only the address is trimmed; the user name and password below are stored exactly as
            // typed.
            Settings.Default.ProxyAdress = txtProxyAdress.Text.Trim();
            // Value is a decimal, so the cast drops any fractional part.
            Settings.Default.ProxyPort = (int)numProxyPort.Value;
            Settings.Default.ProxyUser = txtProxyUser.Text;
            Settings.Default.ProxyPass = txtProxyPass.Text;
            // Without Save the new values would last only in memory for this run; the tests call
            // Reload and expect to read back what was saved here.
            Settings.Default.Save();
            // Callers that use ShowDialog read this result. Close also ends the form when it was
            // opened with Show, as the tests do.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
