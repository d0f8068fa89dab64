/*
 * Which companies (with their structure) a master-data transfer takes: all, or one specific company by GUID.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterCompanies
    {
        public bool NoFilter { get; set; } = true;

        public bool SpecificCompany { get; set; }

        public Guid SearchCompanyGuid { get; set; }
    }
}
