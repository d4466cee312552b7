/*
 * Runs the SqlServer stub executable under mono once per test process and hands out connection
 * strings to its seeded databases. Start picks a free loopback port and gives the stub a fresh
 * temporary data folder. It then waits for the stub's "listening" line and keeps draining its
 * output. ConnectionString calls Start itself, so callers need no setup. Stop is hooked to process
 * exit and domain unload; it kills the stub and deletes the folder. UseContainer separately fills
 * the shared container through HostManager's private factory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Castle.Windsor;
using EvmeTor.ClientBoss.Managers;
using SCM.MiddleWare;

namespace BossAssistant.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer, built beforehand) started once under mono on a free
    /// loopback port with a temporary data folder, so its databases come fresh from the seed.
    /// </summary>
    public static class SqlServerStub
    {
        private static readonly object Lock = new object();
        private static Process _process;
        private static string _data;

        public static int Port { get; private set; }

        public static void Start()
        {
            // The lock together with the _process check means the stub starts once, however often
            // Start is called.
            lock (Lock)
            {
                if (_process != null) return;
                // Port 0 lets the OS pick a free port. The listener is then stopped so the stub
                // can bind that same number.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                var data = _data = Path.Combine(Path.GetTempPath(), "sqlserver-stub-" + Guid.NewGuid().ToString("N"));
                _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", ExePath(), Port, data))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                AppDomain.CurrentDomain.ProcessExit += Stop;
                AppDomain.CurrentDomain.DomainUnload += Stop;
                string line;
                // Blocks until the stub prints a line containing "listening". If its output ends
                // first, line is null and Start throws.
                while ((line = _process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
                if (line == null) throw new InvalidOperationException("The SQL Server stand-in did not start.");
                // Keeps reading the redirected output so the stub never stalls on a full pipe.
                new Thread(() => { while (_process.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Any failure while killing the stub, waiting up to 3 s or deleting the data folder is
        /// ignored, so process exit goes on.
        /// </summary>
        private static void Stop(object sender, EventArgs e)
        {
            try
            {
                _process.Kill();
                _process.WaitForExit(3000);
                Directory.Delete(_data, true);
            }
            catch { }
        }

        /// <summary>A connection string to a seeded database (okdhv15, okonlyv12, okjdv17, okjkv13).</summary>
        public static string ConnectionString(string database, string user = "sa", string password = "Stub@1433")
        {
            Start();
            // The port follows a comma, which is how SqlClient takes a TCP port. The login
            // defaults to sa.
            return string.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};User ID={2};Password={3};Connect Timeout=10", Port, database, user, password);
        }

        /// <summary>
        /// The container HostManager builds (BasicBossDataBase and the services resolve their
        /// connections from it), made without opening the hosts.
        /// </summary>
        public static void UseContainer()
        {
            // The container is set once per process, so later calls reuse the first one.
            if (EvmeTorContext.Current.Container != null) return;
            var create = typeof(HostManager).GetMethod("CreateContainer", BindingFlags.NonPublic | BindingFlags.Static);
            EvmeTorContext.Current.Container = new WindsorObjectContainer((IWindsorContainer)create.Invoke(null, null));
        }

        private static string ExePath()
        {
            // Walks from the test output folder up to the root, trying Debug before Release at
            // each level; the first file found wins.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                foreach (var config in new[] { "Debug", "Release" })
                {
                    var exe = Path.Combine(dir.FullName, "stubs", "SqlServer", "bin", config, "net48", "SqlServer.exe");
                    if (File.Exists(exe)) return exe;
                }
            throw new FileNotFoundException("Build stubs/SqlServer first: SqlServer.exe was not found.");
        }
    }
}
