// Stand-in for the vendor framework's remote-service hosting (the generic service host and the applications that serve
// remote services). The plug-ins a host loads register their [RemoteService] classes (contract -> class); Open serves
// each one whose class the program's configuration names as a WCF service (system.serviceModel/services, service
// name = the class's full name, endpoints on this machine) with the one instance the root work item holds, so the
// service keeps its state across calls. The host is the process's IHostApplicationClosingService: closing ends Run.
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;

    public sealed class RemoteServiceHost : IHostApplicationClosingService
    {
        private static readonly ConcurrentDictionary<Type, Type> Registered = new ConcurrentDictionary<Type, Type>();

        private readonly WorkItem rootWorkItem;
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();
        private readonly ManualResetEvent closed = new ManualResetEvent(false);

        public RemoteServiceHost(WorkItem rootWorkItem, bool genericService)
        {
            this.rootWorkItem = rootWorkItem.RootWorkItem;
            IsGenericServiceProcess = genericService;
            this.rootWorkItem.Services.Add<IHostApplicationClosingService>(this);

            // the served calls run under their caller's principal (see CallerPrincipal)
            var caller = CallerPrincipal.Create();
            try
            {
                AppDomain.CurrentDomain.SetThreadPrincipal(caller);
            }
            catch (System.Security.Policy.PolicyException)
            {
                // a second host of this process: the principal is set already
            }

            System.Threading.Thread.CurrentPrincipal = caller;
        }

        /// <summary>Whether this process is the generic service host.</summary>
        public static bool IsGenericServiceProcess { get; private set; }

        /// <summary>The remote services the loaded plug-ins registered: contract and class.</summary>
        public static IDictionary<Type, Type> RemoteServices => Registered;

        public void LoadPlugIns(IEnumerable<string> plugInKeys)
        {
            var plugInManager = this.rootWorkItem.Services.Get<IPlugInManager>(true);
            foreach (var key in plugInKeys)
            {
                plugInManager.LoadPlugIn(key);
            }
        }

        /// <summary>Serves every registered remote service that the configuration names; gives their addresses (and the
        /// services that could not be built).</summary>
        public IList<string> Open()
        {
            var configured = ConfiguredServices();
            var addresses = new List<string>();
            foreach (var registration in Registered.ToList())
            {
                if (!configured.Contains(registration.Value.FullName))
                {
                    continue;
                }

                object instance;
                try
                {
                    instance = this.rootWorkItem.Services.Get(registration.Key, true);
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    // A service whose own dependencies are missing is not served; the others are.
                    Tracer.Error("Torderel.Framework.RemoteServiceModel", ex);
                    addresses.Add(registration.Key.FullName + " not served: " + (ex.InnerException ?? ex).Message);
                    continue;
                }

                var host = new ServiceHost(instance);
                var behavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
                behavior.InstanceContextMode = InstanceContextMode.Single;
                behavior.ConcurrencyMode = ConcurrencyMode.Multiple;
                behavior.IncludeExceptionDetailInFaults = true;
                host.Description.Behaviors.Add(new CallerPrincipalInspector());
                host.Open();
                this.hosts.Add(host);
                addresses.AddRange(host.Description.Endpoints.Select(e => "serving " + e.Contract.ContractType.FullName + " " + e.Address.Uri));
            }

            return addresses;
        }

        /// <summary>Blocks until the hosting process is asked to close, then closes the services.</summary>
        public void Run()
        {
            this.closed.WaitOne();
            foreach (var host in this.hosts)
            {
                host.Abort();
            }
        }

        public void CloseHostingProcess() => this.closed.Set();

        internal static void Register(Type contract, Type implementation) => Registered[contract] = implementation;

        private static HashSet<string> ConfiguredServices()
        {
            var section = ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
            return new HashSet<string>(section == null ? Enumerable.Empty<string>() : section.Services.Cast<ServiceElement>().Select(s => s.Name));
        }
    }
}
