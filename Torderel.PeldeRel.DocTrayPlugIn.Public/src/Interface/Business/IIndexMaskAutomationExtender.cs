// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039); in the namespace 002 imports.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.Extenders;
    using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business.Automation;

    /// <summary>
    /// An automation's extender of the filing masks: it adds archive data from its analysis, restores analysed values into
    /// the mask, gives the regions to highlight in the viewer and hears of selection and archiving.
    /// </summary>
    public interface IIndexMaskAutomationExtender : IExtender
    {
        IDictionary<string, string> GetArchiveData(object trayDocument, Dictionary<string, string> propertyList);

        void RestoreAnalyzerData(Dictionary<string, string> indexDataAsDictionary, string serializedAnalyzerData);

        IList<AutomationGeometry> GetHighligtingGeometriesByKey(string serializedAnalyzerData, IDictionary<string, string> indexData, string key);

        void OnBeforeDocumentArchived(Guid documentGuid, object trayDocument, Dictionary<string, string> propertyList);

        void OnDocumentArchived(Guid documentGuid, object trayDocument, Dictionary<string, string> propertyList);

        void OnBeforeNewDocumentSelected(Guid documentGuid, object trayDocument);

        void OnAfterNewDocumentSelected(Guid documentGuid, object trayDocument);
    }
}
