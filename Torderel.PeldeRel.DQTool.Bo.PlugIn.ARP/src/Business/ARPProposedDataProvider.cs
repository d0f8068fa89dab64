/*
 * Fills a document result's proposed values from the ids the user chose in the correction
 * controls. Each chosen id is kept and paired with its description, which the shared layer access
 * looks up by id. ARPPrinciples hands ProvideProposedData to every issue document as its proposed
 * data callback.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Business
{
    public class ARPProposedDataProvider
    {
        private ARPSharedLayerAccess SharedLayerAccess { get; set; }

        public ARPProposedDataProvider(ARPSharedLayerAccess sharedLayerAccess)
        {
            SharedLayerAccess = sharedLayerAccess;
        }

        /// <summary>
        /// Clears earlier proposals first, so each call replaces the whole proposed set instead of
        /// adding to it.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ARPPropesedDataProviderModule.ProvideProposedData))
            {
                doc.Validation.ProposedData.Clear();
                // The area and folder ids are read without a presence check, so filledControls
                // must contain both keys.
                doc.Validation.ProposedData.Add("ARP_BEREICH_ID", filledControls["ARP_BEREICH_ID"]);
                doc.Validation.ProposedData.Add("ARP_BEREICH_BEZ",
                    SharedLayerAccess.GetBereichBezById(filledControls["ARP_BEREICH_ID"]));
                doc.Validation.ProposedData.Add("ARP_ORDNER_ID", filledControls["ARP_ORDNER_ID"]);
                doc.Validation.ProposedData.Add("ARP_ORDNER_BEZ",
                    SharedLayerAccess.GetOrdnerBezById(filledControls["ARP_ORDNER_ID"]));
                // The register is optional. With no register id, the proposal stores id "0" and an
                // empty description, so all six keys are always present.
                if (filledControls.ContainsKey("ARP_REGISTER_ID"))
                {
                    doc.Validation.ProposedData.Add("ARP_REGISTER_ID", filledControls["ARP_REGISTER_ID"]);
                    doc.Validation.ProposedData.Add("ARP_REGISTER_BEZ",
                        SharedLayerAccess.GetRegisterBezById(filledControls["ARP_REGISTER_ID"]));
                }
                else
                {
                    doc.Validation.ProposedData.Add("ARP_REGISTER_ID", "0");
                    doc.Validation.ProposedData.Add("ARP_REGISTER_BEZ", "");
                }
            }
        }
    }
}
