/*
 * Describes the state of the selected document: whether it is assigned, booked or IsGrosserBeleg,
 * whether it is an e-invoice with its invoice data, and which notices to show. Notices come as a
 * sequence through Hinweise, while the obsolete HinweisType and HinweisText pair still stands
 * beside it, so implementations have to supply both.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// Defines the properties of elected document.
    /// </summary>
    public interface IDocumentInfo
    {
        /// <summary>
        /// Gets a value indicating whether the elected document is assign to a target folder.
        /// </summary>
        /// <value>
        /// <c>true</c> if elected document is assign to a target folder; otherwise, <c>false</c>.
        /// </value>
        [SuppressMessage( "Design", "CA1062:WarningDoNotAlloc", Justification = "Client interface" )]
        bool IsZugeordnet { get; }

        /// <summary>
        /// Gets a value indicating whether the elected document is booked.
        /// </summary>
        /// <value>
        /// <c>true</c> if elected document is booked; otherwise, <c>false</c>.
        /// </value>
        bool IsGebucht { get; }

        /// <summary>
        /// Gets a value indicating whether the elected document is a KI document.
        /// </summary>
        /// <value>
        /// <c>true</c> if elected document is KI document; otherwise, <c>false</c>.
        /// </value>
        bool IsGrosserBeleg { get; }

        /// <summary>
        /// The obsolete HinweisType and HinweisText point callers here; they carry a single type
        /// and text, while this property carries any number of IHinweis entries.
        /// </summary>
        IEnumerable<IHinweis> Hinweise { get; }

        /// <summary>
        /// Gets the type of the hinweis.
        /// </summary>
        /// <value>
        /// The type of the hinweis.
        /// </value>
        [System.Obsolete( "Use IDocumentInfo.Hinweise. This property will be deleted in future versions.", false )]
        HinweisType HinweisType { get; }

        /// <summary>
        /// Gets the hinweis text.
        /// </summary>
        /// <value>
        /// The hinweis text.
        /// </value>
        [System.Obsolete( "Use IDocumentInfo.Hinweise. This property will be deleted in future versions.", false )]
        string HinweisText { get; }

        /// <summary>
        /// Rechnungsprüfung
        /// </summary>
        bool IsEInvoice { get; set; }

        /// <summary>
        /// Zusatzinformationen für die ERechnung
        /// </summary>
        IERechnungInfo RechnungInfo { get; set; }
    }
}
