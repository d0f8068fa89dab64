/*
 * The outcome of a whole master-data transfer run, per kind of master data (company and structures, GUID assignment,
 * clients, orders, case files, profiles and rights), and the path of the protocol written. The managers add their
 * steps' results into the kind they transfer; the wizard's result page reads them. A kind nobody added a result to stays
 * None (not part of the run); ResultCode is the worst of the kinds'.
 */
using System.Linq;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class DataTransferResult
    {
        public TransferResult CompanyAndStructuresResult { get; set; } = new TransferResult(ResultCode.None);

        public TransferResult GuidIdAssignmentResult { get; set; } = new TransferResult(ResultCode.None);

        public TransferResult ClientResult { get; set; } = new TransferResult(ResultCode.None);

        public TransferResult OrderResult { get; set; } = new TransferResult(ResultCode.None);

        public TransferResult CaseFileResult { get; set; } = new TransferResult(ResultCode.None);

        public TransferResult PfbResult { get; set; } = new TransferResult(ResultCode.None);

        public string ReportPath { get; set; }

        public ResultCode ResultCode
            => new[] { this.CompanyAndStructuresResult, this.GuidIdAssignmentResult, this.ClientResult, this.OrderResult, this.CaseFileResult, this.PfbResult }
                .Where(r => r != null).Select(r => r.ResultCode).DefaultIfEmpty(ResultCode.None).Max();
    }
}
