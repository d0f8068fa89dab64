namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;    
    
    /// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AktionArt")]
	[System.FlagsAttribute()]
	public enum AktionArt {
		
		/// <remarks/>
		Loeschen = 1,
		
		/// <remarks/>
		Aendern = 2,
		
		/// <remarks/>
		Einfuegen = 4,

		/// <remarks/>
		Keine = 0,

	}

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", IncludeInSchema=false, TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.ItemChoiceType")]
    public enum ItemChoiceType {
        /// <remarks/>
        Postfach,
        /// <remarks/>
        Strasse,

    }
}
