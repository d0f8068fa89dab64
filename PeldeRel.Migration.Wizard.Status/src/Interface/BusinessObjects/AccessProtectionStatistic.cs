namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    /// <summary>
    /// One access protection category with its display text and the number of ACLs counted for it.
    /// </summary>
    public class AccessProtectionStatistic
    {
        public AccessProtectionAclCategory AccessProtectionCategory { get; set; }

        public string DisplayName { get; set; }

        public int AclCount { get; set; }
    }   
}
