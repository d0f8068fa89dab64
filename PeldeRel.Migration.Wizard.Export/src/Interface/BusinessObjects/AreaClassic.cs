namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// AreaClassic class
    /// </summary>
    public class AreaClassic : Area
    {
        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the number of clients is assigned to this instance.
        /// </summary>
        /// <value>
        /// The number of clients is assigned to this instance.
        /// </value>
        public int DocumentCountClientRelated { get; set; }

        /// <summary>
        /// Gets or sets the number of file is assigned to this instance.
        /// </summary>
        /// <value>
        /// The number of file is assigned to this instance.
        /// </value>
        public int DocumentCountCaseFileRelated { get; set; }
    }
}
