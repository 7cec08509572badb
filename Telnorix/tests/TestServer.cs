/*
 * Test HTTP server. The constructor binds a loopback listener, where port 0 lets the system pick a
 * free port, and builds Url from the port actually bound. It then starts a background thread that
 * handles one connection at a time. Each request path is looked up in Files and recorded in
 * Requests, marked when a Via header shows a proxy forwarded it. The reply is either the file
 * bytes or a 404, after which the connection closes. Dispose stops the listener, which ends that
 * thread. Tests run one at a time because they share Settings.Default, temporary files and fixed
 * ports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telnorix.Tests
{
    /// <summary>
    /// HTTP/1.0 server on 127.0.0.1 that serves fixed files and records what was asked for. It also
    /// answers requests that name a whole URL, as an HTTP proxy forwards them to its upstream.
    /// </summary>
    sealed class TestServer : IDisposable
    {
        readonly TcpListener listener;
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public TestServer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                // AcceptTcpClient throws once Dispose has stopped the listener; returning here
                // ends the serving thread.
                try { client = listener.AcceptTcpClient(); } catch { return; }
                using (client)
                using (NetworkStream ns = client.GetStream())
                {
                    StreamReader reader = new StreamReader(ns, Encoding.ASCII);
                    string target = reader.ReadLine().Split(' ')[1];
                    bool viaProxy = false;
                    for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
                        viaProxy |= header.StartsWith("Via:", StringComparison.OrdinalIgnoreCase);
                    string path = Uri.UnescapeDataString(new Uri(new Uri("http://server/"), target).AbsolutePath.TrimStart('/'));
                    // The lock is needed because tests read Requests from their own thread.
                    lock (Requests) Requests.Add(path + (viaProxy ? " via proxy" : ""));
                    byte[] body;
                    // Files is read here without a lock, so tests fill it before anything sends a
                    // request.
                    string head = Files.TryGetValue(path, out body) ? "200 OK\r\nContent-Length: " + body.Length : "404 Not Found";
                    // HTTP/1.0 with Connection: close means the body ends when the socket closes.
                    // Content-Length lets the client learn the total size, for example 18 in the
                    // proxy test.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 " + head + "\r\nConnection: close\r\n\r\n");
                    ns.Write(answer, 0, answer.Length);
                    if (body != null) ns.Write(body, 0, body.Length);
                }
            }
        }

        public static byte[] Gzip(string text)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The GZipStream has to be disposed before ToArray, because closing it writes the
                // gzip trailer into ms.
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    gz.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Produces the same form as Utils.GetFileMD5, 32 lowercase hex digits, so the hashes in
        /// file lists match the updater's own.
        /// </summary>
        public static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
