/*
 * Maps the errors XML file, whose root ErrorsContent holds an Errors array of Error items, each
 * read as a MigrationErrorContentItem. The list is created empty on first read, so a file without
 * the array still yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    [Serializable]
    [XmlRoot("ErrorsContent")]
    [XmlSerializerAssembly]
    public class MigrationErrorsContent
    {
        /// <summary>
        /// list of MigrationError for migration
        /// </summary>
        [XmlArray("Errors")]
        [XmlArrayItem("Error")]
        public List<MigrationErrorContentItem> Errors
        {
            get => _errors ?? (_errors = new List<MigrationErrorContentItem>());
            set => _errors = value;
        }

        private List<MigrationErrorContentItem> _errors;
    }
}
