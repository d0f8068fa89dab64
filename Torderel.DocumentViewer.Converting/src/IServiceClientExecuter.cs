/*
 * Runs one service call on a client object and returns its result, with a preparation action
 * called first.
 */
using System;
using System.ServiceModel;

namespace Torderel.DocumentViewer.Converting
{
    internal interface IServiceClientExecuter<TServiceClient>
        where TServiceClient : class
    {
        TResult CallService<TResult>(
            TServiceClient serviceClient,
            Func<TServiceClient, TResult> serviceAction,
            Action<TServiceClient> beforeCallingServiceClientAction);
    }
}
