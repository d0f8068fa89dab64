// The export wizard's own copy of 028's InspectionMissingAclRightsState (each wizard builds with its own business objects).
/*
 * Extends InspectionState with MissingAclRightsEntry items, each an ACL name with a document
 * count, in a list created empty on first read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionMissingAclRightsState : InspectionState
    {
        public IList<MissingAclRightsEntry> MissingAclRightsEntries
        {
            get => _missingAclRightsEntries ?? (_missingAclRightsEntries = new List<MissingAclRightsEntry>());
            set => _missingAclRightsEntries = value;
        }

        private IList<MissingAclRightsEntry> _missingAclRightsEntries;
    }
}
