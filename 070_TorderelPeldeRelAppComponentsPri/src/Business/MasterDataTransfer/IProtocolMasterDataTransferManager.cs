/*
 * Writes the master-data transfer's protocol and records each step's outcome in its TransferResult: a header line per
 * transfer (a resource key of the AppComponents resources), errors and warnings (recorded, protocolled, and set on the
 * result), and the counts of items saved out of those read.
 */
using System;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IProtocolMasterDataTransferManager
    {
        void HeaderObject(string resourceKey);

        void ProtcolAndResultError(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string resourceKey);

        void ProtcolAndResultWarningObject(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName);

        void ProtokollAndSetCounts(OPCode opCode, string traceCategory, TransferResult result, int saveCount, int itemCount, string itemNameResourceKey);

        /// <summary>Where the protocol is written (the result page's log link).</summary>
        string ProtocolLocation { get; }
    }
}
