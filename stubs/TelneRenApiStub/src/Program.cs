// Stand-in for the TelneRen API service: starts it on the port of its App.config with its seed file.
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using TelneRen.API.Common;

namespace TelneRenApiStub
{
    class Program
    {
        static void Main(string[] args)
        {
            var seedFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["seedFile"]);
            var server = new TelneRenApiStubServer(new TelneRenApiStubService(StubSeed.load(seedFile)), ConfigurationManager.AppSettings["port"].apiGetValidNumber() ?? 5182);
            server.start();
            Console.WriteLine("TelneRen API stand-in listening on {0}", server.url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
