/*
 * Holds the data of the area-mapping step: the classic areas, the DMS areas and the mappings
 * between them, plus a validity flag and a confirmation. IsValid is a plain settable flag; nothing
 * here computes it from the lists.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// AreaMappingConfiguration class
    /// </summary>
    public class AreaMappingConfiguration
    {
        /// <summary>
        /// These backing fields stay null until the first read or assignment; the property getters
        /// fill them lazily.
        /// </summary>
        private IList<AreaClassic> _areasDmsClassic;

        private IList<AreaDms> _areasDms;

        private IList<AreaMapping> _areaMappings;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets the confirmation.
        /// </summary>
        /// <value>
        /// The confirmation.
        /// </value>
        public ExtendedConfirmationState Confirmation { get; set; }

        /// <summary>
        /// Gets or sets the areas DMS classic.
        /// </summary>
        /// <value>
        /// The areas DMS classic.
        /// </value>
        public IList<AreaClassic> AreasDmsClassic
        {
            // Lazy creation means the getter never returns null and repeated reads return the same
            // list, so items added through the property are kept.
            get { return _areasDmsClassic ?? (_areasDmsClassic = new List<AreaClassic>()); }
            // Keeps the caller's list reference; null resets the property so the next read creates
            // a new list.
            set { _areasDmsClassic = value;}
        }

        /// <summary>
        /// Gets or sets the areas DMS.
        /// </summary>
        /// <value>
        /// The areas DMS.
        /// </value>
        public IList<AreaDms> AreasDms
        {
            get { return _areasDms ?? (_areasDms = new List<AreaDms>()); }
            set { _areasDms = value; }
        }

        /// <summary>
        /// Gets or sets the area mappings.
        /// </summary>
        /// <value>
        /// The area mappings.
        /// </value>
        public IList<AreaMapping> AreaMappings
        {
            get { return _areaMappings ?? (_areaMappings = new List<AreaMapping>()); }
            set { _areaMappings = value; }
        }
    }
}
