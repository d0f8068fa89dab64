using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/Browse/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseGeschaeftspartnerAenderungsTimestamp")]
    [global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseGeschaeftspartnerAenderungsTimestamp : BrowseKontaktAenderungsTimestamp, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid firmenIDField;
        private System.Guid geschaeftspartnerIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public bool FirmenIDSpecified {
            get {
                return this.FirmenID != System.Guid.Empty;
            }
            set {
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementValue, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid FirmenID {
            get {
                return this.firmenIDField;
            }
            set {
                if ((value != this.FirmenID)) {
                    this.firmenIDField = value;
                    this.NotifyPropertyChanged("FirmenID");
                }
                this.FirmenIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public bool GeschaeftspartnerIDSpecified {
            get {
                return this.GeschaeftspartnerID != System.Guid.Empty;
            }
            set {
            }
        }
        
        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementValue, ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid GeschaeftspartnerID {
            get {
                return this.geschaeftspartnerIDField;
            }
            set {
                if ((value != this.GeschaeftspartnerID)) {
                    this.geschaeftspartnerIDField = value;
                    this.NotifyPropertyChanged("GeschaeftspartnerID");
                }
                this.GeschaeftspartnerIDSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public override global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return base.Parent;
            }
            set {
                base.Parent = value;
            }
        }

        public override System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public override void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public override void NotifyPropertyChanged(string info)
        {
            base.NotifyPropertyChanged(info);
        }

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
