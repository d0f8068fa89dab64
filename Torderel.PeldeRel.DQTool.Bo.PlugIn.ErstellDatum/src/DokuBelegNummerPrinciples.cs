/*
 * Annotates each flagged document in place: documents whose DDCName matches get a Retype
 * validation item listing the stored ERSTELL_DATUM as incorrect and DOKU_DATUM as its proposed
 * value. The whole pass runs inside a DmsRecorder scope, which is given the list before it is
 * returned. The caller's list and its documents are changed and handed back, not copied.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ErstellDatum.Business
{
    #region Methoden

    public class DokuBelegNummerPrinciples
    {
        #region Eigenschaften

        private ErstellDatumDataAccess DataAccess { get; }
        #endregion

        #region Konstruktoren

        public DokuBelegNummerPrinciples(ErstellDatumDataAccess dataAccess)
        {
            DataAccess = dataAccess;
        }

        #endregion

        #region Public

        public IList<DQToolDocumentResult> CreateValidationItems(IList<DQToolDocumentResult> issueDocuments)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Security, PrinciplesModule.CreateValidationItems, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                foreach (var issueDocument in issueDocuments)
                {
                    // A fresh item is built for every document, but it is attached only when the
                    // name check below matches, so other documents keep whatever Validation they
                    // already had.
                    var validation = DQToolValidationItem.CreateNewDQToolValidationItem(string.Empty, DQToolValidationType.Retype);

                    #region Einkammerdokumente
                    if (issueDocument.DDCName == "I_KAMMER")
                    {
                        validation.IncorrectData.Add("ERSTELL_DATUM",
                            DQToolPropertyItem.CreatePropertyItem("ERSTELL_DATUM", issueDocument.CustomValues["ERSTELL_DATUM"],
                                showButton: true));
                        // The proposed value is copied as-is from DOKU_DATUM, without parsing it
                        // or comparing it to the stored date.
                        validation.ProposedData.Add("ERSTELL_DATUM", issueDocument.CustomValues["DOKU_DATUM"]);
                        issueDocument.Validation = validation;
                    }
                    #endregion
                }
                scope.SetScopeReturnValue(issueDocuments);
                return issueDocuments;
            }
        }
        #endregion
    }
    #endregion

    #region Enum
    enum IssueType
    {
        None = 0,
        ZeroDokuBelegNummer = 1,
        DuplicateDokuBelegNummer = 2
    }
    #endregion
}
