/*
 * xUnit collection fixture that starts a static file server for the patch files and the login
 * server once for all tests in the Servers collection. It kills both processes when the collection
 * finishes. The ports come from the same settings the client reads, so the code under test reaches
 * these processes.
 */
using Launcher_Client.Properties;
using Launcher_Client.Utilitys;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Launcher_Client.Tests
{
    [CollectionDefinition("Servers")]
    public class ServersCollection : ICollectionFixture<Servers>
    {
    }

    public class Servers : IDisposable
    {
        private Process PatchServer;
        private Process LoginServer;

        public Servers()
        {
            int PatchPort = new Uri(Settings.Default.PatchServer).Port;
            this.PatchServer = Servers.Start("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory PatchServer", PatchPort), PatchPort);
            this.LoginServer = Servers.Start(Utility.LocalPath + "LoginServer.exe", Settings.Default.LoginPort.ToString(), Settings.Default.LoginPort);
        }

        /// <summary>
        /// Tries to connect every 100 ms, up to 100 times (about 10 seconds). It returns the
        /// process once a connection succeeds and throws TimeoutException otherwise.
        /// </summary>
        private static Process Start(string FileName, string Arguments, int Port)
        {
            Process Server = Process.Start(new ProcessStartInfo(FileName, Arguments) { UseShellExecute = false });
            for (int Try = 0; Try < 100; Try++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return Server;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException(FileName);
        }

        public void Dispose()
        {
            this.PatchServer.Kill();
            this.LoginServer.Kill();
        }
    }
}
