/*
 * Hides RZ and KennzeichenAnlage from the property grid. KennzeichenAnlage is redeclared as an
 * auto-property, so its value is kept here instead of in INST, while still being serialized as an
 * element.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class INA : INST
    {
        #region hidden properties
        [Browsable(false)]
        public virtual string RZ { get; set;}
        #endregion

        #region hidden properties
        [XmlElement]
        [Browsable(false)]
        public override string KennzeichenAnlage { get; set; }
        #endregion
    }
}
