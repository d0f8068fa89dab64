/*
 * Extends InspectionState with a changeable list of ACL entries that is created empty on first
 * read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionCheckAclRights : InspectionState
    {
        public IList<AclEntry> AclRules
        {
            get => _aclRules ?? (_aclRules = new List<AclEntry>());
            set => _aclRules = value;
        }

        private IList<AclEntry> _aclRules;
    }
}
