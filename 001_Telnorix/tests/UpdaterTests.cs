using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Telnorix.Tests
{
    public class UpdaterTests : IDisposable
    {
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

        List<string> Run(TestServer srv)
        {
            List<string> finished = new List<string>();
            Updater up = new Updater { MainServer = srv.Url, InstallPath = install };
            up.Finish += (res, status) => finished.Add(res + " " + status);
            up.DoUpdate();
            return finished;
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
                string[] files = { "Data/Fish.txt", "new fish", "readme.txt", "same", "Data/Config.txt", "server settings", "outside.txt", "evil" };
                StringBuilder list = new StringBuilder();
                for (int i = 0; i < files.Length; i += 2)
                {
                    srv.Files[files[i]] = Encoding.UTF8.GetBytes(files[i + 1]);
                    string path = (i == 6 ? "..\\" : "") + files[i].Replace("/", "\\");
                    list.AppendFormat("AFile;{0};{1};{2}\r\n", path, files[i + 1].Length, TestServer.Md5(files[i + 1]));
                }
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
                Assert.DoesNotContain("readme.txt", srv.Requests);
                Assert.DoesNotContain("Data/Config.txt", srv.Requests);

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
                FileDownloader fd = new FileDownloader(new ProxyConf { ProxyType = type, ProxyHost = "127.0.0.1", ProxyPort = port, UserName = user, UserPass = pass });
                long received = 0, total = 0;
                fd.Progress += (r, t) => { received = r; total = t; };
                string target = Path.Combine(install, "fish.txt");

                fd.DownloadFile(url + "Data/Fish.txt", target);

                Assert.Equal("fish through proxy", File.ReadAllText(target));
                Assert.Equal(18, received);
                Assert.Equal(18, total);
                // tinyproxy marks what it forwards; a SOCKS proxy only relays the connection
                if (type == ProxyTypes.Http)
                    Assert.Contains("Data/Fish.txt via proxy", srv.Requests);
                Assert.Throws<System.Net.WebException>(() => fd.DownloadFile(url + "missing.txt", target));
            }
        }

        [Fact]
        public void RefusedProxyLoginNamesTheProxy()
        {
            FileDownloader fd = new FileDownloader(new ProxyConf { ProxyType = ProxyTypes.Socks5, ProxyHost = "127.0.0.1", ProxyPort = 1082, UserName = "user", UserPass = "wrong" });
            Exception e = Assert.ThrowsAny<Exception>(() => fd.DownloadFile("http://127.0.0.1:9/flist.rfn.gz", Path.Combine(install, "flist")));
            Assert.Contains("127.0.0.1:1082", e.Message);
            Assert.Contains("пароль", e.Message);
        }
    }
}
