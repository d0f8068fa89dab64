using Torderel.Framework.Dataelements;
using Torderel.Framework.Validation;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [Serializable]
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AnschriftTypBeziehungsVerwendung")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.AnschriftTypBeziehungsVerwendung")]
    [XmlSerializerAssembly]
    public class AnschriftTypBeziehungsVerwendung : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject
    {
        private DateTime? datumVonField;

        private bool datumVonFieldSpecified;

        private DateTime? datumBisField;

        private bool datumBisFieldSpecified;

        private Guid idField;

        private Guid beziehungIDField;

        private byte artField;

        private DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        private IDataObject _parent;

        private AnschriftTypBeziehungsVerwendung _clone;

        [XmlElement(DataType = "date", IsNullable= true)]
        [SddFieldInfo(Description = "Datenelement 12", DeId = "12", ShortHandExpression = "DAT")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime? DatumVon
        {
            get
            {
                return datumVonField;
            }
            set
            {
                if (value != DatumVon)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    datumVonField = value;
                    NotifyPropertyChanged("DatumVon");
                }
                DatumVonSpecified= true;
            }
        }

        [XmlIgnore]
        public bool DatumVonSpecified
        {
            get
            {
                return datumVonFieldSpecified;
            }
            set
            {
                datumVonFieldSpecified = value;
            }
        }

        [XmlElement(DataType = "date", IsNullable= true)]
        [SddFieldInfo(Description = "Datenelement 12", DeId = "12", ShortHandExpression = "DAT")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime? DatumBis
        {
            get
            {
                return datumBisField;
            }
            set
            {
                if (value != DatumBis)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    datumBisField = value;
                    NotifyPropertyChanged("DatumBis");
                }
                DatumBisSpecified = true;
            }
        }

        [XmlIgnore]
        public bool DatumBisSpecified
        {
            get
            {
                return datumBisFieldSpecified;
            }
            set
            {
                datumBisFieldSpecified = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IDSpecified
        {
            get
            {
                return ID != Guid.Empty;
            }
            set
            {
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Style = SddFieldStyleEnum.Required, Description = "Datenelement 2358", DeId = "2358", ShortHandExpression = "GUID")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public Guid ID
        {
            get
            {
                return idField;
            }
            set
            {
                if (value != ID)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    idField = value;
                    NotifyPropertyChanged("ID");
                }
                IDSpecified= true;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool BeziehungIDSpecified
        {
            get
            {
                return BeziehungID != Guid.Empty;
            }
            set
            {
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Style = SddFieldStyleEnum.Required, Description = "Datenelement 2358", DeId = "2358", ShortHandExpression = "GUID")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public Guid BeziehungID
        {
            get
            {
                return beziehungIDField;
            }
            set
            {
                if (value != BeziehungID)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    beziehungIDField = value;
                    NotifyPropertyChanged("BeziehungID");
                }
                BeziehungIDSpecified= true;
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Style = SddFieldStyleEnum.Required, Description = "Datenelement 2662", DeId = "2662", ShortHandExpression = "VERWADR")]
        [Dataelement(2662, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Art
        {
            get
            {
                return artField;
            }
            set
            {
                if (value != Art)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    artField = value;
                    NotifyPropertyChanged("Art");
                }
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Description = "Datenelement 692", DeId = "692", ShortHandExpression = "TIME_S")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime AenderungsTimestamp
        {
            get
            {
                return aenderungsTimestampField;
            }
            set
            {
                if (value != AenderungsTimestamp)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    aenderungsTimestampField = value;
                    NotifyPropertyChanged("AenderungsTimestamp");
                }
                AenderungsTimestampSpecified= true;
            }
        }

        [XmlIgnore]
        public bool AenderungsTimestampSpecified
        {
            get
            {
                return aenderungsTimestampFieldSpecified;
            }
            set
            {
                aenderungsTimestampFieldSpecified = value;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual object Clone()
        {
            if (_clone == null)
            {
                return SddHelper.Clone(this);
            }
            return _clone;
        }

        public virtual void BeginEdit()
        {
            if (_clone == null)
            {
                _clone = (AnschriftTypBeziehungsVerwendung)Clone();
            }
        }

        public virtual void EndEdit()
        {
            _clone = null;
        }

        public virtual void CancelEdit()
        {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete()
        {
            IList collection = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AnschriftTypBeziehungsVerwendung");
            if (collection != null)
            {
                collection.Remove(this);
            }
        }
    }

    [Serializable]
    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.torderel.de/SDD/v01_2", TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AnschriftTypVerwendungszweck")]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.AnschriftTypVerwendungszweck")]
    [XmlSerializerAssembly]
    public class AnschriftTypVerwendungszweck : IDataObject, INotifyPropertyChanged, ICloneable, IEditableObject, IDeleteableObject
    {
        private DateTime? datumVonField;

        private bool datumVonFieldSpecified;

        private DateTime? datumBisField;

        private bool datumBisFieldSpecified;

        private Guid idField;

        private byte artField;

        private DateTime aenderungsTimestampField;

        private bool aenderungsTimestampFieldSpecified;

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        private IDataObject _parent;

        private AnschriftTypVerwendungszweck _clone;

        [XmlElement(DataType = "date", IsNullable= true)]
        [SddFieldInfo(Description = "Datenelement 12", DeId = "12", ShortHandExpression = "DAT")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime? DatumVon
        {
            get
            {
                return datumVonField;
            }
            set
            {
                if (value != DatumVon)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    datumVonField = value;
                    NotifyPropertyChanged("DatumVon");
                }
                DatumVonSpecified= true;
            }
        }

        [XmlIgnore]
        public bool DatumVonSpecified
        {
            get
            {
                return datumVonFieldSpecified;
            }
            set
            {
                datumVonFieldSpecified = value;
            }
        }

        [XmlElement(DataType = "date", IsNullable= true)]
        [SddFieldInfo(Description = "Datenelement 12", DeId = "12", ShortHandExpression = "DAT")]
        [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime? DatumBis
        {
            get
            {
                return datumBisField;
            }
            set
            {
                if (value != DatumBis)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    datumBisField = value;
                    NotifyPropertyChanged("DatumBis");
                }
                DatumBisSpecified= true;
            }
        }

        [XmlIgnore]
        public bool DatumBisSpecified
        {
            get
            {
                return datumBisFieldSpecified;
            }
            set
            {
                datumBisFieldSpecified = value;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IDSpecified
        {
            get
            {
                return ID != Guid.Empty;
            }
            set
            {
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Style = SddFieldStyleEnum.Required, Description = "Datenelement 2358", DeId = "2358", ShortHandExpression = "GUID")]
        [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public Guid ID
        {
            get
            {
                return idField;
            }
            set
            {
                if (value != ID)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    idField = value;
                    NotifyPropertyChanged("ID");
                }
                IDSpecified= true;
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Style = SddFieldStyleEnum.Required, Description = "Datenelement 2662", DeId = "2662", ShortHandExpression = "VERWADR")]
        [Dataelement(2662, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public byte Art
        {
            get
            {
                return artField;
            }
            set
            {
                if (value != Art)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    artField = value;
                    NotifyPropertyChanged("Art");
                }
            }
        }

        [XmlAttribute]
        [SddFieldInfo(Description = "Datenelement 692", DeId = "692", ShortHandExpression = "TIME_S")]
        [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        public DateTime AenderungsTimestamp
        {
            get
            {
                return aenderungsTimestampField;
            }
            set
            {
                if (value != AenderungsTimestamp)
                {
                    ManageObjectState(AktionArt.Aendern, false);
                    aenderungsTimestampField = value;
                    NotifyPropertyChanged("AenderungsTimestamp");
                }
                AenderungsTimestampSpecified= true;
            }
        }

        [XmlIgnore]
        public bool AenderungsTimestampSpecified
        {
            get
            {
                return aenderungsTimestampFieldSpecified;
            }
            set
            {
                aenderungsTimestampFieldSpecified = value;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual object Clone()
        {
            if (_clone == null)
            {
                return SddHelper.Clone(this);
            }
            return _clone;
        }

        public virtual void BeginEdit()
        {
            if (_clone == null)
            {
                _clone = (AnschriftTypVerwendungszweck)Clone();
            }
        }

        public virtual void EndEdit()
        {
            _clone = null;
        }

        public virtual void CancelEdit()
        {
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }

        public virtual void ManageObjectState(AktionArt typ, bool undo)
        {
            SddHelper.SetAction(typ, undo, this);
        }

        public virtual void Delete()
        {
            IList collection = GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.AnschriftTypVerwendungszweck");
            if (collection != null)
            {
                collection.Remove(this);
            }
        }
    }
}
