/*
 * Wraps a WCF ServiceHost for TService. Start builds the host (again after Stop), rewriting every
 * configured endpoint so its address ends in the connection id, and then opens it. Stop closes
 * the host and falls back to Abort. IsRunning mirrors these calls rather than reading the host's
 * own state.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

using Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.ApplicationServer
{
    public sealed class ServiceHostAdapter<TService> : IServiceHostAdapter
    {
        #region Properties

        internal ServiceHost Host { get; set; }

        #endregion

        #region Methods

        #region Factory Methods

        private static ServiceHost CreateServiceHost(string connectionId)
        {
            // The endpoints come from the service's configuration; a null or empty connection id
            // leaves them unchanged.
            var serviceHost = new ServiceHost(typeof(TService));
            if (!string.IsNullOrEmpty(connectionId))
            {
                for (int endpointIndex = 0; endpointIndex < serviceHost.Description.Endpoints.Count; endpointIndex++)
                {
                    var serviceEndpoint = serviceHost.Description.Endpoints[endpointIndex];
                    var newEndpointAddress = new EndpointAddress(serviceEndpoint.Address.Uri.AbsoluteUri + connectionId);
                    // A new ServiceEndpoint replaces the old one, keeping its contract and binding
                    // with the new address.
                    serviceHost.Description.Endpoints[endpointIndex] = new ServiceEndpoint(serviceEndpoint.Contract, serviceEndpoint.Binding, newEndpointAddress);
                }
            }

            return serviceHost;
        }

        #endregion

        public bool IsRunning { get; private set;}

        public void Start(string connectionId)
        {
            using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ServiceHostAdapterModule.Start,
                                                                       $"connectionId: {connectionId}"))
            {
                dispatchedTraceScope.TraceInfo("Try to create and open service host with id: " + connectionId);
            }

            // An existing host that is not closed or faulted is reused, so a repeated Start keeps the
            // first connection id.
            if (Host == null || Host.State == CommunicationState.Closed || Host.State == CommunicationState.Faulted)
            {
                Host = CreateServiceHost(connectionId);
            }

            // Opens only when the host is not already open, so repeated Start calls don't reopen
            // it.
            if (Host.State != CommunicationState.Opened)
            {
                Host.Open();
                using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ServiceHostAdapterModule.Start,
                                                                           $"connectionId: {connectionId}"))
                {
                    dispatchedTraceScope.TraceInfo($"New service host {Host} is open with id: {connectionId}");
                }
            }

            IsRunning = true;
        }

        public void Stop()
        {
            if (Host == null)
            {
                return;
            }

            using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ServiceHostAdapterModule.Stop,
                                                                       $"Exception on closing of ServiceHost"))
            {
                // Cleared before closing, so it reads false even when Close fails.
                IsRunning = false;

                try
                {
                    Host.Close();
                }
                catch (Exception exception)
                {
                    dispatchedTraceScope.TraceError(exception);
                    // Abort tears the host down immediately when the graceful Close throws.
                    Host.Abort();
                }
            }
        }

        #endregion
    }
}
