/*
 * Maps one postal code and place to the number and nation of each of its responsible courts. When
 * the street marker is "1", the assignment is refined per street through a list of ZUS entries,
 * which the Strassenmerkmal setter starts empty.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ZUO
    {
        #region hidden properties
        /// <summary>
        /// Kept in the XML but hidden from the property grid.
        /// </summary>
        [XmlElement]
        [Browsable(false)]
        public virtual string Id { get; set; }

        [XmlElement]
        public virtual string Postleitzahl { get; set; }

        [XmlElement]
        public virtual string OrtKurz { get; set; }

        [XmlElement]
        public virtual string OrtVoll { get; set; }

        [XmlElement]
        public virtual string Agst { get; set; }

        [XmlElement]
        public virtual string GerichtNummer { get; set; }

        [XmlElement]
        public virtual string GerichtNation { get; set; }

        [XmlElement]
        public virtual string ArbeitsgerichtNummer { get; set; }

        [XmlElement]
        public virtual string ArbeitsgerichtNation { get; set; }

        [XmlElement]
        public virtual string SozialgerichtNummer { get; set; }

        [XmlElement]
        public virtual string SozialgerichtNation { get; set; }

        [XmlElement]
        public virtual string FinanzgerichtNummer { get; set; }

        [XmlElement]
        public virtual string FinanzgerichtNation { get; set; }

        [XmlElement]
        public virtual string VerwaltungsgerichtNummer { get; set; }

        [XmlElement]
        public virtual string VerwaltungsgerichtNation { get; set; }

        [XmlElement]
        public virtual string VerfassungsgerichtNummer { get; set; }

        [XmlElement]
        public virtual string VerfassungsgerichtNation { get; set; }

        [XmlElement]
        [Browsable(false)]
        public virtual string Strassenmerkmal
        {
            get
            {
                return this.strassenmerkmal;
            }

            set
            {
                this.strassenmerkmal = value;
                // Setting "1" replaces Strassenzuordnungen with a new empty list, dropping any list
                // assigned before; the serializer adds the stored street entries to it. Other values
                // leave it unchanged, and the getter returns the raw value.
                if (this.strassenmerkmal == "1")
                {
                    this.Strassenzuordnungen = new List<ZUS>();
                }
            }
        }

        private string strassenmerkmal;
        #endregion

        /// <summary>
        /// Has no XmlElement attribute, but as a public read-write property it is still handled by
        /// XmlSerializer by default.
        /// </summary>
        public List<ZUS> Strassenzuordnungen { get; set; }
    }
}
