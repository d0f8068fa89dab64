// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Presentation
{
    using System;

    /// <summary>The company mask's contracts part: the contract's start and end dates.</summary>
    public interface IContractsExtender
    {
        DateTime? ContractStartDate { get; }

        DateTime? ContractEndDate { get; }
    }
}
