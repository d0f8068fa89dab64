/*
 * Maps the hints XML text file, whose root HintsTexts element holds a TopHint element, a
 * HintTypeHeadlines array of HintTypeHeadline items and a Hints array of Hint items. XmlSerializer
 * fills these properties when it reads the file. Both collections are created empty on first read,
 * so a file that lacks one of the arrays still yields an empty collection rather than null.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using PeldeRel.Migration.Wizard.Workflow;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    [Serializable]
    [XmlRoot("HintsTexts")]
    [XmlSerializerAssembly]
    public class HintsContent
    {
        /// <summary>
        /// all texts of the hints
        /// </summary>
        [XmlElement("TopHint")]
        public string TopHint { get; set; }

        /// <summary>
        /// list of headlines. For example, "all clients" or "specific clients"
        /// </summary>
        [XmlArray("HintTypeHeadlines")]
        [XmlArrayItem("HintTypeHeadline")]
        public Collection<HintTypeHeadline> HintTypeHeadlines
        {
            // If null is assigned, the next read recreates an empty collection, so a headline list
            // can never be lost to null.
            get => _hintTypeHeadlines ?? (_hintTypeHeadlines = new Collection<HintTypeHeadline>());
            set => _hintTypeHeadlines = value;
        }

        /// <summary>
        /// list of Hints for migration "all clients" or "specific clients"
        /// </summary>
        [XmlArray("Hints")]
        [XmlArrayItem("Hint")]
        public Collection<HintsItem> Hints
        {
            get => _hints ?? (_hints = new Collection<HintsItem>());
            set => _hints = value;
        }

        private Collection<HintsItem> _hints;

        private Collection<HintTypeHeadline> _hintTypeHeadlines;
    }
}
