/*
 * Transfers organisational units read from the lawyer data provider into the DMS unit store for
 * one master data transfer run. ExecuteMasterDataTransfer first removes duplicate units by number.
 * It then takes either the single-unit path, which is GetUnit followed by one save, or the
 * all-units path, which is GetUnitList followed by one save per unit with cancellation checks and
 * progress text. SaveUnitToDms looks each unit up by number, updates the stored unit when it
 * differs and inserts a new DTO when none exists, with SetRelevantData copying the transferred
 * fields. One TransferResult object is passed through these steps, CheckContinueWorkAllowed
 * decides after each step whether to go on, and DMS failures are handed to the protocol manager
 * instead of ending the run.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
	using System;
	using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.Diagnostics;
	using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ResourceDataModel;
	using Torderel.Framework.ServiceModel;
	using Torderel.Framework.WorkItemModel;

	/// <summary>
	/// Implements by Service IUnitMasterDataTransferManager
	/// </summary>
	[Service(typeof(IUnitMasterDataTransferManager))]
	public sealed class UnitMasterDataTransferManager : IUnitMasterDataTransferManager
	{
		/// <summary>
		/// Instance of WorkItem which is set in the constructor
		/// </summary>
		private readonly WorkItem workItem;

        /// <summary>
        /// Resource data manager
        /// </summary>
        private IResourceDataManager? _resourceDataManager;
        
        /// <summary>
        /// Unit Persistence Service
        /// </summary>
        private IUnitPersistenceService? _unitPersistenceService;

        /// <summary>
        /// Lawyer data provider
        /// </summary>
        private ILawyerDataProvider? _lawyerDataProvider;
        
        /// <summary>
        /// Protocol Master data transfer manager
        /// </summary>
        private IProtocolMasterDataTransferManager? _protocolMasterDataTransferManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitMasterDataTransferManager"/> class.
        /// Create a new instance of UnitMasterDataTransferManager class and set the WorkItem instance
        /// </summary>
        /// <param name="workItem">
        /// Instance of WorkItem
        /// </param>
		public UnitMasterDataTransferManager([ServiceDependency] WorkItem workItem)
		{
			// Only the WorkItem is kept here. Each service is fetched from workItem.Services by
			// its private property on first use and cached in its nullable backing field, so no
			// service is resolved until a transfer actually needs it.
			this.workItem = workItem;
		}
        
        /// <summary>
        /// Gets the registered resource data manager
        /// </summary>
        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = workItem.Services.Get<IResourceDataManager>(true)!);
        
        /// <summary>
        /// Gets the registered unit persistence service
        /// </summary>
        private IUnitPersistenceService UnitPersistenceService => _unitPersistenceService ?? (_unitPersistenceService = workItem.Services.Get<IUnitPersistenceService>(true)!);

        /// <summary>
        /// Gets the registered lawyer data provider.
        /// </summary>
        private ILawyerDataProvider LawyerDataProvider => _lawyerDataProvider ?? (_lawyerDataProvider = workItem.Services.Get<ILawyerDataProvider>(true)!);
        
        /// <summary>
        /// Gets the registered protocol master data transfer manager
        /// </summary>
        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager => _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = workItem.Services.Get<IProtocolMasterDataTransferManager>(true)!);
        /// <inheritdoc cref="IUnitMasterDataTransferManager.ExecuteMasterDataTransfer" />
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions)
        {
            // Every step opens its own recorder scope with its own op code, so the trace shows how
            // the transfer steps nest.
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.ExecuteMasterDataTransfer, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                TransferResult result = new TransferResult();

                try
                {
                    // Units are only transferred when case files are part of the transfer.
                    // Otherwise the fresh, untouched result is returned and no duplicates are
                    // deleted.
                    if (!dataTransferOptions.CaseFiles)
                        return result;

                    // FilterUnits is read without further null checks by both branches and by
                    // GetUnit and GetUnitList, so it is checked once here.
                    Guard.ArgumentNotNull(dataTransferOptions.FilterUnits, "DataTransferOptions.FilterUnits");

                    if (dataTransferOptions.FilterUnits.SpecificUnit)
                    {
                        // A negative search number means no unit was chosen, so the run ends
                        // before duplicate deletion; for example, -1 returns the empty result.
                        if (dataTransferOptions.FilterUnits.SearchUnitNumber < 0)
                            return result;
                        
                        // The initial result is replaced here. From now on the run's result is the
                        // object created by DeleteDuplicateUnitsByNumber, which is either
                        // Succeeded or carries whatever the protocol manager set on its error.
                        result = DeleteDuplicateUnitsByNumber();
                        
                        // If duplicate deletion left the result in a state that forbids further
                        // work, no unit is read or saved.
                        if (!result.CheckContinueWorkAllowed())
                            return result;

                        return TransferSingleUnit(waitingDialog, dataTransferOptions, result);
                    }

                    // This is the same duplicate cleanup as in the single-unit branch, and it runs
                    // before SaveUnitToDms looks any unit up by number.
                    result = DeleteDuplicateUnitsByNumber();
                    
                    if (!result.CheckContinueWorkAllowed())
                        return result;

                    return TransferMultipleUnits(waitingDialog, dataTransferOptions, result);
                }
				catch (DmsAppComponentsBusinessException ex)
				{
					// The transfer methods work on and return the same object that result holds. A
					// business exception is therefore protocolled on the result that already
					// carries earlier counts, and the exception is swallowed.
					ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.UnitMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Write_Result_Error");
                }
                catch (Exception ex)
                {
                    // Non-DMS exceptions rethrown by the inner methods arrive here. They are
                    // protocolled as well, but only those that DmsExceptionHelper classifies as
                    // system exceptions are rethrown.
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.UnitMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Write_Result_Error");

                    if (DmsExceptionHelper.IsSystemException(ex))
                        throw;
                }

                // This line is reached only after a swallowed exception, because every normal path
                // returns inside the try block.
                return result;
            }
        }

        /// <summary>
        /// Transfer for multiple units
        /// </summary>
        /// <param name="waitingDialog">Waiting dialog</param>
        /// <param name="dataTransferOptions">Filter options</param>
        /// <param name="transferResult">Transfer result</param>
        /// <returns>Transfer result</returns>
        private TransferResult TransferMultipleUnits(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.TransferMultipleUnits, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                // Reading failures do not throw. GetUnitList protocols them on transferResult and
                // returns an empty list, and the check below stops the run if further work is no
                // longer allowed.
                IEnumerable<IUnit> units = GetUnitList(waitingDialog, dataTransferOptions, transferResult);

                if (!transferResult.CheckContinueWorkAllowed())
                    return transferResult;

                // One comparer instance is shared by all SaveUnitToDms calls of this run.
                UnitEqualityComparer unitEqualityComparer = new();

                int currentCounter = 0;
                // An array is reused as is, and any other sequence is materialised once so that
                // counting and looping do not enumerate the provider's sequence twice. A null
                // sequence falls back to an empty array, which gives a count of 0 and no
                // iterations.
                var unitsArray = units as IUnit[] ?? units?.ToArray() ?? Array.Empty<IUnit>();
                int allUnitsCount = unitsArray.Count();
                // This counts units for which SaveUnitToDms returned without exception, whether
                // they were inserted, updated or left unchanged. Units that failed are not
                // counted.
                int savedUnits = 0;

                // The resource text is formatted for each unit with the running position and the
                // total, for example the arguments 3 and 10 for the third of ten units.
                string messageSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Write_All_Progress", "Torderel.PeldeRel.AppComponents.Resources");

                foreach (IUnit unit in unitsArray)
                {
                    try
                    {
                        // Cancellation is checked before each unit, so a save that has already
                        // started is finished. Breaking out of the loop still reaches the count
                        // protocol below with the units saved so far, and the result code is then
                        // Canceled.
                        if (CheckWaitingCanceled(waitingDialog, transferResult))
                            break; // leave loop

                        // The counter is incremented before the save, so progress shows a 1-based
                        // position, for example "1 of 10" for the first unit.
                        currentCounter += 1;

                        SetWaitingSubText(waitingDialog, string.Format(messageSubText, currentCounter,
                            allUnitsCount));
                        SaveUnitToDms(unit, unitEqualityComparer);
                        savedUnits += 1;
                    }
                    catch (Exception ex)
                    {
                        // A DMS exception for one unit becomes a warning named through GetBez, and
                        // the loop goes on with the next unit. Any other exception leaves the loop
                        // and reaches the outer handler in ExecuteMasterDataTransfer.
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.UnitMasterDataTransferManagerModule.TransferMultipleUnits, Namespace.TraceCategory, transferResult, ex, unit.GetBez(ResourceDataManager));
                        }
                        else
                            throw;
                    }
                }

                // Counts are protocolled even after a cancellation or warnings; for example, ten
                // units with one warning give savedUnits 9 and allUnitsCount 10.
                ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.UnitMasterDataTransferManagerModule.TransferMultipleUnits, Namespace.TraceCategory, transferResult, savedUnits, allUnitsCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleUnit");

                return transferResult;
            }
        }

        /// <summary>
        /// Transfer for single unit
        /// </summary>
        /// <param name="waitingDialog">Waiting Dialog</param>
        /// <param name="dataTransferOptions">Filter options</param>
        /// <param name="transferResult">Transfer results</param>
        /// <returns>Transfer result</returns>
        private TransferResult TransferSingleUnit(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.TransferSingleUnit, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                // GetUnit returns null both when no unit has the searched number and when reading
                // failed. A failed read has already been protocolled on transferResult, and the
                // continue check below stops the run if that forbids further work.
                IUnit? unit = GetUnit(waitingDialog, dataTransferOptions, transferResult);

                if (!transferResult.CheckContinueWorkAllowed())
                    return transferResult;

                // When no unit has the searched number, the transfer is protocolled as not saved.
                // It is labelled from the filter number because there is no unit to name it.
                if (unit == null)
                {
                    string bez = GetBez(dataTransferOptions.FilterUnits);
                    
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.UnitMasterDataTransferManagerModule.TransferSingleUnit, Namespace.TraceCategory, transferResult, false, bez);

                    return transferResult;
                }

                UnitEqualityComparer unitEqualityComparer = new();

                // Check if unit must be updated in Unit, if unit not exists create them
                bool saved = false;
                try
                {
                    string messageSubText = ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Write_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    // A fixed progress text is shown, because only one unit is written and there
                    // is no counter.
                    SetWaitingSubText(waitingDialog, messageSubText);
                    
                    SaveUnitToDms(unit, unitEqualityComparer);
                    // This is set only after SaveUnitToDms returns. A caught DMS exception
                    // therefore leaves it false, and the final protocol reports the unit as not
                    // saved.
                    saved = true;
                }
                catch (Exception ex)
                {
                    // As in the multi-unit loop, a DMS exception becomes a warning and the method
                    // goes on to the protocol, while any other exception propagates.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.UnitMasterDataTransferManagerModule.TransferSingleUnit, Namespace.TraceCategory, transferResult, ex, unit.GetBez(ResourceDataManager));
                    }
                    else
                        throw;
                }

                ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.UnitMasterDataTransferManagerModule.TransferSingleUnit, Namespace.TraceCategory, transferResult, saved, unit.GetBez(ResourceDataManager));

                return transferResult;
            }
        }
        
        /// <summary>
        /// Collect values of the defined unit
        /// </summary>
        /// <param name="waitingDialog">Waiting Dialog</param>
        /// <param name="dataTransferOptions">Filter values</param>
        /// <param name="transferResult">Transfer result</param>
        /// <returns>IUnit</returns>
        private IUnit? GetUnit(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.GetUnit, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                IUnit? unit = default;

                try
                {
                    // Only the specific-unit filter is served here. Any other filter just records
                    // an error and leaves unit null.
                    if (dataTransferOptions.FilterUnits.SpecificUnit)
                    {
                        // A negative number leaves unit null without writing a protocol header.
                        // ExecuteMasterDataTransfer already returns before this point for negative
                        // numbers.
                        if (dataTransferOptions.FilterUnits.SearchUnitNumber >= 0)
                        {
                            // The protocol header is written only for a valid specific unit
                            // number, and before the unit is read.
                            ProtocolMasterDataTransferManager.HeaderObject( "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Unit_Header_Specific_Single" );

                            // The read progress text uses the same resource key as the all-units
                            // read.
                            string messageSubText = ResourceDataManager.Get<string>(
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Read_All_Progress",
                                "Torderel.PeldeRel.AppComponents.Resources");
                            SetWaitingSubText(waitingDialog, messageSubText);

                            int searchUnitNumber = dataTransferOptions.FilterUnits.SearchUnitNumber;
                            unit = LawyerDataProvider.GetUnitByNumber(searchUnitNumber);
                        }
                    }
                    else
                    {
                        DmsRecorder.RecordError(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.GetUnit, Namespace.TraceCategory, "Invalid Filter for unit set!");
                    }
                }
                catch (Exception ex)
                {
                    // A DMS read failure is protocolled as an error on transferResult and unit
                    // stays null. Other exceptions propagate.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.UnitMasterDataTransferManagerModule.GetUnit, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Read_Result_Error");
                    else
                        throw;
                }

                return unit;
            }
        }
        
        /// <summary>
        /// Collect units
        /// </summary>
        /// <param name="waitingDialog">Waiting Dialog</param>
        /// <param name="dataTransferOptions">Filter options</param>
        /// <param name="transferResult">Transfer results</param>
        /// <returns>List of IUnits</returns>
        private IEnumerable<IUnit> GetUnitList(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.GetUnitList, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                IEnumerable<IUnit>? units = default;

                try
                {
                    // Only the no-filter case loads units. With any other filter, units stays null
                    // and an empty list is returned without a protocol header.
                    if (dataTransferOptions.FilterUnits.NoFilter)
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Unit_Header_All");

                        string messageSubText = ResourceDataManager.Get<string>(
                            "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Read_All_Progress",
                            "Torderel.PeldeRel.AppComponents.Resources");
                        SetWaitingSubText(waitingDialog, messageSubText);

                        units = LawyerDataProvider.GetAllUnits(default);
                    }
                }
                catch (Exception ex)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.UnitMasterDataTransferManagerModule.GetUnitList, Namespace.TraceCategory, transferResult, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Read_Result_Error");
                    else
                        throw;
                }

                // A null from the provider, a filter other than NoFilter and a caught read error
                // all produce an empty list, so callers never receive null.
                if (units == null)
                    return new List<IUnit>();

                return units;
            }
        }
        
        /// <summary>
        /// Get Unit identifier
        /// </summary>
        /// <param name="filter">Filter value for units</param>
        /// <returns>Unit identifier</returns>
        private string GetBez(FilterUnits? filter)
        {
            // The property pattern fails both for a null filter and for a negative number, and
            // both cases give an empty label.
            if (filter is not { SearchUnitNumber: >= 0 })
                return string.Empty;

            // The resource text is formatted with the search number; for example, 42 fills its
            // first placeholder.
            return string.Format(ResourceDataManager.Get<string>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleUnit",
                    "Torderel.PeldeRel.AppComponents.Resources"),
                filter.SearchUnitNumber);
        }

        /// <summary>
        /// Check if transferation was canceled
        /// </summary>
        /// <param name="waitingDialog">Waiting dialog</param>
        /// <param name="transferResult">Transfer result</param>
        /// <returns>true if transfer canceled</returns>
        private bool CheckWaitingCanceled(IWaitDialog? waitingDialog, TransferResult transferResult)
        {
            // Without a dialog there is no token to watch, so the transfer is never reported as
            // canceled.
            if (waitingDialog != null)
            {
                if (waitingDialog.CancellationToken.IsCancellationRequested)
                {
                    // Setting Canceled on the shared result is how the cancellation reaches the
                    // caller. The loop itself only breaks.
                    transferResult.ResultCode = ResultCode.Canceled;

                    return true; // abort all work
                }
            }

            return false;
        }

        /// <summary>
        /// Set message text to waiting dialog
        /// </summary>
        /// <param name="waitDialog">Waiting dialog</param>
        /// <param name="subText">Message text</param>
        private void SetWaitingSubText(IWaitDialog? waitDialog, string subText)
        {
            // A null dialog turns this call into a no-op, so callers can pass the dialog through
            // unchecked.
            if (waitDialog == null)
                return;

            waitDialog.SubStatusText = subText;
        }

        /// <summary>
        /// Delete duplicate unit on numbers
        /// </summary>
        /// <returns>Transfer results</returns>
        private TransferResult DeleteDuplicateUnitsByNumber()
        {
            using (DmsRecorder.RecordScope(Reasons.StructureState, OpCodes.UnitMasterDataTransferManagerModule.DeleteDuplicateUnitsByNumber, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                // A separate result is created here, and ExecuteMasterDataTransfer adopts it as
                // the run's result.
                TransferResult result = new TransferResult();

                try
                {
                    UnitPersistenceService.DeleteDuplicateUnitsByNumber();
                    // Succeeded is set only when the persistence call returns normally. On a DMS
                    // failure the result code is left to what the protocol manager sets.
                    result.ResultCode = ResultCode.Succeeded;
                }
                catch (Exception ex)
                {
                    // A DMS failure is protocolled with the duplicate-deletion error key instead
                    // of being thrown, and any other exception propagates to
                    // ExecuteMasterDataTransfer.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.UnitMasterDataTransferManagerModule.DeleteDuplicateUnitsByNumber, Namespace.TraceCategory, result, ex, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_Unit_Delete_Duplicates_Error");
                    else
                        throw;
                }

                return result;
            }
        }

        /// <summary>
        /// Saving unit in DMS Framework
        /// </summary>
        /// <param name="unit">Unit to save</param>
        /// <param name="unitEqualityComparer">Unit Equalaty comparer</param>
        private void SaveUnitToDms(IUnit unit, UnitEqualityComparer unitEqualityComparer)
        {
            using (DmsRecorder.RecordScope(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.SaveUnitToDms, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                Guard.ArgumentNotNull(unit, nameof(unit));
                Guard.ArgumentNotNull(unitEqualityComparer, nameof(unitEqualityComparer));

                // Number is the only key used to match a provider unit to a stored unit.
                int number = unit.Number;

                IUnit? dbunit = UnitPersistenceService.GetUnitByNumber(number);
                
                if (dbunit != null)
                {
                    // EqualsTo with the shared comparer decides whether the stored unit needs an
                    // update. Equal units are only logged and never written.
                    if (!dbunit.EqualsTo(unit,unitEqualityComparer))
                    {
                        SetRelevantData(dbunit, unit);
                        
                        UnitPersistenceService.UpdateUnit(dbunit);
                        DmsRecorder.RecordInformation(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.SaveUnitToDms, Namespace.TraceCategory, "Update unit - Number: '{0}'", number);
                    }
                    else
                        DmsRecorder.RecordInformation(Reasons.Synchronization, OpCodes.UnitMasterDataTransferManagerModule.SaveUnitToDms, Namespace.TraceCategory, "No Update - No change - Number: '{0}'", number);

                    // Returning here keeps an existing unit from also being inserted.
                    return;
                }

                // No stored unit has this number, so a new unit DTO is obtained from the service
                // provider, filled from the source and inserted.
                dbunit = DmsServiceProvider.GetDto<IUnit>();

                SetRelevantData(dbunit, unit);
                UnitPersistenceService.InsertUnit(dbunit);
            }
        }
        
        /// <summary>
        /// Set relevant data
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="source">Source</param>
        private void SetRelevantData(IUnit target, IUnit source)
        {
            using (DmsRecorder.RecordScope(Reasons.StructureState, OpCodes.UnitMasterDataTransferManagerModule.SetRelevantData, traceCategory: Namespace.TraceCategory, senderObj: this))
            {
                Guard.ArgumentNotNull(target, nameof(target));
                Guard.ArgumentNotNull(source, nameof(source));

                // Every update or insert made through this method marks the unit as modified by
                // "transfer" and resets SysIndexState to 0.
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                // Only Number, Name and Guid are copied from the source. Any other property of an
                // existing target keeps its stored value.
                target.Number = source.Number;
                target.Name = source.Name;
                // The stored unit takes over the source's Guid, so a different Guid on the
                // provider side replaces the stored one.
                target.Guid = source.Guid;
            }
        }
    }
}
