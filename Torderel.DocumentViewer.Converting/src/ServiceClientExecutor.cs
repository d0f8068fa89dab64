/*
 * Runs one call on a WCF client object and then ends its connection: a preparation action, then
 * the service action, then Close on success. If any of these steps throws, including Close, the
 * client is aborted and the error is traced and rethrown. Each client object is therefore used for
 * a single call.
 */
using System;
using System.ServiceModel;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.Converting
{
    internal class ServiceClientExecutor<TServiceClient> : IServiceClientExecuter<TServiceClient>
        where TServiceClient : class, ICommunicationObject
    {
        private static void ThrowsAnExceptionIfInstanceIsNull<TInstance>(TInstance instance)
            where TInstance : class
        {
            using (var scope = new DispatchedTraceScope(
                       ServiceClientExecutorModule.ThrowsAnExceptionIfInstanceIsNull,
                       $"instance: {instance}"))
            {
                if (instance == null)
                {
                    throw scope.TraceError(new ArgumentNullException(nameof(instance)));
                }
            }
        }

        public TResult CallService<TResult>(
            TServiceClient serviceClient,
            Func<TServiceClient, TResult> serviceAction,
            Action<TServiceClient> beforeCallingServiceClientAction)
        {
            using (var scope = new DispatchedTraceScope(
                       ServiceClientExecutorModule.CallService,
                       $"serviceClient: {serviceClient}, " +
                       $"serviceAction: {serviceAction}, " +
                       $"beforeCallingServiceClientAction: {beforeCallingServiceClientAction}"))
            {
                // Null arguments are rejected before the try block, so they throw
                // ArgumentNullException without aborting the client.
                ThrowsAnExceptionIfInstanceIsNull(serviceClient);
                ThrowsAnExceptionIfInstanceIsNull(serviceAction);
                ThrowsAnExceptionIfInstanceIsNull(beforeCallingServiceClientAction);

                try
                {
                    beforeCallingServiceClientAction?.Invoke(serviceClient);

                    TResult result = serviceAction.Invoke(serviceClient);

                    // Close sits inside the try because closing a faulted channel throws; that
                    // case falls into the catch and the client is aborted instead.
                    serviceClient.Close();

                    return scope.ReturnValue(result);
                }
                catch (Exception ex)
                {
                    serviceClient?.Abort();
                    scope.TraceError(ex);

                    // A bare throw keeps the original exception and its stack trace.
                    throw;
                }
            }
        }
    }
}
