/*
 * A training entry of the association context, with a date range, a year, a key and an active
 * flag.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IAssociationTraining : IDmsBaseDto
    {
        string Id { get; set; }
        string ShortName { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        /// <summary>
        /// StartDate, EndDate and Deleted are plain DateTime values, so none of them can be null.
        /// </summary>
        DateTime Deleted { get; set; }
        bool IsActive { get; set; }
        int Year { get; set; }
        string Key { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
