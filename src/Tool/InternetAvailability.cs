using System;
using System.Net.Sockets;
using Obralix.Api;

namespace Obralix.Tool
{
    public static class InternetAvailability
    {
        /// <summary>
        /// True when a TCP connection to the service's address opens within 3 seconds.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            var server = new Uri(ApiUrl.SERVER_ADD);
            using (var client = new TcpClient())
            {
                try
                {
                    return client.ConnectAsync(server.Host, server.Port).Wait(3000) && client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
