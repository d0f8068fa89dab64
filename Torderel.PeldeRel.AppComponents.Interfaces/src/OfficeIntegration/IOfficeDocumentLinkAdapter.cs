/*
 * Wraps one native link inside a document, with settable display text, address and tooltip and a
 * Modified flag. Changes are made on the adapter and then passed to
 * IOfficeDocumentAdapter.UpdateDocumentLinks. Each link adapter is IDisposable, so whoever holds
 * it must dispose it.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeDocumentLinkAdapter : IDisposable
    {
        /// <summary>
        /// Gets and sets the display name of the native document link
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// Gets and sets the url used by the native document link
        /// </summary>
        string Address { get; set; }

        /// <summary>
        /// Gets and sets the ToolTipText of the native document link
        /// </summary>
        string ToolTipText { get; set; }

        /// <summary>
        /// Retrieves whether the docuemnt link has been updated
        /// </summary>
        bool Modified { get; set; }
    }
}
