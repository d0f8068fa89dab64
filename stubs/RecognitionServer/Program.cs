// Stand-in for the recognition server ("TORDEREL Dokumentenanalyse"): hosts its diagnostic service (IDiagnosticServices)
// over basic HTTP at http://127.0.0.1:<port>/PeldeRel.Recognition/DiagnosticServices, as the client helper reaches it,
// and its recognition service (IRecognitionServices) at .../PeldeRel.Recognition/RecognitionServices.
// Start: RecognitionServer.exe [-port N] (default 8735). It prints "listening on <address>" once it accepts calls, and
// one line per request it records (see DiagnosticServices); it runs until it is stopped (Ctrl+C, kill).
namespace RecognitionServer
{
    using System;
    using System.ServiceModel;
    using PeldeRel.Recognition;

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8735;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "-port")
                {
                    port = int.Parse(args[i + 1]);
                }
            }

            var address = new Uri($"http://127.0.0.1:{port}/PeldeRel.Recognition/DiagnosticServices");
            using (var host = new ServiceHost(new DiagnosticServices(Console.Out)))
            using (var recognitionHost = new ServiceHost(new RecognitionServices(Console.Out)))
            {
                host.AddServiceEndpoint(typeof(IDiagnosticServices), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
                recognitionHost.AddServiceEndpoint(typeof(IRecognitionServices), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                    new Uri($"http://127.0.0.1:{port}/PeldeRel.Recognition/RecognitionServices"));
                host.Open();
                recognitionHost.Open();
                Console.WriteLine("listening on " + address);
                Console.Out.Flush();
                var stopped = new System.Threading.ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                stopped.WaitOne();
            }

            return 0;
        }
    }
}
