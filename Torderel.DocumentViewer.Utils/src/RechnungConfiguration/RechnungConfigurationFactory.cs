/*
 * Maps each invoice status to its display configuration from one fixed static table. Each
 * configuration holds a type, an icon, an info text and a description. CreateRechnungConfiguration
 * returns the table entry whose Status equals the requested value. When no entry matches it falls
 * back to Empty, so callers always get a non-null configuration. The table is built once, on first
 * use of the class, and is only read afterwards.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.DocumentViewer.Utils.RechnungConfiguration
{
    /// <summary>
    /// Factory für die Rechnungskonfiguration ( Rahmen, Text )
    /// </summary>
    public static class RechnungConfigurationFactory
    {
        /// <summary>
        /// The table has one entry per status. FirstOrDefault stops at the first match, so if a
        /// status were listed twice only the earlier entry would ever be returned. None,
        /// InboxProcessing and SkontoExpired use the Information type, each with its own icon.
        /// Every other listed status uses Yellow with the Informationfehler icon and its own
        /// numbered texts.
        /// </summary>
        private static readonly List<RechnungConfiguration> RechnungConfigurationList = new()
        {
            new RechnungConfiguration(
                ERechnungStatus.None,
                ERechnungType.Information,
                RechnungIcons.Informationhaken,
                EInvoiceStatusInformation.Status_7_InfoText,
                EInvoiceStatusInformation.Status_7_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.SendToAssignment,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_8_InfoText,
                EInvoiceStatusInformation.Status_8_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.InAssignment,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_10_InfoText,
                EInvoiceStatusInformation.Status_10_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.InWork,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_11_InfoText,
                EInvoiceStatusInformation.Status_11_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.BatchProcess,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_12_InfoText,
                EInvoiceStatusInformation.Status_12_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.Exported,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_13_InfoText,
                EInvoiceStatusInformation.Status_13_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.Paid,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_14_InfoText,
                EInvoiceStatusInformation.Status_14_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.Approved,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_15_InfoText,
                EInvoiceStatusInformation.Status_15_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.Archived,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_16_InfoText,
                EInvoiceStatusInformation.Status_16_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.NotExportable,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_17_InfoText,
                EInvoiceStatusInformation.Status_17_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.PrimanoteApproved,
                ERechnungType.Yellow,
                RechnungIcons.Informationfehler,
                EInvoiceStatusInformation.Status_18_InfoText,
                EInvoiceStatusInformation.Status_18_InfoDescription),
            new RechnungConfiguration(
                ERechnungStatus.InboxProcessing,
                ERechnungType.Information,
                RechnungIcons.Informationuhr,
                EInvoiceStatusInformation.Status_19_InfoText,
                EInvoiceStatusInformation.Status_19_InfoDescription
            ),
            new RechnungConfiguration(
                ERechnungStatus.SkontoExpired,
                ERechnungType.Information,
                RechnungIcons.Informationexclamation,
                EInvoiceStatusInformation.Status_100_InfoText,
                EInvoiceStatusInformation.Status_100_InfoDescription
            ),
        };

        /// <summary>
        /// Erstellt eine RechnungConfiguration anhand der Daten
        /// </summary>
        /// <param name="eRechnungStatus">Rechnung Status</param>
        /// <returns></returns>
        public static RechnungConfiguration CreateRechnungConfiguration(ERechnungStatus eRechnungStatus)
        {
            // The lookup is a linear search over the 13 entries. For a listed status the same
            // shared instance comes back on every call; for example, SkontoExpired yields the
            // Information entry with the Informationexclamation icon and the Status_100 texts. Any
            // enum value without an entry gets the Empty fallback instead of null.
            var createRechnungConfiguration = RechnungConfigurationList.FirstOrDefault(s => s.Status == eRechnungStatus) ?? Empty();

            return createRechnungConfiguration;
        }

        /// <summary>
        /// Builds a new instance on every call, with the same values as the InAssignment entry:
        /// Yellow, Informationfehler and the Status_10 texts. A status missing from the table
        /// therefore displays exactly like InAssignment.
        /// </summary>
        public static RechnungConfiguration Empty() => new
        (
            ERechnungStatus.InAssignment,
            ERechnungType.Yellow,
            RechnungIcons.Informationfehler,
            EInvoiceStatusInformation.Status_10_InfoText,
            EInvoiceStatusInformation.Status_10_InfoDescription
        );
    }
}
