/*
 * Builds the sorted field-name/value map exported for one archive document and works out its
 * revision timestamp. ReadProperties first reads the DDC fields chosen by GetDdcFields. For the
 * SYSTIMESTAMP field, NormalizeSystimeStampWithFallBack and GlobalMethods turn the value into ISO
 * text. Each value then goes through PropertyValueTypeValidator. FillAdditionalProperties then
 * adds synthetic entries that depend on the project flags and the export mode. Field reads only
 * give values after document.Load, which TryReadingSystimeProperty calls. Errors on one field are
 * logged and that field is skipped. An error elsewhere stops filling but still returns what was
 * collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Saperion.UBI;
using PeldeRel.Base.Interface;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class PropertyReader
    {
        private const string SysTimeStampPropertyName = "SYSTIMESTAMP";

        /// <summary>
        /// The result is sorted by key with the default string comparer. uniqueDokId is used only
        /// in the error message.
        /// </summary>
        public static SortedDictionary<string, string> ReadProperties(Document document, string uniqueDokId, bool isCurrentRevision)
        {
            using (DmsRecorder.RecordScope(Reasons.CpuIntensiveWork, OpCodes.Migration.ExportDocuments.PropertyReaderModule.ReadProperties))
            {
                var ddcProperties = new SortedDictionary<string, string>();
                try
                {
                    // DDC fields come first, so the indexer writes in FillAdditionalProperties can
                    // overwrite a DDC value of the same name, such as "DDC".
                    FillPropertyValueDictionary(document, ddcProperties);
                    FillAdditionalProperties(document, ddcProperties);
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    // The partial dictionary is still returned, so the caller gets every field
                    // read before the failure.
                    Console.Error.WriteLine("Error reading document properties for document {0}: {1}, stack trace: {2}", uniqueDokId, e.Message, e.StackTrace);
                }

                return ddcProperties;
            }
        }

        /// <summary>
        /// Reads SYSTIMESTAMP, falls back as NormalizeSystimeStampWithFallBack does, and parses the
        /// ISO text back into a DateTime. Any exception caught by the filter gives
        /// DefaultRevisionDateTime.
        /// </summary>
        public static DateTime GetRevisionDateTime(Document document)
        {
            try
            {
                string fieldValue = TryReadingSystimeProperty(document);
                fieldValue = NormalizeSystimeStampWithFallBack(document, fieldValue);

                return DateTime.Parse(fieldValue);
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                return GlobalProperties.DefaultRevisionDateTime;
            }
        }

        public static string TryReadingSystimeProperty(Document document)
        {
            try
            {
                // Load must happen before GetProperty. A UBIException from either call gives "",
                // which makes the caller try SvRevDatetime next.
                document.Load();
                return document.GetProperty(SysTimeStampPropertyName);
            }
            catch (UBIException)
            {
                return "";
            }
        }

        private static void FillPropertyValueDictionary(Document document, IDictionary<string, string> result)
        {
            // Field names come from the document's own database name, not from GetExportTableName.
            foreach (string ddcField in GetDdcFields(document.GetDBName()))
            {
                // Skip fulltext value
                if (string.Compare(ddcField, "VOLLTEXT", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    // The try covers one field at a time, so a failing field only drops that
                    // entry.
                    try
                    {
                        string fieldValue = document.GetProperty(ddcField);

                        if (string.Compare(ddcField, SysTimeStampPropertyName, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // The validator later receives the ISO text. For example,
                            // "2020-02-01T13:45:10.0000000+01:00" parses and is at least 10
                            // characters long, so it is kept unchanged.
                            fieldValue = NormalizeSystimeStampWithFallBack(document, fieldValue);
                        }

                        string normalizedFieldValue = PropertyValueTypeValidator.GetValidatedValue(ddcField, fieldValue);

                        // Field lists can name a field more than once. The first value is kept and
                        // later ones are ignored, because Add would throw on a duplicate key.
                        if (!result.ContainsKey(ddcField))
                        {
                            result.Add(ddcField, normalizedFieldValue);
                        }
                    }
                    catch (Exception e) when (!e.IsSystemException())
                    {
                        // The document id in this message comes from GlobalProperties.XmlDocument,
                        // not from the uniqueDokId parameter.
                        Console.Error.WriteLine("Error reading document property {0} for document {1}", ddcField, GlobalProperties.XmlDocument.Uniquedokid);
                    }
                }
            }
        }

        private static void FillAdditionalProperties(Document document, IDictionary<string, string> result)
        {
            // XHDOC is always added and holds the document's hex UID.
            result.Add("XHDOC", document.GetHexUID());

            // ACL only available in DDC I_KAMMER
            if (GlobalProperties.IsBo)
            {
                // The ACL is added only when the I_KAMMER project flag is set.
                result.Add("SYSACLLIST", document.GetACL());
            }

            if (GlobalProperties.ExportMode == ExportMode.Export)
            {
                // The indexer is used, so this replaces any DDC field that is also named "DDC".
                result["DDC"] = GlobalProperties.IsBeleg ? "I_BELEG" : "I_ARCHIV";

                if (GlobalProperties.IsBeleg && GlobalProperties.EloExport)
                {
                    // Only I_BELEG exports with -ELO overwrite ARP_BEREICH_BEZ.
                    result["ARP_BEREICH_BEZ"] = "I_BELEG";
                }
            }
        }

        /// <summary>
        /// Determines whether SYSTIMESTAMP is present and converts it to an ISO 8601 datetime format.
        /// Else tries retrieving SvRevDatetime property. If both not present a default timestamp is returned
        /// </summary>
        /// <param name="fieldValue">value of SYSTIMESTAMP field</param>
        /// <returns>normalized systimestamp</returns>
        private static string NormalizeSystimeStampWithFallBack(Document document, string fieldValue)
        {
            string result = fieldValue;

            // SvRevDatetime is tried only when SYSTIMESTAMP is null or empty. If that read throws
            // a UBIException, the value stays empty.
            if (string.IsNullOrEmpty(result))
            {
                try
                {
                    result = document.GetProperty("SvRevDatetime");
                }
                catch (UBIException)
                {
                }
            }

            // For example, "01.02.2020;13:45:10" becomes ISO round-trip text. Values shorter than
            // 19 characters come back empty and take the default below.
            result = GlobalMethods.GetNormalizedSystimestamp(result);
            if (string.IsNullOrEmpty(result))
            {
                // The default has no DateTimeKind set, so the "O" text is
                // "1980-01-01T12:00:00.0000000", without an offset.
                return GlobalProperties.DefaultRevisionDateTime.ToString("O");
            }

            return result;
        }

        private static List<string> GetDdcFields(string table)
        {
            // Export mode (-NOMIGRATION) reads every field of the table. Migration mode reads only
            // the fixed lists below.
            return GlobalProperties.ExportMode != ExportMode.Export ? GetDefaultDdcFields(table) : GetAllDdcFields(table);
        }

        private static List<string> GetAllDdcFields(string table)
        {
            // Reads every field name of the table definition through the SapApp object.
            return SaperionAccess.SapApp.GetDDCFields(table).Select(ddcField => ddcField.GetName()).ToList();
        }

        private static List<string> GetDefaultDdcFields(string table)
        {
            // The table name is compared case-insensitively. Each call builds a new list, so the
            // additions below never pile up between calls.
            if (table.Equals("I_ARCHIV", StringComparison.InvariantCultureIgnoreCase))
            {
                List<string> ddcFields = new List<string>
                {
                    "ARP_BEREICH_BEZ",
                    "ARP_ORDNER_BEZ",
                    "ARP_REGISTER_BEZ",
                    "AUFTRAG_AJ_NR",
                    "AUFTRAG_BEZ",
                    "BEMERKUNG",
                    "BETREFF",
                    "TORDEREL_ANWENDUNG",
                    "DOKU_DATUM",
                    "DOKU_NR",
                    "DOKU_STATUS",
                    "ERLEDIGUNG_BEZ",
                    "ERSTELL_DATUM",
                    "ERSTELL_ZEIT",
                    "FRIST_DATUM",
                    "HANDAKTE_CHECK",
                    "KENNTNIS_BEZ",
                    "MANDANT_BEZ",
                    "MANDANT_NR",
                    "PA_ART_BEZ",
                    "PA_DATUM",
                    "PA_DOKUART_BEZ",
                    "PA_EMPFAENGER_BEZ",
                    "PA_FUB_CALL",
                    "PA_FUB_CALLED",
                    "PE_ABSENDER_BEZ",
                    "PE_ART_BEZ",
                    "PE_DATUM",
                    "PE_DOKUART_BEZ",
                    "PE_FUB_CALL",
                    "PE_FUB_CALLED",
                    "READONLY_CHECK",
                    SysTimeStampPropertyName,
                    "VJ",
                    "VM",
                    "VOLLTEXT",
                    "WI_BEZ",
                    "ARP_BEREICH_ID",
                    "ARP_ORDNER_ID",
                    "ARP_REGISTER_ID",
                    "UNIQUE_DOK_ID",
                    "BETREFF_EXT",
                    "DOKU_ACL",
                    "PERSONAL_NAME",
                    "PERSONAL_NR",
                    "SHOW_BEMERKUNG",
                    "RA_AKTEN_GUID",
                    "RA_AKTEN_NR",
                    "RA_RUBRUM"
                };

                // additional fields for use case Unternehmen
                if (GlobalProperties.IsUnternehmen)
                {
                    // These fields are added only for the I_UNTERNEHMEN project. Names that repeat
                    // are later dropped by the ContainsKey check when values are filled in.
                    ddcFields.AddRange(new List<string>
                    {
                        "DEBKRED_NR",
                        "DEBKRED_BEZ",
                        "KOST1_NR",
                        "KOST2_NR",
                        "KOST_MENGE",
                        "KOST_DATUM",
                        "SACHKONTO_NR",
                        "RE_UMSATZ",
                        "RE_NR",
                        "RE_DATUM",
                        "P1_NAME",
                        "P2_NAME",
                        "P3_NAME",
                        "P4_NAME",
                        "P5_NAME",
                        "VERTRAGS_BEGINN",
                        "VERTRAGS_ENDE",
                        "VERTRAGS_NR",
                        "RE_UMSATZ",
                        "RE_NR",
                        "RE_DATUM",
                        "RE_NOTIZ"
                    });
                }

                // Individual mapping fields are added to I_ARCHIV only, and only when they are not
                // already listed. IndividualFields must have been loaded beforehand.
                foreach (var individualField in IndividualFieldReader.IndividualFields)
                {
                    if (!ddcFields.Contains(individualField))
                    {
                        ddcFields.Add(individualField);
                    }
                }

                return ddcFields;
            }

            if (table.Equals("I_BELEG", StringComparison.InvariantCultureIgnoreCase))
            {
                return new List<string>
                {
                    "BELEG_NR",
                    "BELEG_STATUS",
                    "BEMERKUNG",
                    "BUCHUNGSTEXT",
                    "JAHR",
                    "MANDANT_BEZ",
                    "MANDANT_NR",
                    "MONAT",
                    SysTimeStampPropertyName,
                    "UNIQUE_DOK_ID",
                    "VOLLTEXT",
                    "TORDEREL_INFO",
                    "USER_MODIFYDATE",
                    "USER_MODIFYTIME",
                    "DOKU_ACL"
                };
            }

            if (table.Equals("I_KAMMER", StringComparison.InvariantCultureIgnoreCase))
            {
                return new List<string>
                {
                    "AKTENZEICHEN",
                    "AZ_BEZEICHNUNG",
                    "ARP_BEREICH_BEZ",
                    "ARP_ORDNER_BEZ",
                    "ARP_REGISTER_BEZ",
                    "AZ_BEZEICHNUNG",
                    "BEMERKUNG",
                    "BETREFF",
                    "TORDEREL_INFO",
                    "TORDEREL_ANWENDUNG",
                    "DOKU_DATUM",
                    "DOKU_NR",
                    "DOKU_STATUS",
                    "EREIGNIS_KÜRZEL",
                    "EREIGNIS_TYP",
                    "ERLEDIGUNG_BEZ",
                    "ERSTELL_DATUM",
                    "ERSTELL_ZEIT",
                    "FUNDSTELLE",
                    "KENNTNIS_BEZ",
                    "MANDANT_BEZ",
                    "MANDANT_NR",
                    "FUNDSTELLE",
                    "LEHRGANG_ID",
                    "LEHRGANG_KURZNAME",
                    "LEHRGANG_SCHLUESSEL",
                    "LOESCH_DATUM",
                    "PA_CHECK",
                    "PA_DATUM",
                    "PE_CHECK",
                    "PE_DATUM",
                    "PERSON_ID",
                    "PERSON_KENNUMMER",
                    "PERSON_KURZNAME",
                    "PRIORITAET",
                    "READONLY_CHECK",
                    SysTimeStampPropertyName,
                    "VORLAGE",
                    "WV_DATUM",
                    "ARP_BEREICH_ID",
                    "ARP_ORDNER_ID",
                    "ARP_REGISTER_ID",
                    "UNIQUE_DOK_ID"
                };
            }

            // An unknown table gives no fields, so only the additional properties get exported.
            return new List<string>();
        }
    }
}
