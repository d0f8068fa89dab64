using Torderel.Framework.Validation;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections.Generic;
using System.Collections;
using Torderel.Framework.Dataelements;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1"), Serializable(), DesignerCategoryAttribute("code"), XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTypRZ"), System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider)), Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.MandantTypRZ"), System.Xml.Serialization.XmlSerializerAssembly()]
    public class MandantTypRZ : IDataObject, INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> mADAbgleichAmField;
        
        private bool mADAbgleichAmFieldSpecified;

        private IDataObject _parent;

        [XmlElement(DataType="date", IsNullable=true)]
        [SddFieldInfo(Style=SddFieldStyleEnum.Optional, ShortHandExpression="DAT", DeId="12", Description="Datenelement 12")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> MADAbgleichAm {
            get {
                return this.mADAbgleichAmField;
            }
            set {
                if (((((value.HasValue == true) 
                            && (MADAbgleichAm.HasValue == true)) 
                            && (value.Value != MADAbgleichAm.Value)) 
                            || ((value.HasValue == true) 
                            != (MADAbgleichAm.HasValue == true)))) {
                    this.ManageObjectState(AktionArt.Aendern, false);
                    this.mADAbgleichAmField = value;
                    this.NotifyPropertyChanged("MADAbgleichAm");
                }
                this.MADAbgleichAmSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool MADAbgleichAmSpecified {
            get {
                return this.mADAbgleichAmFieldSpecified;
            }
            set {
                this.mADAbgleichAmFieldSpecified = value;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection) {
            if (!collectionDictionary.ContainsKey(key)) {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
    }
}
