namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// AclEntry class
    /// </summary>
    public class AclEntry
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public AclEntryType Type { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the rule.
        /// </summary>
        /// <value>
        /// The rule.
        /// </value>
        public string Rule { get; set; }

        /// <summary>
        /// Gets or sets the acl member.
        /// </summary>
        /// <value>
        /// The acl member.
        /// </value>
        public string AclMember { get; set; }

        /// <summary>
        /// Gets or sets the acl rights.
        /// </summary>
        /// <value>
        /// The acl rights.
        /// </value>
        public string AclRights { get; set; }

        /// <summary>
        /// Gets or sets the additional infos.
        /// </summary>
        /// <value>
        /// The additional infos.
        /// </value>
        public string AdditionalInfos { get; set; }
    }
}
