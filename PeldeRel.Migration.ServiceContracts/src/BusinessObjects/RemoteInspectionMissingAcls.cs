/*
 * Inspection result that lists RemoteMissingAclRightsEntry items, each an ACL name with a document
 * count; MissingAclEntries creates an empty list on first read, so it never returns null.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionMissingAcls : RemoteInspection
    {
        private IList<RemoteMissingAclRightsEntry> _missingAclRightsEntries;

        public IList<RemoteMissingAclRightsEntry> MissingAclEntries
        {
            get { return _missingAclRightsEntries ?? (_missingAclRightsEntries = new List<RemoteMissingAclRightsEntry>()); }
            set { _missingAclRightsEntries = value; }
        }
    }
}
