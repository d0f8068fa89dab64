/*
 * Serves the manual cleansing screen. ProvideDmsData returns the user long names for the
 * completed-by drop-down. ProvideProposedData looks up the user the operator chose and stores that
 * long name as the document's proposed ERLEDIGUNG_BEZ. The data access object and the data model
 * access service are created or fetched on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.DataAccess;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Business;

internal class ErledigerDataProvider
{
    private const string COL_ERLEDIGER = "ERLEDIGUNG_BEZ";

    private ErledigerDataAccess _dataAccess;

    /// <summary>
    /// Uses the instance passed to the constructor, or creates one from WorkItem if that was null.
    /// </summary>
    private ErledigerDataAccess DataAccess
    {
        get
        {
            if (_dataAccess == null)
            {
                _dataAccess = new ErledigerDataAccess(this.WorkItem);
            }

            return _dataAccess;
        }
    }

    private WorkItem WorkItem { get; set; }

    public ErledigerDataProvider(ErledigerDataAccess dataAccess, WorkItem workItem)
    {
        _dataAccess = dataAccess;
        this.WorkItem = workItem;
    }

    private IDmsDataModelAccessService _dataModelAccessService;

    private IDmsDataModelAccessService DataModelAccessService
    {
        get
        {
            if (_dataModelAccessService == null)
            {
                this._dataModelAccessService = this.WorkItem.Services.Get<IDmsDataModelAccessService>();
            }

            return this._dataModelAccessService;
        }
    }

    /// <summary>
    /// Only property is passed on, so changeProperties and filledControls do not affect the result.
    /// </summary>
    public DataSet ProvideDmsData(string property, string changeProperties, IDictionary<string, string> filledControls)
    {
        using (var recorderScope = DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataProviderModule.ProvideDmsData, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            var result = DataAccess.ReadUserNames(property);
            recorderScope.SetScopeReturnValue(result);
            return result;
        }
    }

    /// <summary>
    /// Reads the user schema for an entry whose LongName equals the value chosen for ERLEDIGUNG_BEZ
    /// in filledControls, then adds that long name as proposed data. Nothing is added when no user
    /// matches or when a proposal for ERLEDIGUNG_BEZ already exists, so an earlier proposal is
    /// kept. A missing ERLEDIGUNG_BEZ key or a failed read surfaces as a DQPlugInException.
    /// </summary>
    public void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> filledControls)
    {
        using (DmsRecorder.RecordScope(Reasons.Debug | Reasons.Enter | Reasons.Leave, ErledigerDataProviderModule.ProvideProposedData, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            var dataModelAccess = DataModelAccessService.AsDataModelAccess<IUserSchema>((IDictionary<string, string>)null);
            try
            {
                var user = dataModelAccess.Read(u => u.LongName == filledControls[COL_ERLEDIGER]).FirstOrDefault();
                if (user == null)
                {
                    return;
                }

                if (!doc.Validation.ProposedData.ContainsKey(COL_ERLEDIGER))
                {
                    doc.Validation.ProposedData.Add(COL_ERLEDIGER, user.LongName);
                }
            }
            catch (Exception ex)
            {
                throw new DQPlugInException("unable to fill proposed data", ex);
            }
        }
    }
}
