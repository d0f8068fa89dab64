/*
 * Plugs the Diva2 read workflow into the document inbox as a data provider extender. ProvideData
 * hands the wait dialog to the workflow manager and returns its transfer result. The extender is
 * always active and always agrees to activation. Failures other than those flagged by
 * DocTrayExceptionHelper.IsSystemException are traced, and the caller receives a TransferResult
 * holding the failure as its error instead of an exception.
 */
using System;
using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
using PeldeRel.Dokumentekorb.Communication.Interface;
using PeldeRel.Dokumentekorb.Presentation;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Diva
{
    /// <summary>
    /// TransferMode - Extender for Diva2.
    /// </summary>
    [Service(typeof(IDivaDataProviderExtender))]
    public sealed class DivaDataProviderExtender : IDivaDataProviderExtender
    {
        private readonly WorkItem _workItem;

        /// <summary>
        /// Resolved on first use rather than in the constructor, and then reused.
        /// </summary>
        private IDivaWorkflowManager _divaWorkflowManager;

        public DivaDataProviderExtender([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, nameof(workItem));

            _workItem = workItem;
        }

        private IDivaWorkflowManager DivaWorkflowManager
        {
            get { return _divaWorkflowManager ?? (_divaWorkflowManager = _workItem.Services.Get<IDivaWorkflowManager>(true)); }
        }

        /// <summary>
        /// Fixed at true; nothing in this class changes it.
        /// </summary>
        public bool IsActive { get; } = true;

        /// <summary>
        /// ActivateExtender is only called for extenders marked as IsActive = false.
        /// Depending on the scenario or the configuration, an Extender may be activated or deactivated.
        /// </summary>
        /// <returns>true, when extender can be activated, otherwise set IsActive = false.</returns>
        public bool ActivateExtender()
        {
            return true;
        }

        /// <summary>
        /// ProvideData - Called by DivaDataProvider.GetData
        /// </summary>
        /// <returns>Result of ExecuteWorkflowRead.</returns>
        public TransferResult ProvideData(IWaitDialog waitDialog)
        {
            using (var _ = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this))
            {
                // Starts as an empty result, so every swallowed failure still returns a usable
                // object (a failure counts as its error).
                TransferResult result = new TransferResult();
                try
                {
                    Tracer.Information(Namespace.TraceCategory, "ProvideData: Starte ExecuteWorkflowRead");
                    // The wait dialog is passed through untouched; whatever progress the user sees
                    // depends on the workflow manager.
                    result = DivaWorkflowManager.ExecuteWorkflowRead(waitDialog);
                    Tracer.Information(Namespace.TraceCategory, "ProvideData: Ende ExecuteWorkflowRead");
                }
                catch (OperationCanceledException taskEx)
                {
                    // Cancellation, including TaskCanceledException, which derives from it, is
                    // traced and never rethrown.
                    Tracer.Error(Namespace.TraceCategory, "ProvideData: TaskCanceledException:Message" + taskEx.Message);
                    Tracer.Error(Namespace.TraceCategory, taskEx);
                }
                catch (Exception e)
                {
                    Tracer.Error(Namespace.TraceCategory, "ProvideData: Exception:Message" + e.Message);
                    Tracer.Error(Namespace.TraceCategory, e);
                    result.Errors.Add(e.Message);
                    // Only exceptions flagged as system exceptions escape; all others end with the
                    // result holding the error.
                    if (DocTrayExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }
                }

                return result;
            }
        }
    }
}
