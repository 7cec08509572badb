// Заглушка: своя небольшая замена недостающей части библиотеки Starksoft.Net.Proxy
// (клиенты SOCKS4 и SOCKS4a), написанная по описаниям протоколов SOCKS4 и SOCKS4A.
// Компилируется в Telnorix, чтобы был доступен внутренний Starksoft.Net.Proxy.Utils.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Starksoft.Net.Proxy
{
    /// <summary>
    /// Ошибка соединения через прокси; сообщение называет прокси-сервер.
    /// </summary>
    public class ProxyException : Exception
    {
        public ProxyException(string message) : base(message) { }
        public ProxyException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Клиент SOCKS4: адрес назначения разрешается на этой машине.
    /// </summary>
    public class Socks4ProxyClient
    {
        protected readonly string ProxyHost;
        protected readonly int ProxyPort;
        protected readonly string ProxyUserId;

        public Socks4ProxyClient(string proxyHost, int proxyPort, string proxyUserId)
        {
            ProxyHost = proxyHost;
            ProxyPort = proxyPort;
            ProxyUserId = proxyUserId ?? "";
        }

        /// <summary>
        /// Открывает соединение с destinationHost:destinationPort через прокси (команда CONNECT).
        /// </summary>
        public TcpClient CreateConnection(string destinationHost, int destinationPort)
        {
            TcpClient client = Connect(ProxyHost, ProxyPort);
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] request = BuildRequest(destinationHost, destinationPort);
                stream.Write(request, 0, request.Length);
                byte[] reply = ReadExactly(client, 8);
                // 90 - запрос принят; 91, 92, 93 - отклонен
                if (reply[1] != 90)
                    throw new ProxyException(string.Format("Прокси-сервер SOCKS4 {0}:{1} отклонил соединение с {2}:{3} (код {4}).",
                        Utils.GetHost(client), Utils.GetPort(client), destinationHost, destinationPort, reply[1]));
                return client;
            }
            catch
            {
                client.Close();
                throw;
            }
        }

        protected virtual byte[] BuildRequest(string destinationHost, int destinationPort)
        {
            IPAddress address = Dns.GetHostAddresses(destinationHost).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            if (address == null)
                throw new ProxyException("Для SOCKS4 не найден IPv4-адрес узла " + destinationHost + ".");
            return Request(destinationPort, address.GetAddressBytes(), null);
        }

        /// <summary>
        /// VN=4, CD=1, DSTPORT, DSTIP, USERID, NUL[, имя узла, NUL]
        /// </summary>
        protected byte[] Request(int destinationPort, byte[] ip, string hostName)
        {
            var bytes = new System.Collections.Generic.List<byte> { 4, 1, (byte)(destinationPort >> 8), (byte)destinationPort };
            bytes.AddRange(ip);
            bytes.AddRange(Encoding.ASCII.GetBytes(ProxyUserId));
            bytes.Add(0);
            if (hostName != null)
            {
                bytes.AddRange(Encoding.ASCII.GetBytes(hostName));
                bytes.Add(0);
            }
            return bytes.ToArray();
        }

        internal static TcpClient Connect(string proxyHost, int proxyPort)
        {
            try
            {
                return new TcpClient(proxyHost, proxyPort);
            }
            catch (SocketException e)
            {
                throw new ProxyException(string.Format("Не удалось подключиться к прокси-серверу {0}:{1}: {2}", proxyHost, proxyPort, e.Message), e);
            }
        }

        internal static byte[] ReadExactly(TcpClient client, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = client.GetStream().Read(buffer, read, count - read);
                if (n <= 0)
                    throw new ProxyException(string.Format("Прокси-сервер {0}:{1} закрыл соединение.", Utils.GetHost(client), Utils.GetPort(client)));
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Клиент SOCKS4a: имя узла назначения разрешает прокси-сервер.
    /// </summary>
    public class Socks4aProxyClient : Socks4ProxyClient
    {
        public Socks4aProxyClient(string proxyHost, int proxyPort, string proxyUserId)
            : base(proxyHost, proxyPort, proxyUserId)
        {
        }

        protected override byte[] BuildRequest(string destinationHost, int destinationPort)
        {
            IPAddress address;
            if (IPAddress.TryParse(destinationHost, out address) && address.AddressFamily == AddressFamily.InterNetwork)
                return Request(destinationPort, address.GetAddressBytes(), null);
            // DSTIP 0.0.0.1 говорит прокси, что после USERID идет имя узла
            return Request(destinationPort, new byte[] { 0, 0, 0, 1 }, destinationHost);
        }
    }
}
