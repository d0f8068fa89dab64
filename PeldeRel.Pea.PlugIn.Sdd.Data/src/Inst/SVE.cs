/*
 * Holds an institution record whose Titel is hidden from the grid but still stored in INST. A
 * Niederlassung flag shows "Ja" for raw "1" and empty text otherwise.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class SVE : INST
    {
        #region hidden properties
        [Browsable(false)]
        public override string Titel
        {
            get
            {
                return base.Titel;
            }

            set
            {
                base.Titel = value;
            }
        }
        #endregion

        [XmlElement]
        public string Niederlassung
        {
            get
            {
                if (this.niederlassung == "1")
                {
                    return "Ja";
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                this.niederlassung = value == "Ja" ? "1" : value;
                // Setting "1" replaces Niederlassungen with a new list holding one empty SVN, so
                // any list assigned before is dropped; other values leave the list untouched.
                if (this.niederlassung == "1")
                {
                    this.Niederlassungen = new List<SVN>();
                    this.Niederlassungen.Add(new SVN());
                }
            }
        }
        private string niederlassung;

        public List<SVN> Niederlassungen { get; set; }
    }
}
