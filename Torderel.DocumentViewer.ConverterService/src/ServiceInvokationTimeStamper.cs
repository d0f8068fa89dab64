/*
 * Remembers when the converter service was last called, so the host can end itself after an idle
 * time. It stamps every incoming request; the host's configuration adds it to the service as the
 * behavior extension "invocationTimeStamper". Before the first call the stamp is the moment the
 * host started.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Torderel.DocumentViewer.ConverterService
{
    public class ServiceInvokationTimeStamper : IServiceBehavior, IDispatchMessageInspector
    {
        private static long _ticksOfLastServiceAccess = DateTime.Now.Ticks;

        public static DateTime TimeStampOfLastServiceAccess => new DateTime(System.Threading.Interlocked.Read(ref _ticksOfLastServiceAccess));

        public static void Stamp()
        {
            System.Threading.Interlocked.Exchange(ref _ticksOfLastServiceAccess, DateTime.Now.Ticks);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            Stamp();
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            Stamp();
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

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    public class ServiceInvokationTimeStamperElement : BehaviorExtensionElement
    {
        public override Type BehaviorType => typeof(ServiceInvokationTimeStamper);

        protected override object CreateBehavior() => new ServiceInvokationTimeStamper();
    }
}
