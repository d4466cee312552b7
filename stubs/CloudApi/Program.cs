// Stand-in for the cloud web API the boss assistant calls (with its SMS sender, WeChat and the update
// server), and for the cloud's calls toward a running client (commands "invoke" and "message").
using System;
using System.IO;
using System.Threading;

namespace CloudApi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "invoke" || args[0] == "message"))
            {
                return InvokeCommand.Run(args);
            }
            int port = 5080, tokenSeconds = 1800;
            string version = "1.0.0.0", package = null;
            string state = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudapi-state.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--version": version = args[i + 1]; break;
                    case "--package": package = Path.GetFullPath(args[i + 1]); break;
                    case "--state": state = Path.GetFullPath(args[i + 1]); break;
                    case "--token-seconds": tokenSeconds = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: CloudApi.exe [--port N] [--version X.Y.Z.W] [--package FILE] [--state FILE] [--token-seconds N]");
                        Console.Error.WriteLine("       CloudApi.exe invoke|message ... (see README.md)");
                        return 2;
                }
            }
            var server = new CloudServer(port, state, version, tokenSeconds) { PackageFile = package };
            server.Start();
            Console.WriteLine("Cloud API stand-in on http://127.0.0.1:{0}/ (state {1}, manifest version {2}, package {3}, tokens {4} s)", port, state, version, package ?? "none", tokenSeconds);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
