using PeldeRel.Pea.PlugIn.Sdd.Data.Sdd;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.torderel.de/SDD/Browse/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseLieferantDetail")]
    [global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class BrowseLieferantDetail : global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        private byte typField;
        private bool typFieldSpecified;
        private string nummerField;
        private BrowseKontaktBasis kontaktField;
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementValue, ShortHandExpression = "LIEFERANTTYP", DeId = "2772", Description = "Datenelement 2772")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(2772, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public byte Typ
        {
            get
            {
                return this.typField;
            }
            set
            {
                if ((value != this.Typ))
                {
                    this.typField = value;
                    this.NotifyPropertyChanged("Typ");
                }
                this.TypSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypSpecified
        {
            get
            {
                return this.typFieldSpecified;
            }
            set
            {
                this.typFieldSpecified = value;
            }
        }

        /// <remarks/>
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style = global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.ElementValue, ShortHandExpression = "KUNDENNR", DeId = "1675", Description = "Datenelement 1675")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1675, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                if ((value != this.Nummer))
                {
                    this.nummerField = value;
                    this.NotifyPropertyChanged("Nummer");
                }
            }
        }

        /// <remarks/>
        public BrowseKontaktBasis Kontakt
        {
            get
            {
                return this.kontaktField;
            }
            set
            {
                this.kontaktField = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
