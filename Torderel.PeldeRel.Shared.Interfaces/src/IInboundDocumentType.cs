/*
 * An inbound document type with number, name and guid. IExtendedTopic uses it as its inbound
 * document type.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IInboundDocumentType : IDmsBaseDto
    {
        /// <summary>
        /// FriCheck is a string, so whatever it marks is held as text rather than as a bool.
        /// </summary>
        string FriCheck { get; set; }
        string Name { get; set; }
        int Number { get; set; }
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
