/*
 * A DebCred entry of a client, with number, address, responsibility, a differing number and a
 * record type, all strings, plus Sys fields without a row id.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IDebCred : IDmsBaseDto
    {
        string Identifier { get; set; }
        string Name { get; set; }
        string ClientNumber { get; set; }
        string Number { get; set; }
        string City { get; set; }
        string ZipCode { get; set; }
        string Street { get; set; }
        string Responsibility { get; set; }
        string DifferingNumber { get; set; }
        string RecordType { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
    }
}
