/*
 * Which clients a master-data transfer takes: all, those having a performance lawyer, those the selected case files
 * reference, one specific client (by GUID or number) or a list of clients by GUID.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterClients
    {
        public bool NoFilter { get; set; } = true;

        public bool HavingPerformanceLawyer { get; set; }

        public bool ReferencingSelectedCaseFile { get; set; }

        public bool SpecificClient { get; set; }

        public Guid SearchClientGuid { get; set; }

        public string SearchClientNumber { get; set; }

        public bool SpecificClientGuidList { get; set; }

        public IList<Guid> SearchClientGuidList { get; set; }
    }
}
