// Stand-in for the vendor framework's generic service host (Windows: a service per plug-in set). Loads the plug-ins
// named in appSettings "GenericService.PlugIns" (';'-separated, loaded first: the platform's services) and on the
// command line, serves the [RemoteService]s that App.config names as WCF services on this machine, prints their
// addresses and runs until a plug-in closes the host (IHostApplicationClosingService) or the process ends.
//   Torderel.Framework.RemoteServiceModel.GenericService2010.exe <plug-in key> ...
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using System.Configuration;
    using System.Linq;
    using Torderel.Framework.WorkItemModel;

    public static class GenericService2010
    {
        public static int Main(string[] args)
        {
            var plugIns = (ConfigurationManager.AppSettings["GenericService.PlugIns"] ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Concat(args).ToList();
            if (plugIns.Count == 0)
            {
                Console.Error.WriteLine("usage: Torderel.Framework.RemoteServiceModel.GenericService2010.exe <plug-in key> ...");
                return 2;
            }

            var rootWorkItem = new WorkItem { ID = "GenericService2010" };
            var host = new RemoteServiceHost(rootWorkItem, true);
            host.LoadPlugIns(plugIns);
            rootWorkItem.Run();
            foreach (var address in host.Open())
            {
                Console.WriteLine(address);
            }

            Console.WriteLine("started " + string.Join(" ", plugIns));
            Console.Out.Flush();
            host.Run();
            rootWorkItem.Terminate();
            Console.WriteLine("closed");
            return 0;
        }
    }
}
