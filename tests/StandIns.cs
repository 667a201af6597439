using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        Process sqlServer;
        Process mailServer;

        public StandIns()
        {
            Directory.CreateDirectory(folder);
            StartSql();
            StartMail();
        }

        /// <summary>The database stand-in, on the same database file each time.</summary>
        public void StartSql()
        {
            int port = PortOf("SQL_Server");
            sqlServer = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{Root}/stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll\" {port} \"{folder}/BombTheBoats.db\" \"{Root}/src/BombTheBoats.sql\"")
                { UseShellExecute = false });
            WaitForPort(port);
            // a pool that failed to open a connection refuses at once for a while: start a fresh one
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }

        /// <summary>Takes the database away, as a network or server failure would; the pool's connections to it are dropped.</summary>
        public void StopSql()
        {
            sqlServer.Kill();
            sqlServer.WaitForExit();
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }

        /// <summary>The mail stand-in: Debian's aiosmtpd, keeping what it receives in a Maildir.</summary>
        public void StartMail()
        {
            int port = PortOf("SMTP_Port");
            mailServer = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox \"{folder}/mail\"") { UseShellExecute = false });
            WaitForPort(port);
        }

        public void StopMail()
        {
            mailServer.Kill();
            mailServer.WaitForExit();
        }

        /// <summary>The mails received so far, as their text.</summary>
        public string[] Mails()
        {
            string received = Path.Combine(folder, "mail", "new");
            return Directory.Exists(received) ? Directory.GetFiles(received).Select(File.ReadAllText).ToArray() : new string[0];
        }

        public static int PortOf(string key)
        {
            string value = "," + ConfigurationManager.AppSettings[key];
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
            StopMail();
            StopSql();
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<StandIns>
    {
    }
}
