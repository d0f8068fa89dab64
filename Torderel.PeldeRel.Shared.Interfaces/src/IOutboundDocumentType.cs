/*
 * An outbound document type with number, name and guid. IExtendedTopic uses it as its outbound
 * document type.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IOutboundDocumentType : IDmsBaseDto
    {
        int Number { get; set; }
        string Name { get; set; }
        string Guid { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
