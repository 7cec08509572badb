// Заглушка: своя небольшая замена недостающей части библиотеки Starksoft.Net.Proxy
// (клиент SOCKS5 без проверки и с именем и паролем), написанная по RFC 1928 и RFC 1929.
// Компилируется в Telnorix, чтобы был доступен внутренний Starksoft.Net.Proxy.Utils.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Starksoft.Net.Proxy
{
    public class Socks5ProxyClient
    {
        readonly string ProxyHost;
        readonly int ProxyPort;
        readonly string ProxyUserName;
        readonly string ProxyPassword;

        public Socks5ProxyClient(string proxyHost, int proxyPort, string proxyUserName, string proxyPassword)
        {
            ProxyHost = proxyHost;
            ProxyPort = proxyPort;
            ProxyUserName = proxyUserName ?? "";
            ProxyPassword = proxyPassword ?? "";
        }

        /// <summary>
        /// Открывает соединение с destinationHost:destinationPort через прокси (команда CONNECT).
        /// </summary>
        public TcpClient CreateConnection(string destinationHost, int destinationPort)
        {
            TcpClient client = Socks4ProxyClient.Connect(ProxyHost, ProxyPort);
            try
            {
                NetworkStream stream = client.GetStream();
                bool withLogin = ProxyUserName.Length > 0;
                // Методы: 0 - без проверки, 2 - имя и пароль
                byte[] greeting = withLogin ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 };
                stream.Write(greeting, 0, greeting.Length);
                byte[] method = Socks4ProxyClient.ReadExactly(client, 2);
                if (method[1] == 2 && withLogin)
                    Login(client);
                else if (method[1] != 0)
                    throw Error(client, "не принял ни один способ проверки");

                List<byte> request = new List<byte> { 5, 1, 0 };
                IPAddress address;
                if (IPAddress.TryParse(destinationHost, out address))
                {
                    request.Add((byte)(address.AddressFamily == AddressFamily.InterNetworkV6 ? 4 : 1));
                    request.AddRange(address.GetAddressBytes());
                }
                else
                {
                    byte[] name = Encoding.ASCII.GetBytes(destinationHost);
                    request.Add(3);
                    request.Add((byte)name.Length);
                    request.AddRange(name);
                }
                request.Add((byte)(destinationPort >> 8));
                request.Add((byte)destinationPort);
                stream.Write(request.ToArray(), 0, request.Count);

                byte[] reply = Socks4ProxyClient.ReadExactly(client, 4);
                if (reply[1] != 0)
                    throw Error(client, string.Format("отклонил соединение с {0}:{1} (код {2})", destinationHost, destinationPort, reply[1]));
                // BND.ADDR и BND.PORT не нужны, но их надо дочитать
                int addressLength = reply[3] == 1 ? 4 : reply[3] == 4 ? 16 : Socks4ProxyClient.ReadExactly(client, 1)[0];
                Socks4ProxyClient.ReadExactly(client, addressLength + 2);
                return client;
            }
            catch
            {
                client.Close();
                throw;
            }
        }

        void Login(TcpClient client)
        {
            byte[] user = Encoding.UTF8.GetBytes(ProxyUserName);
            byte[] pass = Encoding.UTF8.GetBytes(ProxyPassword);
            List<byte> request = new List<byte> { 1, (byte)user.Length };
            request.AddRange(user);
            request.Add((byte)pass.Length);
            request.AddRange(pass);
            client.GetStream().Write(request.ToArray(), 0, request.Count);
            if (Socks4ProxyClient.ReadExactly(client, 2)[1] != 0)
                throw Error(client, "отклонил имя пользователя или пароль");
        }

        static ProxyException Error(TcpClient client, string what)
        {
            return new ProxyException(string.Format("Прокси-сервер SOCKS5 {0}:{1} {2}.", Utils.GetHost(client), Utils.GetPort(client), what));
        }
    }
}
