/*
 * Drives the updater window. On load it handles elevation, a self-replacing copy whose name ends
 * in "u.exe" and leftover helper files, then may start an update at once. An update runs an
 * Updater's DoUpdate on a background thread, and the Updater reports back through events that
 * marshal onto the UI thread to move the progress bars, set the status label and finally launch
 * the game or exit. The curStatus field ties the buttons together: it picks the update button's
 * picture and decides whether a click starts, cancels or launches. The window is borderless, so
 * WndProc makes it draggable by its surface.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Telnorix.Properties;
namespace Telnorix.Forms
{
    public partial class Download : Form
    {

        /// <summary>
        /// The current Updater; set when an update starts and cleared on cancel or close.
        /// </summary>
        Updater up;
        /// <summary>
        /// Worker thread running up.DoUpdate; null until an update starts and again after a cancel,
        /// which Download_Load checks so it does not start a second update.
        /// </summary>
        Thread thr;
        /// <summary>
        /// True when the joined command line contains "update"; it starts an update on load and,
        /// unless argContinue is also set, makes a successful update launch the game and exit.
        /// </summary>
        bool argUpdate;
        /// <summary>
        /// True when the joined command line contains "continue"; it stops argUpdate alone from
        /// launching the game and exiting after success.
        /// </summary>
        bool argContinue;
        /// <summary>
        /// Update state: 0 idle, 1 running, 2 failed, 3 succeeded. It picks the update button's
        /// picture and click action, and while it is 1 it blocks the settings button.
        /// </summary>
        int curStatus = 0;
        public Download()
        {
            InitializeComponent();
            this.Focus();
        }
       
        #region Moving
        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND (0x0112) carrying the maximize and restore commands sent by a
            // title-bar double-click is swallowed, so the fixed-size window never changes state.
            if ((m.Msg == 0x0112 && m.WParam == new IntPtr(0xF122)) || (m.Msg == 0x0112 && m.WParam == new IntPtr(0xF032)))
            { return; }
            // WM_NCHITTEST (0x84): the default hit test runs first, and a result of HTCLIENT (1)
            // is rewritten to HTCAPTION (2), so pressing anywhere on the form's own surface drags
            // the window like a title bar.
            if (m.Msg == 0x84)
            {
                base.DefWndProc(ref m);
                if (m.Result == (IntPtr)1)
                {
                    m.Result = (IntPtr)2;
                    return;
                }
                else
                {
                    // Any other hit result goes through the normal form processing.
                    base.WndProc(ref m);
                    return;
                }
            }
            base.WndProc(ref m);
        }
        #endregion
        #region UpdaterEvents

        private void Download_Load(object sender, EventArgs e)
        {
            // When RunAsAdmin is set and Utils.IsAdmin returns false, the program relaunches
            // itself through Utils.RunElevated with the same command line, and this instance exits
            // before doing anything else.
            if (Settings.Default.RunAsAdmin)
            {
                if (!Utils.IsAdmin())
                {
                    Utils.RunElevated(Application.ExecutablePath, String.Join(" ", Environment.GetCommandLineArgs()));
                    Application.Exit();
                    return;
                }
            }
            // Both flags are substring tests over the whole joined command line, which includes
            // the executable path as its first element.
            argContinue = String.Join(" ", Environment.GetCommandLineArgs()).Contains("continue");
            argUpdate = String.Join(" ", Environment.GetCommandLineArgs()).Contains("update");
            // Running as the downloaded copy: its path is the real executable's path plus "u.exe",
            // so cutting the last five characters gives the target; for example Telnorix.exeu.exe
            // becomes Telnorix.exe.
            if (Application.ExecutablePath.EndsWith("u.exe"))
            {
                string rPath = Application.ExecutablePath.Remove(Application.ExecutablePath.Length - 5, 5);
                int w = 5;
                // At most five delete attempts are made, with a one-second sleep after each
                // failure; the loop also stops as soon as the file is gone.
                while (File.Exists(rPath) && w-- > 0)
                {
                    try
                    {
                        File.Delete(rPath);
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // The copy takes the real executable's place, which is then started with the same
                // arguments while this copy exits; that new run deletes this copy in the branch
                // below.
                File.Copy(Application.ExecutablePath, rPath);
                Process pr = new Process();
                pr.StartInfo = new ProcessStartInfo(rPath);
                pr.StartInfo.Arguments = String.Join(" ", Environment.GetCommandLineArgs());
                pr.Start();
                Application.Exit();
                return;
            }
            // In the real executable, a leftover "u.exe" copy is removed with the same bounded
            // retry, and an update is started at once through picUpdate_Click, which sets thr.
            if (File.Exists(Application.ExecutablePath + "u.exe"))
            {
                string rPath = Application.ExecutablePath + "u.exe";
                int w = 5;
                while (File.Exists(rPath) && w-- > 0)
                {
                    try
                    {
                        File.Delete(rPath);
                    }
                    catch
                    {
                        Thread.Sleep(1000);
                    }
                }
                picUpdate_Click(null, null);
            }
            if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdaterRF.exe")))
            {
                string rPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdaterRF.exe");
                int w = 5;
                // A leftover UpdaterRF.exe gets the same bounded retry; if it still exists after
                // five attempts, loading simply continues.
                while (File.Exists(rPath) && w-- > 0)
                {
                    try
                    {
                        File.Delete(rPath);
                    }
                    catch
                    {
                        Thread.Sleep(1000);
                    }
                }
            }

            // An update already started above for the leftover "u.exe" is not started twice.
            if ((Settings.Default.AutostartUpdate || argUpdate) && thr == null)
            {
                picUpdate_Click(null, null);
            }

        }

        private bool up_MissingFolder(string Folder)
        {
            // Only Yes returns true, so No and Cancel both return false to the Updater.
            return DialogResult.Yes == MessageBox.Show(string.Format("Обновление будет установлено в каталог\r\n{0}\r\nОднако, в этом каталоге не найдена установленая игра \"Русская Рыбалка 2\".\r\nВы уверены, что хотите продолжить установку обновления в этот каталог?", Folder), "Обновление", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Queues the new bar ranges on the UI thread without waiting. Each bar is only updated
        /// when InvokeRequired is true, so a call on the UI thread itself changes nothing. The try
        /// covers the queuing; the delegates run later on the UI thread, outside it.
        /// </summary>
        private void up_SetProgress(int maxBig, int curBig, int maxSmall, int curSmall)
        {
            try
            {
                if (pgbBig.InvokeRequired)
                {
                    pgbBig.BeginInvoke(new MethodInvoker(delegate
                    {
                        pgbBig.Maximum = maxBig;
                        pgbBig.Value = curBig;
                    }));
                }
                if (pgbSmall.InvokeRequired)
                {
                    pgbSmall.BeginInvoke(new MethodInvoker(delegate
                    {
                        pgbSmall.Maximum = maxSmall;
                        pgbSmall.Value = curSmall;
                    }));
                }
            }
            catch { }

        }
        private void up_Finish(bool res, string suc)
        {
            // Records the outcome as status 3 or 2, then synchronously restores block style, shows
            // the message and swaps the update button to the launch or update picture.
            curStatus = res ? 3 : 2;
            try
            {
                if (pgbBig.InvokeRequired)
                {
                    pgbBig.Invoke(new MethodInvoker(delegate
                    {
                        pgbBig.Style = ProgressBarStyle.Blocks;
                    }));
                }
                if (lblStatus.InvokeRequired)
                {
                    lblStatus.Invoke(new MethodInvoker(delegate
                    {
                        lblStatus.Text = suc;
                    }));
                }
                if (picUpdate.InvokeRequired)
                {
                    picUpdate.Invoke(new MethodInvoker(delegate
                    {
                        picUpdate.Image = res ? Properties.Resources.Lounch : Properties.Resources.Up;
                    }));
                }
            }
            catch (Exception)
            {

            }
            // After success, RF3.exe from the startup folder is launched when StartGame is set, or
            // when the run came from an update argument without continue; the same rule with
            // AutoClose ends the application.
            if (res)
            {
                if (Settings.Default.StartGame || (argUpdate && !argContinue))
                {
                    using (Process pr = new Process())
                    {
                        pr.StartInfo = new ProcessStartInfo(Path.Combine(Application.StartupPath, "RF3.exe"));
                        pr.Start();
                    }
                }
            }
            if (res)
            {
                if (Settings.Default.AutoClose || (argUpdate && !argContinue))
                {
                    Application.Exit();
                }

            }
        }

        private static bool up_ConfirmDownload(long filesCount, long totalBytes)
        {
            // The size is rounded down to whole kilobytes; for example, 1,500,000 bytes shows as
            // 1464 kB. Only Yes confirms, and the handler is attached only when WarnDLSize is set.
            return DialogResult.Yes == MessageBox.Show(string.Format("Надено обновление для {0} файлов.\r\nБудет загружено {1} кб. \r\nПродолжить обновление?", filesCount, totalBytes / 1024), "Найдено обновление", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void up_CurAct(string Action)
        {
            // Like the other callbacks, it only acts when called off the UI thread.
            if (lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new MethodInvoker(delegate
                {
                    lblStatus.Text = Action;
                }));
            }
        }
        #endregion
        private void Download_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit closes this form again; Mono does not guard that re-entry itself.
            // An update still running stops with the window, as with the close button.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                if (thr != null) thr.Abort();
                Application.Exit();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            // When no update has started, thr is null; the resulting exception is swallowed and
            // the application still exits.
            try
            {
                thr.Abort();
                thr = null;
                up = null;
            }
            catch (Exception)
            {
            }
            Application.Exit();

        }
        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.BackgroundImage = Properties.Resources.CloseOver;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.BackgroundImage = Properties.Resources.Close;
        }


        private void picSettings_MouseEnter(object sender, EventArgs e)
        {
            // While an update runs (status 1), the settings button neither highlights nor opens.
            if (curStatus == 1) { return; }
            picSettings.Image = Properties.Resources.setOver;
        }

        private void picSettings_MouseLeave(object sender, EventArgs e)
        {
            picSettings.Image = Properties.Resources.set;
        }

        private void picSettings_Click(object sender, EventArgs e)
        {
            if (curStatus == 1) { return; }
            using (PropForm pr = new PropForm())
            {
                pr.TopMost = false;
                pr.ShowDialog();
            }
            // Reload re-reads the stored settings after the dialog closes, so the next update uses
            // whatever the dialog saved.
            Settings.Default.Reload();
        }

        private void picUpdate_MouseEnter(object sender, EventArgs e)
        {
            // The hover picture follows curStatus: launch when finished, cancel while running, and
            // update otherwise, including after a failure.
            if (curStatus == 3)
            {
                picUpdate.Image = Properties.Resources.LounchOver;
                return;
            }
            if (curStatus == 1)
            {
                picUpdate.Image = Properties.Resources.CancelOver;
                return;
            }
            picUpdate.Image = Properties.Resources.UpOver;
        }

        private void picUpdate_MouseLeave(object sender, EventArgs e)
        {
            switch (curStatus)
            {
                case 3:
                    picUpdate.Image = Properties.Resources.Lounch;
                    break;
                case 1:
                    picUpdate.Image = Properties.Resources.Cancel;
                    break;
                default:
                    picUpdate.Image = Properties.Resources.Up;
                    break;
            }
        }

        private void picUpdate_Click(object sender, EventArgs e)
        {
            // One button with three roles chosen by curStatus: after success it launches the game
            // and exits, while idle or after a failure it starts a new update, and while running
            // it offers to cancel. Download_Load also calls it with null arguments.
            if (curStatus == 3)
            {
                using (Process pr = new Process())
                {
                    pr.StartInfo = new ProcessStartInfo(Path.Combine(Application.StartupPath, "RF3.exe"));
                    pr.Start();
                    Application.Exit();
                }
            }
            else
            {
                if (curStatus != 1)
                {
                    pgbBig.Style = ProgressBarStyle.Marquee;
                    picUpdate.Image = Properties.Resources.Cancel;
                    curStatus = 1;
                    // Proxy settings are read at click time, so changes from the settings dialog
                    // apply to this run.
                    ProxyConf pc = new ProxyConf
                    {
                        UserPass = Properties.Settings.Default.ProxyPass,
                        UserName = Properties.Settings.Default.ProxyUser,
                        ProxyPort = Properties.Settings.Default.ProxyPort,
                        ProxyHost = Properties.Settings.Default.ProxyAdress
                    };
                    // Stored proxy type numbers 0 to 5 map in order to the ProxyTypes values; any
                    // other number falls back to no proxy.
                    switch (Settings.Default.ProxyType)
                    {
                        case 0:
                            pc.ProxyType = ProxyTypes.None;
                            break;
                        case 1:
                            pc.ProxyType = ProxyTypes.Http;
                            break;
                        case 2:
                            pc.ProxyType = ProxyTypes.Socks4;
                            break;
                        case 3:
                            pc.ProxyType = ProxyTypes.Socks4a;
                            break;
                        case 4:
                            pc.ProxyType = ProxyTypes.Socks5;
                            break;
                        case 5:
                            pc.ProxyType = ProxyTypes.Alternative;
                            break;
                        default:
                            pc.ProxyType = ProxyTypes.None;
                            break;
                    }
                    up = new Updater
                    {
                        pc = pc
                    };
                    // All handlers are attached before the thread starts, so events raised from
                    // the very start of DoUpdate reach them.
                    up.CurAct += up_CurAct;
                    if (Telnorix.Properties.Settings.Default.WarnDLSize)
                        up.ConfirmDownload += up_ConfirmDownload;
                    up.Finish += up_Finish;
                    up.SetProgress += up_SetProgress;
                    up.InstallPath = Path.GetDirectoryName(Application.ExecutablePath);
                    up.MainServer = Settings.Default.MainServer;
                    up.MissingFolder += up_MissingFolder;
                    up.InformProgress += up_InformProgress;
                    // DoUpdate runs on its own thread so the window stays responsive while its
                    // callbacks marshal back to the UI thread.
                    thr = new Thread(up.DoUpdate);
                    thr.Start();
                }
                else
                {
                    try
                    {
                        // Only Yes cancels: the status and picture return to idle before the
                        // worker thread is aborted and the references are cleared, and errors from
                        // the abort are swallowed.
                        if (DialogResult.Yes == MessageBox.Show("Прервать обновление?", "Обновление", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                        {
                            picUpdate.Image = Properties.Resources.Up;
                            curStatus = 0;
                            thr.Abort();
                            thr = null;
                            up = null;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void up_InformProgress()
        {
            // Switches the big bar from marquee to blocks when the Updater signals that it can
            // report measured progress.
            if (pgbBig.InvokeRequired)
            {
                pgbBig.Invoke(new MethodInvoker(delegate
                {
                    pgbBig.Style = ProgressBarStyle.Blocks;
                }));
            }
        }

        private void picMin_MouseEnter(object sender, EventArgs e)
        {
            picMin.Image = Properties.Resources.MinOver;
        }

        private void picMin_MouseLeave(object sender, EventArgs e)
        {
            picMin.Image = Properties.Resources.Min;
        }

        private void picMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void webNews_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The news browser starts hidden and is shown only once a document has finished
            // loading.
            webNews.Visible = true;
        }
    }
}
