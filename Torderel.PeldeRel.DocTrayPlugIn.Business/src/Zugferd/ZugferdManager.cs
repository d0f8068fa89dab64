/*
 * Finds the client number of the company named in an e-invoice OperationResult. FindCompany takes
 * the first Company in result.Results, looks up the tax client with the same Guid through
 * ISddDataAccess and returns that client's number as text. Any step that finds nothing yields an
 * empty string. The data access service is fetched from the work item on first use.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Zugferd;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using System;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Zugferd
{
  /// <summary>
  /// The zugferd manager class which is a component of the dms data library.
  /// </summary>
  public class ZugferdManager : IZugferdManager
  {
    #region privates
    private ISddDataAccess sddDataAccess;
    private readonly WorkItem workItem;
    #endregion

    #region Properties
    protected ISddDataAccess SddDataAccess
    {
      get
      {
        using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
        {
          // The service is resolved once and cached in the field, and later reads reuse it; the
          // returned value is recorded in the debug method trace.
          ISddDataAccess returnValue = sddDataAccess ?? (sddDataAccess = this.workItem.Services.Get<ISddDataAccess>());
          Tracer.SetMethodReturnValue(methodTrace, returnValue);
          return returnValue;
        }
      }
    }
    #endregion

    #region Konstruktor
    /// <summary>
    /// The constructor to initialize the workitem dependency.
    /// </summary>
    /// <param name="workItem">The current application session.</param>
    [InjectionConstructor]
    public ZugferdManager([ServiceDependency]WorkItem workItem)
    {
      this.workItem = workItem;
    }
    #endregion

    #region Implementation of IZugferdManager
    /// <summary>
    /// Find the company from a given result set
    /// </summary>
    /// <param name="result">The result to find the company.</param>
    /// <param name="company">The company value</param>
    /// <returns>The company number.</returns>
    public string FindCompany(OperationResult result, string company)
    {
      string companyNr = string.Empty;
      // A non-null company argument makes the method return empty without searching.
      if (company == null)
      {
        // Cast<Result> expects every entry to be a Result; only the first Company is used.
        Company comp = result.Results
          .Cast<Result>().Where(obj => obj is Company)
          .Select(obj => obj as Company).FirstOrDefault();
        if (comp != null)
        {
          // client is client and company at the same time
          ITaxClient client = SddDataAccess.Find(comp.Guid);
          if (client != null)
          {
            // A client number of 0 is treated as no number, so the result stays empty.
            if (client.Number != 0)
            {
              companyNr = client.Number.ToString();
            }
          }
        }
      }
      // Example: a client with Number 10001 yields "10001"; no Company, no client or a number of 0
      // all yield "".
      return companyNr;
    }
    #endregion
  }
}
