/*
 * Converts the XML-serialized form of a BetreffKnigge table setup into its runtime setup.
 * BetreffKniggeManagerTablesSetupXml is the shape XmlSerializer reads: a name attribute and a
 * mappings list of mapping elements. The object constructor of BetreffKniggeManagerTablesSetup
 * copies the name and wraps each mapping in a BetreffKniggeManagerMappingSetup.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge.Setup;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Represents the setup of a BetreffKnigge
    /// </summary>
    [ConfigurationSerializable(typeof(BetreffKniggeManagerTablesSetupXml))]
    public sealed class BetreffKniggeManagerTablesSetup
    {
        private string name;
        /// <summary>
        /// Starts empty, so a setup without mappings reads as an empty list unless the setter
        /// assigns something else.
        /// </summary>
        private IList<BetreffKniggeManagerMappingSetup> mappings = new List<BetreffKniggeManagerMappingSetup>();

        /// <summary>
        /// Initializes a new instance of <see cref="BetreffKniggeManagerTablesSetup"/>.
        /// </summary>
        public BetreffKniggeManagerTablesSetup()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="BetreffKniggeManagerTablesSetup"/>.
        /// </summary>
        public BetreffKniggeManagerTablesSetup(object data)
        {
            // data must be a BetreffKniggeManagerTablesSetupXml instance, since LoadSetup reads
            // its Name and Mappings directly.
            LoadSetup(data as BetreffKniggeManagerTablesSetupXml);
        }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>The mappings.</value>
        public IList<BetreffKniggeManagerMappingSetup> Mappings
        {
            get { return mappings; }
            set { mappings = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #region private methods

        private void LoadSetup(BetreffKniggeManagerTablesSetupXml setupXml)
        {
            Name = setupXml.Name;

            // A document without a mappings element leaves the array null and the list empty;
            // otherwise each entry is appended in document order.
            if (setupXml.Mappings != null)
            {
                // load mappings
                foreach (BetreffKniggeManagerMappingSetupXml mapping in setupXml.Mappings)
                {
                    mappings.Add(new BetreffKniggeManagerMappingSetup(mapping));
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents the setup xml of a BetreffKnigge
    /// </summary>
    [Serializable]
    public sealed class BetreffKniggeManagerTablesSetupXml
    {
        private string name;
        /// <summary>
        /// Left null by XmlSerializer when the mappings element is absent.
        /// </summary>
        private BetreffKniggeManagerMappingSetupXml[] mappings;
        /// <summary>
        /// Initializes a new instance of <see cref="BetreffKniggeManagerTablesSetupXml"/>.
        /// </summary>
        public BetreffKniggeManagerTablesSetupXml()
        {
        }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>The mappings.</value>
        [XmlArray("mappings")]
        [XmlArrayItem("mapping")]
        public BetreffKniggeManagerMappingSetupXml[] Mappings
        {
            get { return mappings; }
            set { mappings = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
