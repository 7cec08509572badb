/*
 * Drives PropForm the way a user would. A helper opens the form, fills in the proxy controls and
 * clicks a named button. The test then reads the settings back, checking that OK stored the values
 * and that Cancel left them as they were.
 */
using System.Windows.Forms;
using Telnorix.Forms;
using Telnorix.Properties;
using Xunit;

namespace Telnorix.Tests
{
    public class PropFormTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            // Searching all children also finds controls nested inside containers; a missing name
            // makes [0] throw IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Edit(string address, string button)
        {
            using (PropForm form = new PropForm())
            {
                form.Show();
                Find<ComboBox>(form, "cmbProxyType").SelectedIndex = 4;
                Find<TextBox>(form, "txtProxyAdress").Text = address;
                Find<NumericUpDown>(form, "numProxyPort").Value = 1082;
                Find<Button>(form, button).PerformClick();
            }
            // Reload rereads the saved values, so the asserts see what Save actually wrote.
            Settings.Default.Reload();
        }

        [Fact]
        public void OkStoresTheProxySettingsAndCancelDropsTheChange()
        {
            try
            {
                Edit("127.0.0.1", "btnOk");
                Assert.Equal(4, Settings.Default.ProxyType);
                Assert.Equal("127.0.0.1", Settings.Default.ProxyAdress);
                Assert.Equal(1082, Settings.Default.ProxyPort);

                Edit("proxy.invalid", "btnCancel");
                Assert.Equal("127.0.0.1", Settings.Default.ProxyAdress);
            }
            finally
            {
                // Reset puts the stored settings back to their defaults, so later tests do not
                // inherit proxy type 4.
                Settings.Default.Reset();
            }
        }
    }
}
