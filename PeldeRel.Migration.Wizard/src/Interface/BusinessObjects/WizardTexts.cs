using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    /// <summary>
    /// Provides the texts representation for the TORDEREL Migration Wizard.
    /// </summary>
    [System.Serializable]
    [XmlRoot("WizardTexts")]
    public class WizardTexts
    {
        #region Properties

        /// <summary>
        /// Gets or sets texts related to the requirements page.
        /// </summary>
        [XmlElement("HintsTexts")]
        public HintsContent HintsContent { get; set; }
        #endregion
    }
}
