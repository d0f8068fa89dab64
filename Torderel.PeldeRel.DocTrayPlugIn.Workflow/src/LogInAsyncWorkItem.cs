/*
 * Logs the current user in to the archive as an asynchronous work item run and reports the outcome
 * as a message once the run completes. The async start runs LogIn. LogIn records a message key in
 * LastResultMessageKey for the first failure it meets: a missing controller, a failed login or
 * missing group membership. The async completion then shows that key if it is not blank. A user
 * who is already logged in skips the whole sequence, leaves the key empty and gets no message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Messages;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public sealed class LogInAsyncWorkItem : UIWorkItem
    {
        private ISaperionAccessController _saperionAccessController;
        private IMessageManager _messageManager;
        private IBenchmarkTraceService _benchmarkTraceService;

        /// <summary>
        /// Empty means success or nothing done; it is reset at the start of each login so that a
        /// key from an earlier run is not shown again.
        /// </summary>
        private string LastResultMessageKey { get; set; } = string.Empty;

        public LogInAsyncWorkItem()
        {
            SupportsAsyncRun = true;
        }

        private ISaperionAccessController SaperionAccessController
        {
            get
            {
                using (IMethodTrace trace = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, null))
                {
                    // Resolved through the default Get overload and may be null; LogIn treats null
                    // as a missing controller.
                    ISaperionAccessController result = _saperionAccessController ?? (_saperionAccessController = Services.Get<ISaperionAccessController>());
                    Tracer.SetMethodReturnValue(trace, result);
                    return result;
                }
            }
        }

        private IMessageManager MessageManager
        {
            get
            {
                using (IMethodTrace trace = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, null))
                {
                    IMessageManager result = _messageManager ?? (_messageManager = Services.Get<IMessageManager>());
                    Tracer.SetMethodReturnValue(trace, result);
                    return result;
                }
            }
        }

        private IBenchmarkTraceService BenchmarkTraceService
        {
            get { return _benchmarkTraceService ?? (_benchmarkTraceService = Services.Get<IBenchmarkTraceService>(true)); }
        }

        protected override void OnRunStartedAsync()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Values, Namespace.TraceCategory, this, null))
            {
                base.OnRunStartedAsync();
                LogIn();
            }
        }

        protected override void OnRunCompletedAsync()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Values, Namespace.TraceCategory, this, null))
            {
                base.OnRunCompletedAsync();
                // The message is shown here, after the run, rather than inside LogIn; a blank key
                // means there is nothing to report.
                if (!string.IsNullOrWhiteSpace(LastResultMessageKey))
                {
                    MessageManager.Show(this, LastResultMessageKey);
                }
            }
        }

        private void LogIn()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Values, Namespace.TraceCategory, this, null))
            {
                // The benchmark scope covers the whole login sequence, including the early
                // returns.
                using (BenchmarkTraceService.TraceScope("PlugIn: Saperion LogIn"))
                {
                    LastResultMessageKey = string.Empty;

                    if (SaperionAccessController == null)
                    {
                        LastResultMessageKey = "DKO10003";
                        Tracer.Error(Namespace.TraceCategory, "DMS-Login failed: SaperionAccessController == null");
                        return;
                    }

                    if (SaperionAccessController != null && !SaperionAccessController.IsUserLogged)
                    {
                        try
                        {
                            // A non-system exception from the login is only traced. Success is
                            // judged afterwards by IsUserLogged, so a throwing login ends as a
                            // failed login with its message.
                            SaperionAccessController.UserLogin();
                        }
                        catch (Exception exception)
                        {
                            Tracer.Error(Namespace.TraceCategory, "DMS-Login failed: SaperionAccessController.UserLogin");
                            Tracer.Error(Namespace.TraceCategory, exception);
                            if (global::PeldeRel.Dokumentekorb.Public.DocTrayExceptionHelper.IsSystemException(exception)) throw;
                        }
                        if (!SaperionAccessController.IsUserLogged)
                        {
                            // The controller is told about a failure only here; a failed group
                            // check below returns without calling SetLogInFailed or
                            // SetLogInSucceeded.
                            SaperionAccessController.SetLogInFailed();
                            LastResultMessageKey = "DKO10004";
                            Tracer.Information(Namespace.TraceCategory, "DMS-Login failed: SaperionAccessController.IsUserLogged==false");
                            return;
                        }

                        // Group membership is checked only after a successful login, because it
                        // asks about the current user.
                        if (!SaperionAccessController.IsCurrentUserMemberOfGroups())
                        {
                            LastResultMessageKey = "DKO10007";
                            Tracer.Information(Namespace.TraceCategory, "DMS-Login failed: SaperionAccessController.IsCurrentUserMemberOfGroups==false");
                            return;
                        }

                        // Reached only when both the login and the group check pass; the message
                        // key stays empty, so completion shows nothing.
                        SaperionAccessController.SetLogInSucceeded();
                        Tracer.Information(Namespace.TraceCategory, "Saperion-Anmeldung erfolgreich");
                    }
                }
            }
        }
    }
}
