/*
 * Searches, counts and loads case files for the lookup dialog through the DMS data model access
 * service. The list methods normalize the filter and pass it to ReadCasefilesByFilter, which
 * queries by text plus an optional client or order pre-filter; TransformCasefile then turns each
 * hit into a BrowseCasefile row. GetCasefileCount builds matching queries but applies Count to
 * them instead of reading rows. ReadCasefileByBrowseCasefile maps a chosen row back to its case
 * file by Guid. All queries use the lazily resolved service and exclude case files whose
 * SysIndexState is not below WfTransformCaseFileToDoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.Framework.PlugInModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using IBrowseCasefile = Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog.IBrowseCasefile;
using IDataBrowseCasefileReader = Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog.IDataBrowseCasefileReader;
using OpCodes = Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  [Service (typeof (IDataBrowseCasefileReader))]
  public class DataBrowseCasefileReader : IDataBrowseCasefileReader
  {

    #region IDataBrowseCasefileReader Members

    public IList<IBrowseCasefile> ReadBrowseCasefiles(string filter)
    {
      return CasefileDtoToBrowseCasefiles(filter, null);
    }

    public IList<IBrowseCasefile> ReadBrowseCasefiles(string filter, object preFilter)
    {
      return CasefileDtoToBrowseCasefiles(filter, preFilter);
    }

    /// <summary>
    /// Returns null when browseCasefile is null or no data model access exists. Otherwise it reads
    /// the case file whose Guid equals the row's Id, which TransformCasefile filled from that Guid.
    /// </summary>
    public ICaseFile ReadCasefileByBrowseCasefile(IBrowseCasefile browseCasefile)
    {
      IDmsDataModelAccess<ICaseFile> datamodel = DmsDataModelAccessSerice.AsDataModelAccess<ICaseFile>();
      ICaseFile caseFile = null;
      if (browseCasefile != null && datamodel != null)
      {
        caseFile = datamodel.ReadSingle(c => c.Guid == browseCasefile.Id);
      }
      return caseFile;
    }

    public int GetCasefileCount(string filter, object preFilter)
    {
      int count = 0;
      // A null filter becomes "", and Contains("") is true for any non-null text, so every case
      // file below the index state limit is counted.
      if (filter == null) filter = string.Empty;
      try
      {
        IDmsDataModelAccess<ICaseFile> datamodel = DmsDataModelAccessSerice.AsDataModelAccess<ICaseFile>();
        if (datamodel != null)
        {
          if (preFilter == null)
          {
            string localFilter = string.Copy(filter);
            // Without a pre-filter, the text is matched against four fields: reference number,
            // rubrum, client number and order year-number.
            count = datamodel.AsExtendedAccess().QueryOperator(c => (c.CaseFileReference.Number.Contains(localFilter)
            || c.CaseFileReference.Rubrum.Contains(localFilter)
            || c.Client.Number.Contains(localFilter)
            || c.Order.YearNumber.Contains(localFilter))
            && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc))
            .Count();
          }
          else
          {
            if (preFilter is IClient)
            {
              /* If the perfilter is a client, then only the Casefiles with the given Client should return
               * We need to test for every possible Choice
               */
              IClient client = preFilter as IClient;
              string localFilter = string.Copy(filter);
              // the client from editor windows has no Id so we need to copy the number as well :-(
              string localDtoNumberFilter = string.Copy(client.Number);
              string localDtoIdFilter = string.Copy(client.Identifier);

              // Matches when either the client number or the identifier equals the pre-filter's,
              // and the text appears in the reference number or rubrum. A client with Number
              // "1042" thus matches case files of client "1042" even if the identifiers differ.
              count = datamodel.AsExtendedAccess().QueryOperator(c => (c.Client.Number == localDtoNumberFilter || c.Client.Identifier == localDtoIdFilter)
              && (c.CaseFileReference.Number.Contains(localFilter)
              || c.CaseFileReference.Rubrum.Contains(localFilter))
              && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc))
                .Count();
            }

              // Not an else-branch: for an object that is both IClient and IOrder, both queries
              // run and the order count overwrites the client count. A pre-filter of any other
              // type leaves count at 0.
              if (preFilter is IOrder)
              {
                IOrder order = preFilter as IOrder;
                string localFilter = string.Copy(filter);
                string localDtoFilter = string.Copy(order.YearNumber);

                count = datamodel.AsExtendedAccess().QueryOperator(c => c.Order.YearNumber == localDtoFilter
                && (c.CaseFileReference.Number.Contains(localFilter)
                || c.CaseFileReference.Rubrum.Contains(localFilter))
                && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc))
                  .Count();
              }
          }

        }
      }
      catch (Exception ex)
      {
        // Logs under the GetCasefileCount op code, then rethrows so callers still get the original
        // exception.
        DmsRecorder.RecordError(OpCodes.DataBrowseDialog.DataBrowseModule.GetCasefileCount, ex);
        throw;
      }
      return count;
    }

    /// <summary>
    /// Builds a fresh one-element list holding an EmptyBrowseCasefile placeholder on each call, so
    /// the caller may change it.
    /// </summary>
    public IList<IBrowseCasefile> GetEmptyList()
    {      
      List <IBrowseCasefile> browseEmpty = new List<IBrowseCasefile>();
      browseEmpty.Add(new EmptyBrowseCasefile());
      return  browseEmpty;

    }

    #endregion

    #region private Methodes

    private IDmsDataModelAccessService _dmsDataModelAccessService;
    /// <summary>
    /// Resolves the service on first use and caches it; if the provider returns null, the next
    /// access asks again.
    /// </summary>
    private IDmsDataModelAccessService DmsDataModelAccessSerice
    {
      get
      {
        if (_dmsDataModelAccessService == null)
        {
          _dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>();
        }
        return _dmsDataModelAccessService;
      }
    }

    private IList<ICaseFile> ReadCasefilesByFilter(string filter, object preFilter)
    {
      IList<ICaseFile> caseFiles = new List<ICaseFile>();
      try
      {
        IDmsDataModelAccess<ICaseFile> datamodel = DmsDataModelAccessSerice.AsDataModelAccess<ICaseFile>();
        // Without data model access, the empty list created above is returned.
        if (datamodel != null)
        {
          if (preFilter == null)
          {
            string localFilter = string.Copy(filter);
            // Text only: a case file qualifies when its reference number, rubrum, client number or
            // order year-number contains the filter.
            caseFiles = datamodel.Read(c => (c.CaseFileReference.Number.Contains(localFilter)
            || c.CaseFileReference.Rubrum.Contains(localFilter)
            || c.Client.Number.Contains(localFilter)
            || c.Order.YearNumber.Contains(localFilter))
            && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc)).ToList();
          }
          else
          {
            if (preFilter is IClient)
            {
              IClient client = preFilter as IClient;
              string localFilter = string.Copy(filter);
              string localDtoNumberFilter = string.Copy(client.Number);
              // the client from editor window has no Id, thats why we need to copy the number as well :-(
              string localDtoIdFilter = string.Copy(client.Identifier);

              // Same client match as in GetCasefileCount: equal client number or identifier, with
              // the text in the reference number or rubrum.
              caseFiles = datamodel.Read(c => (c.Client.Number == localDtoNumberFilter || c.Client.Identifier == localDtoIdFilter)
              && (c.CaseFileReference.Number.Contains(localFilter)
              || c.CaseFileReference.Rubrum.Contains(localFilter))
              && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc)).ToList();
            }

              // As in the count, an object that is both IClient and IOrder gets the order result,
              // and any other pre-filter type returns the empty list.
              if (preFilter is IOrder)
              {
                IOrder order = preFilter as IOrder;
                string localFilter = string.Copy(filter);
                string localDtoNumberFilter = string.Copy(order.YearNumber);

                caseFiles = datamodel.Read(c => c.Order.YearNumber == localDtoNumberFilter
                && (c.CaseFileReference.Number.Contains(localFilter)
                || c.CaseFileReference.Rubrum.Contains(localFilter))
                && c.SysIndexState < ((int)SysIndexState.WfTransformCaseFileToDoc)).ToList();
              }
          }
        }
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DataBrowseDialog.DataBrowseModule.ReadCasefileByFilter, ex);
        throw;
      }
      return caseFiles;
    }

    private IList<IBrowseCasefile> CasefileDtoToBrowseCasefiles(string filter, object preFilter)
    {
      // Check if filter parameter has a value
      if (filter == null) filter = string.Empty;
      // filter is never null from here on, which the string.Copy calls in ReadCasefilesByFilter
      // rely on.
      IList<ICaseFile> caseFiles = ReadCasefilesByFilter(filter, preFilter);

      // Transform the ICasefileFolder dto per Casefile into a Browse Dialog Model            
      IList<IBrowseCasefile> browseCasefiles = new List<IBrowseCasefile>();
      foreach (ICaseFile casefileFolder in caseFiles)
      {
        IBrowseCasefile browseCasefile = TransformCasefile(casefileFolder);
        if (browseCasefile != null)
        {
          browseCasefiles.Add(browseCasefile);
        }
      }

      return browseCasefiles;
    }

    /// <summary>
    /// Copies Guid to Id, rubrum to Name, the reference number to Number and YearNumber to
    /// OrderNumber. The client number string goes through Convert.ToInt32, so "1042" becomes 1042
    /// and a null string becomes 0.
    /// </summary>
    private IBrowseCasefile TransformCasefile(ICaseFile caseFile)
    {
      IBrowseCasefile browseCasefile = new BrowseCasefile()
      {
        Id = caseFile.Guid,
        Name = caseFile.CaseFileReference.Rubrum,
        Number = caseFile.CaseFileReference.Number,
        ClientNumber = Convert.ToInt32(caseFile.Client.Number),
        OrderNumber = caseFile.Order.YearNumber
      };
      return browseCasefile;
    }

    #endregion
  }
}
