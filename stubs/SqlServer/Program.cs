// Stands in for SQL Server (the shops' point-of-sale databases): a TDS listener on 127.0.0.1 that keeps
// each database in one SQLite file of the data folder, made from the seed scripts in seed/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStub
{
    static class Program
    {
        /// <summary>Folder holding one SQLite file (name.db) per database.</summary>
        public static string DataDir;

        static void Main(string[] args)
        {
            int port = 1433;
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            DataDir = Path.Combine(exeDir, "data");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") DataDir = Path.GetFullPath(args[++i]);
            }
            Directory.CreateDirectory(DataDir);
            Engine.CreateMissing(Path.Combine(exeDir, "seed"), DataDir);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", ((IPEndPoint)listener.LocalEndpoint).Port, DataDir);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
