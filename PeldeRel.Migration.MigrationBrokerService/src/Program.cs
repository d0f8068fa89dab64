/*
 * Start of the migration broker host application "PeldeRel.Migration.MigrationBrokerService": loads the broker's
 * plug-in (part 135) and serves its remote services on the endpoints of App.config until its Shutdown closes the host.
 * The brokers reach the migration Windows service through the client endpoints of App.config.
 */
using System;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrationBrokerService
{
    public static class Program
    {
        public static void Main()
        {
            var rootWorkItem = new WorkItem { ID = HostApplicationKeys.MigrationBrokerService };
            var host = new RemoteServiceHost(rootWorkItem, false);
            host.LoadPlugIns(new[] { HostApplicationKeys.MigrationBrokerService });
            rootWorkItem.Run();
            foreach (var address in host.Open())
            {
                Console.WriteLine(address);
            }

            Console.Out.Flush();
            host.Run();
            rootWorkItem.Terminate();
        }
    }
}
