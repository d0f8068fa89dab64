/*
 * Declares reads of clerks, units and case files. Single items are fetched by guid, register
 * number or unit number. Lists and package readers accept a CancellationToken, so long reads can
 * stop early. Case files come in four forms: whole, by a list of guids, changed since a date, or
 * active only. Apart from the guid list, these forms return an ICaseFilePackageReader that splits
 * its results into packages of a caller-chosen average size.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface ILawyerDataProvider
    {
        /// <summary>
        /// Returns all <see cref="IClerk"/> where not dropped.
        /// </summary>
        /// <remarks>Unmodified copy of class ClerkDataManager</remarks>
        /// <returns>All Clerks that are not dropped.</returns>
        IEnumerable<IClerk> GetAllClerks(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken);

        /// <summary>
        /// Returns all <see cref="IUnit"/> where not dropped.
        /// </summary>
        /// <remarks>Unmodified copy of class UnitDataManager</remarks>
        /// <returns>All units that are not droped</returns>
        IEnumerable<IUnit> GetAllUnits(CancellationToken cancellationToken);

        /// <summary>
        /// Takes the guid as a string, unlike GetClerkByGuid and GetUnitByGuid, which take a Guid.
        /// </summary>
        ICaseFile GetCaseFileFilterSpecificCaseFileByGuid(string guid);

        ICaseFile GetCaseFileFilterSpecificCaseFileByRegisterNr(string registerNr);


        IEnumerable<ICaseFile> GetCaseFilesHavingGuids(IEnumerable<Guid> caseFileGuidList, CancellationToken cancellationToken);

        ICaseFilePackageReader GetCaseFilesAllAsPackages(int averagePackageSize, CancellationToken cancellationToken);

        ICaseFilePackageReader GetCaseFilesFilterChangedCaseFilesAsPackages(DateTime lastSyncDateTime, int averagePackageSize, CancellationToken cancellationToken);

        ICaseFilePackageReader GetCaseFilesFilterActiveCaseFilesAsPackages(int averagePackageSize, CancellationToken cancellationToken);

        /// <summary>
        /// Takes the same format type as GetAllClerks, so a single clerk and the full list are read
        /// with the same setting.
        /// </summary>
        IClerk GetClerkByGuid(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Guid guid);

        IUnit GetUnitByGuid(Guid guid);

        IUnit GetUnitByNumber(int number);
    }
}
