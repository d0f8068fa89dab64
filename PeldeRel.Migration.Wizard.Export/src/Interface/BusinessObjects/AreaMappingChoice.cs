namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// AreaMappingChoice class
    /// </summary>
    public class AreaMappingChoice
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public AreaMappingType Type { get; set; }

        /// <summary>
        /// Gets or sets the area DMS classic.
        /// </summary>
        /// <value>
        /// The area DMS classic.
        /// </value>
        public Guid AreaDmsClassic { get; set; }

        /// <summary>
        /// Gets or sets the area DMS.
        /// </summary>
        /// <value>
        /// The area DMS.
        /// </value>
        public int? AreaDms { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is standard area DMS.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is standard area DMS; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandardAreaDms { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AreaMappingChoice"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AreaMappingChoice"/> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible { get; set; }
    }
}
