using System.Net;
using System.Net.Sockets;
using IntegrationServerStandIn;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;

namespace Tests
{
    /// <summary>
    /// The integration server stand-in, started once in this process on a free port, with the
    /// library's settings pointed at it.
    /// </summary>
    static class StandIn
    {
        private static StandInServer _server;

        public static StandInServer Server
        {
            get
            {
                if (_server == null)
                    _server = Start();
                return _server;
            }
        }

        private static StandInServer Start()
        {
            int port = FreePort();
            // The second argument is the delay in milliseconds for each transaction step: 20 here,
            // against 1000 in the stand-alone program.
            var server = new StandInServer(port, 20);
            server.Start();
            BaseUrl = "http://localhost:" + port;
            return server;
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused loopback port, and the probe is stopped at
            // once so the server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static string BaseUrl
        {
            get { return new RegistryEditor().GetRegistryValue(RegistryKeys.INTEGRATION_SERVER_BASE_URL); }
            set { new RegistryEditor().SetRegistryValue(RegistryKeys.INTEGRATION_SERVER_BASE_URL, value); }
        }

        /// <summary>
        /// Points the library at the stand-in's terminal MID/TID with the given key.
        /// </summary>
        public static void Terminal(string merchantID, string terminalID, string key = StandInServer.TEST_KEY)
        {
            var unused = Server;
            var registry = new RegistryEditor();
            registry.SetRegistryValue(RegistryKeys.MERCHANT_ID, merchantID);
            registry.SetRegistryValue(RegistryKeys.TERMINAL_ID, terminalID);
            registry.SetRegistryValue(RegistryKeys.TERMINAL_KEY, key);
            registry.SetRegistryValue(RegistryKeys.PRINTER_TYPE, string.Empty);
        }
    }
}
