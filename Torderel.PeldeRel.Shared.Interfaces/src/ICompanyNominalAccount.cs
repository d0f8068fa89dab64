/*
 * A nominal account of a client, with account number, description and type, all strings, plus Sys
 * fields but no row id.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyNominalAccount : IDmsBaseDto
    {
        string Identifier { get; set; }
        string AccountNumber { get; set; }
        string AccountDescription { get; set; }
        string Type { get; set; }
        string ClientNumber { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
    }
}
