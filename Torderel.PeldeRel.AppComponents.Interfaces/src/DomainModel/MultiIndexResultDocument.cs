/*
 * Reports the outcome of searching for or saving a document: a severity from DmsActionResult, the
 * document number and description, and the error text, hint and exception when something failed.
 * The fields are independent, and nothing here ties the severity to which of them are filled.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Multi-index result-document, can be an existing document or a newly created one.
    /// </summary>
    public sealed class MultiIndexResultDocument
    {
        /// <summary>
        /// Starts as DmsActionResult.None, the enum's first member, until set.
        /// </summary>
        public DmsActionResult ActionResult { get; set; }

        /// <summary>
        /// Document number
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Description of the document
        /// </summary>
        public string DocumentDescription { get; set; }

        /// <summary>
        /// Error description if the result was erroneous
        /// </summary>
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Error hint if the result was erroneous
        /// </summary>
        public string ErrorHint { get; set; }

        /// <summary>
        /// Exception occurred during searching/saving document(s)
        /// </summary>
        public Exception LastException { get; set; }
    }
    //###################################################################################################################################################
}
