/*
 * Reads the port (8077 when no argument is given) and the seed file path, starts the server, then
 * parks the main thread.
 */
using System;
using System.IO;
using System.Threading;

namespace talmeTro.StubServer
{
    /// <summary>
    /// talmeTro.StubServer.exe PORT [seed.json]: serves on http://127.0.0.1:PORT/ until killed.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8077;
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            Server.Start(port, seed);
            Console.WriteLine("talmeTro stand-in server on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
