/*
 * Reads the remote address and port of a connected TcpClient as strings. It returns an empty
 * string instead of throwing when the socket has no IP remote endpoint or cannot be read; only a
 * null client raises ArgumentNullException.
 */
using System.Net.Sockets;
using System.Globalization;
using System.Net;
using System;

namespace Starksoft.Net.Proxy
{
    internal static class Utils
    {

        internal static string GetHost(TcpClient client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            string host = "";

            try
            {
                host = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
            }
            catch
            {
            }

            return host;
        }

        internal static string GetPort(TcpClient client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            string port = "";

            try
            {
                // The invariant culture keeps the digits independent of the current locale.
                port = ((IPEndPoint)client.Client.RemoteEndPoint).Port.ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            return port;
        }

    }
}
