/*
 * The outcome of a whole master-data transfer run, per kind of master data (company and structures, GUID assignment,
 * clients, orders, case files, profiles and rights), and the path of the protocol written. The managers add their
 * steps' results into the kind they transfer; the wizard's result page reads them.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class DataTransferResult
    {
        public TransferResult CompanyAndStructuresResult { get; set; } = new TransferResult();

        public TransferResult GuidIdAssignmentResult { get; set; } = new TransferResult();

        public TransferResult ClientResult { get; set; } = new TransferResult();

        public TransferResult OrderResult { get; set; } = new TransferResult();

        public TransferResult CaseFileResult { get; set; } = new TransferResult();

        public TransferResult PfbResult { get; set; } = new TransferResult();

        public string ReportPath { get; set; }
    }
}
