// The export wizard's own copy of 028's RequirementsReport (each wizard builds with its own business objects).
/*
 * Holds the state of the pre-migration requirements check: the overall state and progress, the
 * confirmation and inspection lists, the area mapping, the data quality report and several
 * confirmation flags. Every list and object property is created empty on first read, so a fresh
 * report can be filled or shown without null checks. Assigning null only makes the next read
 * create a new empty instance.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Summarizes the requirements and checks.
    /// </summary>
    public class RequirementsReport
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the report is displayed in read-only mode.
        /// </summary>
        public ReadOnlyMode ReadOnlyMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all requirements are fulfilled.
        /// </summary>
        public bool AllRequirementsFulfilled { get; set; }

        /// <summary>
        /// Gets or sets the state of the requirements.
        /// </summary>
        public RequirementsState State { get; set; }

        /// <summary>
        /// Gets or sets the progress of the enquiry.
        /// </summary>
        public int Progress { get; set; }

        /// <summary>
        /// Gets or sets the confirmations about the access authorizations.
        /// </summary>
        public IList<ConfirmationState> AccessProtectionConfirmations
        {
            // The first read stores a new empty List and later reads return the same instance, so
            // items added through the getter stay in the report.
            get { return _accessProtectionConfirmations ?? (_accessProtectionConfirmations = new List<ConfirmationState>()); }
            // The assigned instance is stored as is, not copied; null is allowed and only resets
            // the property.
            set { _accessProtectionConfirmations = value; }
        }
        private IList<ConfirmationState> _accessProtectionConfirmations;

        /// <summary>
        /// Gets or sets the hints.
        /// </summary>
        public IList<ConfirmationState> Hints
        {
            // Hints use the same element type as the access protection confirmations but are kept
            // in a separate list.
            get { return _hints ?? (_hints = new List<ConfirmationState>()); }
            set { _hints = value; }
        }
        private IList<ConfirmationState> _hints;

        /// <summary>
        /// Gets or sets the inspections.
        /// </summary>
        public IList<InspectionState> Inspections
        {
            get { return _inspections ?? (_inspections = new List<InspectionState>()); }
            set { _inspections = value; }
        }
        private IList<InspectionState> _inspections;

        /// <summary>
        /// Gets or sets the mapping configuration of the areas.
        /// </summary>
        public AreaMappingConfiguration AreaMappingConfiguration
        {
            // Non-list members are also built on demand: the mapping configuration here and the
            // data quality report below are created with their parameterless constructors, so
            // reading them on an empty report never yields null.
            get { return _areaMappingConfiguration ?? (_areaMappingConfiguration = new AreaMappingConfiguration()); }
            set { _areaMappingConfiguration = value; }
        }
        private AreaMappingConfiguration _areaMappingConfiguration;

        /// <summary>
        /// Gets or sets the data quality report.
        /// </summary>
        public DataQualityReport DataQualityReport
        {
            get { return _dataQualityReport ?? (_dataQualityReport = new DataQualityReport()); }
            set { _dataQualityReport = value; }
        }
        private DataQualityReport _dataQualityReport;

        /// <summary>
        /// Gets or sets a value indicating whether whether it's a Mittelstand.
        /// </summary>
        public bool IsMittelstand { get; set; }

        /// <summary>
        /// Gets or sets whether arp is imported.
        /// </summary>
        public ExtendedConfirmationState ArpImported { get; set; }

        /// <summary>
        /// Gets or sets whether the information form should be shown once for each document protection check.
        /// </summary>
        public ExtendedConfirmationState DoNotShowInformationForAccessProtectionAgain { get; set; }

        /// <summary>
        /// Gets or sets whether the GoB activation page can be displayed.
        /// </summary>
        public bool IsDocumentProtectionVisible { get; set; }
        #endregion
    }
}
