using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/) on a fresh database, at the port of the tests'
    /// App.config, for the whole run.
    /// </summary>
    public class StandIns : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        readonly string folder = Path.Combine(Path.GetTempPath(), "btb-tests-" + Guid.NewGuid().ToString("N"));
        readonly Process sqlServer;

        public StandIns()
        {
            Directory.CreateDirectory(folder);
            int port = PortOf("SQL_Server");
            sqlServer = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{Root}/stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll\" {port} \"{folder}/BombTheBoats.db\" \"{Root}/src/BombTheBoats.sql\"")
                { UseShellExecute = false });
            WaitForPort(port);
        }

        public static int PortOf(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            return int.Parse(value.Substring(value.LastIndexOf(',') + 1));
        }

        static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("no stand-in on port " + port);
        }

        public void Dispose()
        {
            sqlServer.Kill();
            sqlServer.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<StandIns>
    {
    }
}
