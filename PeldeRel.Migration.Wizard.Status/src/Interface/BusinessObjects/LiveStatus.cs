/*
 * Root object of the status XML. Activation is written under the element name
 * ActivationPeldeRel, and post-migration statistics appear as PostMigrationWork items inside
 * PostMigrationWorks. In activation-only mode the other three properties stay null and are omitted
 * from the output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class LiveStatus
    {        
        [XmlElement("Preparations")]
        public Preparations Preparations { get; set; }

        [XmlElement("Migration")]
        public Migration Migration { get; set; }

        [XmlArray("PostMigrationWorks")]
        [XmlArrayItem("PostMigrationWork")]
        public List<PostMigrationStatistic> PostMigrations { get; set; }

        [XmlElement("ActivationPeldeRel")]
        public Activation Activation { get; set; }       
    }
}
