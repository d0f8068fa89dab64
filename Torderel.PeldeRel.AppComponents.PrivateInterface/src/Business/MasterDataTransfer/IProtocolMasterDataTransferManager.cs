/*
 * Writes the master-data transfer's protocol and records each step's outcome in its TransferResult: a header line per
 * transfer (a resource key of the AppComponents resources, formatted with the arguments given, or a text), plain lines, errors and warnings (recorded, protocolled, and set on the
 * result), and the counts of items saved out of those read.
 */
using System;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public interface IProtocolMasterDataTransferManager
    {
        void HeaderObject(string resourceKey);

        void HeaderObject(string resourceKey, int precedingNewLines, params object[] args);

        void HeaderObjectText(string text);

        void WriteLine(OPCode opCode, string traceCategory, string resourceKey);

        void ProtcolAndResultWarning(OPCode opCode, string traceCategory, TransferResult result, string objectName, string resourceKey = null, Exception exception = null, bool withInnerException = false, params object[] args);

        void ProtcolAndResultWarningObjectRead(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName);

        void ProtcolAndResultError(OPCode opCode, string traceCategory, TransferResult result, Exception exception = null, string resourceKey = null, string innerMessage = null, params object[] args);

        void ProtcolAndResultWarningObject(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName);

        /// <summary>Writes the step's outcome (its result code, counts, warnings and errors) as the closing line.</summary>
        void Result(OPCode opCode, string traceCategory, TransferResult result);

        void ProtokollAndSetCounts(OPCode opCode, string traceCategory, TransferResult result, int saveCount, int itemCount, string itemNameResourceKey);

        void ProtokollAndSetCountsSingleTransfer(OPCode opCode, string traceCategory, TransferResult result, bool saved, string objectName);

        /// <summary>Where the protocol is written (the result page's log link).</summary>
        string ProtocolLocation { get; }
    }
}
