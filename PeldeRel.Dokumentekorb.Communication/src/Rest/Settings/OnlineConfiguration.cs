/*
 * Builds the mailbox endpoint addresses by appending fixed paths to the configured scope, and
 * tolerates null settings.
 */
using System;
using System.Text;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
	public class OnlineConfiguration
	{
		private readonly RestSettings _restSettings;

		/// <summary>
		/// Null settings give a null scope; string concatenation treats it as empty, so the URLs
		/// become bare paths such as /diva/v1/documents/ids.
		/// </summary>
		public string Scope => _restSettings?.Scope;

		/// <summary>
        /// URL to get a list of all unread document GUIDs.
        /// </summary>
        public string UnreadDocumentGuids => Scope + "/diva/v1/documents/ids";

		/// <summary>
		/// URL template to get a document by GUID.
		/// </summary>
		public string DocumentByGuid => Scope + "/diva/v1/documents/{0}";

		/// <summary>
		/// URL template to mark a document as read.
		/// </summary>
		public string MarkDocumentRead => Scope + "/diva/v1/documents/{0}/mark";

        /// <summary>
        /// The settings object is kept by reference, so later changes to its Scope show up in every
        /// URL.
        /// </summary>
        public OnlineConfiguration(RestSettings settings)
        {
			_restSettings = settings;
        }

        /// <summary>
        /// ToString for all properties, generally only used for debug.
        /// </summary>
        /// <returns>
        /// The value of the current object, as the String type.
        /// </returns>
        public sealed override string ToString()
        {
	        // Lists the three URLs but not the scope on its own.
	        var result = new StringBuilder();
	        result.AppendLine("Online Configuration Settings:");
	        result.AppendLine("UnreadDocumentGuids_url: " + UnreadDocumentGuids);
	        result.AppendLine("DocumentByGuid_url: " + DocumentByGuid);
	        result.AppendLine("MarkDocumentRead_url: " + MarkDocumentRead);
            return result.ToString();
        }

	}
}
