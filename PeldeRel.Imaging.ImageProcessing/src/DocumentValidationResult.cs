/*
 * Holds a validation outcome that starts as successful and collects error codes keyed by name.
 */
using System.Collections.Generic;

namespace PeldeRel.Imaging.ImageProcessing
{
    public class DocumentValidationResult
    {
        private IList<KeyValuePair<string, ErrorCode>> _details;

        public bool Success { get; set; }

        /// <summary>
        /// Created on first read, so Details is never null and callers add entries to it directly.
        /// </summary>
        public IList<KeyValuePair<string, ErrorCode>> Details => _details ?? (_details = new List<KeyValuePair<string, ErrorCode>>());

        public DocumentValidationResult()
        {
            Success = true;
        }
    }
}
