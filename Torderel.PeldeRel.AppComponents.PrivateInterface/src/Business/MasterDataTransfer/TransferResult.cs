/*
 * The result of one master-data transfer step: its result code, the warnings and errors the protocol manager recorded,
 * and how many items were read and saved. CheckContinueWorkAllowed says whether the transfer may go on (not after an
 * error or a cancel). AddResult merges another step's outcome into this one (worst code, messages, counts);
 * AddSubResult keeps a preceding step's result beside this one and takes over its code and messages, not its counts.
 * CountTotal and CountSuccessful are the item and save counts under the names the managers and result page use; Text
 * the step's messages (errors, then warnings) as the result page shows them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class TransferResult
    {
        public TransferResult()
        {
        }

        public TransferResult(ResultCode resultCode, int countTotal = 0, int countSuccessful = 0)
        {
            this.ResultCode = resultCode;
            this.SetCounts(countTotal, countSuccessful);
        }

        public ResultCode ResultCode { get; set; } = ResultCode.Ok;

        public List<string> Warnings { get; } = new List<string>();

        public List<string> Errors { get; } = new List<string>();

        public int ItemCount { get; set; }

        public int SaveCount { get; set; }

        public string Text => string.Join(System.Environment.NewLine, this.Errors.Concat(this.Warnings));

        public int CountTotal => this.ItemCount;

        public int CountSuccessful => this.SaveCount;

        public void SetCounts(int countTotal, int countSuccessful)
        {
            this.ItemCount = countTotal;
            this.SaveCount = countSuccessful;
        }

        public List<TransferResult> SubResults { get; } = new List<TransferResult>();

        public void AddResult(TransferResult result)
        {
            this.AddSubResultCode(result);
            this.ItemCount += result.ItemCount;
            this.SaveCount += result.SaveCount;
        }

        public void AddSubResult(TransferResult result)
        {
            this.SubResults.Add(result);
            this.AddSubResultCode(result);
        }

        private void AddSubResultCode(TransferResult result)
        {
            if (result.ResultCode > this.ResultCode)
            {
                this.ResultCode = result.ResultCode;
            }

            this.Warnings.AddRange(result.Warnings);
            this.Errors.AddRange(result.Errors);
        }

        public bool CheckContinueWorkAllowed() => this.ResultCode != ResultCode.Error && this.ResultCode != ResultCode.Canceled && this.ResultCode != ResultCode.SystemError;
    }
}
