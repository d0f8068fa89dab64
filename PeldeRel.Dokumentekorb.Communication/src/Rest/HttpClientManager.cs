/*
 * Supplies the HttpClient used for the online mailbox and is registered as the IHttpClientManager
 * service. On each request it makes sure the online configuration has been loaded once from
 * SettingsHelper. It then reuses the cached ExtendedHttpClient until that client is eleven hours
 * old. At that point CreateHttpClient asks the framework's IRestClientFactory for a new client
 * bound to the configured scope.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities;
using PeldeRel.Dokumentekorb.Communication.Interface;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest
{
    [ServiceAttribute(typeof(IHttpClientManager))]
    public class HttpClientManager : IHttpClientManager
    {
        private readonly WorkItem _workItem;

        /// <summary>
        /// Cached wrapper, reused across calls until its IsValid turns false.
        /// </summary>
        private ExtendedHttpClient _extendedHttpClient;
        /// <summary>
        /// Loaded at most once; once set, even around null settings, it is never read again.
        /// </summary>
        private OnlineConfiguration _onlineConfig;

        public OnlineConfiguration OnlineConfig
        {
            get
            {
                if (_onlineConfig == null)
                {
                    InitOnlineConfiguration();
                }

                return _onlineConfig;
            }
        }

        public HttpClientManager([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, nameof(workItem));

            _workItem = workItem;
        }

        /// <summary>
        /// Get a http client for rest transfer.
        /// </summary>
        /// <returns>HttpClient.</returns>
        public ExtendedHttpClient GetHttpClient()
        {
            using (var _ = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, null))
            {
                // Loads the settings before the validity check, so CreateHttpClient finds the
                // scope ready.
                InitOnlineConfiguration();

                if (_extendedHttpClient == null || !_extendedHttpClient.IsValid)
                {
                    // The timestamp is taken before the client is created, so any time spent
                    // creating it counts toward the eleven hours.
                    var instanciated = DateTime.Now;
                    var newHttpClient = CreateHttpClient();
                    _extendedHttpClient = new ExtendedHttpClient(this, instanciated, newHttpClient);
                }

                Tracer.SetMethodReturnValue(_, _extendedHttpClient);

                return _extendedHttpClient;
            }
        }

        /// <summary>
        /// Creates a Http client by the XIG method with the help of the RestClientFactory of the PC framework.
        /// </summary>
        /// <returns>Return a HttpClient.</returns>
        /// <exception cref="DivaAccessException"></exception>
        public HttpClient CreateHttpClient()
        {
            using (var _ = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, null))
            {
                HttpClient httpClient;
                try
                {
					IRestClientFactory restClientFactory = _workItem.Services.Get<IRestClientFactory>(true);
					
					// A null scope, which results when GetSettings returned null, is still passed
					// to the factory.
					string scope = OnlineConfig?.Scope;
					Tracer.Information(Namespace.TraceCategory, "Login Scope: " + scope);
                    httpClient = restClientFactory.GetClient(scope);

                    if (httpClient != null)
                    {
                        Tracer.Information(Namespace.TraceCategory, "Httpclient is created.");
                    }
                    else
                    {
                        Tracer.Error(Namespace.TraceCategory, "Httpclient not created. route: " + scope);
                        // A null client is treated as a failure, so callers never receive a
                        // wrapper around no client.
                        throw new DivaAccessException("DKO01011", "Httpclient not created.", false);
                    }
                }
                catch (Exception ex)
                {
                    // An access exception raised above passes through unchanged, so the
                    // null-client case is not wrapped twice; every other error is traced and
                    // wrapped with the same code.
                    if (DocTrayExceptionHelper.IsOfType<DivaAccessException>(ex))
                    {
                        throw;
                    }
                    Tracer.ErrorException(Namespace.TraceCategory, ex);
                    throw new DivaAccessException("DKO01011", "Error while getting httpclient.", ex, false);
                }

                Tracer.SetMethodReturnValue(_, httpClient);
                return httpClient;
            }
        }

        private void InitOnlineConfiguration()
        {
            if (_onlineConfig == null)
            {
                using (var tm = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, null))
                {
                    RestSettings restConfiguration = SettingsHelper.GetSettings(_workItem);
                    // GetSettings can return null; the configuration then carries a null scope
                    // instead of failing here.
                    _onlineConfig = new OnlineConfiguration(restConfiguration);
                    Tracer.Information(Namespace.TraceCategory, $"InitOnlineConfiguration Scope: {_onlineConfig?.Scope}");
                }
            }
        }
    }
}
