namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Xml.Schema;

    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = @"http://xml.torderel.de/SDD/Browse/v01_2",TypeName = @"PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktDetail")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly()]
    public class KontaktDetail : IDataObject, INotifyPropertyChanged {
        
        private byte typField;
        
        private byte istEhekontaktField;
        
        private byte istBetriebsstaetteField;
        
        private string kurznameField;
        
        private string langnameField;
        
        private string aliasnameField;
        
        private KontaktDetailAnschriftCollection anschriftenField;
        
        private KontaktDetailKommunikationCollection kommunikationenField;

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();
        
        /// <summary>
        /// Überschreibt Standard-Initialisierung und setzt Enumerationsdefaultwerte
        /// </summary>
        public KontaktDetail() {
            this.istEhekontaktField = ((byte)(0));
            this.istBetriebsstaetteField = ((byte)(0));
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"ADRTYPSDD", DeId = "2709", Description = "Datenelement 2709")]
        [Dataelement(2709, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Typ {
            get {
                return this.typField;
            }
            set {
                if ((value != this.Typ)) {
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                    }
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IstEhekontakt {
            get {
                return this.istEhekontaktField;
            }
            set {
                if ((value != this.IstEhekontakt)) {
                    this.istEhekontaktField = value;
                    this.NotifyPropertyChanged("IstEhekontakt");
                    }
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"BOOL", DeId = "2328", Description = "Datenelement 2328")]
        [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte IstBetriebsstaette {
            get {
                return this.istBetriebsstaetteField;
            }
            set {
                if ((value != this.IstBetriebsstaette)) {
                    this.istBetriebsstaetteField = value;
                    this.NotifyPropertyChanged("IstBetriebsstaette");
                    }
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"MDTKURZB", DeId = "1044", Description = "Datenelement 1044")]
        [Dataelement(1044, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Kurzname {
            get {
                return this.kurznameField;
            }
            set {
                if ((value != this.Kurzname)) {
                    this.kurznameField = value;
                    this.NotifyPropertyChanged("Kurzname");
                    }
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"NAME", DeId = "2750", Description = "Datenelement 2750")]
        [Dataelement(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Langname {
            get {
                return this.langnameField;
            }
            set {
                if ((value != this.Langname)) {
                    this.langnameField = value;
                    this.NotifyPropertyChanged("Langname");
                    }
            }
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"NAME", DeId = "2750", Description = "Datenelement 2750")]
        [Dataelement(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Aliasname {
            get {
                return this.aliasnameField;
            }
            set {
                if ((value != this.Aliasname)) {
                    this.aliasnameField = value;
                    this.NotifyPropertyChanged("Aliasname");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Anschrift", IsNullable=false)]
        public KontaktDetailAnschriftCollection Anschriften {
            get {
                return this.anschriftenField;
            }
            set {
                this.anschriftenField = value;
                if (value != null)
                    value.Parent = this;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kommunikation", IsNullable=false)]
        public KontaktDetailKommunikationCollection Kommunikationen {
            get {
                return this.kommunikationenField;
            }
            set {
                this.kommunikationenField = value;
                if (value != null)
                    value.Parent = this;
            }
        }

        #region Implements IDataObject

        private IDataObject _parent = null;
        /// <summary>
        /// Containerobjekt des Objekts bzw. null
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get { 
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged interface member.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Standard implementation gives access to child Collections.
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// This method can be overloaded to register child collections.
        /// If not called here it is harmless to call it outside to register collections. 
        /// Don't forget to add the empty collection like false.
        /// </summary>
        public virtual void AddCollection(string key, IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>
        /// Call this method in Setter methods to achieve notification.
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #endregion
    }

    /// <remarks/>
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = @"http://xml.torderel.de/SDD/Browse/v01_2",TypeName = @"PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktDetailAnschrift")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly()]
    public class KontaktDetailAnschrift : IDataObject, INotifyPropertyChanged {
        private string artField;
        private string strassePostfachField;
        private string pLZField;

        private string ortField;

        private string nationField;

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();

        /// <summary>
        /// Überschreibt Standard-Initialisierung und setzt Enumerationsdefaultwerte
        /// </summary>
        public KontaktDetailAnschrift() {
            this.artField = "STR";
        }
        
        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"ADRESSAR", DeId = "1390", Description = "Datenelement 1390")]
        [Dataelement(1390, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Art {
            get {
                return this.artField;
            }
            set {
                if ((value != this.Art)) {
                    this.artField = value;
                    this.NotifyPropertyChanged("Art");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"STR_IN", DeId = "2367", Description = "Datenelement 2367")]
        [Dataelement(2367, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string StrassePostfach {
            get {
                return this.strassePostfachField;
            }
            set {
                if ((value != this.StrassePostfach)) {
                    this.strassePostfachField = value;
                    this.NotifyPropertyChanged("StrassePostfach");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"PLZ_INT", DeId = "2711", Description = "Datenelement 2711")]
        [Dataelement(2711, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string PLZ {
            get {
                return this.pLZField;
            }
            set {
                if ((value != this.PLZ)) {
                    this.pLZField = value;
                    this.NotifyPropertyChanged("PLZ");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"ORT_IN", DeId = "2330", Description = "Datenelement 2330")]
        [Dataelement(2330, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Ort {
            get {
                return this.ortField;
            }
            set {
                if ((value != this.Ort)) {
                    this.ortField = value;
                    this.NotifyPropertyChanged("Ort");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"NATISO", DeId = "2119", Description = "Datenelement 2119")]
        [Dataelement(2119, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Nation {
            get {
                return this.nationField;
            }
            set {
                if ((value != this.Nation)) {
                    this.nationField = value;
                    this.NotifyPropertyChanged("Nation");
                    }
            }
        }

        #region Implements IDataObject

        private IDataObject _parent = null;
        /// <summary>
        /// Containerobjekt des Objekts bzw. null
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get { 
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged interface member.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Standard implementation gives access to child Collections.
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// This method can be overloaded to register child collections.
        /// If not called here it is harmless to call it outside to register collections. 
        /// Don't forget to add the empty collection like false.
        /// </summary>
        public virtual void AddCollection(string key, IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>
        /// Call this method in Setter methods to achieve notification.
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #endregion
    }

    /// <remarks/>
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = @"http://xml.torderel.de/SDD/Browse/v01_2",TypeName = @"PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktDetailKommunikation")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly()]
    public class KontaktDetailKommunikation : IDataObject, INotifyPropertyChanged {
        private byte mediumField;
        private string nummerField;
        private string normierteNummerField;

        private System.Collections.Generic.Dictionary<string, IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, IList>();

        /// <remarks/>
        [SddFieldInfo(Style = SddFieldStyleEnum.Attribute, ShortHandExpression = @"KOMED", DeId = "2712", Description = "Datenelement 2712")]
        [Dataelement(2712, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Medium {
            get {
                return this.mediumField;
            }
            set {
                if ((value != this.Medium)) {
                    this.mediumField = value;
                    this.NotifyPropertyChanged("Medium");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"RUFNR", DeId = "699", Description = "Datenelement 699")]
        [Dataelement(699, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                if ((value != this.Nummer)) {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                    }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfo(Style = SddFieldStyleEnum.Element, ShortHandExpression = @"RUFNR", DeId = "699", Description = "Datenelement 699")]
        [Dataelement(699, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public string NormierteNummer {
            get {
                return this.normierteNummerField;
            }
            set {
                if ((value != this.NormierteNummer)) {
                    this.normierteNummerField = value;
                    this.NotifyPropertyChanged("NormierteNummer");
                    }
            }
        }

        #region Implements IDataObject

        private IDataObject _parent = null;
        /// <summary>
        /// Containerobjekt des Objekts bzw. null
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get { 
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged interface member.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Standard implementation gives access to child Collections.
        /// </summary>
        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// This method can be overloaded to register child collections.
        /// If not called here it is harmless to call it outside to register collections. 
        /// Don't forget to add the empty collection like false.
        /// </summary>
        public virtual void AddCollection(string key, IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>
        /// Call this method in Setter methods to achieve notification.
        /// </summary>
        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #endregion
    }
}

#pragma warning restore 1591
