/*
 * An inbound type with a name, guid and Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IInboundType : IDmsBaseDto
    {
        string Name { get; set; }
        /// <summary>
        /// Active is a string rather than a bool, so the interface does not limit it to two values.
        /// Compare IsActive on IAssociationPerson, which is a bool.
        /// </summary>
        string Active { get; set; }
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
