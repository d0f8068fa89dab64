// The export wizard's own copy of 028's OptionalPostMigrationWorkContent (each wizard builds with its own business objects).
/*
 * Maps the optional post migration work XML file, whose root OptionalPostMigrationWorkTexts holds
 * an OptionalPostMigrationWorkContents array. Each OptionalPostMigrationWorkContent item in it
 * becomes an OptionalPostMigrationWorkContentItem. The collection is created empty on first read,
 * so a file without the array still yields an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    [Serializable]
    [XmlRoot("OptionalPostMigrationWorkTexts")]
    [XmlSerializerAssembly]
    public class OptionalPostMigrationWorkContent
    {
        /// <summary>
        /// list of all optional post migration work
        /// </summary>
        [XmlArray("OptionalPostMigrationWorkContents")]
        [XmlArrayItem("OptionalPostMigrationWorkContent")]
        public Collection<OptionalPostMigrationWorkContentItem> OptionalPostMigrationWorks
        {
            get => _optionalPostMigrationWorks ?? (_optionalPostMigrationWorks = new Collection<OptionalPostMigrationWorkContentItem>());
            set => _optionalPostMigrationWorks = value;
        }

        private Collection<OptionalPostMigrationWorkContentItem> _optionalPostMigrationWorks;
    }
}
