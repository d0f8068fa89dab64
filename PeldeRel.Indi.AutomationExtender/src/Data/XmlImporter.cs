/*
 * Imports an INDI file in XML form: "<document name>.indi" beside the document holds analyser data
 * as the recognition pipeline serialises it. Its state, error and items are taken into the
 * analyser data of the document. Invalid XML throws (XmlException); a read-only INDI file that is
 * to be deleted throws ReadOnlyException.
 */
namespace PeldeRel.Indi.AutomationExtender.Data
{
    using System.IO;
    using PeldeRel.Indi.AutomationExtender.GlobalConstants;
    using PeldeRel.Indi.Interface.Business;
    using PeldeRel.Indi.Interface.Exceptions;
    using PeldeRel.Recognition.ServiceContracts.Business;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

    public class XmlImporter : IImporter
    {
        public const string Extension = ".indi";

        public bool Import(string path, string fileName, bool deleteIndiFile, AnalyserData analyserData)
        {
            string indiFile = Path.Combine(path ?? string.Empty, fileName + Extension);
            if (!File.Exists(indiFile))
            {
                return false;
            }

            AnalyserData imported = AnalyserDataManager.DeserializeAnalyserData(File.ReadAllText(indiFile), true);
            analyserData.State = imported.State;
            analyserData.Error = imported.Error;
            if (imported.Item != null)
            {
                analyserData.Item.AddRange(imported.Item);
            }

            if (deleteIndiFile)
            {
                Delete(indiFile);
            }

            return true;
        }

        internal static void Delete(string indiFile)
        {
            if ((File.GetAttributes(indiFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                throw new ReadOnlyException(string.Format(ExceptionMessages.ReadOnlyMessage, indiFile));
            }

            File.Delete(indiFile);
        }
    }
}
