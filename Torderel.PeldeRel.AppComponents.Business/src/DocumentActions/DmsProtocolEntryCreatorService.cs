/*
 * Builds protocol entries that record a document's old and new property values, and turns data
 * access exceptions into protocol message text. Two lookup tables map a document context key
 * (I_ARCHIV, I_BELEG, I_KAMMER, I_EMAIL) to a fill routine. One table fills the entry from a
 * loaded IDmsDocument. The other returns the names of the properties to read from a native
 * document handle, and the service then reads those values through IDmsDocumentPropertyAccess.
 * Both tables are built lazily on first use and then shared by all later calls on the instance.
 * Exception messages follow whichever error code the exception carries, and a volume number
 * decoded from hex runs in the error text is appended where it helps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;

using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.AppComponents.Interfaces.DocumentActions;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Data;

using Torderel.Framework.PlugInModel;

namespace Torderel.PeldeRel.AppComponents.Business.DocumentActions
{
    /// <summary>
    /// Registered as the IDmsProtocolEntryCreatorService implementation; the only state is the two
    /// lazily built strategy tables, which never change once set.
    /// </summary>
    [Service(typeof(IDmsProtocolEntryCreatorService))]
    public class DmsProtocolEntryCreatorService : IDmsProtocolEntryCreatorService
    {
        /// <summary>
        /// Maps a context key to the routine that fills an entry from a loaded document; null until
        /// FillDataqualityInfoStrategies first runs.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>> _fillDataqualityInfoStrategy;
        /// <summary>
        /// Maps a context key to a routine returning empty-valued property names for native reads;
        /// null until NativeFillDataqualityInfoStrategies first runs.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Func<string, IDictionary<string, string>>>> _nativeFillDataqualityInfoStrategy;

        /// <summary>
        /// Gets a fresh DTO and lets the strategy for documentContext fill every field; an unknown
        /// context throws from ExecuteDataqualityStrategy before anything is returned.
        /// </summary>
        public IDataQualityInfo PrepareProtocolEntryForDocuments(IDmsDocument dmsDocument, string documentContext)
        {
            IDataQualityInfo dataQualityInfo = DmsServiceProvider.GetDto<IDataQualityInfo>();

            this.ExecuteDataqualityStrategy(dmsDocument, dataQualityInfo, documentContext);

            return dataQualityInfo;
        }

        /// <summary>
        /// Fills an entry for a document known only by its xhDoc handle. An unknown context is not
        /// an error here: the property map stays empty, no properties are read, XxSysId becomes 0,
        /// and only the XHDOC pair ends up in both dictionaries.
        /// </summary>
        public IDataQualityInfo PrepareProtocolEntryForNativeDocumentsDirectly(string documentContext, string xhDoc)
        {
            IDataQualityInfo dataQualityInfo = DmsServiceProvider.GetDto<IDataQualityInfo>();
            var saperionPropertyAccess = DmsServiceProvider.GetService<IDmsDocumentPropertyAccess>();
            // Each call gets a new dictionary whose keys say which properties to read and whose
            // values start empty; GetPropertiesFromNativeDocument fills them in.
            IDictionary<string, string> properties = this.NativeExecuteDataqualityStrategy(documentContext, xhDoc);

            dataQualityInfo.ModifyDate = DateTime.Now;
            dataQualityInfo.PlugInId = 0;
            dataQualityInfo.State = Convert.ToInt16(DmsDataQualityInfoState.Update);

            // Skipped for an unknown context, so the native document is not touched when there is
            // nothing to read.
            if(properties.Count > 0)
                saperionPropertyAccess.GetPropertiesFromNativeDocument(xhDoc, ref properties);

            // The same handle goes into both sides, because the native path has no separate before
            // and after state.
            dataQualityInfo.NewValuesDictionary.Add("XHDOC", xhDoc);
            dataQualityInfo.OldValuesDictionary.Add("XHDOC", xhDoc);

            // XXSYSID moves into the typed XxSysId field. It is removed from the map so the copy
            // loop below does not also put it into the value dictionaries.
            if (properties.TryGetValue("XXSYSID", out string xxSysIdValue) && !string.IsNullOrEmpty(xxSysIdValue))
            {
                // A value that does not parse, such as "12a", leaves outXxSysId at 0, so XxSysId
                // becomes 0, the same as a missing key.
                int.TryParse(xxSysIdValue, out int outXxSysId);
                dataQualityInfo.XxSysId = outXxSysId;
                properties.Remove("XXSYSID");
            }
            else
            {
                dataQualityInfo.XxSysId = 0;
            }
            
           // Old and new receive identical values, because only the current stored state can be
           // read from the native document.
           foreach (KeyValuePair<string, string> attribute in properties)
            {
                dataQualityInfo.NewValuesDictionary.Add(attribute);
                dataQualityInfo.OldValuesDictionary.Add(attribute);
            }

            return dataQualityInfo;
        }

        /// <summary>
        /// Only DmsDataAccessException gets special wording; any other exception type yields its
        /// plain Message.
        /// </summary>
        public string CreateProtocolMessageByException(Exception exception)
        {
            DmsDataAccessException dataAccessException = exception as DmsDataAccessException;

            if (dataAccessException == null)
            {
                return exception.Message;
            }

            return ProtocolMessageByDataAccessException(dataAccessException);
        }

        /// <summary>
        /// The two checks are not exclusive. When both ErrorCode and LastError are nonzero, the
        /// LastError text overwrites the first, so LastError wins. When both are zero, the result
        /// is an empty string.
        /// </summary>
        private string ProtocolMessageByDataAccessException(DmsDataAccessException dataAccessException)
        {
            string messageforProtocol = string.Empty;

            if (dataAccessException.ErrorCode != 0)
            {
                messageforProtocol = Message(dataAccessException);
            }

            if (dataAccessException.LastError != 0)
            {
                messageforProtocol = SaperionMessage(dataAccessException);
            }    

            return messageforProtocol;
        }

        /// <summary>
        /// Builds a German message from LastError, AdditionalData and LastErrorText. AdditionalData
        /// appears as the document's UNIQUE_DOK_ID in every branch except the first. The volume
        /// hint is computed up front even though the first branch does not use it.
        /// </summary>
        private string SaperionMessage(DmsDataAccessException dataAccessException)
        {
            string messageforProtocol;
            string potentialErrorVolumne = GetVolumeIdFromMessage(dataAccessException.LastErrorText);

            switch (dataAccessException.LastError)
            {
                // The only branch that omits the volume hint; it labels AdditionalData as general
                // extra information rather than as a document id.
                case 663:
                    messageforProtocol = $"Für das Dokument darf keine Revision erzeugt werden (FFETS-Problem) - Es werden nur die Indextabellen aktualisiert\n" +
                                         $"Zusätzliche Informationen: {dataAccessException.AdditionalData}\n" +
                                         $"Fehlerinformationen: {dataAccessException.LastErrorText}";
                    break;

                case 1475:
                    messageforProtocol = $"Ein zu löschendes Element ist kein gültiges Root-Dokument.\n" +
                                         $"Beim endgültigen Löschen des DMS-Dokuments mit der UNIQUE_DOK_ID '{dataAccessException.AdditionalData}' ist ein Fehler aufgetreten.\n" +
                                         $"Zusätzliche Fehlerinformationen: {dataAccessException.LastErrorText}\n{potentialErrorVolumne}";
                    break;

                case 1594:
                    messageforProtocol = $"Es konnten nicht alle Revisionen erfolgreich gelöscht werden.\n" +
                                         $"Beim endgültigen Löschen des DMS-Dokuments mit der UNIQUE_DOK_ID '{dataAccessException.AdditionalData}' ist ein Fehler aufgetreten.\n" +
                                         $"Zusätzliche Fehlerinformationen: {dataAccessException.LastErrorText}\n{potentialErrorVolumne}";
                    break;

                case 1595:
                    messageforProtocol = $"Es konnten nicht alle Revisionen geladen werden.\n" +
                                         $"Beim endgültigen Löschen des DMS-Dokuments mit der UNIQUE_DOK_ID '{dataAccessException.AdditionalData}' ist ein Fehler aufgetreten.\n" +
                                         $"Zusätzliche Fehlerinformationen: {dataAccessException.LastErrorText}\n{potentialErrorVolumne}";
                    break;

                case 1596:
                    messageforProtocol = $"Mindestens ein Medium ist schreibgeschützt.\n" +
                                         $"Beim endgültigen Löschen des DMS-Dokuments mit der UNIQUE_DOK_ID '{dataAccessException.AdditionalData}' ist ein Fehler aufgetreten.\n" +
                                         $"Zusätzliche Fehlerinformationen: {dataAccessException.LastErrorText}\n{potentialErrorVolumne}";
                    break;

                // Any other LastError still produces a message that shows the raw error text,
                // reports an unknown error during the final delete, and adds the volume hint.
                default:
                    messageforProtocol = $"Fehlerinformationen: {dataAccessException.LastErrorText}\n" +
                                         $"Beim endgültigen Löschen des DMS-Dokuments mit der UNIQUE_DOK_ID '{dataAccessException.AdditionalData}' ist ein unbekannter Fehler aufgetreten.\n{potentialErrorVolumne}";
                    break;
            }

            return messageforProtocol;
        }

        /// <summary>
        /// Handles the ErrorCode side. Two known codes append a German sentence to the exception's
        /// own message, and any other code passes the message through unchanged.
        /// </summary>
        private string Message(DmsDataAccessException dataAccessException)
        {
            string messageforProtocol;

            switch (dataAccessException.ErrorCode)
            {
                case (int)bdmsErrorCode.bdmsErrorCurTxAbort:
                    messageforProtocol = $"{dataAccessException.Message}\nBeim Verschieben des Dokuments in den Papierkorb ist ein Fehler aufgetreten.";
                    break;

                case (int)bdmsErrorCode.BDMS_SC_WDMS_OP_RESTORE_PURGE_DELETE_DOCUMENT_PARTIALLY:
                    messageforProtocol = $"{dataAccessException.Message}\nForcePurge-Fehlermeldung unterdrückt, Dokument soweit möglich gelöscht.";
                    break;

                 default:
                    messageforProtocol = dataAccessException.Message;
                    break;
            }

            return messageforProtocol;
        }

        /// <summary>
        /// Finds every run of 44 uppercase hex digits in the text and turns eight of its digits,
        /// starting at offset 20, into a volume number. The result is "Potentieller Fehler auf
        /// Medium" followed by each number, each preceded by a space, or an empty string when no
        /// run matches.
        /// </summary>
        private string GetVolumeIdFromMessage(string message)
        {
            string potentialErrorVolumne = string.Empty;
            // Only uppercase A-F match, and matches do not overlap: a run of 50 hex digits yields
            // one match for its first 44.
            Regex regex = new Regex(@"([0-9A-F]{44})");

            foreach (Match match in regex.Matches(message))
            {
                string matchedGuid = match.Value;
                // The 8 hex digits make 4 bytes, enough for one Int32.
                matchedGuid = matchedGuid.Substring(20, 8);
                byte[] byteGuid = new byte[matchedGuid.Length / 2];

                // The loop reads pairs from the end of the string and stores them front to back,
                // and the Reverse below undoes that, so the net byte order is the text order. For
                // example, "2A000000" becomes bytes 2A 00 00 00, and on a little-endian machine
                // BitConverter reads that as 42. When the last pair is 80 or higher, the number
                // comes out negative.
                for (int i = 0; i < matchedGuid.Length; i += 2)
                {
                    byteGuid[i / 2] = Convert.ToByte(matchedGuid.Substring(matchedGuid.Length - (i + 2), 2), 16);
                }

                Array.Reverse(byteGuid);
                int volumeId = BitConverter.ToInt32(byteGuid, 0);
                // Several matches produce several numbers, for example " 42 7", which become
                // "Medium 42 7".
                potentialErrorVolumne += $" {volumeId}";
            }

            // The prefix is added only when at least one run matched, so text without any hex run
            // adds nothing to the message.
            if (!string.IsNullOrEmpty(potentialErrorVolumne))
            {
                potentialErrorVolumne = $"Potentieller Fehler auf Medium{potentialErrorVolumne}";
            }

            return potentialErrorVolumne;
        }

        #region fill dataquality for document Contexts I_ARCHIV, I_BELEG, I_KAMMER or I_EMAIL

        /// <summary>
        /// Runs the first strategy whose key equals documentContext. The comparison is ordinal and
        /// case-sensitive, so "i_archiv" or null finds nothing and throws
        /// DmsAppComponentsBusinessException.
        /// </summary>
        private void ExecuteDataqualityStrategy(IDmsDocument document, IDataQualityInfo dataQualityInfo,
            string documentContext)
        {
            bool founded = false;

            foreach (KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>> pair in this
                .FillDataqualityInfoStrategies)
            {
                if (pair.Key != documentContext) continue;
                founded = true;
                pair.Value.Invoke(document, dataQualityInfo);
                break;
            }

            if (founded == false)
            {
                throw new DmsAppComponentsBusinessException(
                    $"NO strategy defined for key {documentContext}!");
            }
        }

        /// <summary>
        /// Builds the context-to-routine table once per instance. The null check skips the
        /// initializer call after first use. EnsureInitialized keeps a single list even if two
        /// threads race, though each of them may run the factory.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>> FillDataqualityInfoStrategies
        {
            get
            {
                if (this._fillDataqualityInfoStrategy == null)
                {
                    LazyInitializer.EnsureInitialized(ref this._fillDataqualityInfoStrategy,
                        () =>
                            new List<KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>>(new[]
                                {
                                    new KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>("I_ARCHIV",
                                        this.FillDataqualityForDocuments),

                                    new KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>("I_BELEG",
                                        this.FillDataqualityForRecords),

                                    new KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>("I_KAMMER",
                                        this.FillDataqualityForAssociation),

                                    new KeyValuePair<string, Action<IDmsDocument, IDataQualityInfo>>("I_EMAIL",
                                        this.FillDataqualityForMail)
                                }
                            ));
                }

                return this._fillDataqualityInfoStrategy;
            }
        }

        /// <summary>
        /// Fills the entry for I_EMAIL. Old values also hold the identifiers UNIQUE_DOK_ID, XHDOC
        /// and SYSMODIFYUSER, while new values hold only the mail fields. Both sides read the same
        /// current property values, so each field appears twice with the same value.
        /// </summary>
        private void FillDataqualityForMail(IDmsDocument dmsDocument, IDataQualityInfo dataQualityInfo)
        {
            // These four header fields are set the same way in every document strategy: the
            // current time, plug-in id 0, the document's XxSysId, and the Update state.
            dataQualityInfo.ModifyDate = DateTime.Now;
            dataQualityInfo.PlugInId = 0;
            dataQualityInfo.XxSysId = dmsDocument.XxSysId;
            dataQualityInfo.State = Convert.ToInt16(DmsDataQualityInfoState.Update);

            // The key names are the document property names, and this set differs from the other
            // contexts; for example, there is no USER_MODIFYUSER here.
            dataQualityInfo.OldValuesDictionary.Add("UNIQUE_DOK_ID", dmsDocument.UniqueDocId);
            dataQualityInfo.OldValuesDictionary.Add("XHDOC", dmsDocument.XhDoc);
            dataQualityInfo.OldValuesDictionary.Add("SYSMODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("SYSMODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("DOKU_NR", dmsDocument.Properties.GetPropertyValue("DOKU_NR"));
            dataQualityInfo.OldValuesDictionary.Add("SUBJECT", dmsDocument.Properties.GetPropertyValue("SUBJECT"));
            dataQualityInfo.OldValuesDictionary.Add("PARENTFOLDER",
                dmsDocument.Properties.GetPropertyValue("PARENTFOLDER"));
            dataQualityInfo.OldValuesDictionary.Add("RECEIVED", dmsDocument.Properties.GetPropertyValue("RECEIVED"));
            dataQualityInfo.OldValuesDictionary.Add("USERDISPLAYNAME",
                dmsDocument.Properties.GetPropertyValue("USERDISPLAYNAME"));
            dataQualityInfo.OldValuesDictionary.Add("USEREMAILADRESS",
                dmsDocument.Properties.GetPropertyValue("USEREMAILADRESS"));
            dataQualityInfo.OldValuesDictionary.Add("SYSELMID", dmsDocument.Properties.GetPropertyValue("SYSELMID"));
            dataQualityInfo.OldValuesDictionary.Add("ATTACHMENTNAMES",
                dmsDocument.Properties.GetPropertyValue("ATTACHMENTNAMES"));
            dataQualityInfo.OldValuesDictionary.Add("NICESENDER", dmsDocument.Properties.GetPropertyValue("NICESENDER"));
            dataQualityInfo.OldValuesDictionary.Add("XTO", dmsDocument.Properties.GetPropertyValue("XTO"));
            dataQualityInfo.OldValuesDictionary.Add("XCC", dmsDocument.Properties.GetPropertyValue("XCC"));

            dataQualityInfo.NewValuesDictionary.Add("DOKU_NR", dmsDocument.Properties.GetPropertyValue("DOKU_NR"));
            dataQualityInfo.NewValuesDictionary.Add("SUBJECT", dmsDocument.Properties.GetPropertyValue("SUBJECT"));
            dataQualityInfo.NewValuesDictionary.Add("PARENTFOLDER",
                dmsDocument.Properties.GetPropertyValue("PARENTFOLDER"));
            dataQualityInfo.NewValuesDictionary.Add("RECEIVED", dmsDocument.Properties.GetPropertyValue("RECEIVED"));
            dataQualityInfo.NewValuesDictionary.Add("USERDISPLAYNAME",
                dmsDocument.Properties.GetPropertyValue("USERDISPLAYNAME"));
            dataQualityInfo.NewValuesDictionary.Add("USEREMAILADRESS",
                dmsDocument.Properties.GetPropertyValue("USEREMAILADRESS"));
            dataQualityInfo.NewValuesDictionary.Add("SYSELMID", dmsDocument.Properties.GetPropertyValue("SYSELMID"));
            dataQualityInfo.NewValuesDictionary.Add("ATTACHMENTNAMES",
                dmsDocument.Properties.GetPropertyValue("ATTACHMENTNAMES"));
            dataQualityInfo.NewValuesDictionary.Add("NICESENDER", dmsDocument.Properties.GetPropertyValue("NICESENDER"));
            dataQualityInfo.NewValuesDictionary.Add("XTO", dmsDocument.Properties.GetPropertyValue("XTO"));
            dataQualityInfo.NewValuesDictionary.Add("XCC", dmsDocument.Properties.GetPropertyValue("XCC"));
        }

        /// <summary>
        /// Fills the entry for I_ARCHIV: identifiers plus both modify-user fields on the old side
        /// only, and the document number, client, subject, order and case fields on both sides.
        /// </summary>
        private void FillDataqualityForDocuments(IDmsDocument dmsDocument, IDataQualityInfo dataQualityInfo)
        {
            dataQualityInfo.ModifyDate = DateTime.Now;
            dataQualityInfo.PlugInId = 0;
            dataQualityInfo.XxSysId = dmsDocument.XxSysId;
            dataQualityInfo.State = Convert.ToInt16(DmsDataQualityInfoState.Update);

            dataQualityInfo.OldValuesDictionary.Add("UNIQUE_DOK_ID", dmsDocument.UniqueDocId);
            dataQualityInfo.OldValuesDictionary.Add("XHDOC", dmsDocument.XhDoc);
            dataQualityInfo.OldValuesDictionary.Add("USER_MODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("USER_MODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("SYSMODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("SYSMODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("DOKU_NR", dmsDocument.Properties.GetPropertyValue("DOKU_NR"));
            dataQualityInfo.OldValuesDictionary.Add("MANDANT_NR", dmsDocument.Properties.GetPropertyValue("MANDANT_NR"));
            dataQualityInfo.OldValuesDictionary.Add("MANDANT_BEZ",
                dmsDocument.Properties.GetPropertyValue("MANDANT_BEZ"));
            dataQualityInfo.OldValuesDictionary.Add("BETREFF", dmsDocument.Properties.GetPropertyValue("BETREFF"));
            dataQualityInfo.OldValuesDictionary.Add("AUFTRAG_AJ_NR",
                dmsDocument.Properties.GetPropertyValue("AUFTRAG_AJ_NR"));
            dataQualityInfo.OldValuesDictionary.Add("AUFTRAG_BEZ", dmsDocument.Properties.GetPropertyValue("AUFTRAG_BEZ"));
            dataQualityInfo.OldValuesDictionary.Add("RA_AKTEN_NR", dmsDocument.Properties.GetPropertyValue("RA_AKTEN_NR"));
            dataQualityInfo.OldValuesDictionary.Add("RA_RUBRUM", dmsDocument.Properties.GetPropertyValue("RA_RUBRUM"));

            dataQualityInfo.NewValuesDictionary.Add("DOKU_NR", dmsDocument.Properties.GetPropertyValue("DOKU_NR"));
            dataQualityInfo.NewValuesDictionary.Add("MANDANT_NR", dmsDocument.Properties.GetPropertyValue("MANDANT_NR"));
            dataQualityInfo.NewValuesDictionary.Add("MANDANT_BEZ",
                dmsDocument.Properties.GetPropertyValue("MANDANT_BEZ"));
            dataQualityInfo.NewValuesDictionary.Add("BETREFF", dmsDocument.Properties.GetPropertyValue("BETREFF"));
            dataQualityInfo.NewValuesDictionary.Add("AUFTRAG_AJ_NR",
                dmsDocument.Properties.GetPropertyValue("AUFTRAG_AJ_NR"));
            dataQualityInfo.NewValuesDictionary.Add("AUFTRAG_BEZ", dmsDocument.Properties.GetPropertyValue("AUFTRAG_BEZ"));
            dataQualityInfo.NewValuesDictionary.Add("RA_AKTEN_NR", dmsDocument.Properties.GetPropertyValue("RA_AKTEN_NR"));
            dataQualityInfo.NewValuesDictionary.Add("RA_RUBRUM", dmsDocument.Properties.GetPropertyValue("RA_RUBRUM"));
        }

        /// <summary>
        /// Fills the entry for I_BELEG with the record number, client and booking text on both
        /// sides, and identifiers plus modify users on the old side only.
        /// </summary>
        private void FillDataqualityForRecords(IDmsDocument dmsDocument, IDataQualityInfo dataQualityInfo)
        {
            dataQualityInfo.ModifyDate = DateTime.Now;
            dataQualityInfo.PlugInId = 0;
            dataQualityInfo.XxSysId = dmsDocument.XxSysId;
            dataQualityInfo.State = Convert.ToInt16(DmsDataQualityInfoState.Update);

            dataQualityInfo.OldValuesDictionary.Add("UNIQUE_DOK_ID", dmsDocument.UniqueDocId);
            dataQualityInfo.OldValuesDictionary.Add("XHDOC", dmsDocument.XhDoc);
            dataQualityInfo.OldValuesDictionary.Add("USER_MODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("USER_MODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("SYSMODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("SYSMODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("BELEG_NR", dmsDocument.Properties.GetPropertyValue("BELEG_NR"));
            dataQualityInfo.OldValuesDictionary.Add("MANDANT_NR", dmsDocument.Properties.GetPropertyValue("MANDANT_NR"));
            dataQualityInfo.OldValuesDictionary.Add("MANDANT_BEZ",
                dmsDocument.Properties.GetPropertyValue("MANDANT_BEZ"));
            dataQualityInfo.OldValuesDictionary.Add("BUCHUNGSTEXT",
                dmsDocument.Properties.GetPropertyValue("BUCHUNGSTEXT"));

            dataQualityInfo.NewValuesDictionary.Add("BELEG_NR", dmsDocument.Properties.GetPropertyValue("BELEG_NR"));
            dataQualityInfo.NewValuesDictionary.Add("MANDANT_NR", dmsDocument.Properties.GetPropertyValue("MANDANT_NR"));
            dataQualityInfo.NewValuesDictionary.Add("MANDANT_BEZ",
                dmsDocument.Properties.GetPropertyValue("MANDANT_BEZ"));
            dataQualityInfo.NewValuesDictionary.Add("BUCHUNGSTEXT",
                dmsDocument.Properties.GetPropertyValue("BUCHUNGSTEXT"));
        }

        /// <summary>
        /// Fills the entry for I_KAMMER. Unlike the other strategies it adds only to
        /// OldValuesDictionary, so the new side keeps whatever the DTO started with.
        /// </summary>
        private void FillDataqualityForAssociation(IDmsDocument dmsDocument, IDataQualityInfo dataQualityInfo)
        {
            dataQualityInfo.ModifyDate = DateTime.Now;
            dataQualityInfo.PlugInId = 0;
            dataQualityInfo.XxSysId = dmsDocument.XxSysId;
            dataQualityInfo.State = Convert.ToInt16(DmsDataQualityInfoState.Update);

            dataQualityInfo.OldValuesDictionary.Add("UNIQUE_DOK_ID", dmsDocument.UniqueDocId);
            dataQualityInfo.OldValuesDictionary.Add("XHDOC", dmsDocument.XhDoc);
            dataQualityInfo.OldValuesDictionary.Add("USER_MODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("USER_MODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("SYSMODIFYUSER",
                dmsDocument.Properties.GetPropertyValue("SYSMODIFYUSER"));
            dataQualityInfo.OldValuesDictionary.Add("DOKU_NR", dmsDocument.Properties.GetPropertyValue("DOKU_NR"));
            dataQualityInfo.OldValuesDictionary.Add("BETREFF", dmsDocument.Properties.GetPropertyValue("BETREFF"));
            dataQualityInfo.OldValuesDictionary.Add("PERSON_Kennummer",
                dmsDocument.Properties.GetPropertyValue("PERSON_Kennummer"));
            dataQualityInfo.OldValuesDictionary.Add("PERSON_Kurzname",
                dmsDocument.Properties.GetPropertyValue("PERSON_Kurzname"));
            dataQualityInfo.OldValuesDictionary.Add("AKTENZEICHEN",
                dmsDocument.Properties.GetPropertyValue("AKTENZEICHEN"));
            dataQualityInfo.OldValuesDictionary.Add("LEHRGANG_ID", dmsDocument.Properties.GetPropertyValue("LEHRGANG_ID"));
            dataQualityInfo.OldValuesDictionary.Add("LEHRGANG_KURZNAME",
                dmsDocument.Properties.GetPropertyValue("LEHRGANG_KURZNAME"));
        }

        #endregion

        #region native dqinfo

        /// <summary>
        /// Returns the property-name map from the strategy matching documentContext. When no key
        /// matches it returns an empty dictionary instead of throwing, and the caller then skips
        /// reading properties.
        /// </summary>
        private IDictionary<string, string> NativeExecuteDataqualityStrategy(string documentContext, string xhDoc)
        {
            IDictionary<string, string> nativeAttributes = new Dictionary<string, string>();

            foreach (KeyValuePair<string, Func<string, IDictionary<string, string>>> pair in this
                .NativeFillDataqualityInfoStrategies)
            {
                if (pair.Key != documentContext) continue;
                nativeAttributes = pair.Value.Invoke(xhDoc);
                break;
            }

            return nativeAttributes;
        }

        /// <summary>
        /// Same lazy, once-per-instance construction as FillDataqualityInfoStrategies, keyed by the
        /// same four context strings.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Func<string, IDictionary<string, string>>>>
            NativeFillDataqualityInfoStrategies
        {
            get
            {
                if (this._nativeFillDataqualityInfoStrategy == null)
                {
                    LazyInitializer.EnsureInitialized(ref this._nativeFillDataqualityInfoStrategy,
                        () =>
                            new List<KeyValuePair<string, Func<string, IDictionary<string, string>>>>(new[]
                                {
                                    new KeyValuePair<string, Func<string, IDictionary<string, string>>>("I_ARCHIV",
                                        this.NativeFillDataqualityForDocuments),

                                    new KeyValuePair<string, Func<string, IDictionary<string, string>>>("I_BELEG",
                                        this.NativeFillDataqualityForRecords),

                                    new KeyValuePair<string, Func<string, IDictionary<string, string>>>("I_KAMMER",
                                        this.NativeFillDataQualityForAssociation),

                                    new KeyValuePair<string, Func<string, IDictionary<string, string>>>("I_EMAIL",
                                        this.NativeFillDataQualityForEma)
                                }
                            ));
                }

                return this._nativeFillDataqualityInfoStrategy;
            }
        }

        /// <summary>
        /// Returns a new dictionary on every call, so filling it in for one document never leaks
        /// values into the next. The values are empty placeholders for the property read to fill.
        /// XXSYSID is included so the caller can copy it into XxSysId.
        /// </summary>
        private IDictionary<string, string> NativeFillDataqualityForDocuments(string xhdoc)
        {
            Dictionary<string, string> nativeAttributes = new Dictionary<string, string>
            {
                { "DOKU_NR", string.Empty },
                { "UNIQUE_DOK_ID", string.Empty },
                { "USER_MODIFYUSER", string.Empty },
                { "SYSMODIFYUSER", string.Empty },
                { "XXSYSID", string.Empty }
            };

            return nativeAttributes;
        }

        /// <summary>
        /// I_BELEG reads BELEG_NR where the other contexts read DOKU_NR; the remaining keys are the
        /// same as for I_ARCHIV.
        /// </summary>
        private IDictionary<string, string> NativeFillDataqualityForRecords(string xhDoc)
        {
            Dictionary<string, string> nativeAttributes = new Dictionary<string, string>
            {
                { "BELEG_NR", string.Empty },
                { "UNIQUE_DOK_ID", string.Empty },
                { "USER_MODIFYUSER", string.Empty },
                { "SYSMODIFYUSER", string.Empty },
                { "XXSYSID", string.Empty }
            };
            return nativeAttributes;
        }

        /// <summary>
        /// Same key set as the I_ARCHIV routine; kept as its own routine so the I_KAMMER table
        /// entry can change on its own.
        /// </summary>
        private IDictionary<string, string> NativeFillDataQualityForAssociation(string xhDoc)
        {
            Dictionary<string, string> nativeAttributes = new Dictionary<string, string>
            {
                { "DOKU_NR", string.Empty },
                { "UNIQUE_DOK_ID", string.Empty },
                { "USER_MODIFYUSER", string.Empty },
                { "SYSMODIFYUSER", string.Empty },
                { "XXSYSID", string.Empty }
            };
            return nativeAttributes;
        }

        /// <summary>
        /// I_EMAIL reads SYSELMID instead of USER_MODIFYUSER; XXSYSID is still included so the
        /// caller can set XxSysId.
        /// </summary>
        private IDictionary<string, string> NativeFillDataQualityForEma(string xhdoc)
        {
            Dictionary<string, string> nativeAttributes = new Dictionary<string, string>
            {
                { "DOKU_NR", string.Empty },
                { "UNIQUE_DOK_ID", string.Empty },
                { "SYSMODIFYUSER", string.Empty },
                { "XXSYSID", string.Empty },
                { "SYSELMID", string.Empty }
            };

            return nativeAttributes;
        }

        #endregion
    }
}
