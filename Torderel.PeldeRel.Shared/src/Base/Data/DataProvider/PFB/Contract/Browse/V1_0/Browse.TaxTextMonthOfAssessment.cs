namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.Utils;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    public class PlaceHolderTaxText : IDataObject, INotifyPropertyChanged
    {
        
        private System.Guid taxTextIdField;
        
        private int taxTextNumberField;
        
        private string taxTextNameField;
        
        private string taxNoticeSubTypeField;
        
        private System.Guid taxTypeIdField;
        
        private uint taxTypeNumberField;
        
        private string taxTypeNameField;

        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool TaxTextIdSpecified
        {
            get
            {
                return TaxTextId != System.Guid.Empty; // Do not show if the value is the default value
            }

            set { }
        }
        [SddFieldInfoAttribute(Style = SddFieldStyleEnum.Dataelement, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
        [DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid TaxTextId
        {
            get
            {
                return this.taxTextIdField;
            }
            set
            {
                if ((value != this.TaxTextId))
                {
                    this.taxTextIdField = value;
                    this.NotifyPropertyChanged("TaxTextId");
                }
                TaxTextIdSpecified = true;
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="FLDNR8", DeId="50017", Description="Datenelement 50017")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(50017, "Torderel.PFB.Contract.Browse.V1_0")]
        public int TaxTextNumber
        {
            get
            {
                return this.taxTextNumberField;
            }
            set
            {
                if ((value != this.TaxTextNumber))
                {
                    this.taxTextNumberField = value;
                    this.NotifyPropertyChanged("TaxTextNumber");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        public string TaxTextName
        {
            get
            {
                return this.taxTextNameField;
            }
            set
            {
                if ((value != this.TaxTextName))
                {
                    this.taxTextNameField = value;
                    this.NotifyPropertyChanged("TaxTextName");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="BS_KENNUNG", DeId="50001", Description="Datenelement 50001")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(50001, "Torderel.PFB.Contract.Browse.V1_0")]
        public string TaxNoticeSubType
        {
            get
            {
                return this.taxNoticeSubTypeField;
            }
            set
            {
                if ((value != this.TaxNoticeSubType))
                {
                    this.taxNoticeSubTypeField = value;
                    this.NotifyPropertyChanged("TaxNoticeSubType");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool TaxTypeIdSpecified
        {
            get
            {
                return TaxTypeId != System.Guid.Empty; // Do not show if the value is the default value
            }

            set { }
        }
        [SddFieldInfoAttribute(Style = SddFieldStyleEnum.Dataelement, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
        [DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid TaxTypeId
        {
            get
            {
                return this.taxTypeIdField;
            }
            set
            {
                if ((value != this.TaxTypeId))
                {
                    this.taxTypeIdField = value;
                    this.NotifyPropertyChanged("TaxTypeId");
                }
                TaxTypeIdSpecified = true;
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        public uint TaxTypeNumber
        {
            get
            {
                return this.taxTypeNumberField;
            }
            set
            {
                if ((value != this.TaxTypeNumber))
                {
                    this.taxTypeNumberField = value;
                    this.NotifyPropertyChanged("TaxTypeNumber");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(5, "Torderel.PFB.Contract.Browse.V1_0")]
        public string TaxTypeName
        {
            get
            {
                return this.taxTypeNameField;
            }
            set
            {
                if ((value != this.TaxTypeName))
                {
                    this.taxTypeNameField = value;
                    this.NotifyPropertyChanged("TaxTypeName");
                }
            }
        }
        
        private Dictionary<String, IList> collectionDictionary = new Dictionary<string, IList>();
        
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        private IDataObject _parent;

        [XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public virtual void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }

    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    public class MonthOfAssessment : IDataObject, INotifyPropertyChanged
    {
        
        private short numberField;
        
        private string nameField;
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="CNT3DIGPOS", DeId="10", Description="Datenelement 10")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(10, "Torderel.PFB.Contract.Browse.V1_0")]
        public short Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                if ((value != this.Number))
                {
                    this.numberField = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(5, "Torderel.PFB.Contract.Browse.V1_0")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if ((value != this.Name))
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        
        private Dictionary<String, IList> collectionDictionary = new Dictionary<string, IList>();
        
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        private IDataObject _parent;

        [XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public virtual void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
