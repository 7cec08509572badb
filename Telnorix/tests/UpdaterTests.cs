/*
 * Exercises Updater, Download, FileDownloader and Shortcut against TestServer using real temporary
 * folders. Each test gets a fresh root containing a game folder with Data and Old, and Dispose
 * deletes the root. Run sets up Updater's events, calls DoUpdate and returns each Finish report as
 * "result status". FishServer offers a single added file, and its server list points back to that
 * same server. Some tests depend on /bin/sleep, XDG_DESKTOP_DIR and proxies already listening on
 * fixed local ports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telnorix.Forms;
using Telnorix.Properties;
using Xunit;

namespace Telnorix.Tests
{
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// A Guid-named root keeps concurrent runs apart and lets Dispose remove everything with
        /// one call.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "telnorix-" + Guid.NewGuid().ToString("N"));
        readonly string install;

        public UpdaterTests()
        {
            install = Path.Combine(root, "game");
            Directory.CreateDirectory(Path.Combine(install, "Data"));
            Directory.CreateDirectory(Path.Combine(install, "Old"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        List<string> Run(TestServer srv, string folder = null, List<string> asked = null)
        {
            List<string> finished = new List<string>();
            Updater up = new Updater { MainServer = srv.Url, InstallPath = folder ?? install };
            up.Finish += (res, status) => finished.Add(res + " " + status);
            // The handler records the folder and answers false. Only the test that passes asked
            // expects this event; with asked null, raising it would throw NullReferenceException.
            up.MissingFolder += f => { asked.Add(f); return false; };
            up.DoUpdate();
            return finished;
        }

        static TestServer FishServer()
        {
            TestServer srv = new TestServer();
            srv.Files["Data/Fish.txt"] = Encoding.UTF8.GetBytes("new fish");
            // Each file list entry is "AFile;path with backslashes;size;md5" ending in CRLF, and
            // the list is gzipped. Here 8 is the length of "new fish".
            srv.Files["flist.rfn.gz"] = TestServer.Gzip("AFile;Data\\Fish.txt;8;" + TestServer.Md5("new fish") + "\r\n");
            srv.Files["srvn.rfn.gz"] = TestServer.Gzip(srv.Url + "\r\n");
            return srv;
        }

        [Fact]
        public void UpdateRefusesAFolderWithoutTheGameAndARunningGame()
        {
            string empty = Directory.CreateDirectory(Path.Combine(root, "empty")).FullName;
            string game = Path.Combine(root, "RF3");
            // A copy of /bin/sleep named RF3 gives a running process of that name during the
            // second Run.
            File.Copy("/bin/sleep", game);
            using (TestServer srv = FishServer())
            {
                List<string> asked = new List<string>(), finished = null;
                // For a folder without the game, the test expects no message box, one Finish with
                // the wrong-folder status and one MissingFolder call for that folder. It also
                // expects no server request and nothing created in the folder.
                Assert.Empty(MessageBoxes.Answered(() => finished = Run(srv, empty, asked)));
                Assert.Equal(new[] { "False Неправильно указан каталог." }, finished);
                Assert.Equal(new[] { empty }, asked);
                Assert.Empty(srv.Requests);
                Assert.Empty(Directory.GetFileSystemEntries(empty));

                using (Process rf3 = Process.Start(game, "60"))
                {
                    // Killing the process in finally stops sleep from outliving a failing assert.
                    // The message box caption is the only thing captured.
                    try { Assert.Equal(new[] { "Обновление не удалось" }, MessageBoxes.Answered(() => finished = Run(srv))); }
                    finally { rf3.Kill(); }
                    Assert.Equal(new[] { "False Обновление не удалось: Перед началом обновления необходимо закрыть игру." }, finished);
                }
                // Neither refused run may have written the file.
                Assert.False(File.Exists(Path.Combine(install, "Data", "Fish.txt")));
            }
        }

        [Fact]
        public void RestartAfterTheSelfUpdateStartsTheUpdateOnceWithoutAskingToAbortIt()
        {
            // the update server takes the request for the file list and does not answer, so the update stays running
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // This file is the leftover of a self-update, and showing Download is expected to
            // delete it.
            string leftover = Application.ExecutablePath + "u.exe";
            File.WriteAllText(leftover, "");
            // With AutostartUpdate set, Show starts the update thread.
            Settings.Default.AutostartUpdate = true;
            // Points the form at the listener that accepts a connection but never answers.
            Settings.Default["MainServer"] = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
            Download form = new Download();
            try
            {
                // No message box may appear, including one asking whether to abort the update.
                Assert.Empty(MessageBoxes.Answered(form.Show));
                Assert.False(File.Exists(leftover));
                // The update thread is read from the private field thr by reflection.
                Thread update = (Thread)typeof(Download).GetField("thr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.True(update.IsAlive);
                // As a background thread it cannot keep the test process alive, even if Abort
                // leaves it running.
                update.IsBackground = true;
                // without its window the aborted update has nothing to report to
                form.Dispose();
                update.Abort();
            }
            finally
            {
                form.Dispose();
                silent.Stop();
                File.Delete(leftover);
                // Reload replaces the values set above with the stored ones.
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void UpdateTurnsTheDesktopShortcutFromRF2ToRF3AndRemovesRF2()
        {
            // Mono takes the desktop folder from XDG_DESKTOP_DIR
            string desktop = Directory.CreateDirectory(Path.Combine(root, "Desktop")).FullName;
            string link = Path.Combine(desktop, "Русская рыбалка.lnk");
            // Encoding.Default matches the encoding Shortcut uses to decode and encode the path.
            byte[] target = Encoding.Default.GetBytes(@"C:\Games\RF\RF2.exe");
            // header with HasLinkInfo; LinkInfo holding the local base path and an empty suffix
            int[] info = { 28 + target.Length + 2, 28, 1, 0, 28, 0, 28 + target.Length + 1 };
            // The file is built as follows. The header starts with size 0x4C and a 16-byte zero
            // CLSID, then flags 2 (HasLinkInfo) at offset 20, then 52 zero bytes to complete 76
            // bytes. Next come the seven LinkInfo ints, the path, its NUL and the empty suffix's
            // NUL. For the 19-byte path the info size is 28+19+2 = 49, and the suffix sits at
            // offset 48.
            File.WriteAllBytes(link, new byte[] { 0x4C, 0, 0, 0 }.Concat(new byte[16]).Concat(BitConverter.GetBytes(2)).Concat(new byte[52])
                .Concat(info.SelectMany(BitConverter.GetBytes)).Concat(target).Concat(new byte[2]).ToArray());
            // RF2.exe is expected to be gone after the update.
            File.WriteAllText(Path.Combine(install, "RF2.exe"), "old game");
            // Mono's Desktop folder then resolves to the test folder; finally clears the variable
            // again.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                using (TestServer srv = FishServer())
                    Assert.Equal(new[] { "True Обновление успешно установлено." }, Run(srv));
            }
            finally { Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null); }

            Shortcut shortcut = new Shortcut();
            shortcut.Load(link);
            // "RF2.exe" and "RF3.exe" have the same length, so Save shifts no LinkInfo offsets.
            Assert.Equal(@"C:\Games\RF\RF3.exe", shortcut.Path);
            Assert.False(File.Exists(Path.Combine(install, "RF2.exe")));
        }

        [Fact]
        public void UpdateRunAppliesTheFileListAndASecondRunFindsNothingToDo()
        {
            File.WriteAllText(Path.Combine(install, "Data", "Fish.txt"), "old fish");
            File.WriteAllText(Path.Combine(install, "readme.txt"), "same");
            File.WriteAllText(Path.Combine(install, "Data", "Config.txt"), "my settings");
            File.WriteAllText(Path.Combine(install, "junk.txt"), "junk");
            using (TestServer srv = new TestServer())
            {
                // The array holds pairs of server path and content.
                string[] files = { "Data/Fish.txt", "new fish", "readme.txt", "same", "Data/Config.txt", "server settings", "outside.txt", "evil" };
                StringBuilder list = new StringBuilder();
                for (int i = 0; i < files.Length; i += 2)
                {
                    srv.Files[files[i]] = Encoding.UTF8.GetBytes(files[i + 1]);
                    // Entry i == 6, "outside.txt", is listed as "..\outside.txt", a path leading
                    // out of the install folder. The assert on root checks it is not written
                    // there.
                    string path = (i == 6 ? "..\\" : "") + files[i].Replace("/", "\\");
                    // The content is ASCII, so the string length equals the byte count the server
                    // sends.
                    list.AppendFormat("AFile;{0};{1};{2}\r\n", path, files[i + 1].Length, TestServer.Md5(files[i + 1]));
                }
                // RFile removes junk.txt, ADir creates the nested Maps\Lake, and RDir removes Old;
                // these entries carry size 0 and an empty hash.
                list.Append("RFile;junk.txt;0;\r\nADir;Maps\\Lake;0;\r\nRDir;Old;0;\r\n");
                srv.Files["flist.rfn.gz"] = TestServer.Gzip(list.ToString());
                srv.Files["srvn.rfn.gz"] = TestServer.Gzip(srv.Url + "\r\n");

                Assert.Equal(new[] { "True Обновление успешно установлено." }, Run(srv));
                Assert.Equal("new fish", File.ReadAllText(Path.Combine(install, "Data", "Fish.txt")));
                Assert.Equal("my settings", File.ReadAllText(Path.Combine(install, "Data", "Config.txt")));
                Assert.False(File.Exists(Path.Combine(install, "junk.txt")));
                Assert.True(Directory.Exists(Path.Combine(install, "Maps", "Lake")));
                Assert.False(Directory.Exists(Path.Combine(install, "Old")));
                Assert.False(File.Exists(Path.Combine(root, "outside.txt")));
                // readme.txt already matches its hash and Data/Config.txt already exists locally,
                // so neither may be downloaded; Config keeps "my settings".
                Assert.DoesNotContain("readme.txt", srv.Requests);
                Assert.DoesNotContain("Data/Config.txt", srv.Requests);

                // After the first run everything matches, so the second run has nothing to do.
                Assert.Equal(new[] { "True Обновление не требуется." }, Run(srv));
            }
        }

        [Theory]
        [InlineData(ProxyTypes.Http, 8888, "user", "pass")]
        [InlineData(ProxyTypes.Socks5, 1082, "user", "pass")]
        [InlineData(ProxyTypes.Socks4, 1081, "", "")]
        public void DownloadGoesThroughTheProxy(ProxyTypes type, int port, string user, string pass)
        {
            // .ci/run sends tinyproxy's requests for *.test to its upstream 127.0.0.1:8889: a loopback
            // address in the URL would bypass an HTTP proxy
            using (TestServer srv = type == ProxyTypes.Http ? new TestServer(8889) : new TestServer())
            {
                string url = type == ProxyTypes.Http ? "http://updates.test/" : srv.Url;
                srv.Files["Data/Fish.txt"] = Encoding.UTF8.GetBytes("fish through proxy");
                // The proxy ports are expected to be served locally: 8888 for HTTP, 1082 for
                // SOCKS5 and 1081 for SOCKS4.
                FileDownloader fd = new FileDownloader(new ProxyConf { ProxyType = type, ProxyHost = "127.0.0.1", ProxyPort = port, UserName = user, UserPass = pass });
                long received = 0, total = 0;
                fd.Progress += (r, t) => { received = r; total = t; };
                string target = Path.Combine(install, "fish.txt");

                fd.DownloadFile(url + "Data/Fish.txt", target);

                Assert.Equal("fish through proxy", File.ReadAllText(target));
                // Both values are 18, the length of "fish through proxy", taken from the last
                // Progress report; total comes from Content-Length.
                Assert.Equal(18, received);
                Assert.Equal(18, total);
                // tinyproxy marks what it forwards; a SOCKS proxy only relays the connection
                if (type == ProxyTypes.Http)
                    Assert.Contains("Data/Fish.txt via proxy", srv.Requests);
                // The server answers 404 for an unknown path, which surfaces as WebException.
                Assert.Throws<System.Net.WebException>(() => fd.DownloadFile(url + "missing.txt", target));
            }
        }

        [Fact]
        public void RefusedProxyLoginNamesTheProxy()
        {
            // The wrong password makes the SOCKS5 login fail before the proxy tries destination
            // port 9.
            FileDownloader fd = new FileDownloader(new ProxyConf { ProxyType = ProxyTypes.Socks5, ProxyHost = "127.0.0.1", ProxyPort = 1082, UserName = "user", UserPass = "wrong" });
            Exception e = Assert.ThrowsAny<Exception>(() => fd.DownloadFile("http://127.0.0.1:9/flist.rfn.gz", Path.Combine(install, "flist")));
            // The error has to name the proxy by host:port and mention the password.
            Assert.Contains("127.0.0.1:1082", e.Message);
            Assert.Contains("пароль", e.Message);
        }
    }
}
