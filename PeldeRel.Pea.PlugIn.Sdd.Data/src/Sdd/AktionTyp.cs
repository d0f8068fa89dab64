namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Framework.Dataelements;
    using System.ComponentModel;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AktionTyp")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.AktionTyp")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class AktionTyp : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject {
        private System.Xml.XmlElement anyField;
        private AktionArt typField;
        private string selektorField;
        private IDataObject _parent;
        private AktionArt accumulativeTypField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AktionArt Typ {
            get {
                return this.typField;
            }
            set {
                this.typField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Selektor {
            get {
                return this.selektorField;
            }
            set {
                if ((value != this.Selektor))
                {
                    this.selektorField = value;
                    this.NotifyPropertyChanged("Selektor");
                }
            }
        }

        #region IDataObject Members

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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual AktionArt AccumulativeTyp {
            get {
                return this.accumulativeTypField;
            }
            set {
                this.accumulativeTypField |= value;
            }
        } 
        #endregion

        #region INotifyPropertyChanged Member

        /// <remarks/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        /// <remarks/>
        public virtual void AddCollection(string key, IList collection)
        {
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }  
        #endregion

        #region ICloneable Members

        /// <remarks/>
        public virtual object Clone()
        {
            return SddHelper.Clone(this);
        }

        #endregion

        #region IEditableObject Members

        AktionTyp _clone;

        /// <remarks/>
        public virtual void BeginEdit()
        {
            if (this._clone == null)
            {
                this._clone = (AktionTyp)this.Clone();
            }
        }

        /// <remarks/>
        public virtual void EndEdit()
        {
            this._clone = null;
        }

        /// <remarks/>
        public virtual void CancelEdit()
        {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
        }

        #endregion

        #region MyRegion

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        #endregion

    }
}
