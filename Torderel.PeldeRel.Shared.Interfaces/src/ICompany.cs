/*
 * A company with identity, access list and a main indicator, plus the collections of branches,
 * subject groups and cost centres that belong to it.
 */
using System.Collections.Generic;
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompany : IDmsBaseDto
    {
        string Acl { get; set; }
        string Guid { get; set; }
        /// <summary>
        /// Identifier is an int here, while IBranch and ICostCentre use a string Identifier, so the
        /// two kinds of identifier cannot be compared directly.
        /// </summary>
        int Identifier { get; set; }
        string Number { get; set; }
        string Name { get; set; }
        string MainIndicator { get; set; }
        /// <summary>
        /// IBranch and ICostCentre each point back to an ICompany. Going from Branches to Company
        /// leads back to a company, so naive recursive copying or serialising can loop.
        /// </summary>
        IEnumerable<IBranch> Branches { get; set; }
        IEnumerable<ISubjectGroup> SubjectGroups { get; set; }
        IEnumerable<ICostCentre> CostCentres { get; set; }
        /// <summary>
        /// Gets the current time stamp of the current instance in DATABASE.
        /// </summary>
        DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gets the current modified user of the current instance in DATABASE.
        /// </summary>
        string SysModifyUser { get; set; }

        /// <summary>
        /// Gets the record state of the current instance in DATABASE.
        /// </summary>
        int SysIndexState { get; set; }

        /// <summary>
        /// Gets the row id of the current instance in DATABASE.
        /// </summary>
        string SysRowId { get; set; }

    }
}
