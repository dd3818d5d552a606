// Stand-in for the game's update server: the console entry (--port, --publish DIR, --version V).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 0;
            string publish = null, version = "1.0.0";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--publish") publish = args[i + 1];
                else if (args[i] == "--version") version = args[i + 1];
            }
            if (publish == null) { Console.Error.WriteLine("usage: UpdateServer --port N --publish DIR [--version V]"); Environment.Exit(2); }
            var server = Server.Start(port, publish, version);
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => server.Stop());
            using var intr = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => server.Stop());
            Console.WriteLine("update server on " + server.Url + ", published at " + server.PublishUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
