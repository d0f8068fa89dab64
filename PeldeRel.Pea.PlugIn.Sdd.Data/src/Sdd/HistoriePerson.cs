namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections;
    using Torderel.Framework.Dataelements;
    using Torderel.Framework.Validation;
    
    
    /// <summary>
    ///Beinhaltet Informationen zu einer natürlichen Person
    ///</summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePerson"), TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [XmlSerializerAssembly]
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistoriePerson")]
    public class HistoriePerson : HistorieTyp, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject {
        private Dictionary<string , IList> collectionDictionary = new Dictionary<string , IList>();
        private HistoriePersonNachnameCollection nachnameField;
        private HistoriePersonPersoenlicheDatenFamilienstandCollection persoenlicheDatenFamilienstandField;
        private HistoriePersonPersoenlicheDatenReligionCollection persoenlicheDatenReligionField;
        private HistoriePersonPersoenlicheDatenBerufCollection persoenlicheDatenBerufField;
        private HistoriePersonPersoenlicheDatenBundeslandCollection persoenlicheDatenBundeslandField;
        private HistoriePersonKurznameCollection kurznameField;
        private HistoriePerson _clone;
        
        [XmlElement("Nachname")]
        public HistoriePersonNachnameCollection Nachname {
            get {
                return this.nachnameField;
            }
            set {
                this.nachnameField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement("PersoenlicheDaten.Familienstand")]
        public HistoriePersonPersoenlicheDatenFamilienstandCollection PersoenlicheDatenFamilienstand {
            get {
                return this.persoenlicheDatenFamilienstandField;
            }
            set {
                this.persoenlicheDatenFamilienstandField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement("PersoenlicheDaten.Religion")]
        public HistoriePersonPersoenlicheDatenReligionCollection PersoenlicheDatenReligion {
            get {
                return this.persoenlicheDatenReligionField;
            }
            set {
                this.persoenlicheDatenReligionField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement("PersoenlicheDaten.Beruf")]
        public HistoriePersonPersoenlicheDatenBerufCollection PersoenlicheDatenBeruf {
            get {
                return this.persoenlicheDatenBerufField;
            }
            set {
                this.persoenlicheDatenBerufField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement("PersoenlicheDaten.Bundesland")]
        public HistoriePersonPersoenlicheDatenBundeslandCollection PersoenlicheDatenBundesland {
            get {
                return this.persoenlicheDatenBundeslandField;
            }
            set {
                this.persoenlicheDatenBundeslandField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }
        
        [XmlElement("Kurzname")]
        public HistoriePersonKurznameCollection Kurzname {
            get {
                return this.kurznameField;
            }
            set {
                this.kurznameField = value;
                if ((value != null)) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    value.Parent = this;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public override IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Collection enthält übergeordnete Collections. Zur Zeit wird keine Collection gesetzt.
        /// Collection wird aber bei der Serialisierung erzeugt.
        /// Soll eine Collection gesetzt werden, dann bitte mit der Methode AddCollection hinzufügen.
        /// </summary>
        /// <remarks>
        /// Wird benutzt um die richtelinienkonformen Indizies für den Im- & Export der XML zu setzen:
        /// - XML-Element für Partner = 30xxxx (xxxx = Indices der Elemente vom XML-Root aus das diese
        ///                           Firma enthält)
        /// - XML-Element für IdNr = 35xxxx (xxxx = analog zu 30xxxx)
        /// </remarks>
        /// <param name="key">Key für die Collection</param>
        /// <returns>Gefundene Collection, ansonsten null</returns>
        public override IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// Setzt eine Collection am aktuellen Objekt.
        /// </summary>
        /// <param name="key">Key der Collection</param>
        /// <param name="collection">Collection die hinzugefügt werden soll</param>
        public override void AddCollection(string key, IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public override void NotifyPropertyChanged(string info) {
            base.NotifyPropertyChanged(info);
        }
        
        // Clone, BeginEdit, EndEdit und ManageObjectState muss überschrieben werden da diese auf
        // SddHelper-Funktionalität basieren, welche auch überschrieben sind.
        // Typecasts sind zur Kompatibilitaet, falls der Rueckgabetype von SddHelper aendert 
        // (Version 1.2)
        public override object Clone() {
            return SddHelper.Clone(this);
        }
        
        public override void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((HistoriePerson)(this.Clone()));
            }
        }
        
        public override void EndEdit() {
            this._clone = null;
        }
        
        public override void CancelEdit() {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(AktionArt.Aendern, true);
        }
        
        public override void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public override void Delete() {
            IList collection = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePerson");
            if ((collection != null)) {
                collection.Remove(this);
            }
        }
    }
}
