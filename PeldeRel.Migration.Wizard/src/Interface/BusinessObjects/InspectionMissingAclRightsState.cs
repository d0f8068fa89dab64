/*
 * Extends InspectionState with MissingAclRightsEntry items, each an ACL name with a document
 * count, in a list created empty on first read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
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
