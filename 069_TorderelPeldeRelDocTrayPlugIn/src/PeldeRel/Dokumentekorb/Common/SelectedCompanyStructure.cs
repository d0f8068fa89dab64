// The document tray's data (project's own), written from its caller (117's SddDataAccess reads it from the root work
// item's state "PeldeRel.Dokumentekorb.State.DocTrayGlobals.StateSelectedCompanyBranch"): the company and branch the
// user works for, Guid.Empty where none is chosen.
namespace PeldeRel.Dokumentekorb.Common
{
    using System;

    public class SelectedCompanyStructure
    {
        public Guid Company { get; set; }

        public Guid Branch { get; set; }
    }
}
