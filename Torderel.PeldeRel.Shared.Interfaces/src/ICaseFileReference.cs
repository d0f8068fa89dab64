/*
 * Reference data of a case file: a number and reference text, separate numeric parts, a rubrum, a
 * register number and a guid.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICaseFileReference : IDmsBaseDto
    {
        string Number { get; set; }
        string Reference { get; set; }
        /// <summary>
        /// CurrentNumber, Year, Location and CompanyLocation are nullable ints, so an absent part
        /// is null rather than 0. Code reading them must check HasValue first.
        /// </summary>
        Nullable<int> CurrentNumber { get; set; }
        Nullable<int> Year { get; set; }
        Nullable<int> Location { get; set; }
        Nullable<int> CompanyLocation { get; set; }
        string NumberReference { get; set; }
        string Rubrum { get; set; }
        string RegisterNumber { get; set; }
        /// <summary>
        /// Guid is a string, not System.Guid, so comparisons are string comparisons and the type
        /// does not check its format.
        /// </summary>
        string Guid { get; set; }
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
