/*
 * Describes one access-rule entry for a member: the access list name and descriptions, the member
 * and its rights, the rule type, extra information, an id, the target domains and an
 * additional-domain flag. It implements the non-generic ICloneable, so Clone returns a new entry
 * with every property copied one by one. Since all properties are strings, numbers, an enum or a
 * flag, the copy shares nothing that can be changed through the original. Callers must cast the
 * returned object back to AclRuleEntry.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class AclRuleEntry : ICloneable
    {
        public string AclName { get; set; }
        public string AclDescription { get; set; }
        public string RuleDescription { get; set; }
        public string AclMemberName { get; set; }
        public string AclRights { get; set; }
        public EnumAclRuleType RuleType { get; set; }
        public string AdditionalInfos { get; set; }
        public int Id { get; set; }
        public string DestBrvDomain { get; set; }
        public string DestDmsDomain { get; set; }
        public bool IsAdditionalDomain { get; set; }

        #region IClonable Member
        /// <summary>
        /// All eleven properties are copied explicitly, so any property added later must also be
        /// added to this initializer, or it will come back with its default value.
        /// </summary>
        public object Clone()
        {
            var entry = new AclRuleEntry
                            {
                                AclName = AclName,
                                AclDescription = AclDescription,
                                AclMemberName = AclMemberName,
                                AclRights = AclRights,
                                AdditionalInfos = AdditionalInfos,
                                DestBrvDomain = DestBrvDomain,
                                DestDmsDomain = DestDmsDomain,
                                Id = Id,
                                RuleDescription = RuleDescription,
                                RuleType = RuleType,
                                IsAdditionalDomain = IsAdditionalDomain,
                            };

            return entry;
        }
        #endregion
    }
}
