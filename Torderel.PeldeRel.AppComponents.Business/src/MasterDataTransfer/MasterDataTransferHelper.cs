/*
 * Keeps an XML package whose bulk save failed: written as "<name>_<timestamp>.xml" into the temporary folder, the
 * failure and the file's path recorded, so the rows can be looked at after the run.
 */
using System;
using System.Globalization;
using System.IO;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public static class MasterDataTransferHelper
    {
        public static string DumpXml(string name, string xml, Exception exception)
        {
            var file = Path.Combine(Path.GetTempPath(), name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff", CultureInfo.InvariantCulture) + ".xml");
            File.WriteAllText(file, xml ?? string.Empty);
            DmsRecorder.RecordError(Reasons.Error, MasterDataTransferHelperModule.DumpXml, Namespace.TraceCategory, "XML package {0} kept in {1} after: {2}", name, file, exception?.Message);
            return file;
        }
    }
}
