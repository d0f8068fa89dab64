/*
 * A contract state value that carries only a time stamp and an index state.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyContractState : IDmsBaseDto
    {
        string State {get;set;}
        DateTime SysTimeStamp {get;set;}
        int SysIndexState { get; set; }
    }
}
