namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTyp")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BeziehungTyp")]
    [System.ComponentModel.TypeDescriptionProviderAttribute(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BeziehungTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        
        private System.Nullable<System.DateTime> datumVonField;
        
        private bool datumVonFieldSpecified;
        
        private System.Nullable<System.DateTime> datumBisField;
        
        private bool datumBisFieldSpecified;
        
        private string erlaeuterungField;
        
        private string notizField;
        
        private object itemField;
        
        private System.Guid idField;
        
        private string artIDField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private IDataObject _parent;
        
        private BeziehungTyp _clone;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        /// <remarks/>
        public BeziehungTyp() {
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumVon {
            get {
                return this.datumVonField;
            }
            set {
                System.Nullable<System.DateTime> d = value;
                System.Nullable<System.DateTime> e = this.DatumVon;
                if ((d.HasValue == e.HasValue) ? (d.HasValue ? (d.GetValueOrDefault() != e.GetValueOrDefault()) : false) : true) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumVonField = value;
                    this.NotifyPropertyChanged("DatumVon");
                }
                this.DatumVonSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVonSpecified {
            get {
                return this.datumVonFieldSpecified;
            }
            set {
                this.datumVonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Torderel.Framework.Dataelements.Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> DatumBis {
            get {
                return this.datumBisField;
            }
            set {
                System.Nullable<System.DateTime> d = value;
                System.Nullable<System.DateTime> e = this.DatumBis;
                if ((d.HasValue == e.HasValue) ? (d.HasValue ? (d.GetValueOrDefault() != e.GetValueOrDefault()) : false) : true) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.datumBisField = value;
                    this.NotifyPropertyChanged("DatumBis");
                }
                this.DatumBisSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumBisSpecified {
            get {
                return this.datumBisFieldSpecified;
            }
            set {
                this.datumBisFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEZUNTART", DeId="2781", Description="Datenelement 2781")]
        [Torderel.Framework.Dataelements.Dataelement(2781, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Erlaeuterung {
            get {
                return this.erlaeuterungField;
            }
            set {
                if ((value != this.Erlaeuterung)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.erlaeuterungField = value;
                    this.NotifyPropertyChanged("Erlaeuterung");
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="BEZ250", DeId="1422", Description="Datenelement 1422")]
        [Torderel.Framework.Dataelements.Dataelement(1422, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Notiz {
            get {
                return this.notizField;
            }
            set {
                if ((value != this.Notiz)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.notizField = value;
                    this.NotifyPropertyChanged("Notiz");
                }
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Ansprechpartner", typeof(BeziehungTypAnsprechpartner))]
        [System.Xml.Serialization.XmlElementAttribute("Betriebsinhaber", typeof(BeziehungTypBetriebsinhaber))]
        [System.Xml.Serialization.XmlElementAttribute("Betriebsstaette", typeof(BeziehungTypBetriebsstaette))]
        [System.Xml.Serialization.XmlElementAttribute("BevollmaechtigterVermoegensverwalter", typeof(BeziehungTypBevollmaechtigterVermoegensverwalter))]
        [System.Xml.Serialization.XmlElementAttribute("EheaehnlicherLebenspartner", typeof(BeziehungTypEheaehnlicherLebenspartner))]
        [System.Xml.Serialization.XmlElementAttribute("Ehegatte", typeof(BeziehungTypEhegatte))]
        [System.Xml.Serialization.XmlElementAttribute("EingetragenerLebenspartner", typeof(BeziehungTypEingetragenerLebenspartner))]
        [System.Xml.Serialization.XmlElementAttribute("Empfangsbevollmaechtigter", typeof(BeziehungTypEmpfangsbevollmaechtigter))]
        [System.Xml.Serialization.XmlElementAttribute("GeschaeftsPartner", typeof(BeziehungTypGeschaeftsPartner))]
        [System.Xml.Serialization.XmlElementAttribute("Gesellschafter", typeof(BeziehungTypGesellschafter))]
        [System.Xml.Serialization.XmlElementAttribute("GesetzlicherVertreter", typeof(BeziehungTypGesetzlicherVertreter))]
        [System.Xml.Serialization.XmlElementAttribute("Individuell", typeof(BeziehungTypIndividuell))]
        [System.Xml.Serialization.XmlElementAttribute("Kind", typeof(BeziehungTypKind))]
        [System.Xml.Serialization.XmlElementAttribute("Mandant", typeof(BeziehungTypMandant))]
        [System.Xml.Serialization.XmlElementAttribute("MitwirkungsBevollmaechtigter", typeof(BeziehungTypMitwirkungsBevollmaechtigter))]
        [System.Xml.Serialization.XmlElementAttribute("ParteiKraftAmtes", typeof(BeziehungTypParteiKraftAmtes))]
        [System.Xml.Serialization.XmlElementAttribute("Rechtsanwalt", typeof(BeziehungTypRechtsanwalt))]
        [System.Xml.Serialization.XmlElementAttribute("Vertretungsbevollmaechtigter", typeof(BeziehungTypVertretungsbevollmaechtigter))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                if ((value != this.Item)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.itemField = value;
                    if ((value != null)) {
                        if ((typeof(BeziehungTypAnsprechpartner) == value.GetType())) {
                            ((BeziehungTypAnsprechpartner)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypBetriebsinhaber) == value.GetType())) {
                            ((BeziehungTypBetriebsinhaber)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypBetriebsstaette) == value.GetType())) {
                            ((BeziehungTypBetriebsstaette)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypBevollmaechtigterVermoegensverwalter) == value.GetType())) {
                            ((BeziehungTypBevollmaechtigterVermoegensverwalter)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypEheaehnlicherLebenspartner) == value.GetType())) {
                            ((BeziehungTypEheaehnlicherLebenspartner)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypEhegatte) == value.GetType())) {
                            ((BeziehungTypEhegatte)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypEingetragenerLebenspartner) == value.GetType())) {
                            ((BeziehungTypEingetragenerLebenspartner)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypEmpfangsbevollmaechtigter) == value.GetType())) {
                            ((BeziehungTypEmpfangsbevollmaechtigter)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypGeschaeftsPartner) == value.GetType())) {
                            ((BeziehungTypGeschaeftsPartner)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypGesellschafter) == value.GetType())) {
                            ((BeziehungTypGesellschafter)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypGesetzlicherVertreter) == value.GetType())) {
                            ((BeziehungTypGesetzlicherVertreter)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypIndividuell) == value.GetType())) {
                            ((BeziehungTypIndividuell)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypKind) == value.GetType())) {
                            ((BeziehungTypKind)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypMandant) == value.GetType())) {
                            ((BeziehungTypMandant)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypMitwirkungsBevollmaechtigter) == value.GetType())) {
                            ((BeziehungTypMitwirkungsBevollmaechtigter)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypParteiKraftAmtes) == value.GetType())) {
                            ((BeziehungTypParteiKraftAmtes)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypRechtsanwalt) == value.GetType())) {
                            ((BeziehungTypRechtsanwalt)(value)).Parent = this;
                        }
                        if ((typeof(BeziehungTypVertretungsbevollmaechtigter) == value.GetType())) {
                            ((BeziehungTypVertretungsbevollmaechtigter)(value)).Parent = this;
                        }
                    }
                    this.NotifyPropertyChanged("Item");
                }
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool IDSpecified {
            get {
                return (this.ID != System.Guid.Empty);
            }
            set {
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Attribute, ShortHandExpression="BEZIEHART", DeId="2757", Description="Datenelement 2757")]
        [Torderel.Framework.Dataelements.Dataelement(2757, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string ArtID {
            get {
                return this.artIDField;
            }
            set {
                if ((value != this.ArtID)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.artIDField = value;
                    this.NotifyPropertyChanged("ArtID");
                }
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element, ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692")]
        [Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypAnsprechpartner Ansprechpartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypAnsprechpartner) == this.Item.GetType()))) {
                    return ((BeziehungTypAnsprechpartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
            }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypBetriebsinhaber Betriebsinhaber {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypBetriebsinhaber) == this.Item.GetType()))) {
                    return ((BeziehungTypBetriebsinhaber)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypBetriebsstaette Betriebsstaette {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypBetriebsstaette) == this.Item.GetType()))) {
                    return ((BeziehungTypBetriebsstaette)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypBevollmaechtigterVermoegensverwalter BevollmaechtigterVermoegensverwalter {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypBevollmaechtigterVermoegensverwalter) == this.Item.GetType()))) {
                    return ((BeziehungTypBevollmaechtigterVermoegensverwalter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypEheaehnlicherLebenspartner EheaehnlicherLebenspartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypEheaehnlicherLebenspartner) == this.Item.GetType()))) {
                    return ((BeziehungTypEheaehnlicherLebenspartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypEhegatte Ehegatte {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypEhegatte) == this.Item.GetType()))) {
                    return ((BeziehungTypEhegatte)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypEingetragenerLebenspartner EingetragenerLebenspartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypEingetragenerLebenspartner) == this.Item.GetType()))) {
                    return ((BeziehungTypEingetragenerLebenspartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypEmpfangsbevollmaechtigter Empfangsbevollmaechtigter {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypEmpfangsbevollmaechtigter) == this.Item.GetType()))) {
                    return ((BeziehungTypEmpfangsbevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGeschaeftsPartner GeschaeftsPartner {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypGeschaeftsPartner) == this.Item.GetType()))) {
                    return ((BeziehungTypGeschaeftsPartner)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGesellschafter Gesellschafter {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypGesellschafter) == this.Item.GetType()))) {
                    return ((BeziehungTypGesellschafter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypGesetzlicherVertreter GesetzlicherVertreter {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypGesetzlicherVertreter) == this.Item.GetType()))) {
                    return ((BeziehungTypGesetzlicherVertreter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypIndividuell Individuell {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypIndividuell) == this.Item.GetType()))) {
                    return ((BeziehungTypIndividuell)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypKind Kind {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypKind) == this.Item.GetType()))) {
                    return ((BeziehungTypKind)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

         /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypMandant Mandant {
            get {
                if (((this.Item != null)
                            && (typeof(BeziehungTypMandant) == this.Item.GetType()))) {
                    return ((BeziehungTypMandant)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypMitwirkungsBevollmaechtigter MitwirkungsBevollmaechtigter {
            get {
                if (((this.Item != null)
                            && (typeof(BeziehungTypMitwirkungsBevollmaechtigter) == this.Item.GetType()))) {
                    return ((BeziehungTypMitwirkungsBevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypParteiKraftAmtes ParteiKraftAmtes {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypParteiKraftAmtes) == this.Item.GetType()))) {
                    return ((BeziehungTypParteiKraftAmtes)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

         /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypRechtsanwalt Rechtsanwalt {
            get {
                if (((this.Item != null)
                            && (typeof(BeziehungTypRechtsanwalt) == this.Item.GetType()))) {
                    return ((BeziehungTypRechtsanwalt)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BeziehungTypVertretungsbevollmaechtigter Vertretungsbevollmaechtigter {
            get {
                if (((this.Item != null) 
                            && (typeof(BeziehungTypVertretungsbevollmaechtigter) == this.Item.GetType()))) {
                    return ((BeziehungTypVertretungsbevollmaechtigter)(this.Item));
                }
                return null;
            }
            set {
                this.Item = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }



        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <remarks/>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        /// <remarks/>
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            return this._clone;
        }
        
        /// <remarks/>
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((BeziehungTyp)(this.Clone()));
            }
        }
        
        /// <remarks/>
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        /// <remarks/>
        public virtual void CancelEdit() {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        /// <remarks/>
        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        /// <summary>
        /// Entfernt das Element aus der Aufrufenden Liste und ermöglicht das Löschen beim Commit.
        /// </summary>
        public virtual void Delete() {
            System.Collections.IList list = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BeziehungTyp");
            if ((list != null)) {
                list.Remove(this);
            }
        }
    }
}
