/*
 * Institution record with its own Titel storage and a DUE flag that is kept raw but displayed as
 * text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ZVK : INST
    {
        public override string Titel { get; set; }

        [XmlElement]
        public string DUE
        {
            // Shows "Ja" only for raw "1"; null and any other value show as empty text.
            get
            {
                if (this.due == "1")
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
                this.due = value == "Ja" ? "1" : value;
            }
        }

        private string due;
    }
}
