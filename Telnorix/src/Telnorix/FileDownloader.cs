/*
 * Downloads a URL to a file, taking the route from the ProxyConf given at construction, or an
 * empty one when null. SOCKS proxy types get a TCP connection through the Starksoft client and a
 * hand-written HTTP/1.0 request. Other types go through HttpWebRequest with an HTTP proxy, the
 * system proxy or none. Both routes end in SaveBody, which raises Progress after each chunk it
 * writes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Starksoft.Net.Proxy;

namespace Telnorix
{
	/// <summary>
	/// Загрузка файлов напрямую или через прокси из ProxyConf
	/// </summary>
	public class FileDownloader
	{
		public delegate void DownloadProgress(long received, long total);
		public event DownloadProgress Progress;

		ProxyConf pc;

		public FileDownloader(ProxyConf pc)
		{
			this.pc = pc ?? new ProxyConf();
		}

		public void DownloadFile(string url, string path)
		{
			switch (pc.ProxyType)
			{
				case ProxyTypes.Socks4:
				case ProxyTypes.Socks4a:
				case ProxyTypes.Socks5:
					DownloadThroughSocks(new Uri(url), path);
					break;
				default:
					DownloadThroughWeb(url, path);
					break;
			}
		}

		void DownloadThroughWeb(string url, string path)
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			switch (pc.ProxyType)
			{
				case ProxyTypes.Http:
					WebProxy wp = new WebProxy(pc.ProxyHost, pc.ProxyPort);
					if (!String.IsNullOrEmpty(pc.UserName))
						wp.Credentials = new NetworkCredential(pc.UserName, pc.UserPass);
					req.Proxy = wp;
					break;
				// Alternative uses the system's default proxy settings.
				case ProxyTypes.Alternative:
					req.Proxy = WebRequest.DefaultWebProxy;
					break;
				// A null proxy makes the request go direct, bypassing system proxy settings.
				default:
					req.Proxy = null;
					break;
			}
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			using (Stream rs = resp.GetResponseStream())
				SaveBody(rs, resp.ContentLength, path);
		}

		void DownloadThroughSocks(Uri uri, string path)
		{
			using (TcpClient tcp = ConnectThroughSocks(uri.Host, uri.Port))
			using (NetworkStream ns = tcp.GetStream())
			{
				// HTTP/1.0 with Connection: close makes the server end the body by closing, so
				// SaveBody can read to end of stream.
				byte[] request = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\nConnection: close\r\n\r\n");
				ns.Write(request, 0, request.Length);
				string status = ReadHeaderLine(ns);
				string[] parts = status.Split(' ');
				// The status line's second word must start with 2. "HTTP/1.1 200 OK" passes; a 301
				// or 404 throws.
				if (parts.Length < 2 || !parts[1].StartsWith("2"))
					throw new WebException("Сервер ответил: " + status);
				long total = -1;
				string header;
				while ((header = ReadHeaderLine(ns)).Length > 0)
					if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
						total = long.Parse(header.Substring(15).Trim());
				SaveBody(ns, total, path);
			}
		}

		TcpClient ConnectThroughSocks(string host, int port)
		{
			if (pc.ProxyType == ProxyTypes.Socks5)
				return new Socks5ProxyClient(pc.ProxyHost, pc.ProxyPort, pc.UserName, pc.UserPass).CreateConnection(host, port);
			if (pc.ProxyType == ProxyTypes.Socks4a)
				return new Socks4aProxyClient(pc.ProxyHost, pc.ProxyPort, pc.UserName).CreateConnection(host, port);
			return new Socks4ProxyClient(pc.ProxyHost, pc.ProxyPort, pc.UserName).CreateConnection(host, port);
		}

		/// <summary>
		/// Reads one line a byte at a time, taking each byte as one character and dropping '\r'.
		/// Throws only when the stream ends before any byte of the line.
		/// </summary>
		static string ReadHeaderLine(Stream s)
		{
			StringBuilder sb = new StringBuilder();
			int b;
			while ((b = s.ReadByte()) != -1 && b != '\n')
				if (b != '\r') sb.Append((char)b);
			if (b == -1 && sb.Length == 0) throw new WebException("Соединение закрыто сервером.");
			return sb.ToString();
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file. When the length is unknown (-1, which is
		/// also HttpWebResponse's value without Content-Length), Progress receives the received
		/// count as its total.
		/// </summary>
		void SaveBody(Stream rs, long total, string path)
		{
			byte[] buf = new byte[65536];
			long received = 0;
			int n;
			using (FileStream fs = new FileStream(path, FileMode.Create))
				while ((n = rs.Read(buf, 0, buf.Length)) > 0)
				{
					fs.Write(buf, 0, n);
					received += n;
					if (Progress != null) Progress(received, total < 0 ? received : total);
				}
		}
	}
}
