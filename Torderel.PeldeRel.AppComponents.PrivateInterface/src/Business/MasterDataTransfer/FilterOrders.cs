/*
 * Which orders a master-data transfer takes: all, those of one year, those changed since the last transfer, those the
 * selected case files or clients reference, or specific ones by year number.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterOrders
    {
        public bool NoFilter { get; set; } = true;

        public bool ChangesSinceLastTransfer { get; set; }

        public int? FilterOrderYear { get; set; }

        public bool ReferencingCaseFile { get; set; }

        public bool ReferencingSelectedCaseFile { get; set; }

        public bool ReferencingClient { get; set; }

        public Guid SearchClientGuid { get; set; }

        public bool ReferencingClientList { get; set; }

        public IList<Guid> SearchClientGuidList { get; set; }

        public bool SpecificOrder { get; set; }

        public string SearchYearNumber { get; set; }

        public bool SpecificOrderList { get; set; }

        public IList<string> SearchYearNumberList { get; set; }
    }
}
