// Stand-in for the Mivolin integration server (which relays to the payment terminals and can't be
// had here): answers the library's requests on this machine.
using System;
using System.Threading;

namespace IntegrationServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var server = new StandInServer(port, 1000);
            server.Start();
            Console.WriteLine("Integration server stand-in listening on http://localhost:{0}/ (log uploads on port 80)", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
