// The document tray plug-in's contract (project's own): the contracts part of the company mask (prefix "ContractsView"). Written from its one caller, 002's
// PanelToIndexDataMapper, which names these members as the index-data keys "<prefix>.<member>" of the company mask's panels.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    using System;

    public interface IContractsView
    {
        string ContractNumber { get; set; }

        DateTime? ContractStartDate { get; set; }

        DateTime? ContractEndDate { get; set; }

        string ContractState { get; set; }

        string ContractPeriod { get; set; }

        string ReminderUser { get; set; }
    }
}
