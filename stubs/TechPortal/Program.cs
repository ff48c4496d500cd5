// Stand-in for the tech portal's update service (SborWebService.svc), which can't be had here: a console program
// hosting the client's contract ISborUpdates with ServiceHost and basicHttpBinding at
// http://<this machine>:<port>/_vti_bin/RBC/SborWebService.svc, the address TechPortalClient builds from the
// tech-portal setting. It accepts one account and serves the update packages of a folder.
//   mono TechPortal.exe <port> <login> <password> <packages folder>
using System;
using System.ServiceModel;
using RBD.Client.SborWebService;

namespace TechPortal
{
    internal static class Program
    {
        private const string ServicePath = "/_vti_bin/RBC/SborWebService.svc";

        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 4 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: TechPortal.exe <port> <login> <password> <packages folder>");
                return 2;
            }
            var service = new SborUpdatesService(args[1], args[2], args[3]);
            using (var host = new ServiceHost(service))
            {
                // Blocks travel as base64 in the message: the sizes are raised as the client raises its own.
                var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
                binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                string address = string.Format("http://localhost:{0}{1}", port, ServicePath);
                host.AddServiceEndpoint(typeof(ISborUpdates), binding, address);
                host.Open();
                Console.WriteLine("tech portal stand-in at {0}, packages from {1}", address, service.Folder);
                // Serves until the process is stopped (Ctrl+C, kill).
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
