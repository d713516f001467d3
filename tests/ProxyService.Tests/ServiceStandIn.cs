using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProxyService;

namespace ProxyService.Tests
{
    /// <summary>
    /// Starts the service stand-in (stubs/MelnoLixServer) on a free 127.0.0.1 port and points
    /// DataSetPager at it; stops it at the end.
    /// </summary>
    public sealed class ServiceStandIn : IDisposable
    {
        private readonly Process process;

        public ServiceStandIn()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "CRM.slnx")))
                root = root.Parent;
            var server = Path.Combine(root.FullName, "stubs", "MelnoLixServer", "bin", "Debug", "net10.0", "MelnoLixServer.dll");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" --urls http://127.0.0.1:{port}") { UseShellExecute = false });
            for (var i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException) when (i < 120 && !process.HasExited)
                {
                    Thread.Sleep(500);
                }
            }
            DataSetPager.ServiceUrl = $"http://127.0.0.1:{port}";
        }

        public void Dispose()
        {
            DataSetPager.ServiceUrl = null;
            process.Kill();
            process.WaitForExit();
        }
    }
}
