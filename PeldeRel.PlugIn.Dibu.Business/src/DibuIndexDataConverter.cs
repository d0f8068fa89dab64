/*
 * Converts index records into booking data and viewer data, and builds the recognized-text
 * elements that the viewer shows. The viewer data receives this converter as its element builder,
 * so BuildOcrElements runs only when the viewer first asks for elements. The resource manager is
 * fetched from the work item lazily, the first time an element is built. Both Convert methods
 * return null for a null record.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Business.OpCodes;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

namespace PeldeRel.PlugIn.Dibu.Business
{
    [Service(typeof(IDibuIndexDataConverter))]
    public class DibuIndexDataConverter : IDibuIndexDataConverter, IOcrDataBuilder
    {
        [SuppressMessage("Usage", "CA2213:Dispose-Methoden implementieren", Justification = "Kommt vom WorkItem")]
        private readonly System.Lazy<IResourceDataManager> resourceDataManager;

        public DibuIndexDataConverter([ServiceDependency] WorkItem workItem)
        {
            resourceDataManager = new System.Lazy<IResourceDataManager>(() => workItem.Services.Get<IResourceDataManager>(true));
        }

        private IResourceDataManager ResourceDataManager => resourceDataManager.Value;

        public IDocumentData ConvertToDocumentData(DibuIndexData dibuIndexData)
        {
            return dibuIndexData == null ? null : new DocumentData(dibuIndexData);
        }

        public IDibuViewerData ConvertToViewerData(DibuIndexData dibuIndexData)
        {
            // Passing this ties the viewer data to this converter's BuildOcrElements.
            return dibuIndexData == null ? null : new DibuViewerData(dibuIndexData, this);
        }

        /// <summary>
        /// Only TorderelInfo is parsed here, never Stichworte. A null record or blank TorderelInfo
        /// gives an empty list, and so does a missing Belegtyp keyword. Elements reporting IsEmpty
        /// are dropped, so the list holds at most eight entries, in the order they are added.
        /// </summary>
        public IEnumerable<IOcrElement> BuildOcrElements(DibuIndexData dibuIndexData)
        {
            if (string.IsNullOrWhiteSpace(dibuIndexData?.TorderelInfo))
            {
                return new List<OcrElement>();
            }

            DmsRecorder.RecordInformation(Reasons.RealtimeTrace, DibuIndexDataConverterOpCodes.BuildOcrElements, dibuIndexData.TorderelInfo);

            var voucherInfo = new VoucherInfo();
            voucherInfo.Parse(dibuIndexData.TorderelInfo, null);

            var ocrElements = new List<OcrElement>();

            if (ContainsOcrInfos(voucherInfo))
            {
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementBetrag(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementBelegnummer(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementBelegdatum(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementGegenkonto(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementKonto(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementKost1(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementKost2(voucherInfo, ResourceDataManager));
                AddOcrElementIfNotEmpty(ocrElements, new OcrElementBuchungstext(voucherInfo, ResourceDataManager));
            }

            return ocrElements;
        }

        private static bool ContainsOcrInfos(VoucherInfo voucherInfo)
        {
            return voucherInfo.ExistsKeyword(VoucherKeyword.Belegtyp);
        }

        private static void AddOcrElementIfNotEmpty(ICollection<OcrElement> ocrElements, OcrElement newElement)
        {
            if (!newElement.IsEmpty)
            {
                ocrElements.Add(newElement);
            }
        }
    }
}
