// Starts the stand-in monitoring server (see StandInServer.cs) and runs until it is stopped.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            StandInData data = args.Length > 0 ? StandInData.Load(args[0]) : StandInData.Load();
            using (StandInServer.Start(data))
            {
                Console.WriteLine("Stand-in monitoring server on 127.0.0.1, ports " + string.Join(", ", data.ProtocolVersions.Keys));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
