/*
 * Looks up master-data companies for an Invoice taken from the repository and reports them.
 * ExecuteInternal reads the single Invoice and asks the SddDataAccessManager service for matching
 * company entries and for its criteria history. Both sets are added to the request result. A
 * missing Invoice, or a failing master-data call, adds a single error Result instead. Nothing is
 * written to the repository, and rollback has no work to do.
 */
using System;
using System.Linq;

using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.Interface.OpCodes;
using Torderel.ZUGFeRD.ServiceBus.Business;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Steps
{
    [WorkItem(typeof(CompanySearchStep))]
    public class CompanySearchStep : BaseProcessStep
    {
        private IBenchmarkTraceService benchmarkTraceService;

        /// <summary>
        /// Resolved from the root work item on first use and kept in the field above for later
        /// calls.
        /// </summary>
        private IBenchmarkTraceService BenchmarkTraceService => this.benchmarkTraceService ?? (this.benchmarkTraceService = this.RootWorkItem.Services.Get<IBenchmarkTraceService>());

        protected override void ExecuteInternal(Acknowledgement ticket)
        {
            using (this.BenchmarkTraceService.TraceScope("Execute CompanySearchStep"))
            {
                Tracer.Information(Namespace.TraceCategory, "Execution of COMPANY SEARCH STEP");

                Invoice invoice;

                // Get the Invoice
                var hasInvoice = this.Repository.TryGetSingularContent(out invoice);

                // Without an Invoice the step ends with an error result and never touches the
                // master data.
                if (!hasInvoice)
                {
                    var noFindingResultObject = new Result
                    {
                        ResultMessage = "Es ist kein Objekt zur Unternehmensermittlung vorhanden",
                        ResultType = ResultType.Error
                    };

                    this.CurrentRequest.Result.Add(noFindingResultObject);
                    return;
                }

                try
                {
                    var sddDataAccessManager = this.Services.Get<SddDataAccessManager>();

                    // ToList runs the lookup once, so the two later passes over companies (the
                    // result loop and Any) do not query the master data again.
                    var companies = sddDataAccessManager.GetCompanyGuids(invoice).ToList();
                    var criteria = sddDataAccessManager.GetCriteriaHistory();

                    foreach (var company in companies)
                    {
                        this.CurrentRequest.Result.Add(company);
                    }

                    // Criteria are added whether or not any company was found.
                    foreach (var singleCriteria in criteria)
                    {
                        this.CurrentRequest.Result.Add(singleCriteria);
                    }

                    // Log in result
                    if (companies.Any())
                    {
                       TraceEvent.Trace(PerfAnalyzerModule.Interaction,  "CompanySearch.Finding");
                    }
                    else
                    {
                        TraceEvent.Trace(PerfAnalyzerModule.Interaction,  "CompanySearch.NoFinding");
                    }
                }
                catch (Exception exception)
                {
                    // Both data calls run before anything is added, so an exception in either one
                    // leaves this error Result as the only result this step adds.
                    Tracer.ErrorException(Namespace.TraceCategory, exception);

                    // Log Error message
                    var errorResultObject = new Result
                    {
                        ResultMessage = "Fehler beim Zugriff auf die Stammdatenschnittstelle.",
                        ResultType = ResultType.Error
                    };

                    this.CurrentRequest.Result.Add(errorResultObject);
                }
            }
        }

        protected override void RollbackInternal(Acknowledgement ticket)
        {
        }
    }
}
