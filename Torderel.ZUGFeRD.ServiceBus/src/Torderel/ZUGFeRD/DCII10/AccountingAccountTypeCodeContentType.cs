namespace Torderel.ZUGFeRD.DCII10 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [XmlType(Namespace="urn:un:unece:uncefact:data:standard:QualifiedDataType:100")]
    public enum AccountingAccountTypeCodeContentType {
        
        [XmlEnum("1")]
        Item1,
        
        [XmlEnum("2")]
        Item2,
        
        [XmlEnum("3")]
        Item3,
        
        [XmlEnum("4")]
        Item4,
        
        [XmlEnum("5")]
        Item5,
        
        [XmlEnum("6")]
        Item6,
        
        [XmlEnum("7")]
        Item7,
    }
}
