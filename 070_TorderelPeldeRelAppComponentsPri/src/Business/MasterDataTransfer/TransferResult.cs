/*
 * The result of one master-data transfer step: its result code, the warnings and errors the protocol manager recorded,
 * and how many items were read and saved. CheckContinueWorkAllowed says whether the transfer may go on (not after an
 * error or a cancel).
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class TransferResult
    {
        public ResultCode ResultCode { get; set; } = ResultCode.Ok;

        public List<string> Warnings { get; } = new List<string>();

        public List<string> Errors { get; } = new List<string>();

        public int ItemCount { get; set; }

        public int SaveCount { get; set; }

        public bool CheckContinueWorkAllowed() => this.ResultCode != ResultCode.Error && this.ResultCode != ResultCode.Canceled;
    }
}
