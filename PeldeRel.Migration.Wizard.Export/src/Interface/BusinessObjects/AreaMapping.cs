namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// AreaMapping class
    /// </summary>
    public class AreaMapping
    {
        /// <summary>
        /// Gets or sets the area DMS classic.
        /// </summary>
        /// <value>
        /// The area DMS classic.
        /// </value>
        public Guid AreaDmsClassic { get; set; }

        /// <summary>
        /// Gets or sets the primary mapping.
        /// </summary>
        /// <value>
        /// The primary mapping.
        /// </value>
        public AreaMappingType PrimaryMapping { get; set; }

        /// <summary>
        /// Gets or sets the documents client related.
        /// </summary>
        /// <value>
        /// The documents client related.
        /// </value>
        public AreaMappingChoice DocumentsClientRelated { get; set; }

        /// <summary>
        /// Gets or sets the documents case file related.
        /// </summary>
        /// <value>
        /// The documents case file related.
        /// </value>
        public AreaMappingChoice DocumentsCaseFileRelated { get; set; }
    }
}
