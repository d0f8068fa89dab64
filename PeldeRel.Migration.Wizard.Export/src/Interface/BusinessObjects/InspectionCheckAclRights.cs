// The export wizard's own copy of 028's InspectionCheckAclRights (each wizard builds with its own business objects).
/*
 * Extends InspectionState with a changeable list of ACL entries that is created empty on first
 * read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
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
