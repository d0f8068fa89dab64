// Stand-in for the vendor framework's remote services of a work item. A contract registered with [RemoteService] in
// this process is handed out directly (the service instance); otherwise a WCF channel is made from the client
// endpoint the program's configuration gives for the contract (system.serviceModel/client, contract = the interface's
// full name), or from a named template endpoint whose address has its template keys replaced by their values; the
// channel's calls run without their thread's synchronization context (OffContext).
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading;
    using Torderel.Framework.WorkItemModel;

    public class RemoteServiceCollection
    {
        private readonly WorkItem owner;

        public RemoteServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public T Get<T>() => this.Get<T>(false);

        public T Get<T>(bool throwException)
        {
            var local = this.owner.Services.Get(typeof(T), false);
            if (local is T service)
            {
                return service;
            }

            var endpoint = ClientEndpoints().FirstOrDefault(e => e.Contract == typeof(T).FullName || e.Contract == typeof(T).Name);
            if (endpoint != null)
            {
                return OffContext<T>.Of(new ChannelFactory<T>(endpoint.Name).CreateChannel());
            }

            if (throwException)
            {
                throw new RemoteServiceException("The remote service " + typeof(T) + " is neither registered in this process nor configured.");
            }

            return default(T);
        }

        public T Get<T>(string serverName, string templateEndpointName, IDictionary<string, string> templateParameters, bool throwException)
        {
            var endpoint = ClientEndpoints().FirstOrDefault(e => e.Name == templateEndpointName);
            if (endpoint == null)
            {
                if (throwException)
                {
                    throw new RemoteServiceException("The template endpoint " + templateEndpointName + " is not configured.");
                }

                return default(T);
            }

            var address = endpoint.Address.OriginalString;
            foreach (var parameter in templateParameters ?? new Dictionary<string, string>())
            {
                address = address.Replace("{" + parameter.Key + "}", parameter.Value).Replace(parameter.Key, parameter.Value);
            }

            var factory = new ChannelFactory<T>(templateEndpointName);
            factory.Endpoint.Address = new EndpointAddress(address);
            return OffContext<T>.Of(factory.CreateChannel());
        }

        /// <summary>A channel whose calls run without their thread's synchronization context: Mono's WCF client may post
        /// the end of a call to it, which a window's thread waiting for that call never runs (the call hangs).</summary>
        private sealed class OffContext<T> : RealProxy, IRemotingTypeInfo
        {
            private readonly object channel;

            private OffContext(object channel) : base(typeof(T)) => this.channel = channel;

            public string TypeName { get; set; }

            public static T Of(T channel) => (T)new OffContext<T>(channel).GetTransparentProxy();

            public bool CanCastTo(Type fromType, object o) => fromType.IsInstanceOfType(this.channel);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    var args = call.Args;
                    return new ReturnMessage(call.MethodBase.Invoke(this.channel, args), args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    return new ReturnMessage(ex.InnerException, call);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        private static IEnumerable<ChannelEndpointElement> ClientEndpoints()
        {
            ClientSection section;
            try
            {
                section = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            }
            catch (ConfigurationErrorsException)
            {
                return Enumerable.Empty<ChannelEndpointElement>();
            }

            return section == null ? Enumerable.Empty<ChannelEndpointElement>() : section.Endpoints.Cast<ChannelEndpointElement>().ToList();
        }
    }
}
