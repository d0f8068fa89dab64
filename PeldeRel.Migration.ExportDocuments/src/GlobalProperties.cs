/*
 * Holds process-wide settings as static properties. Program.SetGlobalFlags fills them from the
 * command line before any export work starts. PropertyReader, PropertyValueTypeValidator,
 * GlobalMethods and GlobalServices only read them afterwards. IsBeleg, IsBo and IsUnternehmen all
 * come from the second argument, so at most one of them is true. DeltaExportDateTime, TimeOut and
 * ImportPath hold values parsed from "=" options. XmlDocument carries the identifiers of the
 * document being exported; the validator uses them as fallbacks.
 */
using System;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;

namespace PeldeRel.Migration.ExportDocuments
{
    /// <summary>
    /// Every member is a static auto-property, so its value lasts for the whole run. The
    /// initializers set the defaults before SetGlobalFlags runs: annotations and revisions are
    /// exported, and the mode is Migration. TimeOut holds milliseconds, and SetGlobalFlags sets it
    /// to 300000 unless -TIMEOUT gives another value. DefaultRevisionDateTime is get-only;
    /// PropertyReader returns it whenever no usable revision timestamp exists.
    /// </summary>
    internal static class GlobalProperties
    {
        /// <summary>
        /// Returns the filename of the input XML document
        /// </summary>
        public static string XmlInputFilename { get; set; }

        /// <summary>
        /// Returns the XML document describing the DMS documents
        /// </summary>
        public static XmlDocument XmlDocument { get; set; }

        /// <summary>
        /// Returns the number of the Paket-XML taken from the input file name
        /// </summary>
        public static int PaketNr { get; set; }

        /// <summary>
        /// Determines whether documents should be retrieved from the mail service
        /// </summary>
        public static bool MailRetrieve { get; set; }

        /// <summary>
        /// Determines whether document information should be exported for a delta export
        /// </summary>
        public static bool DeltaExport { get; set; }

        /// <summary>
        /// Determines whether the xml documents should be iterated also when an error occurs
        /// </summary>
        public static bool IgnoreErrors { get; set; }

        /// <summary>
        /// Property having the timestamp the delta export started
        /// </summary>
        public static DateTime DeltaExportDateTime { get; set; }

        /// <summary>
        /// Returns whether annotation properties should be exported
        /// </summary>
        public static bool ExportAnnotations { get; set; } = true;

        /// <summary>
        /// Returns whether revisions should be exported
        /// </summary>
        public static bool ExportRevisions { get; set; } = true;

        /// <summary>
        /// Returns the default DateTime used if not set in Saperion
        /// </summary>
        public static DateTime DefaultRevisionDateTime { get; } = new DateTime(1980, 1, 1, 12, 0, 0);

        /// <summary>
        /// Returns the migration export mode
        /// </summary>
        public static ExportMode ExportMode { get; set; } = ExportMode.Migration;

        /// <summary>
        /// Returns whether belege are being exported
        /// </summary>
        public static bool IsBeleg { get; set; }

        /// <summary>
        /// Returns whether belege are exported for ELO
        /// </summary>
        public static bool EloExport { get; set; }

        /// <summary>
        /// Returns the import path
        /// </summary>
        public static string ImportPath { get; set; }

        /// <summary>
        /// Property for migration import timeout
        /// </summary>
        public static int TimeOut { get; set; }

        /// <summary>
        /// Returns whether Business documents are being exported
        /// </summary>
        public static bool IsBo { get; set; }

        /// <summary>
        /// Flag of use case 'Unternehmensakte' (add special properties to export)
        /// </summary>
        public static bool IsUnternehmen { get; set; }
    }
}
