/*
 * Inspection result that carries a list of RemoteAclEntry items; AclRules creates an empty list on
 * first read, so it never returns null.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionAclRights : RemoteInspection
    {
        private IList<RemoteAclEntry> _aclRules;

        public IList<RemoteAclEntry> AclRules
        {
            get { return _aclRules ?? (_aclRules = new List<RemoteAclEntry>()); }
            set { _aclRules = value; }
        }
    }
}
