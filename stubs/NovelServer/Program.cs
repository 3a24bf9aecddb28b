// Stand-in for the novel site's HTTP API (the site the client's Utils URLs name), written for this project:
// the real site can't be had. Runs the Server on a prefix until the process is killed.
using System;
using System.IO;
using System.Threading;

namespace NovelServer
{
    public static class Program
    {
        // args[0]: prefix (default http://127.0.0.1:8808/), args[1]: data file (default novels.json beside the exe)
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8808/";
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "novels.json");
            Server server = new Server(prefix, data);
            server.Start();
            Console.WriteLine(server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
