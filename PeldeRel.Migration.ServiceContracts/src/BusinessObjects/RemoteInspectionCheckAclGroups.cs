/*
 * Inspection result that lists GroupMember entries; AclGroups creates an empty list on first read,
 * so callers can add to it without a null check.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionCheckAclGroups : RemoteInspection
    {
        private IList<GroupMember> _aclGroups;

        public IList<GroupMember> AclGroups
        {
            get { return _aclGroups ?? (_aclGroups = new List<GroupMember>()); }
            set { _aclGroups = value; }
        }
    }
}
