/*
 * An employee of a client, with name, number and guid, and with entry, separation and birth dates.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IEmployee : IDmsBaseDto
    {
        IClient Client { get; set; }

        /// <summary>
        /// The three dates are nullable, so a missing date is null rather than DateTime.MinValue.
        /// </summary>
        Nullable<DateTime> DateOfEntry { get; set; }

        Nullable<DateTime> DateOfSeparation { get; set; }

        Nullable<DateTime> DateOfBirth { get; set; }

        string Name { get; set; }

        string Number { get; set; }

        string Guid { get; set; }

        DateTime SysTimeStamp { get; set; }

        string SysModifyUser { get; set; }

        int SysIndexState { get; set; }

        string SysRowId { get; set; }
    }
}
