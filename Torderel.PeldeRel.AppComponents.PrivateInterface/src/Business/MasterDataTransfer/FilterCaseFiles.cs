/*
 * Which case files a master-data transfer takes: all, only the active ones, those changed since the last transfer, or
 * one specific case file (by GUID or register number) or a list of case files by GUID.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterCaseFiles
    {
        public bool NoFilter { get; set; } = true;

        public bool ChangesSinceLastTransfer { get; set; }

        public bool OnlyActiveCaseFiles { get; set; }

        public bool SpecificCaseFile { get; set; }

        public Guid SearchGuid { get; set; }

        public string SearchRegisterNr { get; set; }

        public bool SpecificCaseFileList { get; set; }

        public IList<Guid> SearchGuidList { get; set; }
    }
}
