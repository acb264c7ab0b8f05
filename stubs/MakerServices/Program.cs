// Stand-in for the maker's and the trading centre's web services: not their code; runs MakerServer as a program:
//   mono MakerServices.exe [port] [data folder]      (defaults: 18080, MakerServicesData beside the program)
using System;
using System.IO;
using System.Threading;

namespace MakerServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "18080";
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MakerServicesData");
            MakerServer.Start("http://127.0.0.1:" + port + "/", dataDir);
            Console.WriteLine("MakerServices: http://127.0.0.1:" + port + "/  data: " + dataDir + "  (Ctrl+C stops)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
