/*
 * Declares the contract for checking migration prerequisites. Inspections are run and their
 * results are kept by string key. A requirements report is then built or read from the database,
 * and an overall pass check and reset are offered.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public interface IRequirementsReportWorkItem
    {
        #region Members

        IDictionary<string, RemoteInspection> LastExecutedInspections { get; }

        #endregion

        #region Methods

        RemoteRequirementsReport GetRequirementsReport();

        RemoteRequirementsReport GetRequirementsReportFromDb(bool updateDatapath);

        /// <summary>
        /// T must be a reference type implementing IInspectionExecuter, and the call reports its
        /// outcome as a bool.
        /// </summary>
        bool ExecuteInspection<T>() where T : class, IInspectionExecuter;

        void ExecuteInspectionsAndUpdateRequirementsReport();

        RemoteInspection GetInspection(string key);

        void UpdateRequirementsReport(bool sendMessageToClient);
        /// <summary>
        /// This overload takes an explicit inspections collection rather than none.
        /// </summary>
        void UpdateRequirementsReport(bool sendMessageToClient, RemoteInspectionsCollection inspections);

        void UpdateDataQualityReport();

        void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice);

        void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection);

        bool AreAllRequirementsFulfilled();

        void SetState(RemoteRequirementsState remoteRequirementsState);

        void SetProgress(int progress);

        bool ShouldMailsBeRetrieved();

        bool AreEmaMailsArchived();

        bool SecurityAreasForBoExists();

        #endregion

        void Reset();
    }
}
