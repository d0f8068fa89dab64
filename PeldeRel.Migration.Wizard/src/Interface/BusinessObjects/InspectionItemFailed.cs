/*
 * Holds the texts shown when an inspection fails, as the XML elements Caption, DetailsText and
 * ActionText. It also holds an Actions array whose Action items are read as OpenProgramAction
 * entries, each with a key, text, parameter and action type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    /// <summary>
    /// Unlike most collections in this namespace, Actions has no lazy default. A new instance
    /// therefore holds null there until a list is assigned, and readers must allow for that.
    /// </summary>
    [Serializable]
    public class InspectionItemFailed
    {
        /// <summary>
        /// title
        /// </summary>
        [XmlElement("Caption")]
        public string Caption { get; set; }

        /// <summary>
        /// optional further description on the result
        /// </summary>
        [XmlElement("DetailsText")]
        public string DetailsText { get; set; }

        /// <summary>
        /// optional text for the action button (e.g. &quot;Fix&quot; or &quot;Adapt&quot;)
        /// </summary>
        [XmlElement("ActionText")]
        public string ActionText { get; set; }

        /// <summary>
        /// optional (variable actions will be shown instead of this), e.g. go to a webpage (defined by url) or control panel (using a control panel entry name) or start another e.g. Windows program
        /// [OpenProgramAction Key]
        /// </summary>
        [XmlArray("Actions")]
        [XmlArrayItem("Action")]
        public List<OpenProgramAction> Actions { get; set; }
    }
}
