/*
 * Writes the master-data transfer protocol through the shared protocol component (IDmsProtocolComponent, a text file
 * "Stammdatenübernahme_<date>_<time>.log" in the user configuration folder of the DMS component SpDms) and records each step's outcome in its TransferResult. Texts are
 * the AppComponents resources named by the keys the managers pass (formatted with their arguments, if any).
 */
using System;
using System.Globalization;
using System.Linq;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Every write goes through a protocol component that is fetched from DmsServiceProvider and
    /// initialised lazily, on the first access to Protocol. Until something is written or
    /// ProtocolLocation is read, no protocol exists and Dispose does nothing. Each text is looked
    /// up in ResourceSet through the work item's IResourceDataManager, and the key itself is used
    /// when no text is found. Warning and error methods also update the caller's TransferResult.
    /// The counts set by ProtokollAndSetCounts or ProtokollAndSetCountsSingleTransfer are what a
    /// later Result call prints, so the counts should be set before Result is called.
    /// </summary>
    [Service(typeof(IProtocolMasterDataTransferManager))]
    public sealed class ProtocolMasterDataTransferManager : IProtocolMasterDataTransferManager, IDisposable
    {
        /// <summary>
        /// Every resource lookup in Text uses this resource set, including the words for "warnings"
        /// and "errors" in Result.
        /// </summary>
        private const string ResourceSet = "Torderel.PeldeRel.AppComponents.Resources";
        private readonly WorkItem workItem;
        /// <summary>
        /// The field stays null until the Protocol getter first runs, and only then does Dispose
        /// have something to release.
        /// </summary>
        private IDmsProtocolComponent protocol;

        public ProtocolMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Reading this property initialises the protocol if needed. It combines the store's
        /// Location and Name into one path, and it yields null when the component reports no store.
        /// </summary>
        public string ProtocolLocation
        {
            get
            {
                var store = this.Protocol.GetProtocolStoreInformation();
                return store == null ? null : System.IO.Path.Combine(store.Location, store.Name);
            }
        }

        private IDmsProtocolComponent Protocol
        {
            get
            {
                // This null check runs once per instance. Later calls reuse the same initialised
                // component, so InitializeProtocol is called only once.
                if (this.protocol == null)
                {
                    this.protocol = DmsServiceProvider.GetService<IDmsProtocolComponent>();
                    this.protocol.InitializeProtocol("Stammdatenübernahme", componentId: "SpDms");
                }

                return this.protocol;
            }
        }

        public void HeaderObject(string resourceKey)
        {
            using (DmsRecorder.RecordScope(Reasons.Path, OpCodes.ProtocolMasterDataTransferManagerModule.HeaderObject, resourceKey, Namespace.TraceCategory, this))
            {
                // The 1 fills the same WriteLine argument that the other overload takes from its
                // caller's precedingNewLines.
                this.Protocol.WriteLine(this.Text(resourceKey), 1);
            }
        }

        public void HeaderObject(string resourceKey, int precedingNewLines, params object[] args)
        {
            using (DmsRecorder.RecordScope(Reasons.Path, OpCodes.ProtocolMasterDataTransferManagerModule.HeaderObject, resourceKey, Namespace.TraceCategory, this))
            {
                // With no args, the resource text is written verbatim. With args, it is formatted,
                // and string.Format throws FormatException when the text refers to more arguments
                // than were given.
                this.Protocol.WriteLine(this.Format(resourceKey, args), precedingNewLines);
            }
        }

        public void HeaderObjectText(string text)
        {
            using (DmsRecorder.RecordScope(Reasons.Path, OpCodes.ProtocolMasterDataTransferManagerModule.HeaderObject, text, Namespace.TraceCategory, this))
            {
                // The text is written as given, with no resource lookup. It still uses the
                // HeaderObject trace code.
                this.Protocol.WriteLine(text, 1);
            }
        }

        /// <summary>
        /// The same resolved text goes both to the trace, as information, and to the protocol file.
        /// </summary>
        public void WriteLine(OPCode opCode, string traceCategory, string resourceKey)
        {
            var text = this.Text(resourceKey);
            DmsRecorder.RecordInformation(Reasons.Information, opCode, traceCategory, text);
            this.Protocol.WriteLine(text);
        }

        /// <summary>A warning: the object's name and/or the resource text (formatted with the arguments), with the exception's
        /// message (and its inner exception's, when asked for).</summary>
        public void ProtcolAndResultWarning(OPCode opCode, string traceCategory, TransferResult result, string objectName, string resourceKey = null, Exception exception = null, bool withInnerException = false, params object[] args)
        {
            // Null or empty parts are dropped before joining. For example, objectName "4711" with
            // the text "not saved" gives "4711: not saved", and with no objectName the result is
            // just "not saved". If both parts are missing, the text is empty.
            var text = string.Join(": ", new[] { objectName, resourceKey == null ? null : this.Format(resourceKey, args) }.Where(t => !string.IsNullOrEmpty(t)));
            // The inner exception's message is appended only when the caller asks for it and an
            // inner exception exists. The outer message is added later by
            // ProtcolAndResultWarningObject, so the full line reads "4711: not saved (inner
            // message): outer message".
            if (withInnerException && exception?.InnerException != null)
            {
                text += " (" + exception.InnerException.Message + ")";
            }

            this.ProtcolAndResultWarningObject(opCode, traceCategory, result, exception, text);
        }

        public void ProtcolAndResultWarningObjectRead(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName)
            => this.ProtcolAndResultWarningObject(opCode, traceCategory, result, exception, objectName);

        /// <summary>An error: the resource text (formatted with the arguments), the message given and the exception's.</summary>
        public void ProtcolAndResultError(OPCode opCode, string traceCategory, TransferResult result, Exception exception = null, string resourceKey = null, string innerMessage = null, params object[] args)
        {
            // The error is traced before the text is built. The exception may be null here.
            DmsRecorder.RecordError(Reasons.Error, opCode, traceCategory, exception);
            // The parts are kept in this order and null or empty parts are skipped. For example,
            // the resource text "save failed", innerMessage "X" and the exception message
            // "timeout" give "save failed: X: timeout".
            var text = string.Join(": ", new[] { resourceKey == null ? null : this.Format(resourceKey, args), innerMessage, exception?.Message }.Where(t => !string.IsNullOrEmpty(t)));
            // The code is set to Error unconditionally, so it overrides an earlier Warning. The
            // result must not be null.
            result.ResultCode = ResultCode.Error;
            result.Errors.Add(text);
            this.Protocol.WriteLine(text);
        }

        public void ProtcolAndResultWarningObject(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName)
        {
            DmsRecorder.RecordError(Reasons.Warning, opCode, traceCategory, exception);
            var text = exception == null ? objectName : objectName + ": " + exception.Message;
            // Only Ok is raised to Warning, so a result that already holds Error is never lowered.
            if (result.ResultCode == ResultCode.Ok)
            {
                result.ResultCode = ResultCode.Warning;
            }

            result.Warnings.Add(text);
            this.Protocol.WriteLine(text);
        }

        public void Result(OPCode opCode, string traceCategory, TransferResult result)
        {
            // For example, the code Warning with SaveCount 8, ItemCount 10, 2 warnings and 0
            // errors prints "Warning: 8 / 10, 2 <warnings text>, 0 <errors text>". Numbers are
            // formatted in the current culture.
            var text = string.Format(CultureInfo.CurrentCulture, "{0}: {1} / {2}, {3} {4}, {5} {6}", result.ResultCode, result.SaveCount, result.ItemCount,
                result.Warnings.Count, this.Text("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Warnings"), result.Errors.Count,
                this.Text("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_Errors"));
            DmsRecorder.RecordInformation(Reasons.Information, opCode, traceCategory, text);
            this.Protocol.WriteLine(text);
        }

        public void ProtokollAndSetCounts(OPCode opCode, string traceCategory, TransferResult result, int saveCount, int itemCount, string itemNameResourceKey)
        {
            // The counts are stored in the result before they are written, so a later Result call
            // reports the same values.
            result.SaveCount = saveCount;
            result.ItemCount = itemCount;
            // For example, saveCount 8 and itemCount 10 give "8 / 10 " followed by the resource
            // text for the item name, or by the key itself when no text is found.
            var text = string.Format(CultureInfo.CurrentCulture, "{0} / {1} {2}", saveCount, itemCount, this.Text(itemNameResourceKey));
            DmsRecorder.RecordInformation(Reasons.Information, opCode, traceCategory, text);
            this.Protocol.WriteLine(text);
        }

        public void ProtokollAndSetCountsSingleTransfer(OPCode opCode, string traceCategory, TransferResult result, bool saved, string objectName)
        {
            // A single transfer always counts one item. It logs "1 / 1 name" when the object was
            // saved and "0 / 1 name" when it was not, and it uses objectName directly instead of a
            // resource key.
            result.SaveCount = saved ? 1 : 0;
            result.ItemCount = 1;
            var text = string.Format(CultureInfo.CurrentCulture, "{0} / {1} {2}", result.SaveCount, result.ItemCount, objectName);
            DmsRecorder.RecordInformation(Reasons.Information, opCode, traceCategory, text);
            this.Protocol.WriteLine(text);
        }

        /// <summary>
        /// This disposes the component only when it was created and implements IDisposable. If it
        /// was never created, the call does nothing.
        /// </summary>
        public void Dispose() => (this.protocol as IDisposable)?.Dispose();

        /// <summary>
        /// A null or empty args array skips string.Format, so literal braces in a resource text
        /// cannot cause a FormatException when no arguments are passed.
        /// </summary>
        private string Format(string resourceKey, object[] args)
            => args == null || args.Length == 0 ? this.Text(resourceKey) : string.Format(CultureInfo.CurrentCulture, this.Text(resourceKey), args);

        /// <summary>
        /// The resource manager is fetched from the work item's services on each call. When the
        /// lookup returns null, the key is returned, which keeps every protocol line non-null.
        /// </summary>
        private string Text(string resourceKey)
            => this.workItem.Services.Get<IResourceDataManager>(true).Get<string>(resourceKey, ResourceSet) ?? resourceKey;
    }
}
