/*
 * Extends InspectionState with a read-only list of ACL group members, created empty on first read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionCheckAclGroups : InspectionState
    {
        public IReadOnlyList<AclGroupMember> AclGroups
        {
            get => _aclGroups ?? (_aclGroups = new List<AclGroupMember>());
            set => _aclGroups = value;
        }

        private IReadOnlyList<AclGroupMember> _aclGroups;
    }
}
