/*
 * A person record of the association context, with number, short name, kind, membership flag,
 * street and town, plus Acl and Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IAssociationPerson : IDmsBaseDto
    {
        string Id { get; set; }
        int Number { get; set; }
        string ShortName { get; set; }
        string Kind { get; set; }
        bool IsMember { get; set; }
        string Street { get; set; }
        string Town { get; set; }
        /// <summary>
        /// Deleted is a non-nullable DateTime, so even an entry that was never deleted carries a
        /// date value. IsActive is a separate bool.
        /// </summary>
        DateTime Deleted { get; set; }
        string Acl { get; set; }
        bool IsActive { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
