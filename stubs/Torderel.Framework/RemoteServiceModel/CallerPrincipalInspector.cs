// Stand-in for the vendor framework's remote-service security: sets the caller's TorderelPrincipal (CallerPrincipal)
// on the thread of each served call, and the previous principal back after it.
namespace Torderel.Framework.RemoteServiceModel
{
    using System.Collections.ObjectModel;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Threading;

    internal sealed class CallerPrincipalInspector : IServiceBehavior, IDispatchMessageInspector
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (var endpointDispatcher in channelDispatcher.Endpoints)
                {
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = CallerPrincipal.Create();
            return previous;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            Thread.CurrentPrincipal = correlationState as IPrincipal;
        }
    }
}
